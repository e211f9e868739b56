/*
 * Plain mutable data holder with three strings and seven doubles, each exposed through a get/set
 * property that reads or writes only its own private field, with no checks or conversion. The
 * _plan and _alt properties come in pairs (PN, Sv, R) with separate fields, so setting one member
 * of a pair never changes the other. A new instance starts with null strings and zero doubles
 * until a caller sets them.
 */
namespace FenneVio
{
    public class Model41A
    {
        private string planName;

        private string altName;

        private double progressive;

        private double planOffset;

        private double altOffset;

        private double planRadius;

        private double altRadius;

        private double cant;

        private string cantRail;

        private double gradient;

        public string PN_plan
        {
            get
            {
                return planName;
            }
            set
            {
                planName = value;
            }
        }

        public string PN_alt
        {
            get
            {
                return altName;
            }
            set
            {
                altName = value;
            }
        }

        public double Prog
        {
            get
            {
                return progressive;
            }
            set
            {
                progressive = value;
            }
        }

        public double Sv_plan
        {
            get
            {
                return planOffset;
            }
            set
            {
                planOffset = value;
            }
        }

        public double Sv_alt
        {
            get
            {
                return altOffset;
            }
            set
            {
                altOffset = value;
            }
        }

        public double R_plan
        {
            get
            {
                return planRadius;
            }
            set
            {
                planRadius = value;
            }
        }

        public double R_alt
        {
            get
            {
                return altRadius;
            }
            set
            {
                altRadius = value;
            }
        }

        /// <summary>
        /// Sopraelev and Rotaia_sopraelev are independent. The setter stores the number without
        /// looking at the rail string, so whoever fills the object must keep the two consistent.
        /// </summary>
        public double Sopraelev
        {
            get
            {
                return cant;
            }
            set
            {
                cant = value;
            }
        }

        public string Rotaia_sopraelev
        {
            get
            {
                return cantRail;
            }
            set
            {
                cantRail = value;
            }
        }

        /// <summary>
        /// Stored exactly as given, with no range or unit enforced, so negative values, zero and
        /// NaN all come back unchanged.
        /// </summary>
        public double Pend_livelletta
        {
            get
            {
                return gradient;
            }
            set
            {
                gradient = value;
            }
        }
    }
}

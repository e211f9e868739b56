/*
 * Mutable record of three strings and four doubles held in private fields, each behind a plain
 * get/set property with no validation. Its members match Model42C name for name, but the two are
 * distinct classes. An instance of one cannot be used where the other is expected without copying
 * each property.
 */
namespace FenneVio
{
    public class Model41B
    {
        private string pfName;

        private string pfPosition;

        private double progressive;

        private double horizontalDistance;

        private double verticalDistance;

        private double cant;

        private string cantRail;

        public string NomePF
        {
            get
            {
                return pfName;
            }
            set
            {
                pfName = value;
            }
        }

        public string PosPF
        {
            get
            {
                return pfPosition;
            }
            set
            {
                pfPosition = value;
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

        public double DistH
        {
            get
            {
                return horizontalDistance;
            }
            set
            {
                horizontalDistance = value;
            }
        }

        public double DistV
        {
            get
            {
                return verticalDistance;
            }
            set
            {
                verticalDistance = value;
            }
        }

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

        /// <summary>
        /// The capital S in Rotaia_Sopraelev differs from Model41A's Rotaia_sopraelev, so code that
        /// binds by property name must match the case.
        /// </summary>
        public string Rotaia_Sopraelev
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
    }
}

/*
 * Mutable row record with three strings and four doubles, each behind a plain get/set property.
 * WorkbookImporter.LoadRecords creates one per worksheet row, filling NomePF, PosPF, Prog, DistH
 * and DistV from columns 0 to 4, and collects them in the list that WriteReport converts.
 */
namespace FenneVio
{
    public class Model42C
    {
        /// <summary>
        /// LoadRecords rejects the whole sheet when this value is longer than 10 characters, but
        /// the setter itself accepts any length.
        /// </summary>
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

        /// <summary>
        /// Filled from column 5, or set to 0.0 without parsing when column 7 reads exactly "SSE".
        /// Rotaia_Sopraelev comes from column 6.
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

/*
 * Holds the text values read for one tag as plain string properties, each backed by its own
 * private field with no checks or conversion. Every value, including the numeric-looking
 * PeakWattage, Im, Vm and FF, is kept as a string and stays null until a caller sets it. There are
 * no members for Isc or Voc, and the point data is a single IVPoints string rather than separate
 * current and voltage lists.
 */
namespace PVIDUHF.Core
{
    public class TagDetails
    {
        private string _SCName;


        private string _PVName;


        private string _SCCountry;


        private string _IECName;


        private string _PeakWattage;


        private string _PVDate;


        private string _SCDate;


        private string _PVUSN;


        private string _ModelNo;


        private string _IECDate;


        private string _Im;

        private string _Vm;

        private string _FF;

        private string _IVPoints;

        /// <summary>
        /// Setters store the value as given, so null or empty strings pass through unchanged.
        /// </summary>
        public string IECName
        {
            get { return _IECName; }
            set { _IECName = value; }
        }

        public string SCCountry
        {
            get { return _SCCountry; }
            set { _SCCountry = value; }
        }

        public string PVName
        {
            get { return _PVName; }
            set { _PVName = value; }
        }

        public string SCName
        {
            get { return _SCName; }
            set { _SCName = value; }
        }

        public string PVDate
        {
            get { return _PVDate; }
            set { _PVDate = value; }
        }

        public string PeakWattage
        {
            get { return _PeakWattage; }
            set { _PeakWattage = value; }
        }

        /// <summary>
        /// One string holds the whole point set; nothing in this class splits or parses it.
        /// </summary>
        public string IVPoints
        {
            get { return _IVPoints; }
            set { _IVPoints = value; }
        }

        public string FF
        {
            get { return _FF; }
            set { _FF = value; }
        }

        public string Vm
        {
            get { return _Vm; }
            set { _Vm = value; }
        }

        public string Im
        {
            get { return _Im; }
            set { _Im = value; }
        }

        public string IECDate
        {
            get { return _IECDate; }
            set { _IECDate = value; }
        }

        public string ModelNo
        {
            get { return _ModelNo; }
            set { _ModelNo = value; }
        }

        public string PVUSN
        {
            get { return _PVUSN; }
            set { _PVUSN = value; }
        }

        public string SCDate
        {
            get { return _SCDate; }
            set { _SCDate = value; }
        }

    }
}

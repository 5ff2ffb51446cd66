/*
 * Describes where one tag value lives: which TagVariables field it is, which memory bank holds it,
 * and its length and start index. The longer constructor also records a count of values, a
 * per-value length and a format string, which MobileConfiguration supplies only for the iPoints
 * and vPoints entries. Every property has a plain getter and setter, so instances can be changed
 * after construction.
 */
namespace PVID_UHF_CE_Application
{
    public class ContentMetaData
    {
        public ContentMetaData(TagVariables tagVariables, MemoryLocations mLocations, int length, int startIndex)
        {
            _tVar = tagVariables;
            _mLocation = mLocations;
            _Length = length;
            _StartIndex = startIndex;
        }

        public ContentMetaData(TagVariables tagVariables, MemoryLocations mLocations, int length, int startIndex, int values, int valueLength, string FormatString)
        {
            _tVar = tagVariables;
            _mLocation = mLocations;
            _Length = length;
            _StartIndex = startIndex;
            _Values = values;
            _ValueLength = valueLength;
            _FormatString = FormatString;
        }

        private TagVariables _tVar;
        internal TagVariables TVar
        {
            get { return _tVar; }
            set { _tVar = value; }
        }

        private MemoryLocations _mLocation;
        internal MemoryLocations MLocation
        {
            get { return _mLocation; }
            set { _mLocation = value; }
        }

        /// <summary>
        /// Neither constructor sets this, so it stays 0 unless a caller assigns it.
        /// </summary>
        private int _memoryIndex;
        internal int MemoryIndex
        {
            get { return _memoryIndex; }
            set { _memoryIndex = value; }
        }

        private int _Length;
        internal int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }


        private int _StartIndex;
        internal int StartIndex
        {
            get { return _StartIndex; }
            set { _StartIndex = value; }
        }




        /// <summary>
        /// Values, ValueLength and FormatString stay 0, 0 and null when the four-argument
        /// constructor is used.
        /// </summary>
        private int _Values;

        internal int Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        private int _ValueLength;

        internal int ValueLength
        {
            get { return _ValueLength; }
            set { _ValueLength = value; }
        }


        private string _FormatString;

        internal string FormatString
        {
            get { return _FormatString; }
            set { _FormatString = value; }
        }
    }
}

/*
 * Holds one length per memory bank, which MobileConfiguration fills from the EPCLength, RMLength
 * and UMLength settings; each stays zero until set.
 */
namespace PVID_UHF_CE_Application
{
    public class SpecificationMetaData
    {
        private int _RMLength;
        public int RMLength
        {
            get { return _RMLength; }
            set { _RMLength = value; }
        }

        private int _UMLength;
        public int UMLength
        {
            get { return _UMLength; }
            set { _UMLength = value; }
        }

        private int _EPCLength;
        public int EPCLength
        {
            get { return _EPCLength; }
            set { _EPCLength = value; }
        }
    }

}

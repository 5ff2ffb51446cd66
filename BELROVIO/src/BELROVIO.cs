/*
 * Declares a callback interface with three string-receiving methods, plus enums that give names to
 * integer result codes, bit-valued report options and single-character codes.
 */
using System.Windows.Forms;

namespace BELROVIO
{
    public interface IUHFHost
    {
        void GetReply(string Reply);
        void GetMemoryData(string MemoryData);
        void GetAccessEPC(string EPC);
    }

    /// <summary>
    /// OK is zero and every other member is a distinct negative number, so a result below zero
    /// always means failure.
    /// </summary>
    public enum AccessResult
    {
        OK = 0,
        NOT_CONNECTED = -1,
        NOT_DETECT = -2,
        ACCESS_ERROR = -3,
        NOT_OPENED = -4,
        INVALID_PARAMETER = -5,
        COMMAND_ERROR = -6,
        LOW_BATTERY = -7,
        Unknown = -8,
        NOT_SUPPORTED = -9,
        STOPPED = -10,
        POWER_OFF = -11
    }

    /// <summary>
    /// Each member is a separate bit, so modes can be combined with bitwise OR and tested with AND.
    /// </summary>
    public enum ReportMode
    {
        WAIT_DONE = 0x01,
        ACCESS_EPC = 0x02,
        EXTENDED_INFORMATION = 0x04
    }

    /// <summary>
    /// Members are char literals, so casting a value to char yields its letter; CTL_TIMEOUT and
    /// CTL_SCANTIME both equal 't' and cannot be told apart at run time.
    /// </summary>
    public enum CONTROL_CODE
    {
        CTL_ALL = 'a',
        CTL_POWER = 'p',
        CTL_QVALUE = 'q',
        CTL_TIMEOUT = 't',
        CTL_SCANTIME = 't',
        CTL_VERSION = 'v',
        CTL_CONTINUE = 'c',
        CTL_HOPPING = 'f',
        CTL_BUZZER = 'b'
    }

    public enum HOPPING_CODE
    {
        KOREA_FHSS = '0',
        KOREA_LBT = '1',
        JAPAN_LBT = '2',
        EURO_LBT = '3',
        USA_FHSS = '4',
        CHINA_FHSS = '6',
        JAPAN_NO_LBT = '7',
        KOREA_KCCh = '8'
    }

    public enum MEMBANK_CODE
    {
        BANK_RESERVED = '0',
        BANK_EPC = '1',
        BANK_TID = '2',
        BANK_USER = '3'
    }

    public enum ActField
    {
        KillPWD = 0x01,
        AccessPWD = 0x02,
        EPC = 0x03,
        TID = 0x04,
        USER = 0x05
    }

    public enum InventoryFlagMode
    {
        FLAG_A = '0',
        FLAG_B = '1',
        FLAG_AB = '2'
    }

    public enum UIDREAD_CODE
    {
        EPC_GEN2_ONE_TAG = 'e',
        EPC_GEN2_MULTI_TAG = 'f',
        EPC_GEN2_ONE_TAG_SELECT = 'j',
        EPC_GEN2_MULTI_TAG_SELECT = 'y'
    }
}

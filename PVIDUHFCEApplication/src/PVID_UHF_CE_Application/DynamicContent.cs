/*
 * Declares an empty public class with no members or behavior.
 */
namespace PVID_UHF_CE_Application
{
    public class DynamicContent
    {
    }
}

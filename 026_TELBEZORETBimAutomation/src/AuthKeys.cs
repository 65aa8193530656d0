/*
 * Supplies the two authentication keys used by App, one for add-in sign-in and one for the shared
 * Revit context.
 */
namespace TELBEZO.RET.BIMAutomation
{
    internal static class AuthKeys
    {
        internal static string GetAddInAuthenticationKey()
        {
            return "YOUR-ADDIN-AUTHENTICATION-KEY";
        }

        internal static string GetSharedRevitAuthenticationKey()
        {
            return "YOUR-SHARED-REVIT-AUTHENTICATION-KEY";
        }
    }
}

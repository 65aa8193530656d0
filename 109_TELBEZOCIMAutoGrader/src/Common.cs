/*
 * Holds fixed identifier strings as constants; the authentication product id is used on every
 * launch of the AUTOGRADER command.
 */
namespace TELBEZO.CIM.AutoGrader
{
    internal static class Common
    {
        internal static string ApplicationKey()
        {
            return "APPLICATION_KEY_PLACEHOLDER";
        }

        internal static string ApplicationName()
        {
            return "APPLICATION_NAME_PLACEHOLDER";
        }

        /// <summary>
        /// If authentication with this id throws, AUTOGRADER shows the error and returns without
        /// opening the window.
        /// </summary>
        internal static string AuthenticationProductId()
        {
            return "AUTHENTICATION_PRODUCT_ID_PLACEHOLDER";
        }
    }
}

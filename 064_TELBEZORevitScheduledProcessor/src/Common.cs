/*
 * Static helpers supply the application's display name, a separate authorization key string for
 * each of four components, and availability and readiness checks. The methods share no state and
 * need no particular call order.
 */
namespace TELBEZO.Revit.ScheduledProcessor
{
    class Common
    {
        internal static string GetApplicationDisplayName()
        {
            return "TELBEZO Scheduled Revit Processor v16.0";
        }

        /// <summary>
        /// Each of the four key getters returns its own literal, so the logging, Revit
        /// configuration, email and file-reader keys can be set independently.
        /// </summary>
        internal static string GetLoggingToolsAuthorizationKey()
        {
            string AuthorizationKey = "";
            return AuthorizationKey;
        }
        internal static string GetRevitConfigurationAuthorizationKey()
        {
            string AuthorizationKey = "";
            return AuthorizationKey;
        }
        internal static string GetEmailFunctionsAuthorizationKey()
        {
            string AuthorizationKey = "";
            return AuthorizationKey;
        }
        internal static string GetRevitFileReaderAuthorizationKey()
        {
            string AuthorizationKey = "";
            return AuthorizationKey;
        }

        internal static void TrapRuntimeError( )
        { }

        internal static void ConsumeObject( object o )
        { }

        /// <summary>
        /// Returns true on every call without checking anything; IsReady below behaves the same
        /// way.
        /// </summary>
        internal static bool IsAvailable()
        {
            return true;
        }

        internal static bool IsReady()
        {
            return true;
        }

    }
}

using TELBEZO.AutoCAD.Storage;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Common helper methods specific to this project.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// Returns a valid AutoCADStorageUtils authorization key for use in this add-in.
        /// </summary>
        internal static string GetAutoCADStorageUtilsAuthorizationKey()
        {
            return "<AUTOCAD-STORAGE-UTILS-AUTHORIZATION-KEY>";
        }
        internal static string GetAddInAuthenticationKey()
        {
            return "<ADD-IN-AUTHENTICATION-KEY>";
        }
        /// <summary>
        /// This key goes to Authenticator.Authentication. Any exception from that call stops
        /// AUTOGRADER before its window opens.
        /// </summary>
        internal static string GetC3DSharedAuthorizationKey()
        {
            return "<C3D-SHARED-AUTHORIZATION-KEY>";
        }
    }
}

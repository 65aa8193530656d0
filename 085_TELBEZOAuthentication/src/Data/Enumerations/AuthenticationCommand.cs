using System.Linq;

namespace TELBEZO.Authentication.Data.Enumerations
{
    /// <summary>
    /// Commands that can be executed synchronously when called from the Main Thread
    /// </summary>
    public enum AuthenticationCommand
    {
        /// <summary>
        /// Sign In command
        /// </summary>
        SignIn,
        /// <summary>
        /// Sign Out command
        /// </summary>
        SignOut,
        /// <summary>
        /// Get the currently signed in user command
        /// </summary>
        GetSignedInUser
    }
}

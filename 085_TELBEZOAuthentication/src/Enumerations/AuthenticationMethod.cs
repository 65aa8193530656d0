using System;

namespace TELBEZO.Authentication.Enumerations
{
    /// <summary>
    /// How the user is prompted during authentication
    /// </summary>
    [Flags]
    public enum AuthenticationMethod
    {
        /// <summary>
        /// Silent authentication
        /// </summary>
        Silent = 1,

        /// <summary>
        /// Interactive authentication
        /// </summary>
        Interactive = 2,

        /// <summary>
        /// Authentication AsNeeded - When the token expires or when the user |ConsentRequired|
        /// </summary>
        AsNeeded = Silent | Interactive,

        /// <summary>
        /// Silent Authentication With Refresh
        /// </summary>
        SilentWithRefresh = 4,

        /// <summary>
        /// Authentication As Needed With Refresh
        /// </summary>
        AsNeededWithRefresh = 2 | 4,

        // Other names callers use: a local check reads the cached sign-in silently, a remote check
        // shows the sign-in window, and the single sign-on ways sign in without a prompt.
        CheckLocal = Silent,
        CheckRemote = Interactive,
        CheckLocalThenRemote = AsNeeded,
        WindowsLogin = Silent,
        SiteMinder = Silent
    }
}

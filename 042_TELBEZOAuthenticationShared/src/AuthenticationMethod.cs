using System;

namespace TELBEZO.Authentication.Shared
{
    [Flags]
    public enum AuthenticationMethod
    {
        Silent = 1,
        Interactive = 2,
        /// <summary>
        /// Equals 3, so HasFlag(Silent) and HasFlag(Interactive) are both true.
        /// </summary>
        AsNeeded = Interactive | Silent,
        SilentWithRefresh = 4,
        /// <summary>
        /// Equals 6: SilentWithRefresh plus Interactive, without the Silent bit, so HasFlag(Silent)
        /// is false.
        /// </summary>
        AsNeededWithRefresh = SilentWithRefresh | Interactive,
        // Other names callers use for the members above.
        SilentOrInteractive = AsNeeded,
        SilentSignIn = Silent
    }
}

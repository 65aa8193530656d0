/*
 * Keeps a process-wide flag that gates the shared helpers. Authentication must succeed once, with
 * the expected key compared case-insensitively under the current culture, before any Authenticate
 * check passes; until then Authenticate throws.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared
{
    public static class Authenticator
    {
        /// <summary>
        /// The flag is static, so one successful call unlocks every caller for the rest of the
        /// process; nothing here resets it.
        /// </summary>
        private static bool _authenticated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Authentication(string authorizationKey)
        {
            if (string.IsNullOrWhiteSpace(authorizationKey) ||
                !authorizationKey.Equals("mickey&minnie&horse", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception("Powered by TELBEZO.");
            }

            _authenticated = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Authenticate()
        {
            if (!_authenticated)
            {
                throw new Exception("Did you authentication?");
            }
        }
    }
}

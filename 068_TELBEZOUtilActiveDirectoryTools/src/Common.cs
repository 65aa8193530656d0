/*
 * Keeps one shared, lazily created instance each of the encryption and email helpers for the whole
 * process, and checks a supplied license string against the expected value. The helpers are built
 * on their first request and returned unchanged on later calls.
 */
using System;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.EncryptionTools;

namespace TELBEZO.Util.ActiveDirectoryTools
{
    internal class Common
    {
        internal static Encryption CachedEncryption;
        internal static EmailFunctions CachedEmailFunctions;
        internal static string GetEncryptionKey() { return "<ENCRYPTION_KEY>"; }
        internal static string GetExpectedName() { return "<EXPECTED_LICENSE_VALUE>"; }
        internal static string GetConfigurationValue() { return "Jordan Example"; }
        /// <summary>
        /// Blank or whitespace-only input throws ArgumentNullException. Any other value must match
        /// the expected string ignoring case, so "abc" passes against "ABC"; otherwise
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        internal static void ValidateName(string o)
        {
            if ((String.IsNullOrEmpty(o)) || String.IsNullOrEmpty(o.Trim()))
            {
                throw new ArgumentNullException("Missing license.");
            }
            string strExpected = GetExpectedName();
            if (o.ToUpperInvariant() != strExpected.ToUpperInvariant())
            {
                throw new ArgumentOutOfRangeException("Unauthorized.");
            }
        }

        internal static EmailFunctions GetEmailFunctions()
        {
            // Created only on the first call, so every later caller gets the same instance.
            if (CachedEmailFunctions == null)
            {
                CachedEmailFunctions = new EmailFunctions("<EMAIL_TOOLS_LICENSE>");
            }
            return CachedEmailFunctions;
        }

        internal static Encryption GetEncryption()
        {
            if (CachedEncryption == null)
            {
                // The key comes from GetEncryptionKey, so all callers share one Encryption built
                // with that key.
                CachedEncryption = new Encryption(GetEncryptionKey());
            }
            return CachedEncryption;
        }
    }
}

/*
 * Provides shared helpers for the settings data layer: a guard that accepts only one function
 * name, fixed file-name, key and salt strings, and a lazily created Encryption instance that later
 * callers reuse.
 */
using System;
using System.Runtime.CompilerServices;
using TELBEZO.Util.EncryptionTools;

namespace TELBEZO.RET.SuiteSettingsDAL
{
    internal class Common
    {
        internal static Encryption SharedEncryptor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateKeyValue(string e)
        {
            // Whitespace-only input such as "  " fails the Trim check and throws here, before the
            // name comparison.
            if (string.IsNullOrEmpty(e) || string.IsNullOrEmpty(e.Trim()))
            {
                throw new ArgumentNullException("Function Name must be provided.");
            }

            var t = ("GetAllProductSettings");
            // Both sides are upper-cased, so "getallproductsettings" passes, and any other name
            // throws.
            if (e.ToUpperInvariant() != t.ToUpperInvariant())
            {
                throw new ArgumentOutOfRangeException("Invalid Function invoked.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsFileName()
        {
            return "SuiteSettingsDAL.dll";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetEncryptionKey()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSaltText()
        {
            return "SALT_PLACEHOLDER";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Encryption GetEncryption()
        {
            // The first call builds the instance from GetEncryptionKey, and later calls return the
            // same object held in SharedEncryptor.
            if (SharedEncryptor == null)
            {
                SharedEncryptor = new Encryption(GetEncryptionKey());
            }

            return SharedEncryptor;
        }
    }
}

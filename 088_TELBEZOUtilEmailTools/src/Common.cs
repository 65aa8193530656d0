/*
 * Holds the fixed authorization-key check and three string lookups shared inside the assembly.
 * ValidateKey compares a caller's key with the hardcoded value returned by GetExpectedKey using
 * exact, case-sensitive ordinal string equality. Each GetStringResource method returns one entry
 * from StringResources.StringDecoder, selected by a fixed index.
 */
namespace TELBEZO.Util.EmailTools
{
    using System;

    using TELBEZO.Util.EncryptionTools;

    /// <summary>
    /// Summary description for Common.
    /// </summary>
    internal class Common
    {
        #region Implementation

        /// <summary>
        /// Check whether the provided public key is a valid one.
        /// </summary> 
        internal static void ValidateKey(string authorizationKey)
        { 
            // Null, empty and whitespace-only keys are rejected before any comparison, with the
            // parameter name authorize.
            if (string.IsNullOrWhiteSpace(authorizationKey))
                throw new ArgumentNullException("authorize");

            // Any other difference, including letter case or surrounding spaces, also throws
            // ArgumentNullException.
            if (authorizationKey != GetExpectedKey())
                throw new ArgumentNullException("Public Authentication Key");
        }

        internal static string GetExpectedKey()
        {
            return "3B0F35C8118CA4B3E9170D5F484BDF74AD7AA06B3BBC2EA75F943C59EFC0CEB6296D16A661A8B463";
        }

        internal static string GetStringResourceB()
        {
            return StringResources.StringDecoder.GetString(186);
        }

        internal static string GetStringResourceC()
        {
            return StringResources.StringDecoder.GetString(262);
        }

        internal static string GetStringResourceD()
        {
            return StringResources.StringDecoder.GetString(338);
        }

        #endregion
    }
}

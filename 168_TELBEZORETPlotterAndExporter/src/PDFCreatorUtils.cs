/*
 * Points a printer at a temporary output profile in the current user's registry, then later puts
 * back what it replaced. CreateProfile finds the printer's key by display name, saves the
 * printer's current profile GUID and the profile count, appends a new numbered profile subkey with
 * fixed settings and an output directory, and switches the printer to the new GUID last. The
 * instance fields carry the saved values and opened keys from CreateProfile to RestoreSettings, so
 * both must be called on the same instance and in that order. RestoreSettings only undoes the
 * steps whose key fields show they were reached.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PDFCreatorUtils
    {
        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER whose child keys each describe one printer;
        /// FindPrinterKey searches its children.
        /// </summary>
        internal static readonly string PrintersKeyPath;

        private static readonly string PrinterNameValueName;

        private static readonly string PrinterProfileGuidValueName;

        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER holding the count value and one numbered child key
        /// per profile.
        /// </summary>
        internal static readonly string ProfilesKeyPath;

        private static readonly string ProfileCountValueName;

        private static readonly string ProfileGuidValueName;

        /// <summary>
        /// SettingName1 to SettingName9 are written to the new profile key paired with
        /// SettingValue1 to SettingValue9, in that order.
        /// </summary>
        private static readonly string SettingName1;

        private static readonly string SettingName2;

        private static readonly string SettingName3;

        private static readonly string SettingName4;

        private static readonly string SettingName5;

        private static readonly string SettingName6;

        private static readonly string SettingName7;

        private static readonly string SettingName8;

        private static readonly string SettingName9;

        private static readonly string OutputSettingName1;

        private static readonly string OutputSettingName2;

        private static readonly string OutputDirectorySettingName;

        private static readonly string SettingValue1;

        private static readonly string SettingValue2;

        private static readonly string SettingValue3;

        private static readonly string SettingValue4;

        private static readonly string SettingValue5;

        private static readonly string SettingValue6;

        private static readonly string SettingValue7;

        private static readonly string SettingValue8;

        private static readonly string SettingValue9;

        private static readonly string OutputSettingValue1;

        private static readonly string OutputSettingValue2;

        /// <summary>
        /// Set by CreateProfile; RestoreSettings uses it only as a flag that the printer may have
        /// been switched, and reopens the key itself.
        /// </summary>
        private RegistryKey printerKey;

        private RegistryKey profilesKey;

        /// <summary>
        /// GUID the printer used before CreateProfile changed it; RestoreSettings writes it back.
        /// </summary>
        private string originalProfileGuid;

        /// <summary>
        /// Profile count text read before the increment; RestoreSettings writes this exact text
        /// back.
        /// </summary>
        private string originalProfileCount;

        /// <summary>
        /// Non-null once the new profile subkey exists; its name tells RestoreSettings which
        /// subtree to delete.
        /// </summary>
        private RegistryKey createdProfileKey;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PDFCreatorUtils()
        {
            // Every static field is filled from a call with a fixed numeric argument; fields given
            // the same argument (36412 or 36436) get the result of the same call.
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DNAPHKLAIBFCDJJHHFLCDDBPAHADMANPHBIF();
            PrintersKeyPath =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35568);
            PrinterNameValueName =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35718);
            PrinterProfileGuidValueName =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35744);
            ProfilesKeyPath =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35770);
            ProfileCountValueName =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35886);
            ProfileGuidValueName =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35910);
            SettingName1 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35922);
            SettingName2 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35934);
            SettingName3 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35966);
            SettingName4 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36002);
            SettingName5 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36026);
            SettingName6 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36070);
            SettingName7 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36098);
            SettingName8 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36126);
            SettingName9 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36160);
            OutputSettingName1 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36190);
            OutputSettingName2 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36208);
            OutputDirectorySettingName =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36254);
            SettingValue1 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36288);
            SettingValue2 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36358);
            SettingValue3 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36394);
            SettingValue4 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36412);
            SettingValue5 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36412);
            SettingValue6 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36426);
            SettingValue7 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36412);
            SettingValue8 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36436);
            SettingValue9 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36448);
            OutputSettingValue1 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36436);
            OutputSettingValue2 =
                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36412);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDFCreatorUtils()
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.DNAPHKLAIBFCDJJHHFLCDDBPAHADMANPHBIF();
            // Both originals start empty, so RestoreSettings never writes a null value.
            originalProfileGuid = string.Empty;
            originalProfileCount = string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsPdfCreatorPrinter(string printerName)
        {
            // The value comes from RegistryUtils.FindRegistryValue; a null, empty or whitespace
            // result means the printer is not matched.
            string driverName = RegistryUtils.FindRegistryValue(printerName);
            // The value is upper-cased before the Contains test, so the case of the registry value
            // does not affect the match.
            if (!string.IsNullOrWhiteSpace(driverName) && driverName.ToUpperInvariant()
                    .Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln
                        .KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34502)))
            {
                return true;
            }

            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RegistryKey FindPrinterKey(string printerName, bool writable)
        {
            RegistryKey result = null;
            // The parent key is opened read-only; only the matched child is opened with the
            // caller's writable flag.
            RegistryKey printersKey = Registry.CurrentUser.OpenSubKey(PrintersKeyPath);
            // A missing printers key is an error, while a printer that is merely not listed gives
            // a null result.
            if (printersKey == null)
                throw new Exception(
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34526));
            foreach (string subKeyName in printersKey.GetSubKeyNames())
            {
                // A child lacking the name value reads as empty, and the comparison is ordinal, so
                // names must match exactly, case included; the first matching child wins.
                if (((string)printersKey.OpenSubKey(subKeyName).GetValue(PrinterNameValueName, string.Empty))
                    .Equals(printerName, StringComparison.Ordinal))
                {
                    result = printersKey.OpenSubKey(subKeyName, writable);
                    try
                    {
                        // Errors while closing the parent are swallowed so the found key is still
                        // returned.
                        printersKey.Close();
                    }
                    catch
                    {
                        // ignored
                    }

                    return result;
                }
            }

            try
            {
                printersKey.Close();
            }
            catch
            {
                // ignored
            }

            // Reached only when no child matched, so the result is null.
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CreateProfile(string printerName, string outputDirectory)
        {
            // Any failure in the body is rethrown as one exception with a formatted message and
            // the original as inner exception; writes done before the failure stay in place until
            // RestoreSettings runs.
            try
            {
                string profileGuid = Guid.NewGuid().ToString();
                printerKey =
                    FindPrinterKey(printerName, true);
                if (printerKey == null)
                {
                    throw new Exception(string.Format(
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34716), printerName));
                }

                // Saved before anything is changed; an empty or whitespace GUID aborts before the
                // profiles key is touched.
                originalProfileGuid =
                    (string)printerKey.GetValue(
                        PrinterProfileGuidValueName, string.Empty);
                if (string.IsNullOrWhiteSpace(originalProfileGuid))
                {
                    throw new Exception(string.Format(
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34870), printerName));
                }

                profilesKey = Registry.CurrentUser.OpenSubKey(
                    ProfilesKeyPath,
                    true);
                if (profilesKey == null)
                {
                    throw new Exception(
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35012));
                }

                originalProfileCount = (string)profilesKey.GetValue(
                    ProfileCountValueName, string.Empty);
                if (string.IsNullOrWhiteSpace(originalProfileCount))
                {
                    throw new Exception(
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35108));
                }

                // The count must parse as an int, since it names the new subkey and is restored as
                // text.
                if (!int.TryParse(originalProfileCount, out int profileCount))
                {
                    throw new Exception(string.Format(
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35226),
                        originalProfileCount));
                }

                // The count is raised before the subkey is created; for a stored count of "3", the
                // count becomes "4" and the new subkey is named "3", one past the highest index in
                // a 0-based numbering.
                profileCount++;
                profilesKey.SetValue(ProfileCountValueName,
                    profileCount.ToString(), RegistryValueKind.String);
                // The new key gets a fresh GUID from Guid.NewGuid, which is the same GUID the
                // printer is switched to at the end.
                createdProfileKey =
                    profilesKey.CreateSubKey((profileCount - 1).ToString());
                createdProfileKey.SetValue(ProfileGuidValueName, profileGuid,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName1,
                    SettingValue1,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName2,
                    SettingValue2,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName3,
                    SettingValue3,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName4,
                    SettingValue4,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName5,
                    SettingValue5,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName6,
                    SettingValue6,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName7,
                    SettingValue7,
                    RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName8,
                    SettingValue8, RegistryValueKind.String);
                createdProfileKey.SetValue(SettingName9,
                    SettingValue9,
                    RegistryValueKind.String);
                // Output settings live in a child key of the new profile, named by a fixed string.
                RegistryKey outputKey = createdProfileKey.CreateSubKey(
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35410));
                outputKey.SetValue(OutputSettingName1,
                    OutputSettingValue1, RegistryValueKind.String);
                outputKey.SetValue(OutputSettingName2,
                    OutputSettingValue2, RegistryValueKind.String);
                // Every occurrence of one fixed string in the directory is replaced by another
                // before it is stored; the caller's string is not modified, only the local copy.
                outputDirectory = outputDirectory.Replace(
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34058),
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35430));
                outputKey.SetValue(OutputDirectorySettingName, outputDirectory, RegistryValueKind.String);
                try
                {
                    outputKey.Close();
                }
                catch
                {
                    // ignored
                }

                // Done last, so the printer points at the new profile only after every profile
                // value has been written.
                printerKey.SetValue(PrinterProfileGuidValueName, profileGuid,
                    RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35438),
                    ex.Message), ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RestoreSettings(string printerName)
        {
            // The printer key is looked up again by name rather than reusing the stored key, and
            // gets the saved GUID back.
            if (printerKey != null)
            {
                printerKey = FindPrinterKey(printerName, true);
                printerKey.SetValue(PrinterProfileGuidValueName,
                    originalProfileGuid,
                    RegistryValueKind.String);
                printerKey = null;
            }

            // A non-null profilesKey means CreateProfile got at least as far as opening the
            // profiles key, so the count is put back.
            if (profilesKey != null)
            {
                profilesKey =
                    Registry.CurrentUser.OpenSubKey(ProfilesKeyPath, true);
                profilesKey.SetValue(ProfileCountValueName,
                    originalProfileCount, RegistryValueKind.String);
                if (createdProfileKey != null)
                {
                    // Key names are full paths, so GetFileNameWithoutExtension keeps only the text
                    // after the last backslash, for example "3" from a name ending in "\3".
                    string profileKeyName =
                        Path.GetFileNameWithoutExtension(createdProfileKey.Name);

                    // DeleteSubKeyTree removes the profile together with its output child key.
                    profilesKey.DeleteSubKeyTree(profileKeyName);
                }

                // Both key fields are cleared so a second RestoreSettings call does nothing.
                profilesKey = null;
            }
        }
    }
}

using System;
using Microsoft.Win32;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Static helpers that point the PDF printer's output through values under HKEY_CURRENT_USER
    /// and reset it afterwards.
    /// </summary>
    internal partial class PDFCTCPDFWriterUtils
    {
        private static string deviceKeyPath;
        private static string deviceValueName;
        private static string destinationValueName;

        /// <summary>
        /// The key path and value names are fixed once here, so the set and reset methods always
        /// write the same registry values.
        /// </summary>
        static PDFCTCPDFWriterUtils()
        {
            deviceKeyPath = "HBLDKFMOAGCJPNEIHLBKDMOFGAJCNPEKLHIB";
            deviceValueName = "GNCAKJEPLMFOBHDIKGJCPNMOEALBFHKDJIMC";
            destinationValueName = "DMOJKBHFPCLAENGIKFMDBJOHCPLNEAGKOFJB";
        }

        /// <summary>
        /// Returns true if the specified registry key path indicates the default print driver is set to our PDF printer.
        /// </summary>
        internal static bool IndicatesDefaultPrintDriver(string fullKeyPath)
        {
            // Check if the value name is indicating the print driver for the winspool device driver...
            if (!fullKeyPath.Equals("PJDKGHMLAEFNCBOIKHDLPMEAGNCFJBOKLDEH", StringComparison.Ordinal))
                return false;

            // Okay, get the value for the specified regkey to see if it contains our printer name...
            string keyVal = RegistryUtils.FindRegistryValue(fullKeyPath);
            // The comparison upper-cases the stored value first, so the contained name has to be
            // given in upper case to match.
            if (!string.IsNullOrWhiteSpace(keyVal) && keyVal.ToUpperInvariant().Contains("LGFOHEKBNMDPACJIEKPOFMBGHNDLCAJKOEMB"))
                return true;

            return false;
        }

        /// <summary>
        /// Sets the default print destination to the specified destination.
        /// </summary>
        internal static void SetDefaultPrintDriver(string destination)
        {
            // Every failure, including a failed create, is rewrapped with the inner message, so
            // callers see a single exception type.
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(deviceKeyPath, true);  // 'true' = writeable
                // A missing key is created rather than treated as an error, so the first run for a
                // user still works.
                if (key == null)
                {
                    try
                    {
                        key = Registry.CurrentUser.CreateSubKey(deviceKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }
                    catch (Exception e1) { throw new Exception(string.Format("MLAGCFAEBMALMPBFECGMBLPGALCDJICCDPOL", e1.Message)); }
                }

                // CreateSubKey can still yield null, so this guard stops the SetValue calls below
                // from dereferencing it.
                if (key == null)
                    throw new Exception("KEAJLADOECHDNHPANKMMOPCCBMAHCIONHAIK");

                // The device value is written before the destination, the same order the reset
                // uses.
                key.SetValue(deviceValueName, "IHIOFNCBCGNEKPENMNHCNHFBOEPJHFMABOOP");

                // The suffix is appended only when absent, so passing a destination that already
                // ends with it does not double it. A null destination throws here and is rewrapped
                // by the outer catch.
                if (!destination.ToUpperInvariant().EndsWith("DEKGJKONMKLFDCLNIBOOHKFLALMGFOOFJIG"))
                {
                    destination += "DEKGJKONMKLFDCLNIBOOHKFLALMGFOOFJIG";
                }

                // Replace swaps every occurrence, not just the first one.
                destination = destination.Replace("NMOIKIGMCMBKCLJBMHHLOCOLPOKFOBNDNNOR", "ONDFLPPLLJFLNDMJIDGNFFOIEGKPHDHOEPJC");

                key.SetValue(destinationValueName, destination);

                // A failure while closing is swallowed so that values already written are not
                // reported as an error.
                try
                {
                    key.Close();
                }
                catch { }
            }
            catch (Exception e) { throw new Exception(string.Format("CKPMFGILELCIELEOFOKDGJELLINIGNLPKIDH", e.Message), e); }
        }

        /// <summary>
        /// Resets the default printer so the winspool device destination file will be prompted.
        /// </summary>
        internal static void ResetDefaultPrintDriver()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(deviceKeyPath, true);  // 'true' = writeable
                if (key == null)
                {
                    try
                    {
                        key = Registry.CurrentUser.CreateSubKey(deviceKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }
                    catch (Exception e1) { throw new Exception(string.Format("MLAGCFAEBMALMPBFECGMBLPGALCDJICCDPOL", e1.Message)); }
                }

                if (key == null)
                    throw new Exception("KEAJLADOECHDNHPANKMMOPCCBMAHCIONHAIK");

                // A dash for the device and an empty destination are what count as the reset
                // state; both values are overwritten rather than deleted.
                key.SetValue(deviceValueName, "-");
                key.SetValue(destinationValueName, string.Empty);

                try
                {
                    key.Close();
                }
                catch { }
            }
            catch (Exception e) { throw new Exception(string.Format("NAKGBODFLHCMEPJIGKBLFDOHMCANEJPGIKLD", e.Message), e); }
        }
    }
}

namespace TELBEZO.PAL.CommonSettings
{
    internal class LicensingConstants
    {
        // The JSON licence file (LicenseData) in the Private folder.
        internal const string LICENSEFILE = "PALLicense.json";
    }
}

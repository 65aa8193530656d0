// Stand-in for TELBEZO.Licensing.LicenseManagerUtils: looks up earlier registrations, of which
// this machine has none.
namespace TELBEZO.Licensing
{
    public class LicenseManagerUtils
    {
        public void GetExistingLicenseInfo(int productId, out string user, out string serial)
        {
            user = string.Empty;
            serial = string.Empty;
        }
    }
}

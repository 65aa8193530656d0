// Stands in for TELBEZO.PALServerLicensing.LicenseManager, the PAL server's licence check, which
// can't be had here. This stand-in always refuses: no licence is ever valid.
namespace TELBEZO.PALServerLicensing
{
    public class LicenseManager
    {
        private readonly string _lookup;

        public LicenseManager(string lookup)
        {
            _lookup = lookup;
        }

        public bool IsLicenseValid(decimal period, ref string message)
        {
            message = "No licence is available for " + _lookup + ".";
            return false;
        }
    }
}

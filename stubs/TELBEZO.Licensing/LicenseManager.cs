// Stand-in for TELBEZO.Licensing.LicenseManager of the node-locked activation library. No
// activation server can be reached here: nothing is ever activated, no trial days are granted,
// and every activation or check is refused with a LicensingException.
namespace TELBEZO.Licensing
{
    public class LicenseManager
    {
        private readonly long productId;
        private readonly int keyLength;

        public LicenseManager(long productId, int keyLength)
        {
            this.productId = productId;
            this.keyLength = keyLength;
        }

        /// <summary>No activation is recorded on this machine.</summary>
        public bool IsActive => false;

        /// <summary>No trial has been granted, so none remains.</summary>
        public int DemoDaysRemaining => 0;

        public bool ActivateLicense(string user, string serial)
        {
            if (string.IsNullOrWhiteSpace(serial) || serial.Replace("-", string.Empty).Length != keyLength)
                throw new LicensingException(string.Format("The serial number for product {0} is not valid.", productId));
            throw new LicensingException(string.Format("Server cannot connect to license server: product {0} could not be activated.", productId));
        }

        public bool UnregisterLicense()
        {
            throw new LicensingException(string.Format("Product {0} is not activated on this machine.", productId));
        }

        public void CheckLicenseSilent()
        {
            throw new LicensingException(string.Format("Product {0} is not activated on this machine.", productId));
        }
    }
}

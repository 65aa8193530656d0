using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.DetailLink
{
    /// <summary>
    /// DetailLink's window, written from Command, its one caller. Only its opening is in the tree's
    /// reach: it checks the licence with itself as owner (Common.CheckLicense, called from nowhere
    /// else) and refuses without one. The import of details and images that the settings name is
    /// not in the tree.
    /// </summary>
    internal class FormDetailLink : Form
    {
        private LicenseManager licenseManager;

        internal FormDetailLink(ExternalCommandData commandData)
        {
            bool validLicense = false;
            Common.CheckLicense(ref licenseManager, ref validLicense, this);
            if (!validLicense || !Common.IsLicenseValid(licenseManager))
                throw new Exception(Common.GetMessageCaption());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && licenseManager != null)
                licenseManager.Dispose();
            base.Dispose(disposing);
        }
    }
}

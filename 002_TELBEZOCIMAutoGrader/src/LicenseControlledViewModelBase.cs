/*
 * Base for view models that need a license: the constructor loads the license manager and throws
 * if that fails, so no instance exists without one.
 */
using TELBEZO.RET.AppLicensing;
using System;

namespace TELBEZO.CIM.AutoGrader
{
    public class LicenseControlledViewModelBase : ViewModelBase
    {
        public LicenseManager m_LicenseManager;

        public LicenseControlledViewModelBase()
        {
            // preload the license
            bool success = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref success);

            if (!success)
            {
                throw new Exception("License not found");
            }
        }
    }
}

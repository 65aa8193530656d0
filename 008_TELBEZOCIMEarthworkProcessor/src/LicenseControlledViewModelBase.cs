/*
 * Base for bindable view models whose construction first initializes licensing and throws when
 * that initialization reports failure.
 */
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util;
using System;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal class LicenseControlledViewModelBase : BindableBase
    {
        internal LicenseManager m_LicenseManager = null;

        internal LicenseControlledViewModelBase()
        {
            bool bSuccess = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref bSuccess);
            if (!bSuccess)
            {
                // Throwing here prevents any derived view model from being created.
                throw new Exception("License not found");
            }
        }
    }
}

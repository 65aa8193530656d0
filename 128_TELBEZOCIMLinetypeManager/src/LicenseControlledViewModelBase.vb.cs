using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TELBEZO.Util.WPF;
using TELBEZO.RET.AppLicensing;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// In general, this class should have everything in it that's added to any TELBEZO Viewmodel
    /// EXCEPT stuff that's related to WPF.
    /// </summary>
    class LicenseControlledViewModelBase : ViewModelBase
    {
        internal LicenseManager licenseManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseControlledViewModelBase()
        {
            // The flag starts false, so a check that never sets it counts as unlicensed.
            bool IsLicenseValid = false;
            Common.ValidateLicense(ref licenseManager, ref IsLicenseValid);
            // Any view model that derives from this class cannot be created without a valid
            // licence, because the constructor throws.
            if (!IsLicenseValid)
            {
                throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5208));
            }
        }
    }
}

/*
 * View models that derive from this get a license manager in their constructor, and construction
 * fails with an exception if Common cannot supply one.
 */
using TELBEZO.RET.AppLicensing;
using System;

namespace TELBEZO.CIM.LabelGenie
{
    class LicenseControlledViewModelBase : ViewModelBase
    {
        internal LicenseManager _licenseManager;

        internal LicenseControlledViewModelBase()
            : base()
        {
            bool resultDefault = false;
            // Both arguments are filled by reference, and only the returned flag decides whether
            // construction succeeds.
            Common.TryGetLicenseManagerInstance(ref _licenseManager, ref resultDefault);

            //Check That We Got It
            if (!resultDefault)
            {
                throw new Exception("Cannot Connect to Label Genie License Manager");
            }
        }
    }
}

/*
 * Constructing any derived view model first fetches the license manager into a public field and
 * throws when the license is reported invalid.
 */
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.RET.AppLicensing;
using System;

namespace TELBEZO.CIM.AutoGrader
{
	public class LicenseControlledViewModelBase : ViewModelBase
	{
		public LicenseManager m_LicenseManager;

		public LicenseControlledViewModelBase()
		{
			bool valid = false;

			Common.getLicenseManager(out m_LicenseManager, out valid);

			if (valid == false)
			{
				throw new Exception("Invalid License!");
			}
		}
	}
}

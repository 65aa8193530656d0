
namespace TELBEZO.Licensing.Client.Properties
{
	/// <summary>Accessor of the texts in Resources.resx.</summary>
	internal static class Resources
	{
		internal static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("TELBEZO.Licensing.Client.Resources", typeof(Resources).Assembly);

		internal static string BeginningMsg => ResourceManager.GetString("BeginningMsg");
		internal static string EndingMsg => ResourceManager.GetString("EndingMsg");
		internal static string DaysRemainingTrialMsg => ResourceManager.GetString("DaysRemainingTrialMsg");
		internal static string ErrorMessageLicenseExceptionTakeLicenseInformationDialogBox => ResourceManager.GetString("ErrorMessageLicenseExceptionTakeLicenseInformationDialogBox");
		internal static string InvalidIntervalMsg => ResourceManager.GetString("InvalidIntervalMsg");
		internal static string LicenseNotFoundGenericMessage => ResourceManager.GetString("LicenseNotFoundGenericMessage");
		internal static string LicenseStatusUnknownMessage => ResourceManager.GetString("LicenseStatusUnknownMessage");
		internal static string MessageBoxErrorTitle => ResourceManager.GetString("MessageBoxErrorTitle");
		internal static string UnauthenticatedUserSessionExceptionMessage => ResourceManager.GetString("UnauthenticatedUserSessionExceptionMessage");
	}
}

namespace TELBEZO.Resources
{
	/// <summary>Named texts of the licensing forms, read from the same Resources.resx.</summary>
	internal static class SR
	{
		internal static string GetString(string name) => TELBEZO.Licensing.Client.Properties.Resources.ResourceManager.GetString(name) ?? name;
	}
}

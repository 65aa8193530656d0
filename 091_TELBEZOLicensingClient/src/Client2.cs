using System;
using System.Reflection;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;

namespace TELBEZO.Licensing.Client2
{
	// Older add-ins import the licensing client as TELBEZO.Licensing.Client2. The types here are
	// the TELBEZO.Licensing.Client classes under that namespace (derived, so each is the same
	// class); the enum carries the same values with the extra names those add-ins use.

	public enum LicenseType
	{
		Unknown = Client.LicenseType.Unknown,
		UNDETERMINED = Unknown,
		None = Unknown,
		NONE = Unknown,
		Free = Client.LicenseType.Free,
		Trial = Client.LicenseType.Trial,
		CloudShared = Client.LicenseType.CloudShared,
		NodeLocked = Client.LicenseType.NodeLocked,
		NetworkFloating = Client.LicenseType.NetworkFloating,
		/// <summary>Every bought kind together (no single result equals it; test with HasFlag).</summary>
		Paid = CloudShared | NodeLocked | NetworkFloating,
		/// <summary>Reported by no licence of this version: an expired licence is refused with LicenseNotFoundException.</summary>
		Expired = 0b_00100000,
	}

	public class LicenseManagerParams : Client.LicenseManagerParams
	{
		public LicenseManagerParams()
		{
		}

		public LicenseManagerParams(Guid toolID, string productDataFolder, AuthenticationEnvironment authenticationEnvironment, TelbezoEnvironment TELBEZOEnvironment,
			string autodeskVersionNumber, string autodeskVersionBuild, string autodeskLanguage, Assembly callingAssembly = null, object ownerForm = null,
			bool userIsAllowedToChangeLicenseSettings = true, bool userIsAllowedToBorrowALicense = true, bool userIsAllowedToBuyNow = true)
			: base(toolID, productDataFolder, authenticationEnvironment, TELBEZOEnvironment, autodeskVersionNumber, autodeskVersionBuild, autodeskLanguage,
				callingAssembly, ownerForm, userIsAllowedToChangeLicenseSettings, userIsAllowedToBorrowALicense, userIsAllowedToBuyNow)
		{
		}
	}

	public class LicenseManager : Client.LicenseManager
	{
		public LicenseManager(string authorizationKey, Client.LicenseManagerParams licenseManagerParams, bool silentMode = false)
			: base(authorizationKey, licenseManagerParams, silentMode)
		{
		}

		public new LicenseType GetProductLicense() => (LicenseType)base.GetProductLicense();

		public new LicenseType ChangeLicensing() => (LicenseType)base.ChangeLicensing();

		public new LicenseType LicenseTypeAcquired => (LicenseType)base.LicenseTypeAcquired;

		public new IsLicenseStillValidResult IsLicenseStillValid(bool showReconnectDialogIfLicenseLost) => new IsLicenseStillValidResult(base.IsLicenseStillValid(showReconnectDialogIfLicenseLost));
	}

	public class IsLicenseStillValidResult : Client.IsLicenseStillValidResult
	{
		public IsLicenseStillValidResult()
		{
		}

		internal IsLicenseStillValidResult(Client.IsLicenseStillValidResult result)
		{
			IsStillValid = result.IsStillValid;
			StatusMessage = result.StatusMessage;
		}
	}

	[Serializable]
	public class LicenseNotFoundException : Client.LicenseNotFoundException
	{
		public LicenseNotFoundException()
			: base("No license was found.")
		{
		}

		public LicenseNotFoundException(string message)
			: base(message)
		{
		}

		protected LicenseNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}

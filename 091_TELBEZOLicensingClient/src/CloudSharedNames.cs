using System;
using System.Collections.Generic;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Constants;

namespace TELBEZO.Licensing.Client
{
	// The cloud shared licensing classes are read under other names by CloudSharedLicensingManager
	// and the LicenseManager pieces than the names their own files declare; these pieces join the
	// names to the same state.

	partial class CloudProductInUse
	{
		private bool _isStillValid = true;
		private string _invalidReason = string.Empty;

		/// <summary>The tool sessions that share this product's licence.</summary>
		public List<Guid> ClientIdList => GuidsAccessed;

		public Guid ProductId => ProductGuid;

		public string ProductName => 製品名;

		/// <summary>Licence state as of the last heartbeat.</summary>
		public bool GetIsStillValid() => _isStillValid;

		public void SetIsStillValid(bool value) => _isStillValid = value;

		public string GetInvalidReason() => _invalidReason;

		public void SetInvalidReason(string value) => _invalidReason = value;
	}

	partial class CloudSharedSession
	{
		public Guid LicenseGuid
		{
			get { return CloudSharedSessionId; }
			set { CloudSharedSessionId = value; }
		}

		public string ProductName { get; set; } = string.Empty;
	}

	partial class CloudSharedStillValidResult
	{
		public bool LicenseIsValid
		{
			get { return FunctionalSessionExists; }
			set { FunctionalSessionExists = value; }
		}

		public string ErrorInformation { get; set; } = string.Empty;

		public bool GetIsStillValid() => LicenseIsValid;

		public string GetStatusMessage() => ErrorInformation;
	}

	partial class EnvironmentInfo
	{
		public void SetAuthenticationEnvironment(AuthenticationEnvironment value) => AuthenticationEnvironment = value;

		public void SetTELBEZOEnvironment(TelbezoEnvironment value) => TelbezoEnvironment = value;

		/// <summary>The sign-in environment the add-in authentication uses.</summary>
		public AuthenticationEnvironment GetEnvironmentInfo() => AuthenticationEnvironment;

		/// <summary>
		/// The cloud shared licensing service address of this environment, from the licensing
		/// client's own settings.
		/// </summary>
		public string GetClientEndPointURL()
		{
			switch (TelbezoEnvironment)
			{
				case TelbezoEnvironment.Development:
				case TelbezoEnvironment.Dev:
				case TelbezoEnvironment.Local:
					return EnvironmentConstants.DevelopmentCloudSharedLicensingBaseUrl;
				case TelbezoEnvironment.Sandbox:
					return EnvironmentConstants.SandboxCloudSharedLicensingBaseUrl;
				default:
					return EnvironmentConstants.ProductionCloudSharedLicensingBaseUrl;
			}
		}
	}
}

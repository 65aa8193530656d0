/*
 * Pairs an authentication environment with a Telbezo environment. The constructor sets both to
 * Production, so callers assign only the one they need to change.
 */
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;

namespace TELBEZO.Licensing.Client
{
	partial class EnvironmentInfo
	{
		private AuthenticationEnvironment _authenticationEnvironment;
		private TelbezoEnvironment _telbezoEnvironment;

		public AuthenticationEnvironment AuthenticationEnvironment
		{
			get
			{
				return this._authenticationEnvironment;
			}
			set
			{
				this._authenticationEnvironment = value;
			}
		}

		public TelbezoEnvironment TelbezoEnvironment
		{
			get
			{
				return this._telbezoEnvironment;
			}
			set
			{
				this._telbezoEnvironment = value;
			}
		}

		public EnvironmentInfo()
		{
			this.AuthenticationEnvironment = AuthenticationEnvironment.Production;
			this.TelbezoEnvironment = TelbezoEnvironment.Production;
		}
	}
}

/*
 * Gates the library behind one static flag: Authentication sets it once the key equals a fixed
 * string, ignoring case, and EnsureAuthenticated throws until then, so Authentication must run
 * before any guarded call.
 */
using System;

namespace TELBEZO.C3D.Shared
{
	public static class Authenticator
	{
		private static bool _isAuthenticated;

		public static void Authentication(string authorizationKey)
		{
			if (string.IsNullOrWhiteSpace(authorizationKey) || !authorizationKey.Equals("YOUR_AUTHORIZATION_KEY", StringComparison.CurrentCultureIgnoreCase))
			{
				throw new Exception("Invalid authorization key.  Please enter a valid authorization key inside the AddInCivilPanelsDetection.cs class to proceed.");
			}

			_isAuthenticated = true;
		}

		internal static void EnsureAuthenticated()
		{
			if (!_isAuthenticated)
				throw new Exception("Please enter a valid authorization key inside the AddInCivilPanelsDetection.cs class to proceed.");
		}
	}
}

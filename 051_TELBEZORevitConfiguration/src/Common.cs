/*
 * Rejects an authorization key unless it matches one fixed string, so callers such as the
 * RevitConfigurationFunctions constructor stop before doing any work.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.Configuration
{
	internal class Common
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ValidateAuthorizationKey(string authorizationKey)
		{
			// Null, empty or whitespace-only keys fail as ArgumentNullException, while mismatches
			// fail as a plain Exception.
			if (string.IsNullOrWhiteSpace(authorizationKey))
			{
				throw new ArgumentNullException("QuavavanAuthorizationKey");
			}
			if (authorizationKey != "[this is where the authorization key is stored]")
			{
				throw new Exception("The authorization key passed to the Configuration class is not accepted.");
			}
		}
	}
}

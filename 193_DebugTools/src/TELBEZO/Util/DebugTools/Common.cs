using System;

namespace TELBEZO.Util.DebugTools
{
	/// <summary>
	/// Written from its callers (192): checks the key that calling code hands in.
	/// </summary>
	public class Common
	{
		public static void ValidateCallingCode(string authorizationKey)
		{
			if (string.IsNullOrWhiteSpace(authorizationKey))
			{
				throw new ArgumentNullException("authorizationKey");
			}
			if (authorizationKey != "AUTHORIZATION-KEY-PLACEHOLDER")
			{
				throw new UnauthorizedAccessException("The calling code is not authorized.");
			}
		}
	}
}

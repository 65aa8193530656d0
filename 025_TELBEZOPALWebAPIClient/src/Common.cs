/*
 * Returns the string at index 0 of StringResolver.Strings to code within this assembly.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.WebAPIClient
{
	static class Common
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetLookupString()
		{
			return StringResolver.Strings.GetString(0);
		}
	}
}

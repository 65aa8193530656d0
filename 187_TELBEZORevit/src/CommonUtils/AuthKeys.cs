/*
 * Returns the fixed key that SetRevitContext must receive before it attaches its Idling handler.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.CommonUtils
{
    internal class AuthKeys
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAuthorizationKey()
        {
            return "vSflgzi5zQalLQ4dj0wfGik03";
        }
    }
}

/*
 * Builds an API address string from an environment name, a host suffix and an endpoint.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Shared
{
    public static class FormatUri
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BaseUri(string env, string suffix, string endpt)
        {
            // Case-insensitive: ("PROD","x","items") gives "-prodx.agency.example/pal/api/items";
            // "dev" or unknown environments add no prefix.
            return $"{(env.ToLower() == "dev" ? "" : (env.ToLower() == "mobiledev" ? "-mobiledev" : (env.ToLower() == "prod" ? "-prod" : "")))}" + suffix + $".agency.example/pal/api/{endpt}";
        }
    }
}

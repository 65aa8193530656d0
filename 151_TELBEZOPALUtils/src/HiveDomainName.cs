/*
 * Exposes a single compile-time domain string constant for other code to share.
 */
namespace TELBEZO.PAL.Utils
{
    public static class HiveDomainName
    {
        public const string CLOUD_SERVICE_DOMAIN = "cloudvendor.example";
    }
}

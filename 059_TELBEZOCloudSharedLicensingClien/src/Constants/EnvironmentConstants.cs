using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Constants
{
    /// <summary>
    /// Base addresses of the cloud shared licensing service. Written from the clients that read
    /// them: each address is a setting, taken from the environment variable of the same name and
    /// otherwise pointing at this machine (127.0.0.1), so no outside server is called.
    /// </summary>
    public static class EnvironmentConstants
    {
        public static string DevelopmentCloudSharedLicensingBaseUrl => Setting("DevelopmentCloudSharedLicensingBaseUrl");
        public static string ProductionCloudSharedLicensingBaseUrl => Setting("ProductionCloudSharedLicensingBaseUrl");
        public static string SandboxCloudSharedLicensingBaseUrl => Setting("SandboxCloudSharedLicensingBaseUrl");

        private static string Setting(string name)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrWhiteSpace(value) ? "http://127.0.0.1:5474/" : value;
        }
    }
}

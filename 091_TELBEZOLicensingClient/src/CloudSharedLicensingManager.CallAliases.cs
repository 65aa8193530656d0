using System;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// The calls the LicenseManager pieces and dialogs make on the cloud shared licensing manager
    /// under their own names, joined to the manager's methods.
    /// </summary>
    internal partial class CloudSharedLicensingManager
    {
        internal static CloudSharedLicensingManager GetInstance() => GetManager();

        internal static CloudSharedLicensingManager GetInstanceWithNullServerURL() => GetManager();

        internal System.Timers.Timer HeartBeatTimer => _ConnectionLostTimer;

        internal void AddLicenseLostHandler(EventHandler<LicenseLostEventArgs> handler) => LicenseLostEvent += handler;

        internal void FMFDCOLFFMBCKMALMNBHCEGKIPHAMEMDCMJH(EventHandler<LicenseLostEventArgs> handler) => LicenseLostEvent -= handler;

        internal CloudSharedLicenseResult GetCloudShareLicenseInformation(Guid toolId, string appVersion, ProductVersionInfo version, EnvironmentInfo envInfo)
            => CheckOutLicense(toolId, appVersion, version.Product, envInfo);

        internal CloudSharedStillValidResult IsLicenseStillValid(Guid toolId, ProductVersionInfo version, EnvironmentInfo envInfo)
            => IsLicenseStillValidEx(toolId, version.Product, envInfo);

        internal void DIHMILHFEBJNNIDCDEFJDPAPFCPJNJCKKFKK(Guid toolId, ProductDeploymentData deploymentData, EnvironmentInfo envInfo)
            => ReleaseLicense(toolId, deploymentData, envInfo);

        internal void ReturnHauppaugeProClicense(ProductDeploymentData deploymentData, EnvironmentInfo envInfo, Guid? licenseSessionId)
            => CheckinLicense(deploymentData, envInfo, licenseSessionId);

        internal void CheckInLicense(ProductDeploymentData deploymentData, EnvironmentInfo envInfo) => CheckinLicense(deploymentData, envInfo);

        internal CloudSharedBorrowedLicense GetLicenseGroupForCloudLicenseUserType(ProductDeploymentData deploymentData) => GetBorrowedLicenseInfo(deploymentData);

        /// <summary>The licence this process holds for the named product, or null.</summary>
        internal CloudProductInUse GetLicenseDataUsage(string productName) => _CloudProductsInUse.Find(p => p.ProductName == productName);

        /// <summary>The number of licences of the signed-in user's organization.</summary>
        internal int GetRemainingClientLicenses(ProductDeploymentData deploymentData, EnvironmentInfo envInfo) => GetLicensingClient(envInfo).GetHiveLicense().LicenseCount;
    }
}

using System;
using System.Net.NetworkInformation;
using TELBEZO.Products.Enumerations;
using TELBEZO.Products.Shared;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// What the licence change dialog asks about the licensed product: which licence kinds its
    /// product data offers, where it is bought, and whether the machine is online.
    /// </summary>
    internal class ProtectedResource
    {
        private readonly LicenseManager m_LicenseManager;
        private readonly ProductInfo m_ProductInfo;

        internal ProtectedResource(LicenseManager licenseManager)
        {
            m_LicenseManager = licenseManager;
            m_ProductInfo = licenseManager.m_ProductInfo;
        }

        private bool Supports(LicensingType type) => m_ProductInfo.ProductDeploymentData.SupportedLicensingTypes.HasFlag(type);

        internal string GetUnlockFullUseLink() => m_ProductInfo.GetUserIsAllowedToBuyNow() ? m_ProductInfo.GetBuyNowUrl() : string.Empty;

        internal bool IsNetworkFloatingLicensingAvailable() => Supports(LicensingType.NetworkFloating);

        internal bool IsCloudSharedLicensingAvailable() => Supports(LicensingType.CloudShared);

        internal bool IsSharedTrialLicensingAvailable() => Supports(LicensingType.Trial);

        internal bool IsIndividualLicensingAvailable() => Supports(LicensingType.NodeLocked) || Supports(LicensingType.Named);

        /// <summary>True when only the shared (cloud) licence kinds are offered.</summary>
        internal bool IsOnlySharedLicensingFeatureCountExists() => IsCloudSharedLicensingAvailable() && !IsNetworkFloatingLicensingAvailable() && !IsIndividualLicensingAvailable();

        internal bool IsProtectedResourceOAuthTypeSharedTrialFlow() => IsSharedTrialLicensingAvailable() && IsCloudSharedLicensingAvailable();

        internal bool CheckForInternetAccess() => NetworkInterface.GetIsNetworkAvailable();

        /// <summary>True when the last cloud licence request got through the sign-in.</summary>
        internal bool LogInResultBasedOnDeviceFlowOAuthMethodSuccessful()
        {
            CloudSharedLicenseResult result = m_LicenseManager.m_CachedCloudLicense;
            return result != null && string.IsNullOrWhiteSpace(result.ErrorInformation);
        }

        internal string GetProductLicenseCacheFileName() => m_ProductInfo.GetProductName();

        internal string GetProtectedResourceProductName() => m_ProductInfo.GetProductName();
    }

    /// <summary>What the trial dialog offers, from the product's data.</summary>
    internal class LicensingCallback
    {
        private readonly ProductInfo m_ProductInfo;

        internal LicensingCallback(ProductInfo productInfo)
        {
            m_ProductInfo = productInfo;
        }

        internal string PurchaseHelpPageURL() => m_ProductInfo.GetUserIsAllowedToBuyNow() ? m_ProductInfo.GetBuyNowUrl() : string.Empty;

        internal bool IsCloudSharedLicensingEnabled() => m_ProductInfo.ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.CloudShared);

        internal bool AllowLicensedUsersNotRunningApplicationToRelease() => m_ProductInfo.GetUserIsAllowedToChangeLicenseSettings();
    }
}

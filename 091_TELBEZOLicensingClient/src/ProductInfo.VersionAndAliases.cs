using System;
using System.Diagnostics;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.Licensing.Client;

namespace TELBEZO.Products.Shared
{
    /// <summary>
    /// The product's version as the licensing pieces read it: a display name, the version name the
    /// licence is checked out for, and the product data it belongs to. Where a plain string is
    /// expected (licensing settings, the licence library) it stands for the version name.
    /// </summary>
    internal class ProductVersionInfo
    {
        public ProductVersionInfo(string name, string versionName, ProductDeploymentData product)
        {
            Name = name;
            VersionName = versionName;
            Product = product;
        }

        public string Name { get; }
        public string VersionName { get; }
        public ProductDeploymentData Product { get; }

        public static implicit operator string(ProductVersionInfo e) => e?.VersionName;

        public override string ToString() => VersionName;
    }

    /// <summary>
    /// The members the licensing pieces call on ProductInfo under their own names, joined to the
    /// product data loaded by SetMandatoryData.
    /// </summary>
    internal partial class ProductInfo
    {
        public ProductDeploymentData GetProduct() => ProductDeploymentData;
        public ProductDeploymentData GetProductLicensingInfoFromCloud() => ProductDeploymentData;
        public ProductDeploymentData GetInternalProductCode() => ProductDeploymentData;
        public ProductDeploymentData ProductID() => ProductDeploymentData;
        public ProductDeploymentData OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA() => ProductDeploymentData;

        public ProductVersionInfo GetProductVersion() => new ProductVersionInfo((GetProductName() + " " + GetDisplayAppVersion()).Trim(), GetDisplayAppVersion(), ProductDeploymentData);
        public ProductVersionInfo GetVersion() => GetProductVersion();
        public string GetLicensingProductCode() => GetDisplayAppVersion();

        /// <summary>The tool is the licensing client: its id is the session id of its licence requests.</summary>
        public Guid GetApplicationInstallationId() => GetToolid();
        public Guid GetProductCode() => GetToolid();
        public Guid GetHauppaugeProductCode() => GetToolid();
        public Guid LNMHNPNPPPILINJHAGGFBPPBKDEMJNKKJLKE() => GetToolid();

        public string GetApplicationName() => GetProductName();
        public string ShortProductName() => GetProductName();
        public string GetProductInfoFromCloud() => GetProductName();
        public string GetBizNetGroup() => GetProductName();

        /// <summary>The program the add-in runs in.</summary>
        public string GetHostApplicationName() => Process.GetCurrentProcess().ProcessName;

        public bool IncludesBorrowedLicenseStatus() => GetUserIsAllowedToBorrowALicense();

        /// <summary>A product licensed only node-locked carries its licence on the machine (dongle/licence file).</summary>
        public bool UsesWibuLicensing() => ProductDeploymentData.SupportedLicensingTypes == LicensingType.NodeLocked;

        public bool IsNetworkFloatingLicenseAvailable() => LicenseFileCheck.CanCheckOut(this, null);
        public bool IsNodeLockedLicenseValid() => LicenseFileCheck.CanCheckOut(this, LicenseFileCheck.NodeLockedFolder(this));
        public bool IsTrialLicenseValid() => LicenseFileCheck.CanCheckOut(this, LicenseFileCheck.TrialFolder(this));
        public bool IsCloudSharedLicenseValid() => ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.CloudShared);
    }
}

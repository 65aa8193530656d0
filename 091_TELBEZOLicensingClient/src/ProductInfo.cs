/*
 * Holds the product and tool properties that the licensing client reads, filled from a product's
 * deployment data. The first constructor calls SetMandatoryData, which checks the tool ID and
 * product data folder, loads ProductDeploymentData from that folder, finds the tool and copies the
 * name, licensing, supported licence type and version values into private fields. It then applies
 * the user permission flags from the parameters. The second constructor builds a new instance from
 * another one through the getters and setters. GetToolName and IsFree look things up in the loaded
 * deployment data using the stored tool ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.Licensing.Client;

namespace TELBEZO.Products.Shared {
    /// <summary>
    /// Data object containing product-specific properties for simplicity and clean code.
    /// Not exposed as public as it's an internal wrapper class.
    /// </summary>
    internal partial class ProductInfo {
        #region Fields ===============================

        /// <summary>
        /// Assigned by SetMandatoryData. The copy constructor assigns the same reference, so both
        /// instances read one deployment object.
        /// </summary>
        internal ProductDeploymentData ProductDeploymentData;
        private string _applicationInstallationFolder = string.Empty;
        private string _applicationFullName = string.Empty;
        private string _productName = string.Empty;
        /// <summary>
        /// Starts at int.MinValue until SetLicensingId assigns a value.
        /// </summary>
        private int _licensingId = int.MinValue;
        private string _licensingName = string.Empty;
        private string _maxSupportedVersion = string.Empty;
        private string _buyNowUrl = string.Empty;
        /// <summary>
        /// The permission and licence support flags all start as true, and the constructors then
        /// overwrite them.
        /// </summary>
        private bool _UserIsAllowedToBuyNow = true;
        private bool _UserIsAllowedToChangeLicenseSettings = true;
        private bool _UserIsAllowedToBorrowALicense = true;
        private bool _isValidated = true;
        /// <summary>
        /// After SetMandatoryData this holds the same LicensingId as _licensingId, stored as a
        /// nullable long.
        /// </summary>
        private long? _nullableLicensingId;
        /// <summary>
        /// Starts as an empty, non-null list, so the copy constructor can clear it and add to it
        /// straight away.
        /// </summary>
        private List<int> _LicensingWarningDaysList = new List<int>();
        private bool _supportsFloatingLicense = true;
        private bool _supportsStandaloneLicense = true;
        private bool _supportsNamedLicense = true;
        private bool _supportsServerLicense = true;
        private string _displayAppVersion = string.Empty;
        /// <summary>
        /// Cache for GetToolName. Null means the name has not been found yet.
        /// </summary>
        private string _toolName;
        private Guid _productId = Guid.Empty;
        private Guid _productVersionId = Guid.Empty;
        private Guid _toolid = Guid.Empty;

        #endregion
        #region Constructors =========================

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfo" /> class.
        /// </summary>
        /// <param name="e"></param>
        public ProductInfo(LicenseManagerParams e) {
            // SetMandatoryData must run first because it throws on a bad ID or folder, so the
            // permission flags are only set on an instance whose deployment data has loaded.
            SetMandatoryData(e.ToolID, e.ProductDataFolder);
            SetUserIsAllowedToChangeLicenseSettings(e.UserIsAllowedToChangeLicenseSettings);
            SetUserIsAllowedToBorrowALicense(e.UserIsAllowedToBorrowALicense);
            SetUserIsAllowedToBuyNow(e.UserIsAllowedToBuyNow);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInfo" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <exception cref="ArgumentNullException">e</exception>
        public ProductInfo(ProductInfo e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // The deployment data is shared by reference, not reloaded from disk.
            ProductDeploymentData = e.ProductDeploymentData;
            ApplicationInstallationFolder = e.ApplicationInstallationFolder;
            SetApplicationFullName(e.GetApplicationFullName());
            SetProductName(e.GetProductName());
            SetProductId(e.GetProductId());
            SetLicensingName(e.GetLicensingName());
            SetMaxSupportedVersion(e.GetMaxSupportedVersion());
            SetBuyNowUrl(e.GetBuyNowUrl());
            SetUserIsAllowedToBuyNow(e.GetUserIsAllowedToBuyNow());
            SetUserIsAllowedToChangeLicenseSettings(e.GetUserIsAllowedToChangeLicenseSettings());
            // Reads the source field directly, which gives the same value as
            // GetUserIsAllowedToBorrowALicense.
            SetUserIsAllowedToBorrowALicense(e._UserIsAllowedToBorrowALicense);
            SetIsValidated(e.GetIsValidated());

            // Clears this instance's list and adds the source's values one by one, so the two
            // instances never share a list. A null source list leaves this one empty.
            GetLicensingWarningDaysList().Clear();
            if (e.GetLicensingWarningDaysList() != null) {
                foreach (int num in e.GetLicensingWarningDaysList()) {
                    GetLicensingWarningDaysList().Add(num);
                }
            }

            // The licence support flags are copied from the source as they are, not recomputed
            // from the deployment data.
            SetSupportsStandaloneLicense(e.GetSupportsStandaloneLicense());
            SetSupportsFloatingLicense(e.GetSupportsFloatingLicense());
            SetSupportsNamedLicense(e.GetSupportsNamedLicense());
            SetSupportsServerLicense(e.GetSupportsServerLicense());
            SetDisplayAppVersion(e.GetDisplayAppVersion());
        }
        #endregion

        /// <summary>
        /// Gets the product deployment data.
        /// </summary>
        /// <returns></returns>
        public ProductDeploymentData GetProductDeploymentData() {
            return ProductDeploymentData;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is free.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is free; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFree() {
            // Passes the stored tool ID to the deployment data and returns its answer unchanged.
            return ProductDeploymentData.IsFree(GetToolid());
        }

        /// <summary>
        /// Gets the tool name, for debugging purposes.
        /// </summary>
        /// <returns></returns>
        public string GetToolName() {
            // Finds the name on the first call and caches it, so later calls return the cached
            // string without searching again.
            if (_toolName == null) {
                if (ProductDeploymentData != null) {
                    // Linear search through the tools; the first tool whose Id matches the stored
                    // tool ID wins.
                    foreach (ToolData toolData in ProductDeploymentData.Tools) {
                        if (toolData.Id == GetToolid()) {
                            _toolName = toolData.Name;
                            break;
                        }
                    }
                }
                // When no tool matches, or no deployment data is loaded, the field stays null and
                // "-" is returned. Because "-" is not cached, the search runs again on the next
                // call.
                if (_toolName == null) {
                    return "-";
                }
            }
            return _toolName;
        }

        /// <summary>
        /// Gets or sets the folder the application is installed in.
        /// </summary>
        public string ApplicationInstallationFolder {
            get {
                return _applicationInstallationFolder;
            }
            set {
                _applicationInstallationFolder = value;
            }
        }

        #region Getters and setters ==================

        public string GetApplicationFullName() {
            return _applicationFullName;
        }

        public void SetApplicationFullName(string e) {
            _applicationFullName = e;
        }

        public string GetProductName() {
            return _productName;
        }

        public void SetProductName(string e) {
            _productName = e;
        }

        public int GetLicensingId() {
            return _licensingId;
        }

        public void SetLicensingId(int e) {
            _licensingId = e;
        }

        public Guid GetProductId() {
            return _productId;
        }

        public void SetProductId(Guid e) {
            _productId = e;
        }

        public Guid GetProductVersionId() {
            return _productVersionId;
        }

        public void SetProductVersionId(Guid e) {
            _productVersionId = e;
        }

        public Guid GetToolid() {
            return _toolid;
        }

        public void SetToolid(Guid e) {
            _toolid = e;
        }

        public string GetLicensingName() {
            return _licensingName;
        }

        public void SetLicensingName(string e) {
            _licensingName = e;
        }

        public string GetMaxSupportedVersion() {
            return _maxSupportedVersion;
        }

        public void SetMaxSupportedVersion(string e) {
            _maxSupportedVersion = e;
        }

        public string GetBuyNowUrl() {
            return _buyNowUrl;
        }

        public void SetBuyNowUrl(string e) {
            _buyNowUrl = e;
        }

        public bool GetUserIsAllowedToBuyNow() {
            return _UserIsAllowedToBuyNow;
        }

        public void SetUserIsAllowedToBuyNow(bool e) {
            _UserIsAllowedToBuyNow = e;
        }

        public bool GetUserIsAllowedToChangeLicenseSettings() {
            return _UserIsAllowedToChangeLicenseSettings;
        }

        public void SetUserIsAllowedToChangeLicenseSettings(bool e) {
            _UserIsAllowedToChangeLicenseSettings = e;
        }

        public bool GetUserIsAllowedToBorrowALicense() {
            return _UserIsAllowedToBorrowALicense;
        }

        public void SetUserIsAllowedToBorrowALicense(bool e) {
            _UserIsAllowedToBorrowALicense = e;
        }

        public bool GetIsValidated() {
            return _isValidated;
        }

        public void SetIsValidated(bool e) {
            _isValidated = e;
        }

        public long? GetNullableLicensingId() {
            return _nullableLicensingId;
        }

        public void SetNullableLicensingId(long? e) {
            _nullableLicensingId = e;
        }

        public List<int> GetLicensingWarningDaysList() {
            return _LicensingWarningDaysList;
        }

        public void SetLicensingWarningDaysList(List<int> e) {
            _LicensingWarningDaysList = e;
        }

        public bool GetSupportsFloatingLicense() {
            return _supportsFloatingLicense;
        }

        public void SetSupportsFloatingLicense(bool e) {
            _supportsFloatingLicense = e;
        }

        public bool GetSupportsStandaloneLicense() {
            return _supportsStandaloneLicense;
        }

        public void SetSupportsStandaloneLicense(bool e) {
            _supportsStandaloneLicense = e;
        }

        public bool GetSupportsNamedLicense() {
            return _supportsNamedLicense;
        }

        public void SetSupportsNamedLicense(bool e) {
            _supportsNamedLicense = e;
        }

        public bool GetSupportsServerLicense() {
            return _supportsServerLicense;
        }

        public void SetSupportsServerLicense(bool e) {
            _supportsServerLicense = e;
        }

        /// <summary>
        /// Internal display name; it returns the product name unchanged.
        /// </summary>
        internal string GetProductDisplayName()
        {
            return GetProductName();
        }

        public string GetDisplayAppVersion() {
            return _displayAppVersion;
        }

        public void SetDisplayAppVersion(string e) {
            _displayAppVersion = e;
        }
        #endregion

        #region Instance methods =====================

        /// <summary>
        /// Checks run in this order: tool ID, folder text, folder existence. Only after all three
        /// pass does it load data and fill every field from the deployment data and the matched
        /// tool.
        /// </summary>
        internal void SetMandatoryData(Guid e, string o) {
            // Guid.Empty is treated as a missing tool ID and reported as ArgumentNullException,
            // not ArgumentException.
            if (e == Guid.Empty) {
                throw new ArgumentNullException("ToolId");
            }
            // Trimming also rejects whitespace-only paths. For example, "   " trims to "" and
            // throws, just as null or "" would.
            if ((string.IsNullOrEmpty(o)) || (string.IsNullOrEmpty(o.Trim()))) {
                throw new ArgumentNullException("ProductDataFolder");
            }
            // The directory must exist before the deployment data is loaded from it, so a wrong
            // path fails with a clear message.
            if (!Directory.Exists(o)) {
                throw new DirectoryNotFoundException(string.Format("Directory '{0}' does not exist.", o));
            }
            // Loads the deployment data from the folder, passing a fixed key string, and replaces
            // any data already loaded.
            ProductDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", o);
            // A null result means the tool ID is not in this product's tool list. Nothing has been
            // assigned from the tool yet, so the fields keep their earlier values apart from the
            // newly loaded deployment data.
            ToolData toolData = ProductDeploymentData.TryGetToolData(e);
            if (toolData == null) {
                throw new Exception(string.Format("Tool with id {0} can not be found in specified ProductDeploymentData.", e));
            }
            SetProductName(ProductDeploymentData.Name);
            // The validated data folder also serves as the installation folder.
            ApplicationInstallationFolder = o;
            // The application full name comes from the matched tool, not from the product.
            SetApplicationFullName(toolData.Name);
            SetBuyNowUrl(ProductDeploymentData.GetBuyNowUrl());
            SetLicensingId(ProductDeploymentData.LicensingId);
            SetLicensingName(ProductDeploymentData.LicensingName);
            SetMaxSupportedVersion(ProductDeploymentData.MaxSupportedVersion);
            SetNullableLicensingId(ProductDeploymentData.LicensingId);
            // Each licence type is tested separately with HasFlag. For example, if
            // SupportedLicensingTypes is Standalone | Floating, the standalone and floating flags
            // become true and the named and server flags become false.
            SetSupportsStandaloneLicense((ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.Standalone)));
            SetSupportsFloatingLicense(ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.Floating));
            SetSupportsNamedLicense(ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.Named));
            SetSupportsServerLicense(ProductDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.Server));
            SetProductId(ProductDeploymentData.Id);
            SetProductVersionId(ProductDeploymentData.VersionId);
            // Stores the tool's own Id, which matched the ID passed in. IsFree and GetToolName
            // later use this value.
            SetToolid(toolData.Id);
            // Marks the instance as validated once all the data above has loaded.
            SetIsValidated(true);
            // The version name from the deployment data is the default display version.
            SetDisplayAppVersion(ProductDeploymentData.VersionName);
            // A non-blank value from Common.GetDynamicDisplayAppVersion for the same folder
            // replaces the default. A null, empty or whitespace result keeps the deployment data's
            // VersionName.
            string dynamicDisplayAppVersion = Common.GetDynamicDisplayAppVersion(o);
            if (!string.IsNullOrWhiteSpace(dynamicDisplayAppVersion)) {
                SetDisplayAppVersion(dynamicDisplayAppVersion);
            }
        }
        #endregion
    }
}

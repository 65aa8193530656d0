/*
 * Holds the text, links and support contacts for an About dialog as settable string properties
 * plus one assembly reference. Every constructor first resets all fields to empty strings, an
 * Unknown family and the default website, support email and phone number, then copies in whichever
 * arguments it takes. Two values are derived when assigned: the installer-download and buy-now
 * links pass through NormalizeDownloadLatestInstallerURL and NormalizeBuyNowURL, and setting
 * ProductFamily rewrites the website, support email, feature-request and bug-report links
 * together. ProductInstallationFolder is worked out when read, falling back to the executing
 * assembly's folder when no folder is stored.
 */
namespace TELBEZO.Util.CommonDialogs
{
    public partial class AboutFormData
    {
        public string ApplicationName { get { return _applicationName; } set { _applicationName = value; } }

        public string ApplicationDescription { get { return _applicationDescription; } set { _applicationDescription = value; } }

        public string AutodeskSoftwareVersionNumber { get { return _autodeskSoftwareVersionNumber; } set { _autodeskSoftwareVersionNumber = value; } }

        public string AutodeskSoftwareVersionBuild { get { return _autodeskSoftwareVersionBuild; } set { _autodeskSoftwareVersionBuild = value; } }

        public string AutodeskSoftwareLanguage { get { return _autodeskSoftwareLanguage; } set { _autodeskSoftwareLanguage = value; } }

        /// <summary>
        /// The setter ignores its argument and stores an empty string, and every constructor also
        /// stores an empty string here, so the getter always returns an empty string whatever
        /// callers pass.
        /// </summary>
        [System.Obsolete("This property is obsolete, and exists only for backward compatibility.  It will always be blank going forward.")]
        public string UserGuideLocation { get { return _userGuideLocation; } set { _userGuideLocation = string.Empty; } }

        /// <summary>
        /// Read only by ProductInstallationFolder as its fallback; null is allowed and makes that
        /// fallback yield an empty string.
        /// </summary>
        public System.Reflection.Assembly ExecutingAssembly { get { return _executingAssembly; } set { _executingAssembly = value; } }

        /// <summary>
        /// Resolution order is: the stored folder if it has any non-whitespace text, else the
        /// directory of the executing assembly's file, else an empty string.
        /// </summary>
        public string ProductInstallationFolder
        {
            get
            {
                // A stored folder wins even when an assembly is also set; a value of only spaces
                // counts as unset and falls through to the assembly.
                if(!string.IsNullOrWhiteSpace(_productInstallationFolder))
                {
                    return _productInstallationFolder;
                }
                else if(this.ExecutingAssembly != null)
                {
                    // For example, an assembly loaded from C:\Plugins\Tool.dll yields C:\Plugins.
                    return System.IO.Path.GetDirectoryName(this.ExecutingAssembly.Location);
                }
                return string.Empty;
            }
            // Stored exactly as given, without trimming; null or blank simply re-enables the
            // assembly fallback.
            set{_productInstallationFolder = value;}
        }

        /// <summary>
        /// The stored value is the normalized one, so reading the property back can give a
        /// different string from the one assigned.
        /// </summary>
        public string DownloadLatestInstallerURL { get {return _downloadLatestInstallerURL;} set{_downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(value);}}

        /// <summary>
        /// Same rule as DownloadLatestInstallerURL, using the buy-now endings.
        /// </summary>
        public string BuyNowURL { get { return _buyNowURL; } set { _buyNowURL = NormalizeBuyNowURL(value); } }

        /// <summary>
        /// Stored verbatim, with no normalization; note that assigning ProductFamily later
        /// overwrites it.
        /// </summary>
        public string RequestFeatureURL { get { return _requestFeatureURL; } set { _requestFeatureURL = value; } }

        public string ReportBugURL { get { return _reportBugURL; } set { _reportBugURL = value; } }

        /// <summary>
        /// Assigning a family overwrites four other values at once, so set ProductFamily first and
        /// any custom website, email, feature or bug link afterwards, or those custom values are
        /// lost.
        /// </summary>
        public ProductFamily ProductFamily { get { return _productFamily; } set 
        {
            _productFamily = value;
            // Only the two named families get links; every other value, Unknown included, falls to
            // the default branch.
            switch(_productFamily)
            {
                case ProductFamily.RevitExpressTools:
                    _productWebSiteURL = DefaultProductWebsiteURL;
                    _supportEmail = DefaultSupportEmail;
                    // These go through the public setters, which store the value unchanged.
                    RequestFeatureURL = RevitExpressToolsRequestFeatureURL;
                    ReportBugURL = RevitExpressToolsReportBugURL;
                    break;
                case ProductFamily.CIMTools:
                    _productWebSiteURL = DefaultProductWebsiteURL;
                    _supportEmail = DefaultSupportEmail;
                    RequestFeatureURL = CIMToolsRequestFeatureURL;
                    ReportBugURL = CIMToolsReportBugURL;
                    break;
                // This clears the website and email, which the constructors had filled with
                // defaults. An object left at Unknown by a constructor therefore differs from one
                // explicitly assigned Unknown. SupportPhoneNumber is touched by no branch.
                default:
                    _productWebSiteURL = string.Empty;
                    _supportEmail = string.Empty;
                    RequestFeatureURL = string.Empty;
                    ReportBugURL = string.Empty;
                    break;
            }
        } }

        /// <summary>
        /// Overwritten whenever ProductFamily is assigned, as is SupportEmail on the next line.
        /// </summary>
        public string ProductWebSiteURL { get { return _productWebSiteURL; } set { _productWebSiteURL = value; } }
        public string SupportEmail { get { return _supportEmail; } set { _supportEmail = value; } }
        public string SupportPhoneNumber { get { return _supportPhoneNumber; } set { _supportPhoneNumber = value; } }

        private string _applicationName;
        private string _applicationDescription;
        private string _autodeskSoftwareVersionNumber;
        private string _autodeskSoftwareVersionBuild;
        private string _autodeskSoftwareLanguage;
        private string _userGuideLocation;
        private System.Reflection.Assembly _executingAssembly;
        /// <summary>
        /// Empty or whitespace means the folder is derived from the executing assembly when read.
        /// </summary>
        private string _productInstallationFolder;
        private string _downloadLatestInstallerURL;
        private string _buyNowURL;
        private string _requestFeatureURL;
        private string _reportBugURL;
        private ProductFamily _productFamily;
        private string _productWebSiteURL;
        private string _supportEmail;
        private string _supportPhoneNumber;

        /// <summary>
        /// Leaves ExecutingAssembly null and every link empty, so ProductInstallationFolder reads
        /// as empty until a folder or an assembly is supplied.
        /// </summary>
        public AboutFormData()
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            return;
        }

        /// <summary>
        /// The userGuideLocation argument is accepted but discarded. None of the constructors
        /// assigns ProductFamily, so the family stays Unknown while the website and email keep
        /// their defaults.
        /// </summary>
        [System.Obsolete("This constructor is obsolete.  Please use a constructor that doesn't specify the user guide location.")]
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, string userGuideLocation, System.Reflection.Assembly executingAssembly)
        {
            // The reset block gives every field a known value before the arguments are applied, so
            // fields this overload does not take keep their defaults instead of null.
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            // Arguments are copied as given; a null argument replaces the empty-string default
            // with null.
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            // Goes through the obsolete setter, which stores an empty string regardless of the
            // argument.
            UserGuideLocation = userGuideLocation; 
            this._executingAssembly = executingAssembly;
        }

        [System.Obsolete("This constructor is obsolete.  Please use a constructor that doesn't specify the user guide location.")]
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, string userGuideLocation, System.Reflection.Assembly executingAssembly,
            string downloadLatestInstallerURL)
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            UserGuideLocation = userGuideLocation; 
            this._executingAssembly = executingAssembly;
            // Normalized here just as the property setter would do, so the constructor and the
            // setter give the same stored link.
            _downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(downloadLatestInstallerURL);
        }

        [System.Obsolete("This constructor is obsolete.  Please use a constructor that doesn't specify the user guide location.")]
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, string userGuideLocation, System.Reflection.Assembly executingAssembly,
            string downloadLatestInstallerURL, string buyNowURL)
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            UserGuideLocation = userGuideLocation; 
            this._executingAssembly = executingAssembly;
            _downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(downloadLatestInstallerURL);
            // The buy-now link is normalized with its own endings, independently of the download
            // link.
            _buyNowURL = NormalizeBuyNowURL(buyNowURL);
        }

        [System.Obsolete("This constructor is obsolete.  Please use a constructor that doesn't specify the user guide location.")]
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, string userGuideLocation, System.Reflection.Assembly executingAssembly, 
            string downloadLatestInstallerURL, string buyNowURL, string requestFeatureURL, string reportBugURL)
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            UserGuideLocation = userGuideLocation; 
            this._executingAssembly = executingAssembly;
            _downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(downloadLatestInstallerURL);
            _buyNowURL = NormalizeBuyNowURL(buyNowURL);
            // The feature and bug links are taken verbatim, without normalization, matching their
            // setters.
            _requestFeatureURL = requestFeatureURL;
            _reportBugURL = reportBugURL;
        }

        [System.Obsolete("This constructor is obsolete.  Please use a constructor that doesn't specify the user guide location.")]
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, string userGuideLocation, System.Reflection.Assembly executingAssembly,
            string downloadLatestInstallerURL, string buyNowURL, string requestFeatureURL, string reportBugURL, string productInstallationFolder)
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            UserGuideLocation = userGuideLocation; 
            this._executingAssembly = executingAssembly;
            _downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(downloadLatestInstallerURL);
            _buyNowURL = NormalizeBuyNowURL(buyNowURL);
            _requestFeatureURL = requestFeatureURL;
            _reportBugURL = reportBugURL;
            // Stored verbatim; a blank value leaves ProductInstallationFolder to fall back on
            // executingAssembly.
            _productInstallationFolder = productInstallationFolder;
        }


        /// <summary>
        /// This overload has no user-guide argument, so _userGuideLocation stays empty. Otherwise
        /// it sets the same fields as the longest obsolete overload.
        /// </summary>
        public AboutFormData(string applicationName, string applicationDescription, string autodeskSoftwareVersionNumber, string autodeskSoftwareVersionBuild, string autodeskSoftwareLanguage, System.Reflection.Assembly executingAssembly,
            string downloadLatestInstallerURL, string buyNowURL, string requestFeatureURL, string reportBugURL, string productInstallationFolder)
        {
            _applicationName = string.Empty;
            _applicationDescription = string.Empty;
            _autodeskSoftwareVersionNumber = string.Empty;
            _autodeskSoftwareVersionBuild = string.Empty;
            _autodeskSoftwareLanguage = string.Empty;
            _userGuideLocation = string.Empty;
            _productInstallationFolder = string.Empty;
            _downloadLatestInstallerURL = string.Empty;
            _buyNowURL = string.Empty;
            _requestFeatureURL = string.Empty;
            _reportBugURL = string.Empty;
            _productFamily = ProductFamily.Unknown;
            _productWebSiteURL = DefaultProductWebsiteURL;
            _supportEmail = DefaultSupportEmail;
            _supportPhoneNumber = DefaultSupportPhoneNumber;
            this._applicationName = applicationName;
            this._applicationDescription = applicationDescription;
            this._autodeskSoftwareVersionNumber = autodeskSoftwareVersionNumber;
            this._autodeskSoftwareVersionBuild = autodeskSoftwareVersionBuild;
            this._autodeskSoftwareLanguage = autodeskSoftwareLanguage;
            // May be null; only ProductInstallationFolder reads it.
            this._executingAssembly = executingAssembly;
            _downloadLatestInstallerURL = NormalizeDownloadLatestInstallerURL(downloadLatestInstallerURL);
            _buyNowURL = NormalizeBuyNowURL(buyNowURL);
            _requestFeatureURL = requestFeatureURL;
            _reportBugURL = reportBugURL;
            // Assigned last, so this argument decides whether the folder is taken as given or
            // derived from the assembly.
            _productInstallationFolder = productInstallationFolder;
        }

        /// <summary>
        /// Returns the input unchanged unless its tail matches the marker test, in which case the
        /// last DownloadLatestInstallerURLEnding.Length characters are swapped for
        /// DownloadLatestInstallerURLReplacementEnding. Null, empty and whitespace-only input come
        /// back as they were.
        /// </summary>
        internal static string NormalizeDownloadLatestInstallerURL(string url)
        {
            string returnValue = url;
            // Only the first two characters of the tail are compared with URLEndingMarker, not the
            // whole ending, using an ordinal, case-sensitive string comparison. For an ending of
            // length 5 and a 30-character url, the code compares characters 25 and 26. The length
            // guard requires at least two characters before the tail.
            if (!string.IsNullOrWhiteSpace(url) && url.Length > DownloadLatestInstallerURLEnding.Length + 1 && url.Substring(url.Length - DownloadLatestInstallerURLEnding.Length, 2) == URLEndingMarker)
            {
                // Continuing that example, characters 0 to 24 are kept and the replacement ending
                // is appended, so the result length is 25 plus the replacement's length.
                returnValue = url.Substring(0, url.Length - DownloadLatestInstallerURLEnding.Length) + DownloadLatestInstallerURLReplacementEnding;
            }
            return returnValue;
        }

        /// <summary>
        /// Same rule as NormalizeDownloadLatestInstallerURL, but with BuyNowURLEnding and
        /// BuyNowURLReplacementEnding. It shares the same URLEndingMarker and the same
        /// two-character check.
        /// </summary>
        internal static string NormalizeBuyNowURL(string url)
        {
            string returnValue = url;
            // Blank input, or input too short for the tail, is returned unchanged.
            if (!string.IsNullOrWhiteSpace(url) && url.Length > BuyNowURLEnding.Length + 1 && url.Substring(url.Length - BuyNowURLEnding.Length, 2) == URLEndingMarker)
            {
                // Keeps everything before the tail and appends the buy-now replacement ending.
                returnValue = url.Substring(0, url.Length - BuyNowURLEnding.Length) + BuyNowURLReplacementEnding;
            }
            return returnValue;
        }
    }
}

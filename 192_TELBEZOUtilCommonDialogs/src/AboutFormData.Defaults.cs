namespace TELBEZO.Util.CommonDialogs
{
    public partial class AboutFormData
    {
        internal const string DefaultProductWebsiteURL = "https://www.vendor.example";
        internal const string DefaultSupportEmail = "support@vendor.example";
        internal const string DefaultSupportPhoneNumber = "+1 555 0100";

        internal const string RevitExpressToolsRequestFeatureURL = "https://www.vendor.example/support?prodFamily=RevitExpressTools&type=Wishlist";
        internal const string RevitExpressToolsReportBugURL = "https://www.vendor.example/support?prodFamily=RevitExpressTools&type=Bug";
        internal const string CIMToolsRequestFeatureURL = "https://www.vendor.example/support?prodFamily=CIMTools&type=Wishlist";
        internal const string CIMToolsReportBugURL = "https://www.vendor.example/support?prodFamily=CIMTools&type=Bug";

        /// <summary>
        /// Old installer and purchase links end in a page anchor ("/#..."); such an ending is replaced
        /// by the page's own path.
        /// </summary>
        internal const string URLEndingMarker = "/#";
        internal const string DownloadLatestInstallerURLEnding = "/#download";
        internal const string DownloadLatestInstallerURLReplacementEnding = "/download";
        internal const string BuyNowURLEnding = "/#buy-now";
        internal const string BuyNowURLReplacementEnding = "/buy-now";
    }
}

/*
 * Provides the shared base view model for an add-in's main window, exposing commands for About,
 * help, contacting support, bug reports, feature requests and videos. The command handlers read
 * names, folders and versions from AddInEnvironment and AddIn.AutodeskEnvironment and pass them to
 * dialog, help and support helpers. One analytics client is kept in a field. StartAnalyticsSession
 * creates it on first use and starts a session, and EndAnalyticsSession, which Dispose also runs,
 * ends the session and drops the client so a later start builds a new one. Analytics exceptions
 * are swallowed.
 */
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Windows.Input;

namespace TELBEZO.Wpf.Shared.ViewModels
{
    public abstract partial class MainAddInViewModelBase : LicensedAddInViewModelBase, IMainAddInViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Null until StartAnalyticsSession runs, and null again after EndAnalyticsSession; both
        /// methods use it to tell whether a session client exists.
        /// </summary>
        private IAppAnalyticsClient _iAppAnalyticsClient;

        /// <summary>
        /// Backing fields for the read-only command properties below; each property returns its
        /// field unchanged.
        /// </summary>
        private readonly ICommand _aboutCommand = default;
        private readonly ICommand _contactSupportCommand = default;
        private readonly ICommand _helpCommand = default;
        private readonly ICommand _reportBugCommand = default;
        private readonly ICommand _requestFeatureCommand = default;
        private readonly ICommand _showVideosCommand = default;

        #endregion Private Fields

        #region Public Properties

        public ICommand AboutCommand
        {
            get => _aboutCommand;
        }

        public ICommand ContactSupportCommand
        {
            get => _contactSupportCommand;
        }

        public ICommand HelpCommand
        {
            get => _helpCommand;
        }

        public ICommand ReportBugCommand
        {
            get => _reportBugCommand;
        }

        public ICommand RequestFeatureCommand
        {
            get => _requestFeatureCommand;
        }

        public ICommand ShowVideosCommand
        {
            get => _showVideosCommand;
        }

        #endregion Public Properties

        #region Public methods

        public void Dispose()
        {
            // The base class is disposed first, then the analytics session is ended; a second
            // Dispose call finds the client null and skips the analytics step.
            base.Dispose();
            EndAnalyticsSession();
        }

        #endregion Public methods

        #region Protected Methods

        protected void EndAnalyticsSession()
        {
            // Any exception from ending the session is ignored, so disposal still completes when
            // analytics fails.
            try
            {
                if (_iAppAnalyticsClient != null)
                {
                    _iAppAnalyticsClient.EndSession();
                    // Clearing the field makes repeated calls harmless and lets
                    // StartAnalyticsSession create a fresh client later.
                    _iAppAnalyticsClient = null;
                }
            }
            catch (Exception)
            {
                //do nothing
            }

        }

        /// <summary>
        /// Open user documentation
        /// </summary>
        protected void Help(object parameter = null)
        {
            // Packs the product data folder and the current tool id for the help helper.
            var openHelpDocumentationData = new OpenHelpDocumentationData();
            openHelpDocumentationData.ProductDataFolder = this.AddInEnvironment.ProductDataDirectory;
            openHelpDocumentationData.CurrentToolId = this.AddInEnvironment.ToolId;
            
            HelpDocumentationUtils.OpenHelpDocumentation(openHelpDocumentationData);
        }

        /// <summary>
        /// Setup the analytics session
        /// </summary>
        /// <param name="appInfo"></param>
        /// <param name="productInfo"></param>
        /// <param name="autodeskAppInfo"></param>
        /// <param name="userInfo"></param>
        protected void StartAnalyticsSession(TelbezoAppInfo appInfo, TelbezoProductInfo productInfo, AutodeskAppInfo autodeskAppInfo = null, TelbezoUserInfo userInfo = null)
        {
            try
            {
                // The client is built only once, so later calls reuse it with the info from the
                // first call and ignore their own arguments.
                if (_iAppAnalyticsClient == null)
                {
                    _iAppAnalyticsClient = new AppAnalyticsClient("YOUR_TRACKING_ID", appInfo, productInfo, autodeskAppInfo, userInfo);
                }

                // StartSession runs on every call, including when an existing client is reused.
                _iAppAnalyticsClient.StartSession();
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        #endregion Protected Methods

        #region Command Methods

        private void ExecuteAbout(object d = null)
        {
                // Because of the null-conditional access, either URL is null when product data is
                // absent, and it is passed to the About form that way.
                string buyNowUrl = this.AddInEnvironment?.ProductData?.GetBuyNowUrl();
                string downloadUrl = this.AddInEnvironment?.ProductData?.GetLatestInstallerDownloadUrl();

                AboutForm aboutForm = new AboutForm(
                    new AboutFormData(this.AddInEnvironment.ApplicationDisplayName,
                    this.AddInEnvironment.ApplicationDescription,
                    AddIn.AutodeskEnvironment.VersionNumber,
                    AddIn.AutodeskEnvironment.VersionBuild,
                    AddIn.AutodeskEnvironment.Language,
                    this.AddInEnvironment.ExecutingAssembly,
                    downloadUrl,
                    buyNowUrl,
                    null,
                    null,
                    this.AddInEnvironment.ProductDataDirectory) { ProductFamily = ProductFamily.AutodeskAndTELBEZO });

                // The form is shown modally, so the command returns only after it closes.
                aboutForm.ShowDialog();
        }

        private void ExecuteContactSupport(object d)
        {
            ContactSupport(TELBEZOSupportType.Question);
        }

        private void ContactSupport(TELBEZOSupportType supportType)
        {
            try
            {
                // If ProductData is null, its name concatenates as empty text, giving a subject
                // that begins with " User Question - ".
                string subject = this.AddInEnvironment.ProductData?.Name + " User Question - " + this.AddInEnvironment.ApplicationDisplayName;
                TELBEZOSupport.ContactSupport(supportType, AddIn.AutodeskEnvironment.SubVersionNumber, subject, this.AddInEnvironment.ExecutingAssembly);
            }
            catch (Exception ex)
            {
                // Failures in building the subject or contacting support are shown in a dialog
                // tied to the add-in window instead of being thrown.
                ExceptionHandler.Show(ex, "Unable to Contact Support!", this.WindowHandle);
            }
        }

        /// <summary>
        /// Bug reports and feature requests both go through ContactSupport and differ only in the
        /// support type passed.
        /// </summary>
        private void ExecuteReportBug(object d)
        {
            ContactSupport(TELBEZOSupportType.Bug);
        }

        private void ExecuteRequestFeature(object d)
        {
            ContactSupport(TELBEZOSupportType.Feature);
        }

        private void ExecuteShowVideos(object d = null)
        {
            // The videos address is derived from the application display name and handed straight
            // to Process.Start.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(this.AddInEnvironment.ApplicationDisplayName));
        }
        #endregion Command Methods
    }
}

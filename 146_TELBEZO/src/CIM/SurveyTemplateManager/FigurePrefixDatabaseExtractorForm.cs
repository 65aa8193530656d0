/*
 * Shows the figure prefix databases in a single-select grid and, when OK is pressed on a selected
 * row, sets userCommand to ExtractDescriptionKeySet and closes, leaving that field for the code
 * that opened the form to read. The constructor validates a license and starts an analytics
 * session, and FormClosed ends the session and disposes the license manager, so these two bracket
 * the form's lifetime. Window bounds are restored on Shown and saved on FormClosing through
 * UserSettings, governed by a remember flag that the options dialog edits. Paired toolbar buttons
 * and menu items route to shared helpers for help, about, options, videos, feature requests and
 * bug reports, and most handlers report failures through Common.ShowError.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    internal partial class FigurePrefixDatabaseExtractorForm : Form
    {
        /// <summary>
        /// The constructor throws when the license cannot be validated, so no form instance is
        /// returned in that case; the analytics session is started only after the license passes.
        /// </summary>
        internal FigurePrefixDatabaseExtractorForm()
        {
            InitializeComponent();

            // Visibility is set explicitly in both branches, so the App Licensing item always
            // follows the Common setting rather than the designer default.
            if (Common.IsAppLicensingMenuHidden())
            {
                telbezoMenuAppLicensing.Visible = false;
            }
            else
            {
                telbezoMenuAppLicensing.Visible = true;
            }

            bool licensed = false;
            Common.InitializeLicenseManager(ref mLicenseManager, ref licensed);
            if (!licensed)
            {
                throw new Exception("The license could not be validated.");
            }

            Common.StartAnalyticsSession();
        }

        /// <summary>
        /// Passing false shows the wait cursor and disables each direct child of the form; true
        /// restores the default cursor and re-enables them. Only this.Controls is walked, so
        /// toolbar items follow their ToolStrip rather than being set one by one, and each control
        /// is guarded separately so one failure does not stop the rest.
        /// </summary>
        internal void EnableForm(bool enable)
        {
            try
            {
                if (!enable)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch
            {
            }

            foreach (Control control in this.Controls)
            {
                try
                {
                    control.Enabled = enable;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads the saved bounds when the remember flag is on, otherwise places the form at (200,
        /// 200). Any exception is swallowed, leaving the current bounds in place.
        /// </summary>
        private void LoadWindowSizeAndPosition()
        {
            try
            {
                UserSettings settings = UserSettings.GetInstance();
                if (settings.RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition)
                {
                    Point position = settings.FigurePrefixDatabaseExtractorFormWindowPosition;
                    Size size = settings.FigurePrefixDatabaseExtractorFormWindowSize;

                    // On a single screen with a 1920-wide working area, a saved X of 2500 (past
                    // the right edge) or an X of -900 with width 800 (right edge at -100) both
                    // fall back to (200, 200). Only X is checked, and with several screens the
                    // check is skipped.
                    bool singleScreen = Screen.AllScreens.Length == 1;
                    if (singleScreen && Screen.PrimaryScreen != null &&
                        (position.X > Screen.PrimaryScreen.WorkingArea.Width || position.X + size.Width < 0))
                    {
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // An all-zero position or size is treated as never saved, so the designer
                        // defaults are kept for that value.
                        if (position.X != 0 || position.Y != 0)
                        {
                            Location = position;
                        }
                        if (size.Width != 0 || size.Height != 0)
                        {
                            Size = size;
                        }
                    }
                }
                else
                {
                    Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Bounds are stored only while the window is Normal, so closing while maximized or
        /// minimized keeps the last normal bounds already saved.
        /// </summary>
        private void SaveWindowSizeAndPosition()
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings settings = UserSettings.GetInstance();
                    settings.FigurePrefixDatabaseExtractorFormWindowPosition = Location;
                    settings.FigurePrefixDatabaseExtractorFormWindowSize = Size;
                    settings.Save();
                }
            }
            catch
            {
            }
        }

        private void ShowHelp()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), this);
        }

        /// <summary>
        /// Both licensing URL lookups run before the dialog opens; any exception propagates to the
        /// click handler that reports it.
        /// </summary>
        private void ShowAbout()
        {
            string latestInstallerUrl = string.Empty;
            string buyNowUrl = Common.GetAppLicensingUtils().GetBuyNowUrl();
            latestInstallerUrl = Common.GetAppLicensingUtils().GetLatestInstallerDownloadUrl();

            AboutFormData aboutData = new AboutFormData(
                Common.GetProductName(),
                Common.GetProductTitle(),
                Common.GetProductVersion(),
                Common.GetProductDescription(),
                Common.GetCopyright(),
                Common.GetUserGuideName(),
                Assembly.GetExecutingAssembly(),
                latestInstallerUrl,
                buyNowUrl,
                "https://support.example/request-feature",
                "https://support.example/report-bug");
            aboutData.ProductFamily = ProductFamily.CIM;

            AboutForm aboutForm = new AboutForm(aboutData);
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// The dialog is seeded with the current remember flag, and the new value is written and
        /// saved only on OK. The change is applied the next time LoadWindowSizeAndPosition runs, on
        /// the next Shown.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastFigurePrefixDatabaseExtractorFormWindowSizeAndPosition = optionsForm.GetRememberLastWindowSizeAndPosition();
                    UserSettings.GetInstance().Save();
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the options.", this);
            }
        }

        /// <summary>
        /// The base URL is extended by AboutForm with product details and opened with
        /// Process.Start; failures propagate to the calling click handler.
        /// </summary>
        private void RequestFeature()
        {
            string url = "https://support.example/request-feature";
            url = AboutForm.UpdateRequestFeatureURL(url, Common.GetProductName(), Assembly.GetExecutingAssembly());
            Process.Start(url);
        }

        /// <summary>
        /// Same flow as RequestFeature, with the product version also passed to build the URL.
        /// </summary>
        private void ReportBug()
        {
            string url = "https://support.example/report-bug";
            url = AboutForm.UpdateReportBugURL(url, Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly());
            Process.Start(url);
        }

        private void ShowVideos()
        {
            string url = AboutForm.GetVideosURL(Common.GetProductName());
            Process.Start(url);
        }

        /// <summary>
        /// Bounds are restored once the form is first displayed; Refresh then repaints it at the
        /// restored location and size.
        /// </summary>
        private void FigurePrefixDatabaseExtractorForm_Shown(object sender, EventArgs e)
        {
            LoadWindowSizeAndPosition();
            this.Refresh();
        }

        /// <summary>
        /// A save failure is reported but e.Cancel is not set, so the form still closes.
        /// </summary>
        private void FigurePrefixDatabaseExtractorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveWindowSizeAndPosition();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to save the window settings.", this);
            }
        }

        /// <summary>
        /// Counterpart to the constructor: ends the analytics session and releases the license
        /// manager, nulling the field so it is disposed only once.
        /// </summary>
        private void FigurePrefixDatabaseExtractorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndAnalyticsSession();
            if (mLicenseManager != null)
            {
                mLicenseManager.Dispose();
                mLicenseManager = null;
            }
        }

        private void telbezoMenuAboutRight_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the about dialog.", this);
            }
        }

        private void telbezoMenuAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAbout();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the about dialog.", this);
            }
        }

        private void telbezoMenuExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to exit.", this);
            }
        }

        private void telbezoMenuHelpRight_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the help.", this);
            }
        }

        private void telbezoMenuHelp_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the help.", this);
            }
        }

        private void telbezoMenuTELBEZO_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the options.", this);
            }
        }

        private void telbezoMenuOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the options.", this);
            }
        }

        /// <summary>
        /// mLicenseManager is assigned in the constructor by Common.InitializeLicenseManager.
        /// </summary>
        private void telbezoMenuAppLicenseManager_Click(object sender, EventArgs e)
        {
            try
            {
                mLicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to change the licensing.", this);
            }
        }

        private void telbezoMenuRequestFeature_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to request a feature.", this);
            }
        }

        private void telbezoMenuReportBug_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to report a bug.", this);
            }
        }

        private void telbezoMenuVideos_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to show the videos.", this);
            }
        }

        /// <summary>
        /// The license is checked again on each OK; when it fails, the method returns without
        /// closing, so the form stays open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!Common.IsLicensed(mLicenseManager))
            {
                return;
            }

            try
            {
                // With no selected row, SelectedRows[0] throws, and a null cell value makes
                // ToString throw; both are caught below and reported, leaving userCommand
                // unchanged and the form open.
                string name = descKeySetDataGrid.SelectedRows[0].Cells[0].Value.ToString();
                if (name != null)
                {
                    userCommand = TELBEZO.CIM.SurveyTemplateManager.Classes.UserCommand.ExtractDescriptionKeySet;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to extract the figure prefix database.", this);
            }
        }

        /// <summary>
        /// Closes without assigning userCommand, so it keeps whatever value it already held.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unable to cancel.", this);
            }
        }

        /// <summary>
        /// Passes this form as owner to Common.ShowSupport with the Challenge support type.
        /// </summary>
        private void telbezoMenuIGX_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.Challenge, this);
        }
    }
}

/*
 * Handles the setup form's help, about, videos, feature-request, bug-report, options, licensing
 * and support actions, and saves and restores the form's user settings. Most event handlers call a
 * private helper inside try/catch and send any failure to Common.HandleError with this form as
 * owner. On load, LoadSettings restores the same-side checkbox, preselects the stored corridor,
 * upgrades the settings once if needed and places the window. On closing, SaveSettings writes them
 * back. After the form has closed, analytics are sent and the license manager is disposed, so
 * settings are saved before licensing is released.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.CorridorMapper.Properties;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Analytics;
using TELBEZO.Authentication;
using TELBEZO.Util.CommonDialogs;


namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : System.Windows.Forms.Form
    {
        #region Private Methods

        private void ShowUserGuide()
        {
            // This form is passed as the owner, so the guide opens relative to the setup window.
            UserGuideFunctions.ShowUserGuide(Common.GetPackageName(), this);
        }//ShowUserGuide

        private void ShowAboutForm()
        {
            string sLatestVersionReleased = string.Empty;

            // Both URLs come from the product info. The latest-installer URL is what the About
            // form receives as its "latest version released" argument.
            string SubscriptionInstallerDownloadLink = Common.GetProductInfo().GetBuyNowUrl();
            sLatestVersionReleased = Common.GetProductInfo().GetLatestInstallerDownloadUrl();


            // The About data combines product, version and license details with the executing
            // assembly. ProductFamily is set through an object initializer after construction.
            AboutForm AboutForm3 =
                new AboutForm(new AboutFormData(
                Common.GetProductName(),
                Common.GetProductVersion(),
                Common.GetLicenseInfo(),
                Common.GetLicenseStatus(),
                Common.GetLicenseExpiration(),
                Common.GetPackageName(),
                System.Reflection.Assembly.GetExecutingAssembly(),
                sLatestVersionReleased,
                SubscriptionInstallerDownloadLink,
                MapperStatics.TitleStr,
                MapperStatics.PackageName)
                {ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.MapperFamily
                });

            // Shown modally, so the setup form stays blocked until the About form is dismissed.
            AboutForm3.ShowDialog(this);

        }//ShowAboutForm

        private void OpenVideos()
        {
            // Process.Start hands the URL to the shell. A failure here propagates to
            // OnVideosClick, which reports it.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }//OpenVideos

        private void ShowOptions()
        {
            // This helper catches and reports its own errors, unlike the other helpers, which rely
            // on their event handler.
            try
            {
                OptionsForm OptionsForm3 = new OptionsForm();
                OptionsForm3.ShowDialog(this);
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch

        }//ShowOptions

        private void OpenFeatureRequest()
        {
            System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL(MapperStatics.TitleStr, Common.GetProductName(), System.Reflection.Assembly.GetExecutingAssembly()));
        }//OpenFeatureRequest

        private void OpenBugReport()
        {
            System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL(MapperStatics.PackageName, Common.GetProductName(), Common.GetLicenseInfo(), System.Reflection.Assembly.GetExecutingAssembly()));
        }//OpenBugReport

        private void LoadSettings()
        {

            // Any exception during restore is swallowed by the empty catch, so the form still
            // opens with whatever values were set before the failure.
            try
            {
                // The checkbox is read before any settings upgrade below, so it shows whatever
                // value the current settings hold at this moment.
                assignSameSideCheckBox.Checked = TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.AssignSameSideTargets;

                string CurrentDrawingStr = Commands.GetStoredCorridorName();
                // The stored corridor replaces the selection only when the combo still shows
                // MapperStatics.none and the name exists among its items. A corridor the user has
                // already picked, or a stored name no longer listed, leaves the combo unchanged.
                if (corridorCombo.Text == MapperStatics.none && corridorCombo.Items.Contains(CurrentDrawingStr))
                {
                    corridorCombo.Text = CurrentDrawingStr;
                }



                // Settings.Upgrade copies user settings from a previous application version.
                // Clearing the flag and saving right away makes this happen only once.
                if (TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.UpdateRequired)
                {
                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.Upgrade();

                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.UpdateRequired = false;
                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.Save();
                }


                if (TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {


                    // The off-screen check runs only with exactly one monitor. For example, with a
                    // working width of 1920, a saved X of 2500 is off to the right. A saved X of
                    // -900 with width 800 ends at -100, which is off to the left. Either case
                    // resets the window to (200, 200).
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {

                        if (TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition.X +
                            TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowSize.Width < 0)
                        {
                            Location = new System.Drawing.Point(200, 200);
                            // Returning here also skips restoring the saved size, so the window
                            // keeps its designer size.
                            return;
                        }//if current screen is bigger horizonatally right side of the setup would be off the screen.
                    }//if there is one monitor connected to the computer



                    // A saved position of (0, 0) is treated as never saved, so the default
                    // location is kept rather than moving the form to the screen corner.
                    if (TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition.X != 0 || TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition.Y != 0)
                    {
                        this.Location = TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition;
                    }

                    // A zero size is treated the same way, so the form is never shrunk to nothing
                    // by an empty setting.
                    if (TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowSize.Width != 0 || TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowSize.Height != 0)
                    {
                        this.Size = TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowSize;
                    }
                }//if remembering the last positiaon and size is selected
                else
                {
                    // When remembering is off, the window always opens at the fixed point (200,
                    // 200).
                    Location = new System.Drawing.Point(200, 200);
                }

            }//try
            catch { }

        }//LoadSettings

        private void SaveSettings()
        {
            try
            {

                // This value is assigned in memory in every window state. It is written to disk
                // only by the Save call inside the normal-state branch.
                TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.AssignSameSideTargets = assignSameSideCheckBox.Checked;


                // Location and Size are stored only in the normal state. When the form is
                // minimized or maximized, they do not describe the restorable bounds.
                if (this.WindowState == FormWindowState.Normal)
                {

                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowPosition = this.Location;
                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.SetupWindowSize = this.Size;

                    TELBEZO.CIM.CorridorMapper.Properties.Settings.Default.Save();
                }// if the window is in its normal state

            }//try
            catch { }//catch
        }//SaveSettings

        #endregion

        #region Event Handlers

        private void OnUserGuideClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowUserGuide();

            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch

        }

        private void OnAboutClick(object sender, System.EventArgs e)
        {
            try
            {
                ShowAboutForm();
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);

            }//catch

        }

        private void OnRequestFeatureClick(Object sender, System.EventArgs e)
        {
            try
            {
                OpenFeatureRequest();
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch

        }

        private void OnReportBugClick(Object sender, System.EventArgs e)
        {
            try
            {
                OpenBugReport();
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch

        }

        private void OnCloseClick(object sender, System.EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which runs HandleFormClosing and saves the settings.
                Close();
            }//try
            catch { }//catch
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // SaveSettings swallows its own exceptions, so this catch only sees errors raised
                // outside its try block.
                SaveSettings();
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch

        }

        private void HandleFormLoad(Object sender, System.EventArgs e)
        {
            try
            {
                // Settings are applied during Load, before the form is first shown. Refresh then
                // repaints it with the restored values.
                LoadSettings();
                this.Refresh();

            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);

            }//catch

        }//HandleFormLoad

        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            // Analytics are sent even if saving failed. The license manager is nulled after
            // disposal so a repeated call does not dispose it twice.
            Common.SendAnalytics();
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                licenseManager = null;
            }
        }

        private void OnLicenseChangeClick(object sender, System.EventArgs e)
        {
            try
            {
                // Licensing changes are delegated entirely to the license manager. Any exception
                // it throws is reported through HandleError.
                licenseManager.ChangeLicensing();
            }//try
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }//catch
        }

        private void OnVideosClick(object sender, System.EventArgs e)
        {
            try
            {
                OpenVideos();
            }
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }
        }

        private void OnSecondaryActionClick(object sender, System.EventArgs e)
        {
            try
            {
                // The secondary menu action rebuilds point distances. A failure is reported
                // instead of escaping the click event.
                RebuildPointDistances();
            }
            catch (System.Exception ex)
            {
                Common.HandleError(ex, MapperStatics.ExceptionError, this);
            }
        }

        private void OnSupportClick(object sender, System.EventArgs e)
        {
            // Called directly, without the try/catch used by the other menu handlers.
            Common.ShowSupport(TELBEZOSupportType.telbezoSupportType_CIM, this);
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal. The base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }//class
}//ns

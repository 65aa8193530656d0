/*
 * Collects an Excel file path and a description key set choice, then reports the user's decision
 * by setting Common.SelectedCommand and closing, so the code that showed the form reads that
 * command together with GetFilePath and the internal combo box, radio buttons and check box
 * afterwards. The constructor refuses to build the form without a valid license and opens a
 * session that FormClosed ends again. Window position and size are restored from UserSettings when
 * the form is shown and saved while it closes. Toolbar buttons and menu items share the help,
 * about, options, videos and support routines, and most handlers report failures through
 * Common.ShowException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using Assembly = System.Reflection.Assembly;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.DatabaseServices;

using Surface = Autodesk.Civil.DatabaseServices.Surface;
using DividerLine = Autodesk.AutoCAD.DatabaseServices.Line;
using TELBEZO.Util.CommonDialogs;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using System.IO;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using Autodesk.Civil;
using TELBEZO.Licensing.Client2;
using System.Text;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Client.Shared.Data;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    partial class DesKeySetCreatorForm : Form
    {
        #region members

        /// <summary>
        /// Filled by Common.InitializeLicensing through a ref argument in the constructor, used by
        /// the suite licensing handler, and disposed and set to null in MainForm_FormClosed.
        /// </summary>
        private LicenseManager m_LicenseManager = null;
        internal List<PointDescriptionKeySet> m_DescriptionKeySetList;
        /// <summary>
        /// Captured once in the constructor so the size can be reset when remembering the window
        /// size is turned off.
        /// </summary>
        private System.Drawing.Size DefaultFormSize;

        #endregion

        #region constructors

        internal DesKeySetCreatorForm()
        {
            InitializeComponent();

            // Read right after InitializeComponent and before any saved settings are applied, so
            // this holds the designer size rather than a remembered one.
            DefaultFormSize = Size;

            //Hide the suite licensing MenuItem if this is the Free version
            if (Common.AmIFree)
            {
                tsmiSuiteLicensing.Visible = false;
            }
            else
            {
                tsmiSuiteLicensing.Visible = true;
            }

            //Verify licensing information
            bool licensingOkay = false;
            // If licensing fails, the exception below leaves the constructor, so the caller never
            // gets a form and no session is started.
            Common.InitializeLicensing(ref m_LicenseManager, ref licensingOkay, null);
            if (!licensingOkay)
            {
                throw new Exception("License not found");
            }

            // Paired with Common.EndSession in MainForm_FormClosed; a form that is constructed but
            // never closed leaves the session open.
            Common.StartSession();
        }


        #endregion

        #region miscellaneous methods

        /// <summary>
        /// Shows the wait cursor when disabling and the default cursor when enabling, then toggles
        /// Enabled on each top-level control, including both strips and groupBox1. The radio
        /// buttons, check box and info buttons inside groupBox1 are not visited directly. A failure
        /// on one control is ignored so the rest are still toggled.
        /// </summary>
        internal void EnableControls(bool nowEnabled)
        {

            try
            {
                if (!nowEnabled)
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

            foreach (Control ctrl in Controls)
            {
                try
                {
                    ctrl.Enabled = nowEnabled;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fills the combo box with the Common.CreateDKS entry first, then each set name once. The
        /// same name appearing twice in the list is added only once. With initialize true, items
        /// are appended and index 0 is selected. With false, the list is rebuilt and the previous
        /// selection is kept if its name is still present. For example, if "Topo" was selected and
        /// is no longer in the list, selection falls back to index 0, the create entry. The false
        /// path reads SelectedItem, so it needs an existing selection.
        /// </summary>
        internal void AddItemsToControls(List<PointDescriptionKeySet> pointDescriptionKeySetList, bool initialize = true)
        {

            cmbDesKetSet.DisplayMember = "Name";
            string existingValue = null;

            if(initialize)
            {
                cmbDesKetSet.Items.Add(Common.CreateDKS);
                // Setting the index raises SelectedIndexChanged, which disables the sync and add
                // radio buttons while the create entry is selected.
                cmbDesKetSet.SelectedIndex = 0;

                foreach (PointDescriptionKeySet pdks in pointDescriptionKeySetList)
                {
                    if(!cmbDesKetSet.Items.Contains(pdks.Name))
                        cmbDesKetSet.Items.Add(pdks.Name);
                }
            }
            else
            {
                // Remembered by text, because the items are plain name strings and are about to be
                // cleared.
                existingValue = cmbDesKetSet.SelectedItem.ToString();
                cmbDesKetSet.Items.Clear();
                cmbDesKetSet.Items.Add(Common.CreateDKS);

                foreach (PointDescriptionKeySet pdks in pointDescriptionKeySetList)
                {
                    if (!cmbDesKetSet.Items.Contains(pdks.Name))
                        cmbDesKetSet.Items.Add(pdks.Name);
                }

                if (cmbDesKetSet.Items.Contains(existingValue))
                    cmbDesKetSet.SelectedItem = existingValue;
                else
                    cmbDesKetSet.SelectedIndex = 0;


            }

        }

        /// <summary>
        /// Returns the raw text box contents; btnOk_Click only sets a command after checking that
        /// this path is non-empty and exists.
        /// </summary>
        internal string GetFilePath()
        {
            return txtExcelFile.Text;
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Runs from MainForm_Shown. With remembering on and a single screen, a saved position that
        /// lies fully off the working area is replaced by (200, 200). For example, saved X = 2500
        /// on a 1920-wide working area, or X = -900 with width 800 (sum -100 &lt; 0), both reset.
        /// With more than one screen, this off-screen check is skipped. A saved position or size of
        /// all zeros counts as never saved and leaves the current value in place.
        /// </summary>
        private void LoadAndApplyMainFormUserSettings()
        {
            try
            {
                if (UserSettings.Default.RememberLastDesKeySetCreatorFormWindowSizeAndPosition)
                {

                    var screenCount = Screen.AllScreens.Length;
                    if ((screenCount == 1) &&
                        (Screen.PrimaryScreen != null) &&
                        ((UserSettings.Default.DesKeySetCreatorFormWindowPosition.X >
                          Screen.PrimaryScreen.WorkingArea.Width) ||
                         (UserSettings.Default.DesKeySetCreatorFormWindowPosition.X +
                          UserSettings.Default.DesKeySetCreatorFormWindowSize.Width < 0)))
                    {
                        // Only the location is reset here; the saved size is not applied in this
                        // branch.
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        if ((UserSettings.Default.DesKeySetCreatorFormWindowPosition.X != 0) ||
                            (UserSettings.Default.DesKeySetCreatorFormWindowPosition.Y != 0))
                        {
                            Location = UserSettings.Default.DesKeySetCreatorFormWindowPosition;
                        }
                        if ((UserSettings.Default.DesKeySetCreatorFormWindowSize.Width != 0) ||
                            (UserSettings.Default.DesKeySetCreatorFormWindowSize.Height != 0))
                        {
                            Size = UserSettings.Default.DesKeySetCreatorFormWindowSize;
                        }
                    }

                }
                else
                {
                    // With remembering off, the form always opens at (200, 200) with its designer
                    // size.
                    Location = new Point(200, 200);
                    Size = DefaultFormSize;
                }
            }

            catch
            {
                //do nothing. Some people might call this an empty catch
                //block, but I prefer to think of this as merely being
                //optimistic.
            }
        }

        /// <summary>
        /// Called from MainForm_FormClosing, so the bounds are written on every close path,
        /// including Cancel, Next and the title bar close.
        /// </summary>
        private void SaveMainFormUserSettings()
        {
            try
            {
                //only save the df/size when they are actually meaningful
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.Default.DesKeySetCreatorFormWindowPosition = Location;
                    UserSettings.Default.DesKeySetCreatorFormWindowSize = Size;
                    UserSettings.Default.Save();
                }
            }
            catch
            {
                //do nothing. Some people might call this an empty catch
                //block, but I prefer to think of this as merely being
                //optimistic.
            }
        }

        /// <summary>
        /// Opens the user guide from the folder holding the executing assembly, keyed by
        /// Common.ToolId.
        /// </summary>
        private void Help()
        {
            try
            {
                OpenHelpDocumentationData helpDocumentationData = new OpenHelpDocumentationData()
                {
                    ProductDataFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    CurrentToolId = Common.ToolId
                };
                HelpDocumentationUtils.OpenHelpDocumentation(helpDocumentationData);

            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "showing the help for this application", this);
            }
        }

        /// <summary>
        /// Has no try block of its own; both About handlers wrap it, so failures in the URL lookups
        /// or the dialog are reported there.
        /// </summary>
        private void HelpAbout()
        {
            string buyNowUrl = Common.ProductData.GetBuyNowUrl();
            string mostRecentDownloadUrl = Common.ProductData.GetLatestInstallerDownloadUrl();
            AboutFormData data = new AboutFormData(Common.GetApplicationDisplayName(), Common.ApplicationDescription,
                Common.Version, Common.AutoCADVersionBuild, Common.AutoCADLanguage, Assembly.GetExecutingAssembly(),
                mostRecentDownloadUrl, buyNowUrl, "mailto://RevitWishList@vendor.example", "mailto://ReportBugRevit@vendor.example",
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            AboutForm aboutForm = new AboutForm(data);
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Passes in the current remember flag; the setting changes and is saved only when the
        /// dialog returns OK, so Cancel leaves it untouched.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                OptionsForm optionsForm =
                    new OptionsForm(UserSettings.Default.RememberLastDesKeySetCreatorFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Default.RememberLastDesKeySetCreatorFormWindowSizeAndPosition =
                        optionsForm.RememberLastWindowSizeAndPositiion;
                    UserSettings.Default.Save();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "showing the options for this application", this);
            }
        }

        private void RequestFeature()
        {
            Common.ContactSupport(TELBEZOSupportType.Feature, this);
        }

        private void ReportBug()
        {
            Common.ContactSupport(TELBEZOSupportType.Bug, this);
        }

        /// <summary>
        /// Opens the videos URL through the shell first and retries once without the shell if that
        /// throws. A second failure propagates to tsbVideos_Click, which reports it.
        /// </summary>
        private void ShowVideos()
        {
            string videos_URL = AboutForm.GetVideosURL(Common.GetApplicationDisplayName());
            ProcessStartInfo sInfo = new ProcessStartInfo(videos_URL);
            sInfo.UseShellExecute = true;
            try
            {
                System.Diagnostics.Process.Start(sInfo);
            }
            catch
            {
                sInfo.UseShellExecute = false;
                System.Diagnostics.Process.Start(sInfo);
            }
        }

        /// <summary>
        /// Settings are applied each time the form is shown, then Refresh repaints it at its new
        /// bounds.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            LoadAndApplyMainFormUserSettings();
            this.Refresh();
        }

        /// <summary>
        /// Closing without an explicit choice, for example through the title bar, records Exit so
        /// the caller never sees None. Buttons that set a command before calling Close keep theirs
        /// because it is no longer None here.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (Common.SelectedCommand == UserCommand.None)
                    Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;

                SaveMainFormUserSettings();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "shutting down the main window", this);
            }
        }

        /// <summary>
        /// Ends the session opened in the constructor. Setting the field to null keeps a later call
        /// from disposing the license manager twice.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndSession();

            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        private void tsbAbout_Click(object sender, EventArgs e)
        {
            try
            {
                HelpAbout();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }


        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                HelpAbout();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }

        /// <summary>
        /// Sets Exit explicitly before Close, which stops FormClosing from overriding the choice.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            try
            {
                Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "exiting this application", this);
            }
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Help();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }

        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Help();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }


        private void tsbOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }


        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }

        /// <summary>
        /// Lets the user view or change licensing through the manager created in the constructor.
        /// </summary>
        private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
        {
            try
            {
                m_LicenseManager.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "accessing the suite licensing information", this);
            }
        }

        private void btnDoSomething_Click(object sender, EventArgs e)
        {
            if (!Common.LicenseIsStillValid(m_LicenseManager))
            {
                return;
            }
        }


        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "requesting a feature", this);
            }
        }

        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "reporting a bug", this);
            }
        }

        private void tsbVideos_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "showing videos", this);
            }
        }

        /// <summary>
        /// This button and the two info buttons after it only show explanatory messages; none of
        /// them changes the radio buttons or the check box.
        /// </summary>
        private void btnSynDescriptionKeyset_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder con = new StringBuilder();

                con.AppendLine("This will add new codes, update existing codes and delete codes not found in the Excel file.");

                MessageBox.Show(con.ToString(), "Description Key Set Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);
                

            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Displaying sync to Description Key set info", this);
            }
        }

        private void btnAddToDescriptionKeySet_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder con = new StringBuilder();

                con.AppendLine("This will add codes and check for duplicates, but not edit or delete existing codes.");

                MessageBox.Show(con.ToString(), "Description Key Set Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Displaying Add to Description Key set info", this);
            }
        }

        private void btnPointStylesAndLabels_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder con = new StringBuilder();

                con.AppendLine("This will create new Point and Label Styles found in the Excel file, but not found in the current drawing/template ");

                MessageBox.Show(con.ToString(), "Description Key Set Creation\\Editing - Option", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Displaying Point Styles and Point Styles Label info", this);
            }
        }

        /// <summary>
        /// Like the Exit menu item, this records Exit before closing, so the caller ignores the
        /// file path and the selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Common.SelectedCommand = UserCommand.ExitDescriptionKeySet;
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Closing Form", this);
            }
        }

        /// <summary>
        /// Starts in the drawing's folder when Commands.GetDrawingPath succeeds. If it throws, that
        /// error is ignored and the dialog opens in its default folder. The text box changes only
        /// when the user confirms with OK.
        /// </summary>
        private void brnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileOpenDlg = new OpenFileDialog()
                {
                    Title = "Open Spreadsheet",
                    DefaultExt = ".xlsx",
                    Filter = "Microsoft Excel 97-2003 Workbook (*.xlsx)|*.xlsx|" + 
                    "Microsoft Excel Workbook (*xls)|*.xls"
                };

                
                    try
                    {
                        fileOpenDlg.InitialDirectory = Commands.GetDrawingPath();

                    }
                    catch
                    {

                    }
                if (fileOpenDlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtExcelFile.Text = fileOpenDlg.FileName;
                }

            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Selected description Key Set Spreadsheet", this);
            }
        }

        /// <summary>
        /// The create entry has no existing set to sync with or add to, so both modes are disabled.
        /// Their checked state is left as it was, and rbSyncDesKeySet is checked by default.
        /// </summary>
        private void cmbDesKetSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbDesKetSet.SelectedItem.Equals(Common.CreateDKS))
                {   
                    
                    rbSyncDesKeySet.Enabled = false;
                    rbAddToDesKeySet.Enabled = false;
                }
                else
                {
                    rbSyncDesKeySet.Enabled = true;
                    rbAddToDesKeySet.Enabled = true;
                }


            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Description Key Set Selection change", this);
            }
        }

        /// <summary>
        /// Checks run in order: an empty path, then a missing file, each warns and keeps the form
        /// open. Next, picking an existing set closes with Modify. Otherwise a new set is named
        /// from the file name without its extension. For example, C:\data\Topo Codes.xlsx gives
        /// "Topo Codes". If that name already exists in the drawing, a warning is shown and the
        /// form stays open; otherwise it closes with New.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                //Validate User Selection
                if (string.IsNullOrEmpty(txtExcelFile.Text))
                {
                    MessageBox.Show("Select the file for Description Key Set.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!File.Exists(txtExcelFile.Text))
                {
                    string fileNotExist = string.Format("File {0} does not exist.", txtExcelFile.Text);
                    MessageBox.Show(fileNotExist,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!cmbDesKetSet.Text.Equals(Common.CreateDKS))
                {
                    // The chosen set name, the sync or add mode and the styles check box are not
                    // read here. The caller reads them from the internal controls after the form
                    // closes.
                    Common.SelectedCommand = UserCommand.ModifyDescriptionKeySet;
                    Close();
                }
                else
                {                  
                    if (cmbDesKetSet.Text.Equals(Common.CreateDKS))
                    {
                        string setName = Path.GetFileNameWithoutExtension(txtExcelFile.Text);

                        if (DescriptionKeySetFunctions.DescriptionKeySetExists(setName))
                        {
                            string descriptionKeySetExistMessage = string.Format("Description Key Set {0} already exists in drawing.", setName);
                            MessageBox.Show(descriptionKeySetExistMessage,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            Common.SelectedCommand = UserCommand.NewDescriptionKeySet;
                            Close();
                        }
                    }
                    else
                    {
                        Common.SelectedCommand = UserCommand.ModifyDescriptionKeySet;
                        Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Creating/Editing Description Key Set", this);
            }
        }

        /// <summary>
        /// Requests the empty sample template and closes without checking the file path or the set
        /// selection.
        /// </summary>
        private void btnExtractTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                Common.SelectedCommand = UserCommand.ExtractEmptyTemplate;
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Creating Description Key Set Excel Template", this);
            }
        }
        #endregion

        /// <summary>
        /// Opens a general support contact, in the same way RequestFeature and ReportBug open
        /// feature and bug contacts.
        /// </summary>
        private void tsbSupport_Click(object sender, System.EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }
    }
}

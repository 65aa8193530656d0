/*
 * Runs a WinForms dialog inside AutoCAD where the user picks layer sources (the current drawing,
 * checked external references and added drawing files), a layer filter, a name substring and
 * linetype files, then passes those choices to Commands.GetDrawingLayers for export. Each change
 * to a source, the filter selection or the drawing list rebuilds the static layerNames list
 * through Commands and shows how many names contain the filter text. The text box and the Export
 * button then count against that cached list. The constructor fills the controls before it
 * requires a license manager. Shown restores the saved window and check box settings, and
 * FormClosing writes them back and removes the Commands event before FormClosed disposes the
 * license manager. Saved linetype file choices are read once at startup, and the saved list is
 * then emptied so that closing stores the current checks afresh.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using System.Linq;
using TELBEZO.RET.AppLicensing;
using LicenseManager = TELBEZO.RET.AppLicensing.LicenseManager;
using System.IO;
using System.Diagnostics;
using TELBEZO.Util.CommonDialogs;
using System.Reflection;

using System.Drawing;
using System.ComponentModel;


namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// The static layerNames cache is the only state shared across instances. Every handler reads
    /// the check boxes and lists live, so the controls, not fields, hold the user's choices.
    /// </summary>
    internal class ExportDrawingLayersForm : Form
    {
        /// <summary>
        /// Holds the layer names from the chosen sources under the chosen layer filter, before the
        /// name text filter is applied, and is null until the first rebuild. Because it is static
        /// it outlives a form, so a new instance sees the previous instance's list until its own
        /// first rebuild during construction clears or replaces it.
        /// </summary>
        private static List<string> layerNames;
        /// <summary>
        /// Filled by Common.InitializeLicenseManager in the constructor, checked before each
        /// export, and disposed and set to null in FormClosed.
        /// </summary>
        private LicenseManager licenseManager;
        private IContainer components;
        public System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem changeLicensingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videosToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton videosToolStripButton;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Label labelFilterText;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Label labelTotalLayers;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelLayerFilter;
        private System.Windows.Forms.ComboBox comboBoxLayerFilter;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.CheckBox checkBoxCurrentDrawing;
        private System.Windows.Forms.CheckBox checkBoxExternalReferences;
        private System.Windows.Forms.CheckBox checkBoxAdditionalDrawings;
        private System.Windows.Forms.ListBox listBoxDrawings;
        private System.Windows.Forms.CheckedListBox checkedListBoxExternalReferences;
        private System.Windows.Forms.Button buttonRemoveDrawing;
        private System.Windows.Forms.Button buttonAddDrawing;
        private System.Windows.Forms.Button buttonClearDrawings;
        private System.Windows.Forms.TextBox textBoxLayerCount;
        private System.Windows.Forms.ToolStripButton supportToolStripButton;
        private System.Windows.Forms.CheckBox checkBoxBackgroundColor;
        private System.Windows.Forms.CheckBox checkBoxLinetypes;
        private System.Windows.Forms.CheckedListBox checkedListBoxLinFiles;
        private System.Windows.Forms.CheckBox checkBoxIncludePlotStyles;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainerLower;

        /// <summary>
        /// Builds the controls, then the filter list, the xref list and the linetype list, and only
        /// then gets the license manager. If no manager is obtained it throws, so the caller gets
        /// no form. The filter selection made inside InitializeSelection already produces the first
        /// layer count at this point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ExportDrawingLayersForm()
        {
            //initialize form controls
            this.InitializeComponent();

            //initialize user selection and customization of main form
            this.InitializeSelection(true);

            //initialize a list of linetype files found in the support paths
            this.InitializeLinetypeFiles();

            //adjust menu items for 2020 versions towards Subscription
            if (Common.IsSubscriptionVersion())
            {
                // On subscription versions the Change Licensing menu item is hidden; otherwise it
                // stays reachable from the drop-down menu.
                this.changeLicensingToolStripMenuItem.Visible = false;
            }
            else
            {
                this.changeLicensingToolStripMenuItem.Visible = true;
            }

            bool gotManager = false;
            // Both arguments are passed by reference, so the helper fills the field directly and
            // reports success through gotManager.
            Common.InitializeLicenseManager(ref licenseManager, ref gotManager);
            if (!gotManager)
            {
                // Because construction fails here, changeLicensingToolStripMenuItem_Click and
                // buttonExport_Click can use licenseManager without testing it for null.
                throw new Exception("Application Error. No license manager initialized. Unable to run app.");
            }
            // Paired with Common.EndAnalytics in FormClosed.
            Common.StartAnalytics();
        }

        #region "INITIALIZE"

        // initialize user selection and customization of main form
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeSelection(bool initialOpen = true)
        {
            // A true initialOpen, passed by the constructor, also empties the added drawings list;
            // the Refresh button passes false and keeps it. Setting Checked to true raises
            // CheckedChanged, and so a recount, only if the box was unchecked, as it is after
            // ResetForNoDrawing.
            checkBoxCurrentDrawing.Enabled = true;
            checkBoxCurrentDrawing.Checked = true;

            refreshToolStripButton.Enabled = true; // refresh button reloads the layer filters.

            //initialize layer filter combo box
            var layerFilters = Commands.GetLayerFilters();
            // The list is rebuilt from scratch on each call, so filters added or removed in the
            // drawing since the last load appear, with the all-layers entry first.
            this.comboBoxLayerFilter.Items.Clear();
            this.comboBoxLayerFilter.Items.Add(Common.AllLayersFilterName);

            foreach (LayerFilter lf in layerFilters)
            {
                // Only filter names are kept, so later lookups go through Commands by name.
                this.comboBoxLayerFilter.Items.Add(lf.Name);
            }
            this.comboBoxLayerFilter.DisplayMember = "Key";

            if (this.comboBoxLayerFilter.Items.Contains(Common.AllLayersFilterName))
            {
                // The all-layers entry was added first, so this resolves to index 0. Changing
                // SelectedIndex raises SelectedIndexChanged, which rebuilds layerNames and the
                // count; on first open the index moves from -1 to 0, so the first count happens
                // here.
                int index = this.comboBoxLayerFilter.Items.IndexOf(Common.AllLayersFilterName);
                this.comboBoxLayerFilter.SelectedIndex = index;
            }
            else
            {
                this.comboBoxLayerFilter.SelectedIndex = 0;
            }

            // Refresh passes false so the drawing files the user added survive a reload.
            if (initialOpen)
            {
                //clear the list of additional drawings
                this.listBoxDrawings.Items.Clear();
            }

            //initialize checked list box with all drawings in current work space paths saved in preferences.
            var drawings = Commands.GetXRefFileName();

            // Clearing and refilling the list discards earlier check marks. After a refresh every
            // external reference therefore starts unchecked and adds no layers until it is checked
            // again.
            this.checkedListBoxExternalReferences.Items.Clear();
            this.checkedListBoxExternalReferences.Items.AddRange(drawings.ToArray());
        }

        // initialize a list of linetype files found in the support paths
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeLinetypeFiles()
        {
            // The support path is one semicolon-separated string. For example, A;;B splits into A,
            // an empty entry and B, and the empty entry is skipped below.
            var linetypeFilesListOnPC = ((Autodesk.AutoCAD.Interop.AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.SupportPath.Split(';').ToList();

            foreach (string supportFolder in linetypeFilesListOnPC)
            {
                // Skipping missing folders keeps Directory.GetFiles from throwing on stale support
                // path entries.
                if (string.IsNullOrEmpty(supportFolder) || !Directory.Exists(supportFolder))
                {
                    continue;
                }

                // Only the folder itself is searched, not its subfolders.
                foreach (string file in Directory.GetFiles(supportFolder).ToList())
                {
                    // The comparison is case-sensitive, so a file ending in .LIN is not listed. A
                    // folder named twice in the support path lists its files twice.
                    if (file.EndsWith(".lin"))
                    {
                        this.checkedListBoxLinFiles.Items.Add(file);
                    }
                }
            }

            // Restores the check marks saved by WriteSettings on the previous close, matching full
            // paths exactly. IndexOf returns the first match, so when a file is listed twice only
            // its first entry is checked; i is not used as the index.
            for (int i = 0; i < this.checkedListBoxLinFiles.Items.Count; i++)
            {
                string file = this.checkedListBoxLinFiles.Items[i].ToString();
                if (UserSettings.Default.CheckedLinFiles.Contains(file))
                {
                    int index = this.checkedListBoxLinFiles.Items.IndexOf(file);
                    this.checkedListBoxLinFiles.SetItemChecked(index, true);
                }
            }

            // The list is emptied after use because WriteSettings appends the checked files rather
            // than replacing the list. Without this, the saved list would gain duplicates on every
            // close.
            UserSettings.Default.CheckedLinFiles.Clear(); // purge all file checked list
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ResetForNoDrawing()
        {
            // Unchecking raises CheckedChanged and a recount without the current drawing.
            // Disabling the box then prevents re-checking until InitializeSelection enables it
            // again.
            checkBoxCurrentDrawing.Checked = false;
            checkBoxCurrentDrawing.Enabled = false;

            refreshToolStripButton.Enabled = false; // refresh button reloads the layer filters.

            // Clearing the filter list leaves no selection, so UpdateLayerCount and the Export
            // button then pass an empty filter name.
            this.comboBoxLayerFilter.Items.Clear();
        }
        #endregion

        #region "SET CONTROL MODE"
        //SET DIALOG MODE
        //TAKES A BOOLEAN AS INPUT
        //TRUE, DIALOG IS ENABLED.
        //FALSE, WAIT CURSOR AND BLOCK OFF DIALOG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetControlMode(bool enable)
        {
            // Cursor failures are ignored so that the enabled state below is still applied.
            try
            {
                if (enable == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch { }

            // Only top-level controls are toggled; controls inside the split containers, and the
            // tool strip items, follow their parent's Enabled state. Each control is set in its
            // own try, so one failure does not leave later controls in the old state.
            foreach (Control ctrl in this.Controls)
            {
                try
                {
                    ctrl.Enabled = enable;
                }
                catch { }
            }
        }
        #endregion

        #region "READ AND WRITE FROM CONFIG"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadSettings()
        {
            try
            {
                // Called from Shown, after the constructor, so saved values override the designer
                // defaults only once the form is on screen. Any exception silently stops the rest
                // of the restore.
                if (UserSettings.Default.RememberLastExportDrawingLayerLayerFormWindowSizeAndPosition)
                {
                    // The off-screen test applies only with a single monitor. If the saved left
                    // edge is beyond the working-area width, or the saved right edge (X plus
                    // width) is left of zero, the form is placed at 200,200. For example, on a
                    // screen 1920 wide a saved X of 2000 resets, while an X of -100 with a width
                    // of 500 keeps its place.
                    if ((Screen.AllScreens.Length == 1) && (Screen.PrimaryScreen != null) &&
                        ((UserSettings.Default.ExportDrawingLayerFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) ||
                         (UserSettings.Default.ExportDrawingLayerFormWindowPosition.X + UserSettings.Default.ExportDrawingLayerFormWindowSize.Width < 0)))
                    {
                        this.Location = new Point(200, 200);
                    }
                    else
                    {
                        // A zero X and Y, or a zero size, means nothing was saved yet, so the
                        // designer location and size stay.
                        if ((UserSettings.Default.ExportDrawingLayerFormWindowPosition.X != 0) || (UserSettings.Default.ExportDrawingLayerFormWindowPosition.Y != 0))
                        {
                            this.Location = UserSettings.Default.ExportDrawingLayerFormWindowPosition;
                        }
                        if ((UserSettings.Default.ExportDrawingLayerFormWindowSize.Width != 0) || (UserSettings.Default.ExportDrawingLayerFormWindowSize.Height != 0))
                        {
                            this.Size = UserSettings.Default.ExportDrawingLayerFormWindowSize;
                        }
                    }
                }

                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }

                // Assigning these raises CheckedChanged whenever a value differs. Each differing
                // source box or linetype box then triggers a recount through
                // checkBoxSource_CheckedChanged.
                this.checkBoxCurrentDrawing.Checked = UserSettings.Default.CurrentDrawingCheck;
                this.checkBoxExternalReferences.Checked = UserSettings.Default.ExternalReferencesCheck;
                this.checkBoxAdditionalDrawings.Checked = UserSettings.Default.AdditionalDrawingsCheck;
                this.checkBoxLinetypes.Checked = UserSettings.Default.LinetypeCheck;
                this.checkBoxBackgroundColor.Checked = UserSettings.Default.BackgroundColorCheck;
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteSettings()
        {
            try
            {
                // Bounds are saved only in the Normal state, so closing while maximized or
                // minimized keeps the bounds saved before.
                if (this.WindowState == FormWindowState.Normal)
                {
                    UserSettings.Default.ExportDrawingLayerFormWindowPosition = this.Location;
                    UserSettings.Default.ExportDrawingLayerFormWindowSize = this.Size;
                }

                UserSettings.Default.CurrentDrawingCheck = this.checkBoxCurrentDrawing.Checked;
                UserSettings.Default.ExternalReferencesCheck = this.checkBoxExternalReferences.Checked;
                UserSettings.Default.AdditionalDrawingsCheck = this.checkBoxAdditionalDrawings.Checked;
                UserSettings.Default.LinetypeCheck = this.checkBoxLinetypes.Checked;
                UserSettings.Default.BackgroundColorCheck = this.checkBoxBackgroundColor.Checked;

                // The plot style choice is stored only when Shown enabled the box; otherwise the
                // value saved earlier is kept.
                if (this.checkBoxIncludePlotStyles.Enabled)
                {
                    UserSettings.Default.IncludePlotStylesCheck = this.checkBoxIncludePlotStyles.Checked;
                }

                // Appends to the list that InitializeLinetypeFiles emptied, so afterwards it holds
                // the files checked now.
                foreach (var item in this.checkedListBoxLinFiles.CheckedItems)
                {
                    UserSettings.Default.CheckedLinFiles.Add(item.ToString());
                }

                // Exceptions anywhere in this block are swallowed, so a failure can leave the
                // settings unsaved with no message.
                UserSettings.Default.Save();

            }

            catch { }
        }

        #endregion


        #region "MENU EVENT HANDLE FNCTIONS"

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowHelp()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuidePath(), this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowAbout()
        {
            //get "location from" and "buy now url" from ext channel/updater.

            string downloadUrl = string.Empty;

            // Both addresses come from the updater and go into the data object of the About
            // dialog, which is shown modal to this form.
            string buyNowUrl = Common.GetUpdater().GetBuyNowUrl();

            downloadUrl = Common.GetUpdater().GetLatestInstallerDownloadUrl();
            var bf2 = new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetProductName(), Common.GetProductTitle(), Common.GetProductVersion(), Common.GetProductDescription(), Common.GetCopyright(), Common.GetUserGuidePath(), System.Reflection.Assembly.GetExecutingAssembly(), downloadUrl, buyNowUrl, "TELBEZO-LayerBoss", "http://support.example/feature-request-form.php")
            { ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.CIM });

            bf2.ShowDialog(this);
        }


        #endregion

        #region "MENU EVENT HANDLERS"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowOptions()
        {
            try
            {
                // The dialog starts with the current remember-window flag, and the new value is
                // saved only when the user confirms with OK.
                OptionsForm ofm = new OptionsForm(UserSettings.Default.RememberLastExportDrawingLayerLayerFormWindowSizeAndPosition);
                if (ofm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Default.RememberLastExportDrawingLayerLayerFormWindowSizeAndPosition = ofm.GetRememberWindowSizeAndPosition();
                    UserSettings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing the options.", this);
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestFeature()
        {
            // Process.Start hands the built address to the shell, which opens it in the default
            // handler; any failure reaches the caller's try.
            Process.Start(AboutForm.UpdateRequestFeatureURL("TELBEZO-LayerBoss", Common.GetProductName(), Assembly.GetExecutingAssembly()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReportBug()
        {
            Process.Start(AboutForm.UpdateReportBugURL("http://support.example/feature-request-form.php", Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowVideos()
        {
            Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonRemoveDrawing_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItems[0] is removed repeatedly because each removal changes the
                // selection collection; enumerating that collection while removing would throw.
                while (this.listBoxDrawings.SelectedItems.Count > 0)
                {
                    this.listBoxDrawings.Items.Remove(this.listBoxDrawings.SelectedItems[0]);
                }

                // Recounts with the current check box states so the total drops the layers of
                // removed files.
                UpdateLayerCount(this.checkBoxCurrentDrawing.Checked, this.checkBoxAdditionalDrawings.Checked, this.checkBoxExternalReferences.Checked);//LOAD LIST //SET DIALOG CONTROLS AND RETOTAL.
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error removing drawings.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonClearDrawings_Click(object sender, EventArgs e)
        {
            try
            {
                this.listBoxDrawings.Items.Clear();

                UpdateLayerCount(this.checkBoxCurrentDrawing.Checked, this.checkBoxAdditionalDrawings.Checked, this.checkBoxExternalReferences.Checked);//LOAD LIST //SET DIALOG CONTROLS AND RETOTAL.
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error clearing drawings.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkedListBoxExternalReferences_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // ItemCheck fires before the item's state changes, so at this point CheckedItems
                // still shows the old state.
                var checkedListBox = (CheckedListBox)sender;

                // Setting the state now makes CheckedItems current for the recount below.
                // SetItemCheckState itself raises ItemCheck, which is why the handler is detached
                // around the call. After this handler returns, the list applies e.NewValue again,
                // which changes nothing.
                checkedListBox.ItemCheck -= this.checkedListBoxExternalReferences_ItemCheck;//detached while setting the state to avoid re-entry
                checkedListBox.SetItemCheckState(e.Index, e.NewValue);
                checkedListBox.ItemCheck += this.checkedListBoxExternalReferences_ItemCheck;

                // While the External References box is off, the xref checks do not affect the
                // count, so no recount is done.
                if (checkBoxExternalReferences.Checked)
                {
                    UpdateLayerCount(this.checkBoxCurrentDrawing.Checked, this.checkBoxAdditionalDrawings.Checked, this.checkBoxExternalReferences.Checked);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error checking external reference.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void supportToolStripButton_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Email, this);
        }

        #endregion

        #region "FORM EVENT HANDLER FUNCTIONS"

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportDrawingLayersForm_Shown(object sender, EventArgs e)
        {
            // Settings are read here rather than in the constructor, so the restored check boxes
            // and window bounds take effect after the first layer count and may trigger recounts
            // of their own.
            ReadSettings();

            // Plot styles are offered only when GetPStyleMode returns false. Otherwise the box
            // keeps its designer state, disabled and unchecked, and WriteSettings leaves its saved
            // value alone.
            if (!DrawingDetails.GetPStyleMode())
            {
                this.checkBoxIncludePlotStyles.Enabled = true;
                this.checkBoxIncludePlotStyles.Checked = UserSettings.Default.IncludePlotStylesCheck;
            }

            this.Refresh();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportDrawingLayersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The Commands event is removed first, then settings are written. An exception is
                // reported, but the form still closes because e.Cancel is never set.
                Commands.RemoveEvent();

                WriteSettings();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error closing the form.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportDrawingLayersForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Analytics end before the license manager is released, the reverse of the
            // constructor, which starts analytics after acquiring it.
            Common.EndAnalytics();

            // The null check and reset keep disposal to a single call.
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                licenseManager = null;
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowAbout();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing about.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowAbout();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing about.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error exiting.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing help.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing help.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void optionsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error opening options.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error opening options.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void changeLicensingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // licenseManager is set here because the constructor throws otherwise, and it is
                // cleared only in FormClosed.
                this.licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing licensing.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error requesting a feature.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error reporting a bug.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void videos_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error showing videos.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The license check runs outside the try, so an exception from it is not reported
            // through HandleException; a false result simply returns.
            if (!Common.CheckLicense(this.licenseManager))
            {
                return;
            }
            try
            {
                // At least one of the three source boxes must be checked; the linetype box does
                // not count as a source.
                if ((this.checkBoxCurrentDrawing.Checked == false) && (this.checkBoxExternalReferences.Checked == false) && (this.checkBoxAdditionalDrawings.Checked == false))
                {
                    MessageBox.Show("No drawings selected.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // layerNames is null only before any rebuild, in which case the empty-result check
                // is skipped and the export goes ahead.
                if (layerNames != null)
                {

                    int countRemaing = 0;

                    var filterText = this.textBoxFilter.Text.ToLower();

                    if (!string.IsNullOrEmpty(filterText))
                    {
                        // Counts cached names that contain the text, with both sides lowered. For
                        // example, wal matches Walls and EXT-WALL.
                        countRemaing = layerNames.Where(l => l.ToLower().Contains(filterText)).Count();
                    }

                    else
                    {
                        countRemaing = layerNames.Count();
                    }
                    

                    if (countRemaing == 0)
                    { 
                        // Layers may exist while none contain the filter text; the export stops
                        // here before any drawing list is built.
                        MessageBox.Show("No remaining layers to export.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                }



                //create list of drawings.
                var drawingsSelected = new List<string>();

                // Checked xrefs come first, then every added drawing, whether or not it is
                // selected in the list box. When a source box is off, its drawings are left out
                // even if they are checked or listed.
                if (this.checkBoxExternalReferences.Checked)
                {
                    for (int i = 0; i < this.checkedListBoxExternalReferences.CheckedItems.Count; i++)
                    {
                        drawingsSelected.Add(this.checkedListBoxExternalReferences.CheckedItems[i].ToString());
                    }
                }

                if (this.checkBoxAdditionalDrawings.Checked)
                {
                    foreach (var item in this.listBoxDrawings.Items)
                    {
                        drawingsSelected.Add(item.ToString());
                    }
                }

                //get current layer selection for export
                var currentFilterName = string.Empty;
                // With no selection, as after ResetForNoDrawing, an empty filter name is sent.
                if (this.comboBoxLayerFilter.SelectedItem != null)
                {
                    currentFilterName = this.comboBoxLayerFilter.SelectedItem.ToString();
                }

                var linMenuItems = new List<string>();

                // Linetype files are collected only when their box is on, and the flag itself is
                // passed as well.
                if (this.checkBoxLinetypes.Checked)
                {
                    foreach (string item in this.checkedListBoxLinFiles.CheckedItems)
                    {
                        linMenuItems.Add(item);
                    }
                }

                // The export work happens inside Commands.GetDrawingLayers. The name filter is
                // passed in lowercase, and the current drawing is included by flag rather than by
                // path.
                Commands.GetDrawingLayers(this.checkBoxCurrentDrawing.Checked, drawingsSelected, linMenuItems, currentFilterName, this.textBoxFilter.Text.ToLower(), this.checkBoxBackgroundColor.Checked, this.checkBoxLinetypes.Checked, this.checkBoxIncludePlotStyles.Checked);

            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error exporting layers.", this);
            }
        }

        //COLLECT THE LAYERS OF THE SELECTED FILTER AND SHOW THEIR COUNT.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void comboBoxLayerFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The static list is reused in place here, whereas UpdateLayerCount replaces it
                // with a new list.
                if(layerNames == null)
                {
                    layerNames = new List<string>();
                }
                else
                {
                    layerNames.Clear();
                }
                
                if (this.checkBoxCurrentDrawing.Checked)
                {
                    // Takes the names of current drawing layers that pass the selected filter.
                    foreach (LayerTableRecord ltr in Commands.CountFilterLayers(this.comboBoxLayerFilter.SelectedItem.ToString()))
                    {
                       layerNames.Add(ltr.Name);
                    }
                }
                
                List<string> listExternal = null;

                if (this.checkBoxAdditionalDrawings.Checked || this.checkBoxExternalReferences.Checked)
                {
                    var files = new List<string>();
                    if (this.checkBoxExternalReferences.Checked)
                    {
                        for (int i = 0; i < this.checkedListBoxExternalReferences.CheckedItems.Count; i++)
                        {
                            files.Add(this.checkedListBoxExternalReferences.CheckedItems[i].ToString());
                        }
                    }
                    if(this.checkBoxAdditionalDrawings.Checked)
                    {
                        foreach (var item in this.listBoxDrawings.Items)
                        {
                            files.Add(item.ToString());
                        }
                    }
                    // Xref files and added files go to Commands together, xrefs first. Names are
                    // concatenated, so a layer present in two drawings counts twice. For example,
                    // Walls and Doors in the current drawing plus Walls in an xref gives three
                    // names, and the filter text wal shows 2.
                    listExternal = Commands.FilteredListSelectedAndXref(this.comboBoxLayerFilter.SelectedItem.ToString(), files);
                    layerNames.AddRange(listExternal);
                }
                var filterText = this.textBoxFilter.Text.ToLower();
                if (!string.IsNullOrEmpty(filterText))
                {
                    int countRemaining = layerNames.Where(l => l.ToLower().Contains(filterText)).Count();
                    this.textBoxLayerCount.Text = countRemaining.ToString();
                }
                else
                {
                    this.textBoxLayerCount.Text = layerNames.Count().ToString();
                }
                
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing the layer filter.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error closing.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var textFilter = this.textBoxFilter.Text.ToLower();

                //use the collected layers, or collect them now
                List<string> layerList = null;
                
                // Counts against a copy of the cache, so the cache itself is left untouched.
                if (layerNames != null)
                {
                    layerList = new List<string>();
                    layerList.AddRange(layerNames);
                }
                else
                {
                    // With no cache yet, layers are read without any layer filter: the current
                    // drawing's names plus every layer from the selected files. The result is not
                    // stored in layerNames.
                    layerList = DrawingDetails.GetAllLayerNamesNoXrefs();

                    List<string> listExternal = null;

                    if (this.checkBoxAdditionalDrawings.Checked || this.checkBoxExternalReferences.Checked)
                    {
                        var files = new List<string>();
                        
                        if (this.checkBoxExternalReferences.Checked)
                        {
                            for (int i = 0; i < this.checkedListBoxExternalReferences.CheckedItems.Count; i++)
                            {
                                files.Add(this.checkedListBoxExternalReferences.CheckedItems[i].ToString());
                            }
                        }

                        if (this.checkBoxAdditionalDrawings.Checked)
                        {
                            foreach (var item in this.listBoxDrawings.Items)
                            {
                                files.Add(item.ToString());
                            }
                        }
                        listExternal =  Commands.SelectedAndXrefLayers(files);
                        layerList.AddRange(listExternal);
                    }
                    
                }

                // An empty text matches every name, because every string contains the empty
                // string, so clearing the box shows the full count.
                var countRemaing = layerList.Where(l => l.ToLower().Contains(textFilter)).Count();
                this.textBoxLayerCount.Text = countRemaing.ToString();
            }
            catch { }
            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBoxSource_CheckedChanged(object sender, EventArgs e)
        {
            // Also wired to the linetype box. Its text matches none of the three captions, so
            // toggling it recounts using the boxes' current values.
            var click = sender as CheckBox;

            bool cv = this.checkBoxCurrentDrawing.Checked;
            bool hv = this.checkBoxAdditionalDrawings.Checked;
            bool ev = this.checkBoxExternalReferences.Checked;

            // The sender is identified by its Text, so two source boxes with the same caption
            // would both be treated as the first match.
            if (click.Text.Equals(this.checkBoxCurrentDrawing.Text))
            {
                cv = click.Checked;
            }
            else if (click.Text.Equals(this.checkBoxAdditionalDrawings.Text))
            {
                hv = click.Checked;
            }
            else if (click.Text.Equals(this.checkBoxExternalReferences.Text))
            {
                ev = click.Checked;
            }

            UpdateLayerCount(cv, hv, ev);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLayerCount(bool cv, bool hv, bool ev)
        {
            // The three flags arrive in the order current drawing, added drawings, external
            // references, matching every caller in this form.
            List<string> layerList = null;//list of drawings layers and external drawing layers

            var currentLayerFilter = string.Empty;

            if (this.comboBoxLayerFilter.SelectedItem != null)
            {
                currentLayerFilter = this.comboBoxLayerFilter.SelectedItem.ToString();
            }

            layerList = new List<string>();

            if (cv)
            {
                // The filter name is empty when the combo box has no selection.
                foreach (LayerTableRecord ltr in Commands.CountFilterLayers(currentLayerFilter))
                {
                    layerList.Add(ltr.Name);
                }
            }

            List<string> listExternal = null;

            if (hv || ev)
            {
                var selectedDrawings = new List<string>();

                if (ev)
                {
                    for (int i = 0; i < this.checkedListBoxExternalReferences.CheckedItems.Count; i++)
                    {
                        selectedDrawings.Add(this.checkedListBoxExternalReferences.CheckedItems[i].ToString());
                    }
                }
                if(hv)
                {
                    foreach (var item in this.listBoxDrawings.Items)
                    {
                        selectedDrawings.Add(item.ToString());
                    }
                }
                // Uses the same concatenation as the selection handler, so duplicate names across
                // drawings count separately.
                listExternal = Commands.FilteredListSelectedAndXref(currentLayerFilter, selectedDrawings);
                layerList.AddRange(listExternal);
            }

            // Replaces the cache with a new list, so the filter text box and the Export button
            // count against this result.
            layerNames = layerList;

            int countRemaing = 0;

            // An empty result shows 0 without consulting the filter text.
            if(layerList != null && layerList.Count > 0)
            {
                if (!string.IsNullOrEmpty(this.textBoxFilter.Text.ToString()))
                {
                    // For example, the names Walls, Doors and Walls with the text WAL give 2,
                    // since both sides are lowered.
                    countRemaing = layerList.Where(l => l.ToLower().Contains(this.textBoxFilter.Text.ToString().ToLower())).Count();
                    this.textBoxLayerCount.Text = countRemaing.ToString();
                }
                else
                {
                    this.textBoxLayerCount.Text = layerList.Count.ToString();
                }
            }
            else
            {
                this.textBoxLayerCount.Text = "0";
            }
        }

        // RELOAD THE DIALOG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing false keeps the added drawings but reloads the filters and the xref
                // list.
                InitializeSelection(false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error refreshing the dialog.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonAddDrawing_Click(object sender, EventArgs e)
        {
            try
            {
                //collect drawings to check
                OpenFileDialog ofd = new OpenFileDialog()
                {
                    Title = "Select Drawings to Check",
                    Filter = "Drawing Files(*.dwg *.dwt) | *.dwg; *.dwt",
                    FilterIndex = GetFilterIndex(),
                    Multiselect = true
                };

                // The start folder follows the type last picked: the AutoCAD template folder after
                // a .dwt, otherwise the folder saved after a .dwg pick.
                if (UserSettings.Default.DrawingSelectionDefault == "Template")
                {
                    string templateLocation = ((Autodesk.AutoCAD.Interop.AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.TemplateDwgPath;
                    ofd.InitialDirectory = templateLocation;
                }

                else
                {
                    try
                    {
                      // Any error from applying the saved path is ignored and the dialog still
                      // opens.
                      ofd.InitialDirectory = UserSettings.Default.DwgFilePath;
                    }
                    catch { }
                }
                
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string fileName in ofd.FileNames)
                    {
                        // An exact string match keeps a path from being listed twice; the same
                        // path with different letter casing is listed again.
                        if(!this.listBoxDrawings.Items.Contains(fileName))
                        { 
                            this.listBoxDrawings.Items.Add(fileName);
                        }
                    }

                    // Tested against the setting from before this pick, which is updated below, so
                    // the first .dwg pick after a .dwt pick does not store a folder. FileName is
                    // the first selected file; for example, C:\Proj\A.dwg stores C:\Proj.
                    if(UserSettings.Default.DrawingSelectionDefault == "Project")
                    {
                        var path = ofd.FileName;
                        path = path.Substring(0,path.LastIndexOf(@"\"));
                        UserSettings.Default.DwgFilePath = path;
                    }

                    // Set from the first selected file's extension, which decides the next start
                    // folder and filter index.
                    UserSettings.Default.DrawingSelectionDefault = GetDefaultSetting(ofd.FileName);

                    UserSettings.Default.Save();
                }

                // Runs even when the dialog is cancelled, recounting with the list unchanged.
                UpdateLayerCount(this.checkBoxCurrentDrawing.Checked, this.checkBoxAdditionalDrawings.Checked, this.checkBoxExternalReferences.Checked);//LOAD LIST //SET DIALOG CONTROLS AND RETOTAL.

            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error adding drawings.", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetFilterIndex()
        {

            // Returns the one-based filter index: 1 after a Project pick or when nothing is set, 2
            // after a Template pick.
            if (UserSettings.Default.DrawingSelectionDefault == "Project")
            {
                return 1;
            }
            if (UserSettings.Default.DrawingSelectionDefault == "Template")
            {
                return 2;
            }
            return 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetDefaultSetting(string fileName)
        {
            string toReturn;

            // Takes the last four characters with a case-sensitive comparison: A.dwt gives
            // Template, while A.DWT or any other ending gives Project.
            var ext = fileName.Substring(fileName.Length - 4);

            if (ext == ".dwg")
            {
                toReturn = "Project";
                return toReturn;
            }
            if (ext == ".dwt")
            {
                toReturn = "Template";
                return toReturn;
            }

            toReturn = "Project";
            return toReturn;
        }
        #endregion

        #region "DESIGNER"

        /// <summary>
        /// Disposes the designer's components container, then the base form; the license manager is
        /// released separately in FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the designer controls. The Checked defaults of the current drawing and
        /// background color boxes are set before any CheckedChanged handler is attached, so
        /// building the form triggers no recount. The plot styles box starts disabled until Shown
        /// enables it, the filter combo box allows only list choices, and the linetype box shares
        /// the CheckedChanged handler of the source boxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDrawingLayersForm));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLicensingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.videosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.supportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.labelFilterText = new System.Windows.Forms.Label();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.labelTotalLayers = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelLayerFilter = new System.Windows.Forms.Label();
            this.comboBoxLayerFilter = new System.Windows.Forms.ComboBox();
            this.checkBoxCurrentDrawing = new System.Windows.Forms.CheckBox();
            this.checkBoxExternalReferences = new System.Windows.Forms.CheckBox();
            this.checkBoxAdditionalDrawings = new System.Windows.Forms.CheckBox();
            this.listBoxDrawings = new System.Windows.Forms.ListBox();
            this.checkedListBoxExternalReferences = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxLinFiles = new System.Windows.Forms.CheckedListBox();
            this.checkBoxLinetypes = new System.Windows.Forms.CheckBox();
            this.buttonRemoveDrawing = new System.Windows.Forms.Button();
            this.buttonAddDrawing = new System.Windows.Forms.Button();
            this.buttonClearDrawings = new System.Windows.Forms.Button();
            this.textBoxLayerCount = new System.Windows.Forms.TextBox();
            this.checkBoxBackgroundColor = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludePlotStyles = new System.Windows.Forms.CheckBox();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainerLower = new System.Windows.Forms.SplitContainer();
            this.toolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLower)).BeginInit();
            this.splitContainerLower.Panel1.SuspendLayout();
            this.splitContainerLower.Panel2.SuspendLayout();
            this.splitContainerLower.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.Color.White;
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownMenu,
            this.toolStripSeparator5,
            this.refreshToolStripButton,
            this.optionsToolStripButton,
            this.toolStripSeparator6,
            this.helpToolStripButton,
            this.videosToolStripButton,
            this.supportToolStripButton,
            this.aboutToolStripButton});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripMain.Size = new System.Drawing.Size(495, 43);
            this.toolStripMain.TabIndex = 11;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // toolStripDropDownMenu
            // 
            this.toolStripDropDownMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator3,
            this.helpToolStripMenuItem,
            this.videosToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.requestFeatureToolStripMenuItem,
            this.reportBugToolStripMenuItem,
            this.changeLicensingToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.toolStripDropDownMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownMenu.Image")));
            this.toolStripDropDownMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripDropDownMenu.Name = "toolStripDropDownMenu";
            this.toolStripDropDownMenu.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripDropDownMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.Image")));
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.ToolTipText = "Change the application options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.Image")));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.ToolTipText = "Open the user guide";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // videosToolStripMenuItem
            // 
            this.videosToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("videosToolStripMenuItem.Image")));
            this.videosToolStripMenuItem.Name = "videosToolStripMenuItem";
            this.videosToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.videosToolStripMenuItem.Text = "Videos";
            this.videosToolStripMenuItem.Click += new System.EventHandler(this.videos_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.ToolTipText = "About this application";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // requestFeatureToolStripMenuItem
            // 
            this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
            this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
            this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestFeatureToolStripMenuItem.Text = "Request a Feature";
            this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem
            // 
            this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
            this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
            this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reportBugToolStripMenuItem.Text = "Report a Bug";
            this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
            // 
            // changeLicensingToolStripMenuItem
            // 
            this.changeLicensingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeLicensingToolStripMenuItem.Image")));
            this.changeLicensingToolStripMenuItem.Name = "changeLicensingToolStripMenuItem";
            this.changeLicensingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.changeLicensingToolStripMenuItem.Text = "Change Licensing";
            this.changeLicensingToolStripMenuItem.ToolTipText = "Change how this application is licensed";
            this.changeLicensingToolStripMenuItem.Click += new System.EventHandler(this.changeLicensingToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.ToolTipText = "Close the dialog";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 43);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripButton.Image")));
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(66, 40);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripButton.Image")));
            this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.optionsToolStripButton.Text = "Options";
            this.optionsToolStripButton.ToolTipText = "Change the application options";
            this.optionsToolStripButton.Click += new System.EventHandler(this.optionsToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.helpToolStripButton.Text = "Help";
            this.helpToolStripButton.ToolTipText = "Open the user guide";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // videosToolStripButton
            // 
            this.videosToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("videosToolStripButton.Image")));
            this.videosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.videosToolStripButton.Name = "videosToolStripButton";
            this.videosToolStripButton.Size = new System.Drawing.Size(62, 40);
            this.videosToolStripButton.Text = "Videos";
            this.videosToolStripButton.Click += new System.EventHandler(this.videos_Click);
            // 
            // supportToolStripButton
            // 
            this.supportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("supportToolStripButton.Image")));
            this.supportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.supportToolStripButton.Name = "supportToolStripButton";
            this.supportToolStripButton.Size = new System.Drawing.Size(78, 40);
            this.supportToolStripButton.Text = "Support";
            this.supportToolStripButton.Click += new System.EventHandler(this.supportToolStripButton_Click);
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
            this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.Size = new System.Drawing.Size(60, 40);
            this.aboutToolStripButton.Text = "About";
            this.aboutToolStripButton.ToolTipText = "About this application";
            this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 554);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(495, 22);
            this.statusStrip.TabIndex = 10;
            this.statusStrip.Text = "statusStrip";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(417, 528);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 21;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExport.Location = new System.Drawing.Point(314, 528);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(97, 23);
            this.buttonExport.TabIndex = 20;
            this.buttonExport.Text = "Export Layers";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // labelFilterText
            // 
            this.labelFilterText.AutoSize = true;
            this.labelFilterText.Location = new System.Drawing.Point(0, 36);
            this.labelFilterText.Name = "labelFilterText";
            this.labelFilterText.Size = new System.Drawing.Size(94, 13);
            this.labelFilterText.TabIndex = 23;
            this.labelFilterText.Text = "Layer Name Filter:";
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilter.Location = new System.Drawing.Point(117, 33);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(365, 20);
            this.textBoxFilter.TabIndex = 24;
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // labelTotalLayers
            // 
            this.labelTotalLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTotalLayers.AutoSize = true;
            this.labelTotalLayers.Location = new System.Drawing.Point(3, 528);
            this.labelTotalLayers.Name = "labelTotalLayers";
            this.labelTotalLayers.Size = new System.Drawing.Size(86, 13);
            this.labelTotalLayers.TabIndex = 25;
            this.labelTotalLayers.Text = "Total Layers:";
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(108, 506);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(0, 13);
            this.labelCount.TabIndex = 26;
            // 
            // labelLayerFilter
            // 
            this.labelLayerFilter.AutoSize = true;
            this.labelLayerFilter.Location = new System.Drawing.Point(0, 9);
            this.labelLayerFilter.Name = "labelLayerFilter";
            this.labelLayerFilter.Size = new System.Drawing.Size(99, 13);
            this.labelLayerFilter.TabIndex = 27;
            this.labelLayerFilter.Text = "Layer Filter:";
            // 
            // comboBoxLayerFilter
            // 
            this.comboBoxLayerFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLayerFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayerFilter.FormattingEnabled = true;
            this.comboBoxLayerFilter.Location = new System.Drawing.Point(117, 6);
            this.comboBoxLayerFilter.Name = "comboBoxLayerFilter";
            this.comboBoxLayerFilter.Size = new System.Drawing.Size(365, 21);
            this.comboBoxLayerFilter.TabIndex = 28;
            this.comboBoxLayerFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayerFilter_SelectedIndexChanged);
            // 
            // checkBoxCurrentDrawing
            // 
            this.checkBoxCurrentDrawing.AutoSize = true;
            this.checkBoxCurrentDrawing.Checked = true;
            this.checkBoxCurrentDrawing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCurrentDrawing.Location = new System.Drawing.Point(3, 3);
            this.checkBoxCurrentDrawing.Name = "checkBoxCurrentDrawing";
            this.checkBoxCurrentDrawing.Size = new System.Drawing.Size(102, 17);
            this.checkBoxCurrentDrawing.TabIndex = 0;
            this.checkBoxCurrentDrawing.Text = "Current Drawing";
            this.checkBoxCurrentDrawing.UseVisualStyleBackColor = true;
            this.checkBoxCurrentDrawing.CheckedChanged += new System.EventHandler(this.checkBoxSource_CheckedChanged);
            // 
            // checkBoxExternalReferences
            // 
            this.checkBoxExternalReferences.AutoSize = true;
            this.checkBoxExternalReferences.Location = new System.Drawing.Point(3, 26);
            this.checkBoxExternalReferences.Name = "checkBoxExternalReferences";
            this.checkBoxExternalReferences.Size = new System.Drawing.Size(122, 17);
            this.checkBoxExternalReferences.TabIndex = 1;
            this.checkBoxExternalReferences.Text = "External References";
            this.checkBoxExternalReferences.UseVisualStyleBackColor = true;
            this.checkBoxExternalReferences.CheckedChanged += new System.EventHandler(this.checkBoxSource_CheckedChanged);
            // 
            // checkBoxAdditionalDrawings
            // 
            this.checkBoxAdditionalDrawings.AutoSize = true;
            this.checkBoxAdditionalDrawings.Location = new System.Drawing.Point(0, 11);
            this.checkBoxAdditionalDrawings.Name = "checkBoxAdditionalDrawings";
            this.checkBoxAdditionalDrawings.Size = new System.Drawing.Size(163, 17);
            this.checkBoxAdditionalDrawings.TabIndex = 2;
            this.checkBoxAdditionalDrawings.Text = "Additional Drawings";
            this.checkBoxAdditionalDrawings.UseVisualStyleBackColor = true;
            this.checkBoxAdditionalDrawings.CheckedChanged += new System.EventHandler(this.checkBoxSource_CheckedChanged);
            // 
            // listBoxDrawings
            // 
            this.listBoxDrawings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxDrawings.FormattingEnabled = true;
            this.listBoxDrawings.Location = new System.Drawing.Point(0, 38);
            this.listBoxDrawings.Name = "listBoxDrawings";
            this.listBoxDrawings.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxDrawings.Size = new System.Drawing.Size(482, 69);
            this.listBoxDrawings.TabIndex = 8;
            // 
            // checkedListBoxExternalReferences
            // 
            this.checkedListBoxExternalReferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxExternalReferences.CheckOnClick = true;
            this.checkedListBoxExternalReferences.FormattingEnabled = true;
            this.checkedListBoxExternalReferences.Location = new System.Drawing.Point(3, 49);
            this.checkedListBoxExternalReferences.Name = "checkedListBoxExternalReferences";
            this.checkedListBoxExternalReferences.Size = new System.Drawing.Size(482, 79);
            this.checkedListBoxExternalReferences.TabIndex = 9;
            this.checkedListBoxExternalReferences.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxExternalReferences_ItemCheck);
            // 
            // checkedListBoxLinFiles
            // 
            this.checkedListBoxLinFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxLinFiles.CheckOnClick = true;
            this.checkedListBoxLinFiles.FormattingEnabled = true;
            this.checkedListBoxLinFiles.Location = new System.Drawing.Point(0, 82);
            this.checkedListBoxLinFiles.Name = "checkedListBoxLinFiles";
            this.checkedListBoxLinFiles.Size = new System.Drawing.Size(482, 79);
            this.checkedListBoxLinFiles.TabIndex = 34;
            // 
            // checkBoxLinetypes
            // 
            this.checkBoxLinetypes.AutoSize = true;
            this.checkBoxLinetypes.Location = new System.Drawing.Point(0, 59);
            this.checkBoxLinetypes.Name = "checkBoxLinetypes";
            this.checkBoxLinetypes.Size = new System.Drawing.Size(175, 17);
            this.checkBoxLinetypes.TabIndex = 33;
            this.checkBoxLinetypes.Text = "Include Linetype Definitions";
            this.checkBoxLinetypes.UseVisualStyleBackColor = true;
            this.checkBoxLinetypes.CheckedChanged += new System.EventHandler(this.checkBoxSource_CheckedChanged);
            // 
            // buttonRemoveDrawing
            // 
            this.buttonRemoveDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveDrawing.Image = TELBEZO.CIM.LayerBoss.Properties.Resources.Remove;
            this.buttonRemoveDrawing.Location = new System.Drawing.Point(416, 6);
            this.buttonRemoveDrawing.Name = "buttonRemoveDrawing";
            this.buttonRemoveDrawing.Size = new System.Drawing.Size(30, 24);
            this.buttonRemoveDrawing.TabIndex = 31;
            this.buttonRemoveDrawing.UseVisualStyleBackColor = true;
            this.buttonRemoveDrawing.Click += new System.EventHandler(this.buttonRemoveDrawing_Click);
            // 
            // buttonAddDrawing
            // 
            this.buttonAddDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddDrawing.Image = TELBEZO.CIM.LayerBoss.Properties.Resources.Add;
            this.buttonAddDrawing.Location = new System.Drawing.Point(380, 6);
            this.buttonAddDrawing.Name = "buttonAddDrawing";
            this.buttonAddDrawing.Size = new System.Drawing.Size(30, 24);
            this.buttonAddDrawing.TabIndex = 30;
            this.buttonAddDrawing.UseVisualStyleBackColor = true;
            this.buttonAddDrawing.Click += new System.EventHandler(this.buttonAddDrawing_Click);
            // 
            // buttonClearDrawings
            // 
            this.buttonClearDrawings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearDrawings.Image = TELBEZO.CIM.LayerBoss.Properties.Resources.Exit;
            this.buttonClearDrawings.Location = new System.Drawing.Point(452, 6);
            this.buttonClearDrawings.Name = "buttonClearDrawings";
            this.buttonClearDrawings.Size = new System.Drawing.Size(30, 24);
            this.buttonClearDrawings.TabIndex = 32;
            this.buttonClearDrawings.UseVisualStyleBackColor = true;
            this.buttonClearDrawings.Click += new System.EventHandler(this.buttonClearDrawings_Click);
            // 
            // textBoxLayerCount
            // 
            this.textBoxLayerCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxLayerCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxLayerCount.Location = new System.Drawing.Point(111, 528);
            this.textBoxLayerCount.Name = "textBoxLayerCount";
            this.textBoxLayerCount.ReadOnly = true;
            this.textBoxLayerCount.Size = new System.Drawing.Size(100, 13);
            this.textBoxLayerCount.TabIndex = 31;
            // 
            // checkBoxBackgroundColor
            // 
            this.checkBoxBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxBackgroundColor.AutoSize = true;
            this.checkBoxBackgroundColor.Checked = true;
            this.checkBoxBackgroundColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBackgroundColor.Location = new System.Drawing.Point(6, 479);
            this.checkBoxBackgroundColor.Name = "checkBoxBackgroundColor";
            this.checkBoxBackgroundColor.Size = new System.Drawing.Size(210, 17);
            this.checkBoxBackgroundColor.TabIndex = 32;
            this.checkBoxBackgroundColor.Text = "Include Background Color";
            this.checkBoxBackgroundColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludePlotStyles
            // 
            this.checkBoxIncludePlotStyles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxIncludePlotStyles.AutoSize = true;
            this.checkBoxIncludePlotStyles.Enabled = false;
            this.checkBoxIncludePlotStyles.Location = new System.Drawing.Point(6, 502);
            this.checkBoxIncludePlotStyles.Name = "checkBoxIncludePlotStyles";
            this.checkBoxIncludePlotStyles.Size = new System.Drawing.Size(200, 17);
            this.checkBoxIncludePlotStyles.TabIndex = 33;
            this.checkBoxIncludePlotStyles.Text = "Include Plot Styles";
            this.checkBoxIncludePlotStyles.UseVisualStyleBackColor = true;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.Location = new System.Drawing.Point(3, 46);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxCurrentDrawing);
            this.splitContainerMain.Panel1.Controls.Add(this.checkBoxExternalReferences);
            this.splitContainerMain.Panel1.Controls.Add(this.checkedListBoxExternalReferences);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerLower);
            this.splitContainerMain.Size = new System.Drawing.Size(499, 427);
            this.splitContainerMain.SplitterDistance = 130;
            this.splitContainerMain.TabIndex = 35;
            // 
            // splitContainerLower
            // 
            this.splitContainerLower.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerLower.Location = new System.Drawing.Point(3, 3);
            this.splitContainerLower.Name = "splitContainerLower";
            this.splitContainerLower.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLower.Panel1
            // 
            this.splitContainerLower.Panel1.Controls.Add(this.checkBoxAdditionalDrawings);
            this.splitContainerLower.Panel1.Controls.Add(this.listBoxDrawings);
            this.splitContainerLower.Panel1.Controls.Add(this.buttonClearDrawings);
            this.splitContainerLower.Panel1.Controls.Add(this.buttonRemoveDrawing);
            this.splitContainerLower.Panel1.Controls.Add(this.buttonAddDrawing);
            // 
            // splitContainerLower.Panel2
            // 
            this.splitContainerLower.Panel2.Controls.Add(this.checkBoxLinetypes);
            this.splitContainerLower.Panel2.Controls.Add(this.checkedListBoxLinFiles);
            this.splitContainerLower.Panel2.Controls.Add(this.labelLayerFilter);
            this.splitContainerLower.Panel2.Controls.Add(this.labelFilterText);
            this.splitContainerLower.Panel2.Controls.Add(this.textBoxFilter);
            this.splitContainerLower.Panel2.Controls.Add(this.comboBoxLayerFilter);
            this.splitContainerLower.Size = new System.Drawing.Size(488, 322);
            this.splitContainerLower.SplitterDistance = 114;
            this.splitContainerLower.TabIndex = 36;
            // 
            // ExportDrawingLayersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 576);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.checkBoxIncludePlotStyles);
            this.Controls.Add(this.checkBoxBackgroundColor);
            this.Controls.Add(this.textBoxLayerCount);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelTotalLayers);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(511, 615);
            this.Name = "ExportDrawingLayersForm";
            this.Text = "Export Drawing Layers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDrawingLayersForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportDrawingLayersForm_FormClosed);
            this.Shown += new System.EventHandler(this.ExportDrawingLayersForm_Shown);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerLower.Panel1.ResumeLayout(false);
            this.splitContainerLower.Panel1.PerformLayout();
            this.splitContainerLower.Panel2.ResumeLayout(false);
            this.splitContainerLower.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLower)).EndInit();
            this.splitContainerLower.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Runs a modal Windows Forms dialog inside AutoCAD Civil 3D where the user picks an export key set
 * file, an existing point description key set or none, and a few options. The form does not build
 * or change key sets itself. Each closing path stores its outcome in the shared
 * Common.userCommand, and the internal controls and GetExportedDescriptionKeySetFilename expose
 * the inputs. The constructor stops with an exception unless licensing succeeds, and only then
 * calls Common.Initialize; the FormClosed handler calls Common.Deinitialize and disposes the
 * license manager. Window bounds go through UserSettings when the form is shown and when it
 * closes, and toolbar and menu handlers log any exception through Common.LogError.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using System.IO;

using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.SurveyTemplateManager.Classes;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Dialog whose result is the UserCommand value left in Common.userCommand when it closes,
    /// together with the state of its internal controls.
    /// </summary>
    internal class DesKeySetCreatorForm : System.Windows.Forms.Form
    {
        internal List<PointDescriptionKeySet> mDesKeySets;
        /// <summary>
        /// Designer size captured in the constructor, used to reset the window when the user has
        /// turned off remembering size and position.
        /// </summary>
        private Size mFormSize;
        /// <summary>
        /// Filled by Common.ConfigureLicensing through a ref argument; disposed and set back to
        /// null when the form closes.
        /// </summary>
        private LicenseManager _LicenseManager = null;
        /// <summary>
        /// Designer container; the grid bag layout manager is registered with it, so disposing it
        /// in Dispose releases that component too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton mainMenuDropDownButton;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton userGuideToolStripButton;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem userGuideMenuItem;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator3;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem changeKeyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem requestAFeatureMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportABugMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tutorialVideosMenuItem;
        private System.Windows.Forms.ToolStripButton tutorialVideosToolStripButton;
        private System.Windows.Forms.Label exportFilenameLabel;
        private System.Windows.Forms.Label desKeySetLabel;
        /// <summary>
        /// The drop-down and the options controls below are internal so other classes in the
        /// assembly can read what the user chose.
        /// </summary>
        internal System.Windows.Forms.ComboBox desKeySetDropDownList;
        internal System.Windows.Forms.RadioButton useProjectedPointNumbersRadioButton;
        internal System.Windows.Forms.RadioButton useCompilationPointsRadioButton;
        internal System.Windows.Forms.CheckBox loadRequiredDesKeySetsCheckBox;
        /// <summary>
        /// Holds the full path of the chosen key set file, typed by hand or filled in by the Browse
        /// dialog.
        /// </summary>
        private System.Windows.Forms.TextBox _exportDescriptionKeysetFilenameTextBox;
        private System.Windows.Forms.Button browseExportFilenameButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.Button requiredOneHelpButton;
        private System.Windows.Forms.Button optionCountHelpButton;
        private Infragistics.Win.Misc.UltraGridBagLayoutManager gridBagLayoutManager;
        private System.Windows.Forms.Button requiredThreeHelpButton;
        private System.Windows.Forms.Button createFreshDescriptionKeySetButton;
        public System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripButton contactSupportToolStripButton;
        #region Constructors/Initializers
        internal DesKeySetCreatorForm()
        {
            // Must run first: every control used below is created here, and the size read next is
            // the designer size.
            this.InitializeComponent();
            mFormSize = this.Size;
            // The Change Key menu item is shown only when Common.PerformOrderOfGrowth returns
            // false.
            if (Common.PerformOrderOfGrowth())
            {
                changeKeyMenuItem.Visible = false;
            }
            else
            {
                changeKeyMenuItem.Visible = true;
            }
            bool isLicensed = false;
            // Both arguments are passed by ref, so the helper sets the license manager and the
            // licensed flag for this form.
            Common.ConfigureLicensing(ref this._LicenseManager, ref isLicensed);
            if (!isLicensed)
            {
                // Throwing here ends construction, so the form is never shown and
                // Common.Initialize is not reached.
                throw new Exception("The SurveyTemplateManager requires an active license in order to operate.  This application has now been disabled.  Please purchase an extension to the demo trial, or purchase the full application.");
            }
            // Runs only once licensing has passed; onClosed calls the matching
            // Common.Deinitialize.
            Common.Initialize();
        }//DesKeySetCreatorForm
        #endregion
        #region Functions and Methods
        /// <summary>
        /// Passing false shows a wait cursor and disables every top-level control; passing true
        /// restores the default cursor and enables them again. Controls inside the options group
        /// box follow their parent's Enabled state. The empty catches let the loop keep going if
        /// one control throws.
        /// </summary>
        internal void ToggleForm(bool turnOn)
        {
            try
            {
                if (!turnOn)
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
            foreach (Control ctl in this.Controls)
            {
                try
                {
                    ctl.Enabled = turnOn;
                }
                catch { }
            }
        }//ToggleForm
        /// <summary>
        /// With loadObject true, the list gets the none entry followed by each key set name, and
        /// the none entry is selected. With loadObject false, the list is rebuilt and the previous
        /// selection is kept if its name still exists. Example: items none, A, B with B selected,
        /// and a new list A, C, give items none, A, C with none selected. Duplicate names are added
        /// once because of the Contains check.
        /// </summary>
        internal void LoadDesKeySets(List<PointDescriptionKeySet> desKeySets, bool loadObject = true)
        {
            this.desKeySetDropDownList.DisplayMember = "Name";
            string currentSelection = null;
            if (loadObject)
            {
                this.desKeySetDropDownList.Items.Add(Common.DEFAULT_NONE);
                // Setting the index raises SelectedIndexChanged, and that handler disables the two
                // radio buttons while none is selected.
                this.desKeySetDropDownList.SelectedIndex = 0;
                foreach (PointDescriptionKeySet desKeySet in desKeySets)
                {
                    if (!this.desKeySetDropDownList.Items.Contains(desKeySet.Name))
                        this.desKeySetDropDownList.Items.Add(desKeySet.Name);
                }//foreach (PointDescriptionKeySet desKeySet in desKeySets)
            }
            else
            {
                // Requires an existing selection, so the list must already have been filled by a
                // call with loadObject true.
                currentSelection = this.desKeySetDropDownList.SelectedItem.ToString();
                this.desKeySetDropDownList.Items.Clear();
                this.desKeySetDropDownList.Items.Add(Common.DEFAULT_NONE);
                foreach (PointDescriptionKeySet desKeySet in desKeySets)
                {
                    if (!this.desKeySetDropDownList.Items.Contains(desKeySet.Name))
                        this.desKeySetDropDownList.Items.Add(desKeySet.Name);
                }
                // Items are strings, so Contains and the assignment below match by text, not by
                // reference.
                if (this.desKeySetDropDownList.Items.Contains(currentSelection))
                {
                    this.desKeySetDropDownList.SelectedItem = currentSelection;
                }
                else
                    this.desKeySetDropDownList.SelectedIndex = 0;
            }
        }//LoadDesKeySets
        /// <summary>
        /// Returns the text as typed. It is empty or points to a missing file unless onOkClicked's
        /// checks have already passed.
        /// </summary>
        internal String GetExportedDescriptionKeySetFilename()
        {
            return this._exportDescriptionKeysetFilenameTextBox.Text;
        }//GetExportedDescriptionKeySetFilename
        /// <summary>
        /// When remembering is on and there is one monitor, a saved X beyond the primary working
        /// width, or a window lying wholly left of zero, resets the location to 200,200. Example:
        /// width 1920 and saved X 2500 resets it; saved X -900 with width 800 gives -100, so it
        /// resets too. A position of 0,0 or a size of 0 by 0 counts as never saved and is left
        /// alone. The catch means a settings failure keeps the default placement.
        /// </summary>
        private void RestorePreviousWindowSizeAndLocation()
        {
            try
            {
                if (UserSettings.Load().RememberLastDesKeySetCreatorFormWindowSizeAndPosition)
                {
                    int monitorCount = System.Windows.Forms.Screen.AllScreens.Length;
                    if (monitorCount == 1 && System.Windows.Forms.Screen.PrimaryScreen != null && (UserSettings.Load().DesKeySetCreatorFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Load().DesKeySetCreatorFormWindowPosition.X + UserSettings.Load().DesKeySetCreatorFormWindowSize.Width < 0))
                    {
                        this.Location = new Point(200, 200);
                    }
                    else
                    {
                        if (UserSettings.Load().DesKeySetCreatorFormWindowPosition.X != 0 || UserSettings.Load().DesKeySetCreatorFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.Load().DesKeySetCreatorFormWindowPosition;
                        }
                        if (UserSettings.Load().DesKeySetCreatorFormWindowSize.Width != 0 || UserSettings.Load().DesKeySetCreatorFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.Load().DesKeySetCreatorFormWindowSize;
                        }
                    }
                }
                else
                {
                    // When remembering is off, the window always opens at a fixed point with its
                    // designer size.
                    this.Location = new Point(200, 200);
                    this.Size = this.mFormSize;
                }
            }
            catch { }
        }//RestorePreviousWindowSizeAndLocation
        /// <summary>
        /// Bounds are stored only in the Normal state, so the size and position of a maximized or
        /// minimized window, including the off-screen coordinates Windows gives minimized windows,
        /// are never saved. The catch keeps a settings failure from blocking the close.
        /// </summary>
        private void SaveCurrentWindowSizeAndLocation()
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    UserSettings.Load().DesKeySetCreatorFormWindowPosition = this.Location;
                    UserSettings.Load().DesKeySetCreatorFormWindowSize = this.Size;
                    UserSettings.Load().Save();
                }
            }
            catch { }
        }//SaveCurrentWindowSizeAndLocation
        private void ShowUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetUserGuideFilename(), this);
        }//ShowUserGuide
        /// <summary>
        /// Collects application name, version, build, product codes and licensing links into
        /// AboutFormData and shows the shared About dialog modally. urlTrial starts empty and then
        /// gets the latest installer download link.
        /// </summary>
        private void ShowAboutBox()
        {
            string urlTrial = string.Empty;
            string urlPurchase = Common.GetLicensingProperties().GetBuyNowUrl();
            urlTrial = Common.GetLicensingProperties().GetLatestInstallerDownloadUrl();
            TELBEZO.Util.CommonDialogs.AboutFormData afd = new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetAppName(), Common.BuildVersionReportString(), Common.GetBuildNumber(), Common.GetProductCodeNumbers(), Common.GetCreatorUrl(), Common.GetUserGuideFilename(), System.Reflection.Assembly.GetExecutingAssembly(), urlTrial, urlPurchase, "https://feedback.example/survey-templates-manager", "https://feedback.example/bugs?ap=1");
            afd.ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.CIM;
            TELBEZO.Util.CommonDialogs.AboutForm f = new TELBEZO.Util.CommonDialogs.AboutForm(afd);
            f.ShowDialog(this);
        }//ShowAboutBox
        /// <summary>
        /// Starts the options dialog with the current remember flag and writes the returned flag
        /// back and saves it only when the user presses OK.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                OptionsForm optForm = new OptionsForm(UserSettings.Load().RememberLastDesKeySetCreatorFormWindowSizeAndPosition);
                if (optForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Load().RememberLastDesKeySetCreatorFormWindowSizeAndPosition = optForm.GetRememberDesKeySetCreatorFormWindowSizeAndPosition();
                    UserSettings.Load().Save();
                }
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowOptions()", this);
            }
        }//ShowOptions
        /// <summary>
        /// Adds the application name and assembly details to the feedback link and opens it with
        /// Process.Start, which passes it to the shell's default handler. A failure goes up to the
        /// menu handler, which logs it.
        /// </summary>
        private void RequestAFeature()
        {
            string url = "https://feedback.example/survey-templates-manager";
            url = TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(url, Common.GetAppName(), System.Reflection.Assembly.GetExecutingAssembly());
            System.Diagnostics.Process.Start(url);
        }//RequestAFeature
        /// <summary>
        /// Same as RequestAFeature, but the link also carries the build number.
        /// </summary>
        private void ReportABug()
        {
            string url = "https://feedback.example/bugs?ap=1";
            url = TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(url, Common.GetAppName(), Common.GetBuildNumber(), System.Reflection.Assembly.GetExecutingAssembly());
            System.Diagnostics.Process.Start(url);
        }//ReportABug
        /// <summary>
        /// Asks the shared About form helper for the videos link of this application and opens it
        /// through the shell.
        /// </summary>
        private void ShowTutorialVideos()
        {
            string url = TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetAppName());
            System.Diagnostics.Process.Start(url);
        }//ShowTutorialVideos
        /// <summary>
        /// Restoring in Shown rather than in the constructor lets the saved bounds replace the
        /// placement Windows has just applied; Refresh repaints at the new bounds.
        /// </summary>
        private void PointDescriptionKeySetCreatorForm_Shown(object sender, EventArgs e)
        {
            RestorePreviousWindowSizeAndLocation();
            this.Refresh();
        }//PointDescriptionKeySetCreatorForm_Shown
        /// <summary>
        /// Closing with the title bar button sets no command, so None is changed to
        /// ExitDescriptionKeySet here; a command already set by OK, Cancel, Exit or Create Fresh is
        /// left as it is. Window bounds are then saved.
        /// </summary>
        private void onFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (Common.userCommand == UserCommand.None)
                    Common.userCommand = UserCommand.ExitDescriptionKeySet;
                SaveCurrentWindowSizeAndLocation();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onFormClosing()", this);
            }
        }//onFormClosing
        /// <summary>
        /// Runs after the form has closed and pairs with the constructor: it releases what
        /// Common.Initialize set up and disposes the license manager once, clearing the field.
        /// </summary>
        private void onClosed(object sender, FormClosedEventArgs e)
        {
            Common.Deinitialize();
            if (_LicenseManager != null)
            {
                _LicenseManager.Dispose();
                _LicenseManager = null;
            }
        }//onClosed
        /// <summary>
        /// The toolbar button and the menu item share ShowAboutBox; errors are logged under that
        /// method's name.
        /// </summary>
        private void onAboutButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowAboutBox();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowAboutBox()", this);
            }
        }//onAboutButtonClick
        private void onAboutMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowAboutBox();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowAboutBox()", this);
            }
        }//onAboutMenuItemClick
        /// <summary>
        /// Sets the command before Close so onFormClosing sees a value other than None and keeps
        /// it.
        /// </summary>
        private void onExitClick(object sender, EventArgs e)
        {
            try
            {
                Common.userCommand = UserCommand.ExitDescriptionKeySet;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onExitClick()", this);
            }
        }//onExitClick
        private void onUserGuideButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowUserGuide()", this);
            }
        }//onUserGuideButtonClick
        private void onUserGuideMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowUserGuide()", this);
            }
        }//onUserGuideMenuItemClick
        private void onOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowOptions()", this);
            }
        }//onOptionsButtonClick
        private void onOptionsMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowOptions()", this);
            }
        }//onOptionsMenuItemClick
        /// <summary>
        /// Hands key changes to the license manager created in the constructor; errors are logged,
        /// not shown.
        /// </summary>
        private void onChangeKeyClicked(object sender, EventArgs e)
        {
            try
            {
                _LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onChangeKeyClicked()", this);
            }
        }//onChangeKeyClicked
        /// <summary>
        /// Updates the license notice from the current license manager.
        /// </summary>
        private void onLicensingChanged(object sender, EventArgs e)
        {
            Common.RefreshLicenseNotification(_LicenseManager);
        }//onLicensingChanged
        private void onRequestAFeatureMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                RequestAFeature();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "RequestAFeature()", this);
            }
        }//onRequestAFeatureMenuItemClick
        private void onReportABugMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ReportABug();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ReportABug()", this);
            }
        }//onReportABugMenuItemClick
        private void onTutorialVideosClick(object sender, EventArgs e)
        {
            try
            {
                ShowTutorialVideos();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "ShowTutorialVideos()", this);
            }
        }//onTutorialVideosClick
        /// <summary>
        /// Help buttons in the options group each show a fixed information message in a modal box.
        /// </summary>
        private void onManageOptionCountMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("The SurveyTemplateManager will look for and use any and all PointDescriptionKeySets that are in the folder:");
                System.Windows.Forms.MessageBox.Show(sb.ToString(), "How to manage optional Description Key Sets", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onManageOptionCountMenuItemClick()", this);
            }
        }//onManageOptionCountMenuItemClick
        private void onManageRequiredOneMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("Please set the Des Base key set folder to the folder C:\\Public\\Documents.  A user may only have one Description Key Sets folder.");
                System.Windows.Forms.MessageBox.Show(sb.ToString(), "How to manage optional Description Key Sets", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onManageRequiredOneMenuItemClick()", this);
            }
        }//onManageRequiredOneMenuItemClick
        private void onManageRequiredThreeMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("The SurveyTemplateManager will look for and load the following Description Key Sets in the shown order:");
                System.Windows.Forms.MessageBox.Show(sb.ToString(), "How to manage required Description Key Sets?", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onManageRequiredThreeMenuItemClick()", this);
            }
        }//onManageRequiredThreeMenuItemClick
        /// <summary>
        /// Cancel gives the same result as Exit: the command becomes ExitDescriptionKeySet and the
        /// form closes.
        /// </summary>
        private void onCancelClicked(object sender, EventArgs e)
        {
            try
            {
                Common.userCommand = UserCommand.ExitDescriptionKeySet;
                Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onCancelClicked()", this);
            }
        }//onCancelClicked
        /// <summary>
        /// The dialog lists .kbdml and .xml files by default. The starting folder is set on a
        /// best-effort basis: if Commands.GetDescriptionKeySetFilePath throws, the dialog opens at
        /// its own default folder. The text box changes only when the user confirms a file.
        /// </summary>
        private void onSelectExportedDescriptionKeySetFilenameClick(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDlg = new OpenFileDialog();
                openFileDlg.Title = "Select a Point description keyset to use. . .";
                openFileDlg.DefaultExt = "kbdml";
                openFileDlg.Filter = "Description keyset files (*.kbdml;*.xml)|*.kbdml;*.xml|All files (*.*)|*.*";
                try
                {
                    openFileDlg.InitialDirectory = Commands.GetDescriptionKeySetFilePath();
                }
                catch { }
                if (openFileDlg.ShowDialog(this) == DialogResult.OK)
                {
                    this._exportDescriptionKeysetFilenameTextBox.Text = openFileDlg.FileName;
                }
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onSelectExportedDescriptionKeySetFilenameClick()", this);
            }
        }//onSelectExportedDescriptionKeySetFilenameClick
        /// <summary>
        /// The point number radio buttons are usable only when a real key set is selected, not the
        /// none entry.
        /// </summary>
        private void onDesKeySetDropDownListSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.desKeySetDropDownList.SelectedItem.Equals(Common.DEFAULT_NONE))
                {
                    this.useProjectedPointNumbersRadioButton.Enabled = false;
                    this.useCompilationPointsRadioButton.Enabled = false;
                }
                else
                {
                    this.useProjectedPointNumbersRadioButton.Enabled = true;
                    this.useCompilationPointsRadioButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onDesKeySetDropDownListSelectedIndexChanged()", this);
            }
        }//onDesKeySetDropDownListSelectedIndexChanged
        /// <summary>
        /// Checks run in a fixed order, and each warning leaves the form open with the command
        /// unchanged. An empty path warns first, then a path to a missing file. A selected key set
        /// gives ModifyDescriptionKeySet. With none selected, the file's base name is looked up: if
        /// a key set file with that name exists, an overwrite caution is shown; otherwise the
        /// command is NewDescriptionKeySet. The drop-down is a DropDownList, so its Text is always
        /// one of its items.
        /// </summary>
        private void onOkClicked(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this._exportDescriptionKeysetFilenameTextBox.Text))
                {
                    MessageBox.Show("Please indicate an export file name. This is what will be used for a new key set, or file or worksheet name.", "Need Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!File.Exists(this._exportDescriptionKeysetFilenameTextBox.Text))
                {
                    string missingFileMessage = string.Format("Can't find the file named {0}  Hence, please ensure the export PointDescriptionKeySet already does exist in the Civil 3D drawing, and also that the selected export file name does exist.", this._exportDescriptionKeysetFilenameTextBox.Text);
                    MessageBox.Show(missingFileMessage, "Need Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!this.desKeySetDropDownList.Text.Equals(Common.DEFAULT_NONE))
                {
                    Common.userCommand = UserCommand.ModifyDescriptionKeySet;
                    Close();
                }
                else
                {
                    if (this.desKeySetDropDownList.Text.Equals(Common.DEFAULT_NONE))
                    {
                        // Example: Roads.kbdml gives the base name Roads, which is used for the
                        // lookup and for the caution text.
                        string txtBaseName = Path.GetFileNameWithoutExtension(this._exportDescriptionKeysetFilenameTextBox.Text);
                        if (DescriptionKeySetFunctions.DoesDesKeySetFileExist(txtBaseName))
                        {
                            string message = string.Format("Caution Selecting OK will overwrite '{0}'.  If you don't want to overwrite '{0}' please select the Load Description File(s) button or browse to an alternate KBDML/XML file.", txtBaseName);
                            MessageBox.Show(message, "Need Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            Common.userCommand = UserCommand.NewDescriptionKeySet;
                            Close();
                        }
                    }
                    else
                    {
                        Common.userCommand = UserCommand.ModifyDescriptionKeySet;
                        Close();
                    }

                }
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onOkClicked()", this);
            }
        }//onOkClicked
        /// <summary>
        /// Requests an empty template straight away; the filename and drop-down are not checked on
        /// this path.
        /// </summary>
        private void onCreateFreshDescriptionKeySetClicked(object sender, EventArgs e)
        {
            try
            {
                Common.userCommand = UserCommand.ExtractEmptyTemplate;
                Close();
            }
            catch (Exception ex)
            {
                Common.LogError(ex, "onCreateFreshDescriptionKeySetClicked()", this);
            }
        }//onCreateFreshDescriptionKeySetClicked
        /// <summary>
        /// Opens the shared support dialog for this product family, owned by this form.
        /// </summary>
        private void onContactTELBEZOSupport(object sender, EventArgs e)
        {
            Common.ContactTELBEZOSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.CIM, this);
        }//onContactTELBEZOSupport
        /// <summary>
        /// Standard designer disposal: components are released only on an explicit dispose, then
        /// the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. Every event handler above is wired here, including Shown,
        /// FormClosing and FormClosed. The projected point numbers option starts checked, the
        /// drop-down is a DropDownList, and the form's minimum size is 532 by 295. Layout is
        /// suspended while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesKeySetCreatorForm));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.mainMenuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tutorialVideosMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestAFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportABugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tutorialVideosToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.contactSupportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportFilenameLabel = new System.Windows.Forms.Label();
            this.desKeySetLabel = new System.Windows.Forms.Label();
            this.desKeySetDropDownList = new System.Windows.Forms.ComboBox();
            this.useProjectedPointNumbersRadioButton = new System.Windows.Forms.RadioButton();
            this.useCompilationPointsRadioButton = new System.Windows.Forms.RadioButton();
            this.loadRequiredDesKeySetsCheckBox = new System.Windows.Forms.CheckBox();
            this._exportDescriptionKeysetFilenameTextBox = new System.Windows.Forms.TextBox();
            this.browseExportFilenameButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.requiredThreeHelpButton = new System.Windows.Forms.Button();
            this.requiredOneHelpButton = new System.Windows.Forms.Button();
            this.optionCountHelpButton = new System.Windows.Forms.Button();
            this.gridBagLayoutManager = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.createFreshDescriptionKeySetButton = new System.Windows.Forms.Button();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStrip.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBagLayoutManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.BackColor = System.Drawing.Color.White;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuDropDownButton,
            this.toolStripSeparator1,
            this.optionsToolStripButton,
            this.toolStripSeparator2,
            this.userGuideToolStripButton,
            this.tutorialVideosToolStripButton,
            this.contactSupportToolStripButton,
            this.aboutToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.mainToolStrip.Size = new System.Drawing.Size(516, 43);
            this.mainToolStrip.TabIndex = 11;
            this.mainToolStrip.Text = "mainToolStrip";
            // 
            // mainMenuDropDownButton
            // 
            this.mainMenuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mainMenuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSeparator1,
            this.menuSeparator2,
            this.optionsMenuItem,
            this.menuSeparator3,
            this.userGuideMenuItem,
            this.tutorialVideosMenuItem,
            this.aboutMenuItem,
            this.requestAFeatureMenuItem,
            this.reportABugMenuItem,
            this.changeKeyMenuItem,
            this.menuSeparator4,
            this.exitMenuItem});
            this.mainMenuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mainMenuDropDownButton.Image")));
            this.mainMenuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mainMenuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mainMenuDropDownButton.Name = "mainMenuDropDownButton";
            this.mainMenuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.mainMenuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            this.menuSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = "menuSeparator2";
            this.menuSeparator2.Size = new System.Drawing.Size(155, 6);
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsMenuItem.Image")));
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Size = new System.Drawing.Size(158, 22);
            this.optionsMenuItem.Text = "Options";
            this.optionsMenuItem.ToolTipText = "Change the application options";
            this.optionsMenuItem.Click += new System.EventHandler(this.onOptionsMenuItemClick);
            // 
            // menuSeparator3
            // 
            this.menuSeparator3.Name = "menuSeparator3";
            this.menuSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // userGuideMenuItem
            // 
            this.userGuideMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("userGuideMenuItem.Image")));
            this.userGuideMenuItem.Name = "userGuideMenuItem";
            this.userGuideMenuItem.Size = new System.Drawing.Size(158, 22);
            this.userGuideMenuItem.Text = "Help";
            this.userGuideMenuItem.ToolTipText = "Show the user guide";
            this.userGuideMenuItem.Click += new System.EventHandler(this.onUserGuideMenuItemClick);
            // 
            // tutorialVideosMenuItem
            // 
            this.tutorialVideosMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("tutorialVideosMenuItem.Image")));
            this.tutorialVideosMenuItem.Name = "tutorialVideosMenuItem";
            this.tutorialVideosMenuItem.Size = new System.Drawing.Size(158, 22);
            this.tutorialVideosMenuItem.Text = "Videos";
            this.tutorialVideosMenuItem.Click += new System.EventHandler(this.onTutorialVideosClick);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutMenuItem.Image")));
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.ToolTipText = "About this application";
            this.aboutMenuItem.Click += new System.EventHandler(this.onAboutMenuItemClick);
            // 
            // requestAFeatureMenuItem
            // 
            this.requestAFeatureMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestAFeatureMenuItem.Image")));
            this.requestAFeatureMenuItem.Name = "requestAFeatureMenuItem";
            this.requestAFeatureMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestAFeatureMenuItem.Text = "Request a Feature";
            this.requestAFeatureMenuItem.Click += new System.EventHandler(this.onRequestAFeatureMenuItemClick);
            // 
            // reportABugMenuItem
            // 
            this.reportABugMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportABugMenuItem.Image")));
            this.reportABugMenuItem.Name = "reportABugMenuItem";
            this.reportABugMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reportABugMenuItem.Text = "Report a Bug";
            this.reportABugMenuItem.Click += new System.EventHandler(this.onReportABugMenuItemClick);
            // 
            // changeKeyMenuItem
            // 
            this.changeKeyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("changeKeyMenuItem.Image")));
            this.changeKeyMenuItem.Name = "changeKeyMenuItem";
            this.changeKeyMenuItem.Size = new System.Drawing.Size(158, 22);
            this.changeKeyMenuItem.Text = "Change Key";
            this.changeKeyMenuItem.ToolTipText = "Change the license key";
            this.changeKeyMenuItem.Click += new System.EventHandler(this.onChangeKeyClicked);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Name = "menuSeparator4";
            this.menuSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.ToolTipText = "Exit this dialog";
            this.exitMenuItem.Click += new System.EventHandler(this.onExitClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripButton.Image")));
            this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.optionsToolStripButton.Text = "Options";
            this.optionsToolStripButton.ToolTipText = "Change the application options";
            this.optionsToolStripButton.Click += new System.EventHandler(this.onOptionsButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            // 
            // userGuideToolStripButton
            // 
            this.userGuideToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("userGuideToolStripButton.Image")));
            this.userGuideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.userGuideToolStripButton.Name = "userGuideToolStripButton";
            this.userGuideToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.userGuideToolStripButton.Text = "Help";
            this.userGuideToolStripButton.ToolTipText = "Show the user guide";
            this.userGuideToolStripButton.Click += new System.EventHandler(this.onUserGuideButtonClick);
            // 
            // tutorialVideosToolStripButton
            // 
            this.tutorialVideosToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("tutorialVideosToolStripButton.Image")));
            this.tutorialVideosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tutorialVideosToolStripButton.Name = "tutorialVideosToolStripButton";
            this.tutorialVideosToolStripButton.Size = new System.Drawing.Size(62, 40);
            this.tutorialVideosToolStripButton.Text = "Videos";
            this.tutorialVideosToolStripButton.Click += new System.EventHandler(this.onTutorialVideosClick);
            // 
            // contactSupportToolStripButton
            // 
            this.contactSupportToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("contactSupportToolStripButton.Image")));
            this.contactSupportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contactSupportToolStripButton.Name = "contactSupportToolStripButton";
            this.contactSupportToolStripButton.Size = new System.Drawing.Size(78, 40);
            this.contactSupportToolStripButton.Text = "Support";
            this.contactSupportToolStripButton.Click += new System.EventHandler(this.onContactTELBEZOSupport);
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
            this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.Size = new System.Drawing.Size(60, 40);
            this.aboutToolStripButton.Text = "About";
            this.aboutToolStripButton.ToolTipText = "About this application";
            this.aboutToolStripButton.Click += new System.EventHandler(this.onAboutButtonClick);
            // 
            // exportFilenameLabel
            // 
            this.exportFilenameLabel.AutoSize = true;
            this.exportFilenameLabel.Location = new System.Drawing.Point(7, 57);
            this.exportFilenameLabel.Name = "exportFilenameLabel";
            this.exportFilenameLabel.Size = new System.Drawing.Size(55, 13);
            this.exportFilenameLabel.TabIndex = 12;
            this.exportFilenameLabel.Text = "Export file:";
            // 
            // desKeySetLabel
            // 
            this.desKeySetLabel.AutoSize = true;
            this.desKeySetLabel.Location = new System.Drawing.Point(7, 85);
            this.desKeySetLabel.Name = "desKeySetLabel";
            this.desKeySetLabel.Size = new System.Drawing.Size(103, 13);
            this.desKeySetLabel.TabIndex = 13;
            this.desKeySetLabel.Text = "Description Key Set:";
            // 
            // desKeySetDropDownList
            // 
            this.desKeySetDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.desKeySetDropDownList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.desKeySetDropDownList.FormattingEnabled = true;
            this.desKeySetDropDownList.Location = new System.Drawing.Point(123, 82);
            this.desKeySetDropDownList.Name = "desKeySetDropDownList";
            this.desKeySetDropDownList.Size = new System.Drawing.Size(322, 21);
            this.desKeySetDropDownList.TabIndex = 14;
            this.desKeySetDropDownList.SelectedIndexChanged += new System.EventHandler(this.onDesKeySetDropDownListSelectedIndexChanged);
            // 
            // useProjectedPointNumbersRadioButton
            // 
            this.useProjectedPointNumbersRadioButton.AutoSize = true;
            this.useProjectedPointNumbersRadioButton.Checked = true;
            this.useProjectedPointNumbersRadioButton.Location = new System.Drawing.Point(15, 22);
            this.useProjectedPointNumbersRadioButton.Name = "useProjectedPointNumbersRadioButton";
            this.useProjectedPointNumbersRadioButton.Size = new System.Drawing.Size(145, 17);
            this.useProjectedPointNumbersRadioButton.TabIndex = 15;
            this.useProjectedPointNumbersRadioButton.TabStop = true;
            this.useProjectedPointNumbersRadioButton.Text = "Use projected point numbers";
            this.useProjectedPointNumbersRadioButton.UseVisualStyleBackColor = true;
            // 
            // useCompilationPointsRadioButton
            // 
            this.useCompilationPointsRadioButton.AutoSize = true;
            this.useCompilationPointsRadioButton.Location = new System.Drawing.Point(15, 42);
            this.useCompilationPointsRadioButton.Name = "useCompilationPointsRadioButton";
            this.useCompilationPointsRadioButton.Size = new System.Drawing.Size(152, 17);
            this.useCompilationPointsRadioButton.TabIndex = 16;
            this.useCompilationPointsRadioButton.Text = "Use compilation points";
            this.useCompilationPointsRadioButton.UseVisualStyleBackColor = true;
            // 
            // loadRequiredDesKeySetsCheckBox
            // 
            this.loadRequiredDesKeySetsCheckBox.AutoSize = true;
            this.loadRequiredDesKeySetsCheckBox.Location = new System.Drawing.Point(6, 65);
            this.loadRequiredDesKeySetsCheckBox.Name = "loadRequiredDesKeySetsCheckBox";
            this.loadRequiredDesKeySetsCheckBox.Size = new System.Drawing.Size(188, 17);
            this.loadRequiredDesKeySetsCheckBox.TabIndex = 17;
            this.loadRequiredDesKeySetsCheckBox.Text = "Load required description key sets";
            this.loadRequiredDesKeySetsCheckBox.UseVisualStyleBackColor = true;
            // 
            // _exportDescriptionKeysetFilenameTextBox
            // 
            this._exportDescriptionKeysetFilenameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._exportDescriptionKeysetFilenameTextBox.Location = new System.Drawing.Point(123, 54);
            this._exportDescriptionKeysetFilenameTextBox.Name = "_exportDescriptionKeysetFilenameTextBox";
            this._exportDescriptionKeysetFilenameTextBox.Size = new System.Drawing.Size(322, 20);
            this._exportDescriptionKeysetFilenameTextBox.TabIndex = 18;
            // 
            // browseExportFilenameButton
            // 
            this.browseExportFilenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseExportFilenameButton.Location = new System.Drawing.Point(451, 53);
            this.browseExportFilenameButton.Name = "browseExportFilenameButton";
            this.browseExportFilenameButton.Size = new System.Drawing.Size(59, 21);
            this.browseExportFilenameButton.TabIndex = 19;
            this.browseExportFilenameButton.Text = "Browse";
            this.browseExportFilenameButton.UseVisualStyleBackColor = true;
            this.browseExportFilenameButton.Click += new System.EventHandler(this.onSelectExportedDescriptionKeySetFilenameClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(368, 207);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(69, 24);
            this.okButton.TabIndex = 20;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.onOkClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(443, 207);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(69, 24);
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.onCancelClicked);
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroupBox.Controls.Add(this.requiredThreeHelpButton);
            this.optionsGroupBox.Controls.Add(this.requiredOneHelpButton);
            this.optionsGroupBox.Controls.Add(this.optionCountHelpButton);
            this.optionsGroupBox.Controls.Add(this.useCompilationPointsRadioButton);
            this.optionsGroupBox.Controls.Add(this.useProjectedPointNumbersRadioButton);
            this.optionsGroupBox.Controls.Add(this.loadRequiredDesKeySetsCheckBox);
            this.optionsGroupBox.Location = new System.Drawing.Point(10, 110);
            this.optionsGroupBox.MinimumSize = new System.Drawing.Size(404, 91);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new System.Drawing.Size(404, 94);
            this.optionsGroupBox.TabIndex = 23;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // requiredThreeHelpButton
            // 
            this.requiredThreeHelpButton.FlatAppearance.BorderSize = 0;
            this.requiredThreeHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.requiredThreeHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("requiredThreeHelpButton.Image")));
            this.requiredThreeHelpButton.Location = new System.Drawing.Point(200, 64);
            this.requiredThreeHelpButton.Name = "requiredThreeHelpButton";
            this.requiredThreeHelpButton.Size = new System.Drawing.Size(26, 17);
            this.requiredThreeHelpButton.TabIndex = 20;
            this.requiredThreeHelpButton.UseVisualStyleBackColor = true;
            this.requiredThreeHelpButton.Click += new System.EventHandler(this.onManageRequiredThreeMenuItemClick);
            // 
            // requiredOneHelpButton
            // 
            this.requiredOneHelpButton.FlatAppearance.BorderSize = 0;
            this.requiredOneHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.requiredOneHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("requiredOneHelpButton.Image")));
            this.requiredOneHelpButton.Location = new System.Drawing.Point(173, 41);
            this.requiredOneHelpButton.Name = "requiredOneHelpButton";
            this.requiredOneHelpButton.Size = new System.Drawing.Size(26, 17);
            this.requiredOneHelpButton.TabIndex = 19;
            this.requiredOneHelpButton.UseVisualStyleBackColor = true;
            this.requiredOneHelpButton.Click += new System.EventHandler(this.onManageRequiredOneMenuItemClick);
            // 
            // optionCountHelpButton
            // 
            this.optionCountHelpButton.FlatAppearance.BorderSize = 0;
            this.optionCountHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.optionCountHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("optionCountHelpButton.Image")));
            this.optionCountHelpButton.Location = new System.Drawing.Point(173, 22);
            this.optionCountHelpButton.Name = "optionCountHelpButton";
            this.optionCountHelpButton.Size = new System.Drawing.Size(26, 17);
            this.optionCountHelpButton.TabIndex = 18;
            this.optionCountHelpButton.UseVisualStyleBackColor = true;
            this.optionCountHelpButton.Click += new System.EventHandler(this.onManageOptionCountMenuItemClick);
            // 
            // createFreshDescriptionKeySetButton
            // 
            this.createFreshDescriptionKeySetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createFreshDescriptionKeySetButton.Location = new System.Drawing.Point(10, 207);
            this.createFreshDescriptionKeySetButton.Name = "createFreshDescriptionKeySetButton";
            this.createFreshDescriptionKeySetButton.Size = new System.Drawing.Size(140, 23);
            this.createFreshDescriptionKeySetButton.TabIndex = 24;
            this.createFreshDescriptionKeySetButton.Text = "Create Fresh Key Set";
            this.createFreshDescriptionKeySetButton.UseVisualStyleBackColor = true;
            this.createFreshDescriptionKeySetButton.Click += new System.EventHandler(this.onCreateFreshDescriptionKeySetClicked);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 234);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(516, 22);
            this.mainStatusStrip.TabIndex = 25;
            this.mainStatusStrip.Text = "mainStatusStrip";
            // 
            // DesKeySetCreatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 256);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.createFreshDescriptionKeySetButton);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.browseExportFilenameButton);
            this.Controls.Add(this._exportDescriptionKeysetFilenameTextBox);
            this.Controls.Add(this.desKeySetDropDownList);
            this.Controls.Add(this.desKeySetLabel);
            this.Controls.Add(this.exportFilenameLabel);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(532, 295);
            this.Name = "DesKeySetCreatorForm";
            this.Text = "Description Key Set Creator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.onClosed);
            this.Shown += new System.EventHandler(this.PointDescriptionKeySetCreatorForm_Shown);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBagLayoutManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }//class DesKeySetCreatorForm
}//namespace

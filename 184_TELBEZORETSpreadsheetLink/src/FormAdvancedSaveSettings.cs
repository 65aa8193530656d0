/*
 * Shows a modal WinForms dialog that edits the auto-save part of a UserSettings2DS dataset passed
 * in by the caller. The constructor fills the controls from the last TemplateWorkseet row and the
 * first AutoSaveSpreadsheet row. Checkbox handlers then keep each path box and its browse button
 * enabled only while the matching option is on. On OK, the paths are checked, with %VAR%
 * environment variables expanded, and a chosen settings file is read into the same dataset before
 * the form's values are written to the autosave row. The caller learns the outcome from
 * DialogResult and from the updated dataset.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using System.Drawing;
using System.IO;

namespace TELBEZO.RET.SpreadsheetLink {
    internal partial class FormAdvancedSaveSettings : Form {
        /// <summary>
        /// Dataset supplied by the caller. BtnOk_Click writes the autosave choices into its
        /// AutoSaveSpreadsheet table.
        /// </summary>
        UserSettings2DS _userSettingDS;
        internal UserSettings2DS UserSettingsDS {
            get { return _userSettingDS; }
            private set { _userSettingDS = value; }
        }

        /// <summary>
        /// Set true by the constructor and by the Save radio button, and false by the Export radio
        /// button. Nothing else in this file reads it.
        /// </summary>
        bool _initializing = false;        
        internal bool Initializing {
            get { return _initializing; }
            private set { _initializing = value; }
        }

        #region Constructor
        /// <summary>
        /// InitializeComponent runs first so that the controls exist and their CheckedChanged
        /// handlers are attached before LoadSettings sets Checked. A null dataset throws only after
        /// the controls have been built.
        /// </summary>
        internal FormAdvancedSaveSettings(UserSettings2DS userSettingsDS) {
            InitializeComponent();
            if (userSettingsDS == null) {
                throw new ArgumentNullException("userSettingsDS");
            }
            UserSettingsDS = userSettingsDS;
            _initializing = true;
            LoadSettings(userSettingsDS);
        }

        /// <summary>
        /// Reads only the last TemplateWorkseet row and the first AutoSaveSpreadsheet row. If
        /// either table is empty, its controls keep the designer defaults: unchecked, with the path
        /// box and browse button disabled.
        /// </summary>
        private void LoadSettings(UserSettings2DS userSettingsDS) {
            if (userSettingsDS.TemplateWorkseet.Count > 0) {
                var worksheet = userSettingsDS.TemplateWorkseet[userSettingsDS.TemplateWorkseet.Count - 1];
                if (!worksheet.IsPathNull()) {
                    // The box is checked only for a non-blank path. For a Path of "   ", the box
                    // stays unchecked but the text box still shows the spaces. Checking it raises
                    // CheckedChanged, which enables the path box.
                    _ckbSaveToUserSettingsFile.Checked = !string.IsNullOrWhiteSpace(worksheet.Path);
                    _tbUserSettingsFilePath.Text = worksheet.Path;
                } else {
                    _ckbSaveToUserSettingsFile.Checked = false;
                    _tbUserSettingsFilePath.Text = string.Empty;
                }
            }
            if (userSettingsDS.AutoSaveSpreadsheet.Count > 0) {
                var autoSaveSettings = userSettingsDS.AutoSaveSpreadsheet[0];
                // Setting these raises their CheckedChanged handlers, which enable the root folder
                // controls when either option is true.
                _ckbOverwriteSpreadsheet.Checked = autoSaveSettings.OverwriteSpreadsheet;
                _ckbCreateNewSpreadsheet.Checked = autoSaveSettings.CreateNewSpreadsheet;
                if (!autoSaveSettings.IsRootFolderPathNull()) {
                    _tbRootFolderPath.Text = autoSaveSettings.RootFolderPath;
                } else {
                    _tbRootFolderPath.Text = string.Empty;
                }
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Wired to _btnHelp2. Shows a fixed list of placeholder names in a Revit TaskDialog.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e) {
            try {
                var sb = new StringBuilder();
                sb.AppendLine("%SPREADSHEET_NAME%           Name of the spreadsheet.");
                sb.AppendLine("%PROJECT_NAME%               Name of the project.");
                sb.AppendLine("%CURRENT_DATE%               Current date in the format, YYYY-MM-DD.");
                TaskDialog.Show("Show Variables", sb.ToString());
            } catch (Exception ex) {
                Common.ShowError(ex, "Error displaying the advanced save settings Help.", this);
            }
        }

        /// <summary>
        /// Wired to _btnHelp1. Explains the fallback behaviour when the create-new option is off.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e) {
            try {
                var sb = new StringBuilder();
                // The embedded "\n" plus AppendLine's own line break leaves a blank line after the
                // heading.
                sb.AppendLine("If this setting is disabled, the plugin will\n");
                sb.AppendLine("1. Overwrite the most recent open spreadsheet if it is open in a window.");
                sb.AppendLine("2. Overwrite the most recently saved spreadsheet if there are no open spreadsheets.");
                TaskDialog.Show("Show Variables", sb.ToString());
            } catch (Exception ex) {
                Common.ShowError(ex, "Error displaying the advanced save settings Help.", this);
            }
        }

        private void FormAdvancedSaveSettings_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Keeps the settings-file path box and its browse button usable only while this option is
        /// checked.
        /// </summary>
        private void _ckbSaveToUserSettingsFile_CheckedChanged(object sender, EventArgs e) {
            try {
                _tbUserSettingsFilePath.Enabled = _ckbSaveToUserSettingsFile.Checked;
                _btnBrowseUserSettingsFilePath.Enabled = _ckbSaveToUserSettingsFile.Checked;
            } catch (Exception ex) {
                Common.ShowError(ex, string.Empty, this);
            }
        }

        /// <summary>
        /// The text box changes only when the dialog returns OK. Cancelling keeps the previous
        /// text.
        /// </summary>
        private void BtnBrowseUserSettingsFilePath_Click(object sender, EventArgs e) {
            try {
                var ofd = new OpenFileDialog {
                    Title = "Select User Settings File",
                    DefaultExt = ".json",
                    Filter = "JSON files|*.json"
                };
                if (ofd.ShowDialog(this) == DialogResult.OK) {
                    _tbUserSettingsFilePath.Text = ofd.FileName;
                }
            } catch (Exception ex) {
                Common.ShowError(ex, "Error selecting the user settings filepath.", this);
            }
        }

        private void BtnBrowseRootFolderPath_Click(object sender, EventArgs e) {
            try {
                var fbd = new FolderBrowserDialog {
                    ShowNewFolderButton = true
                };
                if (fbd.ShowDialog(this) == DialogResult.OK) {
                    _tbRootFolderPath.Text = fbd.SelectedPath;
                }
            } catch (Exception ex) {
                Common.ShowError(ex, "Error selecting the user settings filepath.", this);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: the settings file first, then the root folder. The first
        /// failure shows a TaskDialog and returns, leaving the form open and the dataset untouched.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e) {
            try {
                string settingsPath = _tbUserSettingsFilePath.Text;
                if (_ckbSaveToUserSettingsFile.Checked) {
                    //Verify that the settings filepath is not empty.                   
                    if (string.IsNullOrWhiteSpace(settingsPath)) {
                        TaskDialog.Show("Empty Filepath", "If this option is checked, a valid User Settings JSON File must be specified.");
                        return;
                    }
                    // For example, "%APPDATA%\s.json" becomes the full path. Only this local copy
                    // is expanded, and the text box keeps the unexpanded form.
                    if (settingsPath.Contains('%')) {
                        settingsPath = Environment.ExpandEnvironmentVariables(settingsPath);
                    }
                    if (!File.Exists(settingsPath)) {
                        TaskDialog.Show("Invalid Filepath", "The specified User Settings JSON File does not exist.");
                        return;
                    }
                } 
                // The folder is validated only when an autosave option is on. If both are off,
                // whatever text is in the box is still stored at the end without checks.
                string rootFolderPath = _tbRootFolderPath.Text;
                if ((_ckbOverwriteSpreadsheet.Checked || _ckbCreateNewSpreadsheet.Checked)) {
                    if (string.IsNullOrWhiteSpace(rootFolderPath)) {
                        TaskDialog.Show("Empty Folderpath", "If this option is checked, a valid Root Folder Path must be specified.");
                        return;
                    }
                    if (rootFolderPath.Contains('%')) {
                        // The expanded value is what is later written to RootFolderPath.
                        rootFolderPath = Environment.ExpandEnvironmentVariables(rootFolderPath);
                    }
                    if (!Directory.Exists(rootFolderPath)) {
                        TaskDialog.Show("Invalid Folderpath", "The specified Root Folder Path does not exist.");
                        return;
                    }
                }
                // The file is read before the autosave row is written. As a result, the form's
                // checkbox and folder values are what end up in the first AutoSaveSpreadsheet row,
                // whatever the file loaded.
                if (_ckbSaveToUserSettingsFile.Checked && !string.IsNullOrWhiteSpace(settingsPath)) {
                    if (File.Exists(settingsPath)) {
                        SettingsFunctions.ReadSettingsFile(settingsPath, UserSettingsDS);
                    }
                }

                // Updates the first row if one exists and otherwise adds one, so after OK there is
                // always at least one autosave row.
                if (UserSettingsDS.AutoSaveSpreadsheet.Count > 0) {
                    var r = UserSettingsDS.AutoSaveSpreadsheet[0];
                    r.OverwriteSpreadsheet = _ckbOverwriteSpreadsheet.Checked;
                    r.CreateNewSpreadsheet = _ckbCreateNewSpreadsheet.Checked;                    
                    if (!string.IsNullOrWhiteSpace(rootFolderPath)) {
                        r.RootFolderPath = rootFolderPath;
                    } else {
                        r.SetRootFolderPathNull();
                    }
                } else {
                    // The empty string passed here is replaced at once by the folder path or by a
                    // null value below.
                    var r = UserSettingsDS.AutoSaveSpreadsheet.AddAutoSaveSpreadsheetRow(
                        _ckbOverwriteSpreadsheet.Checked, _ckbCreateNewSpreadsheet.Checked, string.Empty);
                    if (!string.IsNullOrWhiteSpace(rootFolderPath)) {
                        r.RootFolderPath = rootFolderPath;
                    } else {
                        r.SetRootFolderPathNull();
                    }
                }
                // DialogResult is set before Close so that the caller's ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            } catch (Exception ex) {
                Common.ShowError(ex, "Error applying the advanced save settings.", this);
            }
        }

        /// <summary>
        /// The Cancel button also has DialogResult.Cancel set in the designer and is the form's
        /// CancelButton, so Esc reaches here too.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e) {
            try {
                DialogResult = DialogResult.Cancel;
                Close();
            } catch (Exception ex) {
                Common.ShowError(ex, "Error canceling the advanced save settings dialog.", this);
            }
        }

        /// <summary>
        /// CheckedChanged fires both when this radio button becomes checked and when it becomes
        /// unchecked, and each time it sets Initializing to true.
        /// </summary>
        private void BtnAlwaysSave_CheckedChanged(object sender, EventArgs e) {
            try {
                Initializing = true;
            } catch (Exception ex) {
                Common.ShowError(ex, string.Empty, this);
            }
        }

        /// <summary>
        /// Like the Save handler, this fires on both checking and unchecking, and always sets
        /// Initializing to false.
        /// </summary>
        private void BtnSaveOnly_CheckedChanged(object sender, EventArgs e) {
            try {
                Initializing = false;
            } catch (Exception ex) {
                Common.ShowError(ex, string.Empty, this);
            }
        }

        /// <summary>
        /// The root folder controls are enabled while at least one of the two autosave options is
        /// checked. The create-new handler below applies the same rule.
        /// </summary>
        private void _ckbOverwriteSpreadsheet_CheckedChanged(object sender, EventArgs e) {
            try {
                if (!(_ckbOverwriteSpreadsheet.Checked || _ckbCreateNewSpreadsheet.Checked)) {
                    _tbRootFolderPath.Enabled = false;
                    _btnBrowseRootFolderPath.Enabled = false;
                } else {
                    _tbRootFolderPath.Enabled = true;
                    _btnBrowseRootFolderPath.Enabled = true;
                }
            } catch (Exception ex) {
                Common.ShowError(ex, string.Empty, this);
            }
        }

        /// <summary>
        /// Repeats the overwrite handler's rule, so either checkbox can re-enable or disable the
        /// shared folder controls.
        /// </summary>
        private void _ckbCreateNewSpreadsheet_CheckedChanged(object sender, EventArgs e) {
            try {
                if (!(_ckbOverwriteSpreadsheet.Checked || _ckbCreateNewSpreadsheet.Checked)) {
                    _tbRootFolderPath.Enabled = false;
                    _btnBrowseRootFolderPath.Enabled = false;
                } else {
                    _tbRootFolderPath.Enabled = true;
                    _btnBrowseRootFolderPath.Enabled = true;
                }
            } catch (Exception ex) {
                Common.ShowError(ex, string.Empty, this);
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Control Declarations
        /// <summary>
        /// Stays null unless the designer adds components. Dispose checks for this before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblSpreadsheetPath;
        private System.Windows.Forms.RadioButton _btnAlwaysSave;
        private System.Windows.Forms.RadioButton _btnSaveOnly;
        private System.Windows.Forms.CheckBox _ckbSaveToUserSettingsFile;
        private System.Windows.Forms.TextBox _tbUserSettingsFilePath;
        private System.Windows.Forms.Button _btnBrowseUserSettingsFilePath;
        private System.Windows.Forms.CheckBox _ckbOverwriteSpreadsheet;
        private System.Windows.Forms.CheckBox _ckbCreateNewSpreadsheet;
        private System.Windows.Forms.TextBox _tbRootFolderPath;
        private System.Windows.Forms.Button _btnBrowseRootFolderPath;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Label _lblRootFolderPath;
        private System.Windows.Forms.Button _btnHelp1;
        private System.Windows.Forms.Button _btnHelp2;
        private System.Windows.Forms.GroupBox _groupBox1;
        #endregion

        #region Code for the Designer

        /// <summary>
        /// Builds and lays out every control and attaches all event handlers. The text boxes and
        /// browse buttons start disabled, and Save starts checked. _btnHelp1 is wired to
        /// Button2_Click and _btnHelp2 to Button1_Click. OK is the AcceptButton, so Enter runs the
        /// same validation as clicking it.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedSaveSettings));
            this._lblSpreadsheetPath = new System.Windows.Forms.Label();
            this._btnAlwaysSave = new System.Windows.Forms.RadioButton();
            this._btnSaveOnly = new System.Windows.Forms.RadioButton();
            this._ckbSaveToUserSettingsFile = new System.Windows.Forms.CheckBox();
            this._tbUserSettingsFilePath = new System.Windows.Forms.TextBox();
            this._btnBrowseUserSettingsFilePath = new System.Windows.Forms.Button();
            this._ckbOverwriteSpreadsheet = new System.Windows.Forms.CheckBox();
            this._ckbCreateNewSpreadsheet = new System.Windows.Forms.CheckBox();
            this._tbRootFolderPath = new System.Windows.Forms.TextBox();
            this._btnBrowseRootFolderPath = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._lblRootFolderPath = new System.Windows.Forms.Label();
            this._btnHelp1 = new System.Windows.Forms.Button();
            this._btnHelp2 = new System.Windows.Forms.Button();
            this._groupBox1 = new System.Windows.Forms.GroupBox();
            this._groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpreadsheetPath
            // 
            this._lblSpreadsheetPath.AutoSize = true;
            this._lblSpreadsheetPath.Location = new System.Drawing.Point(12, 18);
            this._lblSpreadsheetPath.Name = "_lblSpreadsheetPath";
            this._lblSpreadsheetPath.Size = new System.Drawing.Size(47, 13);
            this._lblSpreadsheetPath.TabIndex = 0;
            this._lblSpreadsheetPath.Text = "Workflow:";
            // 
            // btnAlwaysSave
            // 
            this._btnAlwaysSave.AutoSize = true;
            this._btnAlwaysSave.Checked = true;
            this._btnAlwaysSave.Location = new System.Drawing.Point(65, 16);
            this._btnAlwaysSave.Name = "_btnAlwaysSave";
            this._btnAlwaysSave.Size = new System.Drawing.Size(41, 17);
            this._btnAlwaysSave.TabIndex = 1;
            this._btnAlwaysSave.TabStop = true;
            this._btnAlwaysSave.Text = "Save";
            this._btnAlwaysSave.UseVisualStyleBackColor = true;
            this._btnAlwaysSave.CheckedChanged += new System.EventHandler(this.BtnAlwaysSave_CheckedChanged);
            // 
            // btnSaveOnly
            // 
            this._btnSaveOnly.AutoSize = true;
            this._btnSaveOnly.Location = new System.Drawing.Point(112, 16);
            this._btnSaveOnly.Name = "_btnSaveOnly";
            this._btnSaveOnly.Size = new System.Drawing.Size(58, 17);
            this._btnSaveOnly.TabIndex = 2;
            this._btnSaveOnly.Text = "Export";
            this._btnSaveOnly.UseVisualStyleBackColor = true;
            this._btnSaveOnly.CheckedChanged += new System.EventHandler(this.BtnSaveOnly_CheckedChanged);
            // 
            // ckbSaveToUserSettingsFile
            // 
            this._ckbSaveToUserSettingsFile.AutoSize = true;
            this._ckbSaveToUserSettingsFile.Location = new System.Drawing.Point(15, 45);
            this._ckbSaveToUserSettingsFile.Name = "_ckbSaveToUserSettingsFile";
            this._ckbSaveToUserSettingsFile.Size = new System.Drawing.Size(165, 17);
            this._ckbSaveToUserSettingsFile.TabIndex = 3;
            this._ckbSaveToUserSettingsFile.Text = "Save To User Settings Json File:";
            this._ckbSaveToUserSettingsFile.UseVisualStyleBackColor = true;
            this._ckbSaveToUserSettingsFile.CheckedChanged += new System.EventHandler(this._ckbSaveToUserSettingsFile_CheckedChanged);
            // 
            // tbUserSettingsFilePath
            // 
            this._tbUserSettingsFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._tbUserSettingsFilePath.Enabled = false;
            this._tbUserSettingsFilePath.Location = new System.Drawing.Point(36, 68);
            this._tbUserSettingsFilePath.Name = "_tbUserSettingsFilePath";
            this._tbUserSettingsFilePath.Size = new System.Drawing.Size(370, 20);
            this._tbUserSettingsFilePath.TabIndex = 4;
            // 
            // btnBrowseUserSettingsFilePath
            // 
            this._btnBrowseUserSettingsFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseUserSettingsFilePath.Enabled = false;
            this._btnBrowseUserSettingsFilePath.Location = new System.Drawing.Point(412, 66);
            this._btnBrowseUserSettingsFilePath.Name = "_btnBrowseUserSettingsFilePath";
            this._btnBrowseUserSettingsFilePath.Size = new System.Drawing.Size(75, 23);
            this._btnBrowseUserSettingsFilePath.TabIndex = 5;
            this._btnBrowseUserSettingsFilePath.Text = "Browse...";
            this._btnBrowseUserSettingsFilePath.UseVisualStyleBackColor = true;
            this._btnBrowseUserSettingsFilePath.Click += new System.EventHandler(this.BtnBrowseUserSettingsFilePath_Click);
            // 
            // ckbOverwriteSpreadsheet
            // 
            this._ckbOverwriteSpreadsheet.AutoSize = true;
            this._ckbOverwriteSpreadsheet.Location = new System.Drawing.Point(14, 22);
            this._ckbOverwriteSpreadsheet.Name = "_ckbOverwriteSpreadsheet";
            this._ckbOverwriteSpreadsheet.Size = new System.Drawing.Size(374, 17);
            this._ckbOverwriteSpreadsheet.TabIndex = 0;
            this._ckbOverwriteSpreadsheet.Text = "Overwrite a spreadsheet that has already been exported for the current project";
            this._ckbOverwriteSpreadsheet.UseVisualStyleBackColor = true;
            this._ckbOverwriteSpreadsheet.CheckedChanged += new System.EventHandler(this._ckbOverwriteSpreadsheet_CheckedChanged);
            // 
            // ckbCreateNewSpreadsheet
            // 
            this._ckbCreateNewSpreadsheet.AutoSize = true;
            this._ckbCreateNewSpreadsheet.Location = new System.Drawing.Point(14, 45);
            this._ckbCreateNewSpreadsheet.Name = "_ckbCreateNewSpreadsheet";
            this._ckbCreateNewSpreadsheet.Size = new System.Drawing.Size(392, 17);
            this._ckbCreateNewSpreadsheet.TabIndex = 2;
            this._ckbCreateNewSpreadsheet.Text = "Create a new spreadhseet for each export (even when one already exists)";
            this._ckbCreateNewSpreadsheet.UseVisualStyleBackColor = true;
            this._ckbCreateNewSpreadsheet.CheckedChanged += new System.EventHandler(this._ckbCreateNewSpreadsheet_CheckedChanged);
            // 
            // tbRootFolderPath
            // 
            this._tbRootFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._tbRootFolderPath.Enabled = false;
            this._tbRootFolderPath.Location = new System.Drawing.Point(79, 72);
            this._tbRootFolderPath.Name = "_tbRootFolderPath";
            this._tbRootFolderPath.Size = new System.Drawing.Size(306, 20);
            this._tbRootFolderPath.TabIndex = 5;
            // 
            // btnBrowseRootFolderPath
            // 
            this._btnBrowseRootFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBrowseRootFolderPath.Enabled = false;
            this._btnBrowseRootFolderPath.Location = new System.Drawing.Point(391, 70);
            this._btnBrowseRootFolderPath.Name = "_btnBrowseRootFolderPath";
            this._btnBrowseRootFolderPath.Size = new System.Drawing.Size(75, 23);
            this._btnBrowseRootFolderPath.TabIndex = 6;
            this._btnBrowseRootFolderPath.Text = "Browse...";
            this._btnBrowseRootFolderPath.UseVisualStyleBackColor = true;
            this._btnBrowseRootFolderPath.Click += new System.EventHandler(this.BtnBrowseRootFolderPath_Click);
            // 
            // btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(412, 216);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Location = new System.Drawing.Point(331, 216);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 7;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // lblRootFolderPath
            // 
            this._lblRootFolderPath.AutoSize = true;
            this._lblRootFolderPath.Location = new System.Drawing.Point(34, 75);
            this._lblRootFolderPath.Name = "_lblRootFolderPath";
            this._lblRootFolderPath.Size = new System.Drawing.Size(39, 13);
            this._lblRootFolderPath.TabIndex = 4;
            this._lblRootFolderPath.Text = "Folder:";
            // 
            // btnHelp1
            // 
            this._btnHelp1.FlatAppearance.BorderSize = 0;
            this._btnHelp1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnHelp1.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp1.Image")));
            this._btnHelp1.Location = new System.Drawing.Point(420, 41);
            this._btnHelp1.Name = "_btnHelp1";
            this._btnHelp1.Size = new System.Drawing.Size(24, 23);
            this._btnHelp1.TabIndex = 3;
            this._btnHelp1.UseVisualStyleBackColor = true;
            this._btnHelp1.Click += new System.EventHandler(this.Button2_Click);
            // 
            // btnHelp2
            // 
            this._btnHelp2.FlatAppearance.BorderSize = 0;
            this._btnHelp2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnHelp2.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp2.Image")));
            this._btnHelp2.Location = new System.Drawing.Point(401, 18);
            this._btnHelp2.Name = "_btnHelp2";
            this._btnHelp2.Size = new System.Drawing.Size(24, 23);
            this._btnHelp2.TabIndex = 1;
            this._btnHelp2.UseVisualStyleBackColor = true;
            this._btnHelp2.Click += new System.EventHandler(this.Button1_Click);
            // 
            // groupBox1
            // 
            this._groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBox1.Controls.Add(this._btnHelp2);
            this._groupBox1.Controls.Add(this._lblRootFolderPath);
            this._groupBox1.Controls.Add(this._ckbOverwriteSpreadsheet);
            this._groupBox1.Controls.Add(this._btnHelp1);
            this._groupBox1.Controls.Add(this._ckbCreateNewSpreadsheet);
            this._groupBox1.Controls.Add(this._btnBrowseRootFolderPath);
            this._groupBox1.Controls.Add(this._tbRootFolderPath);
            this._groupBox1.Location = new System.Drawing.Point(15, 96);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new System.Drawing.Size(472, 110);
            this._groupBox1.TabIndex = 6;
            this._groupBox1.TabStop = false;
            this._groupBox1.Text = "Autosave Settings";
            // 
            // FormAdvancedSaveSettings
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 251);
            this.Controls.Add(this._groupBox1);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnBrowseUserSettingsFilePath);
            this.Controls.Add(this._tbUserSettingsFilePath);
            this.Controls.Add(this._ckbSaveToUserSettingsFile);
            this.Controls.Add(this._btnSaveOnly);
            this.Controls.Add(this._btnAlwaysSave);
            this.Controls.Add(this._lblSpreadsheetPath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(515, 290);
            this.Name = "FormAdvancedSaveSettings";
            this.Text = "Advanced Save Settings";
            this.Load += new System.EventHandler(this.FormAdvancedSaveSettings_Load);
            this._groupBox1.ResumeLayout(false);
            this._groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        #endregion
    }
}

/*
 * A modal dialog that lets the user choose where Quick View settings come from: a settings file on
 * disk, or a settings entry stored in the active Revit document. The constructor first requires a
 * valid license and throws if there is none. It then tries to start an analytics session and fills
 * the list with the document's stored settings. Confirming with OK or a list double-click goes
 * through ExpressLaunch, which validates the choice, sets LaunchType plus FileName or SettingsXml,
 * and closes with DialogResult.OK. Closing the form ends the analytics session and disposes the
 * license manager.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
#region Revit API
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.DebugTools;
using static System.String;
using Object = System.Object;
using TelbezoProductInfo = TELBEZO.Analytics.Shared.Models.TelbezoProductInfo;
using TelbezoUserInfo = TELBEZO.Analytics.Shared.Models.TelbezoUserInfo;
#endregion
namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormExpressLaunch : Form
    {
        /// <summary>
        /// Set to Invalid at the end of the constructor and changed only by ExpressLaunch, so
        /// Cancel leaves it Invalid.
        /// </summary>
        LaunchType _launchType;
        string _fileName;
        string _settingsXml;
        /// <summary>
        /// Created through the ref argument in the constructor, rechecked by OnOKHandler, and
        /// disposed and cleared in OnFormClosedHandler.
        /// </summary>
        Licensing.Client.LicenseManager _licenseManager;

        internal LaunchType LaunchType
        {
            get { return _launchType; }
            private set { _launchType = value; }
        }

        internal string FileName
        {
            get { return _fileName; }
            private set { _fileName = value; }
        }

        internal string SettingsXml
        {
            get { return _settingsXml; }
            private set { _settingsXml = value; }
        }

        /// <summary>
        /// Stays null when setup throws or when the product or app id has no value, so
        /// OnFormClosedHandler checks for null before ending the session.
        /// </summary>
        private IAppAnalyticsClient _appAnalyticsClient;

        private System.ComponentModel.IContainer components = null;

        internal FormExpressLaunch()
        {
            DebugTools.EnableLogging();

            // Must run before the license check and LoadSettings, because the form is passed as
            // the owner window and LoadSettings fills controls that this call creates.
            InitializeComponent();

            //  Make sure that we can get a license before launching the UI.
            //  ... This also ensures UI is not launched if addin license just expired
            var licenseValid = false;
            // Both arguments are passed by ref so the helper can create the license manager and
            // report validity in one call.
            Common.CheckLicenseAndLaunchLicenseRequest(ref _licenseManager, ref licenseValid, this);
            if (!licenseValid)
            {
                throw new Exception("Licensing was not valid.");
            }

            //  Set up AppAnalytics and start session
            try
            {
                // The version comes from the folder of the executing assembly and is shared by the
                // app and product info below.
                var version = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                Guid? telbezoProduct = Common.GetExcelProduct().Id;
                Guid? telbezoApp = Common.SpreadsheetLinkAllVersionsId;
                // Analytics is set up only when both ids are present; otherwise
                // _appAnalyticsClient stays null.
                if (telbezoProduct.HasValue && telbezoApp.HasValue)
                {
                    TelbezoAppInfo myApp = new TelbezoAppInfo(telbezoApp.Value, Common.GetSpreadsheetLinkExcelAppName(), version);
                    TelbezoProductInfo myProduct = new TelbezoProductInfo(telbezoProduct.Value, Common.GetExcelProduct().Name, version);
                    AutodeskAppInfo myAutodeskApp = new AutodeskAppInfo(Common.IsConstructionCloudAppSwitch(), Common.HasValidEntitlement(), Common.GetAutodeskEntitlement(), Common.GetEntitlementExpirationDate());

                    TelbezoUserInfo myUser;
                    try
                    {
                        // If the signed-in user cannot be resolved, the inner catch falls back to
                        // a null user instead of dropping the session. The outer empty catch
                        // swallows any other setup failure, so analytics never stops the dialog
                        // from opening.
                        var user = new AddInAuthentication("Spreadsheet Link for Revit", AuthenticationEnvironment.PreProduction).GetSignedInUser();
                        TelbezoOrganizationInfo telbezoOrg = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                        myUser = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrg);
                    }
                    catch
                    {
                        myUser = null;
                    }

                    _appAnalyticsClient = new AppAnalyticsClient(
                        "TELBEZOLicensingApi",
                        myApp,
                        myProduct,
                        myAutodeskApp,
                        myUser);
                    _appAnalyticsClient.StartSession();
                }
            }
            catch
            {

            }


            // Set only after licensing and analytics so that the selection state starts Invalid
            // regardless of what happened above.
            LaunchType = LaunchType.Invalid;
            LoadSettings();
        }

        /// <summary>
        /// Storage is initialized when the document has none, then checked again, because the list
        /// is filled only when data is actually present afterwards. Each list item carries its
        /// settings XML in Tag, which ExpressLaunch reads back.
        /// </summary>
        void LoadSettings()
        {
            //  Settings stored in document
            if (!DataStorageFunctions.Instance.IsDataStoredInDocument(Common.GetActiveDocument()))
            {
                SettingsFunctions.InitializeDocumentSettings(Common.GetActiveDocument());
            }

            if (DataStorageFunctions.Instance.IsDataStoredInDocument(Common.GetActiveDocument()))
            {
                var projectSettingsDs = DataStorageFunctions.GetProjectSettings(Common.GetActiveDocument());

                // With zero stored settings the project option is disabled, leaving only the file
                // option.
                _radioSettingsInProject.Enabled = projectSettingsDs.Setting.Count > 0;

                foreach (var o in projectSettingsDs.Setting)
                {
                    var listViewItemTmp = new ListViewItem(o.Name) { Tag = o.UserSettingsDatasetAsXml };
                    _listViewRevitSettings.Items.Add(listViewItemTmp);

                }
            }
        }

        /// <summary>
        /// On each validation failure a TaskDialog is shown and the method returns without closing,
        /// so the user can correct the choice. The two radio buttons share one container, so at
        /// most one branch runs.
        /// </summary>
        void ExpressLaunch()
        {
            if (_radioFileDefinition.Checked)
            {
                var filePath = _textboxFilePath.Text;
                // The textbox is read-only, so its text comes only from OnBrowseButtonHandler.
                if (IsNullOrWhiteSpace(filePath))
                {
                    TaskDialog.Show("File Missing", "No settings file is specified in textbox.");
                    return;
                }
                // This catches a file that was moved or deleted after it was browsed.
                if (!File.Exists(filePath))
                {
                    TaskDialog.Show("File Missing", "Settings file does not exist.");
                    return;
                }

                LaunchType = LaunchType.LoadSettingsFromFileInExpressMode;
                FileName = filePath;
            }

            if (_radioSettingsInProject.Checked)
            {
                if (_listViewRevitSettings.SelectedItems.Count == 0)
                {
                    TaskDialog.Show("No Selection", "No settings selected.");
                    return;
                }
                // Only the first selected item is used, even when several are selected.
                var li = _listViewRevitSettings.SelectedItems[0];
                // A null or non-string Tag fails this test and is reported as an invalid
                // selection.
                if (li.Tag is String)
                {
                    var sXml = li.Tag as string;
                    if (!IsNullOrWhiteSpace(sXml))
                    {
                        LaunchType = LaunchType.LoadSettingsFromProjectInExpressMode;
                        SettingsXml = sXml;
                    }
                }
                else
                {
                    TaskDialog.Show("Invalid Selection", "The selected setting is not a valid setting.");
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Keeps each input enabled only while its radio button is checked. This matches the
        /// designer's start state: the file option is checked and the list is disabled.
        /// </summary>
        void UpdateControlStates()
        {
            _textboxFilePath.Enabled = _radioFileDefinition.Checked;
            _buttonBrowse.Enabled = _radioFileDefinition.Checked;
            _listViewRevitSettings.Enabled = _radioSettingsInProject.Checked;
        }

        /// <summary>
        /// Toggling either radio raises CheckedChanged on both, so this also runs when the project
        /// option is picked.
        /// </summary>
        void OnRadioButtonHandler(object sender, EventArgs e)
        {
            try
            {
                UpdateControlStates();
            }
            catch (Exception error)
            {

                Common.ShowError(error, this);
            }



        }

        void OnRadioSettingsInProjectCheckChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateControlStates();
                // With exactly one stored setting it is preselected, so OK works without an extra
                // click.
                if (_listViewRevitSettings.Items.Count == 1)
                {
                    _listViewRevitSettings.Items[0].Selected = true;
                }

            }
            catch (Exception error)
            {
                Common.ShowError(error, this);
            }

        }

        void OnCancelButtonHandler(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "Express Mode", this);
            }
        }

        /// <summary>
        /// The license is checked again in case it expired while the dialog was open. The exception
        /// is shown by ShowError, and the dialog stays open.
        /// </summary>
        void OnOKHandler(object sender, EventArgs e)
        {
            try
            {
                if (!Common.IsLicenseValid(_licenseManager))
                {
                    throw new Exception($"{"Spreadsheet Link"} license is not valid.");
                }
                ExpressLaunch();

            }
            catch (Exception error)
            {
                Common.ShowError(error, "Express Mode", this);
            }
        }

        /// <summary>
        /// Uses the same validation as the OK button, apart from the license recheck.
        /// </summary>
        void OnListViewDoubleClickHandler(object sender, EventArgs e)
        {
            try
            {
                ExpressLaunch();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "Express Mode", this);
            }
        }

        /// <summary>
        /// The filter and title use the extension from Common. Cancelling the file dialog leaves
        /// the current path unchanged.
        /// </summary>
        void OnBrowseButtonHandler(object sender, EventArgs e)
        {
            try
            {
                var ofd = new OpenFileDialog
                {
                    CheckFileExists = true,
                    Multiselect = false,
                    Filter = $"TELBEZO Files|*{Common.GetTELBEZOCompressedSpreadsheetLinkFileExtension()}",
                    Title = $"Select TELBEZO File ({Common.GetTELBEZOCompressedSpreadsheetLinkFileExtension()})"
                };


                var result = ofd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _textboxFilePath.Text = ofd.FileName;
                }
            }
            catch (Exception error)
            {
                Common.ShowError(error, "Unable to browse files on your computer.", this);
            }


        }

        void OnShownHandler(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Each cleanup has its own try, so a failure ending the analytics session still lets the
        /// license manager be disposed. Nulling the fields turns a repeat call into a no-op.
        /// </summary>
        void OnFormClosedHandler(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (_appAnalyticsClient != null)
                {
                    _appAnalyticsClient.EndSession();
                    _appAnalyticsClient = null;
                }
            }
            catch
            {

            }

            try
            {
                if (_licenseManager != null)
                {
                    _licenseManager.Dispose();
                    _licenseManager = null;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        //  NOTE:  Do not change the name or signature of this
        //  ... method because the form designer only skips
        //  ... parsing this method if it is named as follows
        //  ... and the designer has problems if this method
        //  ... uses any other name.

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExpressLaunch));
            this._radioFileDefinition = new System.Windows.Forms.RadioButton();
            this._textboxFilePath = new System.Windows.Forms.TextBox();
            this._buttonBrowse = new System.Windows.Forms.Button();
            this._radioSettingsInProject = new System.Windows.Forms.RadioButton();
            this._listViewRevitSettings = new System.Windows.Forms.ListView();
            this._columnSetting = new System.Windows.Forms.ColumnHeader();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._buttonOK = new System.Windows.Forms.Button();
            this._labelAboutExpress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _radioFileDefinition
            // 
            this._radioFileDefinition.AutoSize = true;
            this._radioFileDefinition.Checked = true;
            this._radioFileDefinition.Location = new System.Drawing.Point(12, 67);
            this._radioFileDefinition.Name = "_radioFileDefinition";
            this._radioFileDefinition.Size = new System.Drawing.Size(136, 17);
            this._radioFileDefinition.TabIndex = 2;
            this._radioFileDefinition.TabStop = true;
            this._radioFileDefinition.Text = "Settings defined in file";
            this._radioFileDefinition.UseVisualStyleBackColor = true;
            this._radioFileDefinition.CheckedChanged += new System.EventHandler(this.OnRadioButtonHandler);
            // 
            // _textboxFilePath
            // 
            this._textboxFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this._textboxFilePath.Location = new System.Drawing.Point(12, 90);
            this._textboxFilePath.Name = "_textboxFilePath";
            this._textboxFilePath.ReadOnly = true;
            this._textboxFilePath.Size = new System.Drawing.Size(204, 20);
            this._textboxFilePath.TabIndex = 3;
            // 
            // _buttonBrowse
            // 
            this._buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonBrowse.Location = new System.Drawing.Point(222, 88);
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this._buttonBrowse.TabIndex = 4;
            this._buttonBrowse.Text = "Browse...";
            this._buttonBrowse.UseVisualStyleBackColor = true;
            this._buttonBrowse.Click += new System.EventHandler(this.OnBrowseButtonHandler);
            // 
            // _radioSettingsInProject
            // 
            this._radioSettingsInProject.AutoSize = true;
            this._radioSettingsInProject.Location = new System.Drawing.Point(12, 116);
            this._radioSettingsInProject.Name = "_radioSettingsInProject";
            this._radioSettingsInProject.Size = new System.Drawing.Size(196, 17);
            this._radioSettingsInProject.TabIndex = 5;
            this._radioSettingsInProject.Text = "Settings defined in current document";
            this._radioSettingsInProject.UseVisualStyleBackColor = true;
            this._radioSettingsInProject.CheckedChanged += new System.EventHandler(this.OnRadioSettingsInProjectCheckChanged);
            // 
            // _listViewRevitSettings
            // 
            this._listViewRevitSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this._listViewRevitSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._columnSetting});
            this._listViewRevitSettings.Enabled = false;
            this._listViewRevitSettings.FullRowSelect = true;
            this._listViewRevitSettings.HideSelection = false;
            this._listViewRevitSettings.Location = new System.Drawing.Point(12, 139);
            this._listViewRevitSettings.Name = "_listViewRevitSettings";
            this._listViewRevitSettings.Size = new System.Drawing.Size(285, 182);
            this._listViewRevitSettings.TabIndex = 6;
            this._listViewRevitSettings.UseCompatibleStateImageBehavior = false;
            this._listViewRevitSettings.View = System.Windows.Forms.View.Details;
            this._listViewRevitSettings.DoubleClick += new System.EventHandler(this.OnListViewDoubleClickHandler);
            // 
            // _columnSetting
            // 
            this._columnSetting.Text = "Setting";
            this._columnSetting.Width = 273;
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonCancel.Location = new System.Drawing.Point(222, 327);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 7;
            this._buttonCancel.Text = "Cancel";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this.OnCancelButtonHandler);
            // 
            // _buttonOK
            // 
            this._buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOK.Location = new System.Drawing.Point(114, 327);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(102, 23);
            this._buttonOK.TabIndex = 8;
            this._buttonOK.Text = "Launch Quick View";
            this._buttonOK.UseVisualStyleBackColor = true;
            this._buttonOK.Click += new System.EventHandler(this.OnOKHandler);
            // 
            // _labelAboutExpress
            // 
            this._labelAboutExpress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._labelAboutExpress.Location = new System.Drawing.Point(9, 9);
            this._labelAboutExpress.Name = "_labelAboutExpress";
            this._labelAboutExpress.Size = new System.Drawing.Size(288, 55);
            this._labelAboutExpress.TabIndex = 9;
            this._labelAboutExpress.Text = "Spreadsheet Link can launch faster and with greater performance using Quick View " +
    "Mode.  Quick View Mode supports the following settings as well as printing.";
            // 
            // FormExpressLaunch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 362);
            this.Controls.Add(this._labelAboutExpress);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._listViewRevitSettings);
            this.Controls.Add(this._radioSettingsInProject);
            this.Controls.Add(this._buttonBrowse);
            this.Controls.Add(this._textboxFilePath);
            this.Controls.Add(this._radioFileDefinition);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(325, 400);
            this.Name = "FormExpressLaunch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Express Mode";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosedHandler);
            this.Shown += new System.EventHandler(this.OnShownHandler);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// These controls are created in InitializeComponent, and their names are used by
        /// UpdateControlStates and ExpressLaunch.
        /// </summary>
        private RadioButton _radioFileDefinition;
        private TextBox _textboxFilePath;
        private Button _buttonBrowse;
        private RadioButton _radioSettingsInProject;
        private ListView _listViewRevitSettings;
        private ColumnHeader _columnSetting;
        private Button _buttonCancel;
        private Button _buttonOK;
        private Label _labelAboutExpress;
        #endregion

    }
}

/*
 * Hosts the main window of a revision manager add-in, which lists revisions and sheets in grids
 * and hands work to the active Revit document. The constructor checks the license, which it needs
 * before it can continue; it then tries to start an analytics session, whose failures it ignores.
 * A user action goes to RequestCommand, which disables the form and either raises an external
 * event or runs ExecuteCommand directly. ExecuteCommand re-enables the form when it finishes.
 * Window placement is read from and written to the shared UserSettings instance, and grid contents
 * can be copied into a SpreadsheetGear workbook.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.RevisionManager
{
    internal partial class MainForm : Form
    {
        #region Fields

        AddInRevitCommandInfo revitCommandInfo;
        /// <summary>
        /// Set to true for the whole constructor and cleared as its last step; nothing shown here
        /// reads it.
        /// </summary>
        bool isInitializing = true;

        Color cellBackColor = Color.LightGray;

        /// <summary>
        /// Raised by RequestCommand in trial mode, so it must be assigned before any command is
        /// requested that way.
        /// </summary>
        internal Autodesk.Revit.UI.ExternalEvent CommandEvent;

        /// <summary>
        /// Read by SetBusyState: while it is null, the warning button and label stay hidden.
        /// </summary>
        RevisionInfo revisionInfo;

        /// <summary>
        /// Filled through a ref argument by Common.CheckLicense in the constructor, then used for
        /// the license check in ExecuteCommand and the expiry and tier shown in the About dialog.
        /// </summary>
        TELBEZO.Licensing.Client.LicenseManager licenseManager;

        /// <summary>
        /// Stays null when the product or app id is missing or when any step of the analytics setup
        /// throws.
        /// </summary>
        TELBEZO.Analytics.Shared.IAppAnalyticsClient analyticsClient;

        System.ComponentModel.IContainer components;
        public ToolStrip MainToolStrip;
        ToolStripDropDownButton actionsDropDown;
        ToolStripMenuItem fileMenuItem;
        ToolStripMenuItem editMenuItem;
        ToolStripSeparator fileSeparator;
        ToolStripMenuItem viewMenuItem;
        ToolStripSeparator viewSeparator;
        ToolStripMenuItem toolsMenuItem;
        ToolStripButton refreshButton;
        ToolStripButton exportButton;
        ToolStripButton printButton;
        ToolStripSeparator toolbarSeparator1;
        ToolStripButton saveButton;
        ToolStripButton undoButton;
        ToolStripButton helpButton;
        ToolStripSeparator toolbarSeparator2;
        ToolStripButton closeToolButton;
        public StatusStrip MainStatusStrip;
        ToolStripMenuItem helpMenuItem;
        ToolStripMenuItem aboutMenuItem;
        ToolStripMenuItem userGuideMenuItem;
        ToolStripMenuItem optionsMenuItem;
        ToolStripMenuItem exitMenuItem;
        ToolStripSeparator menuSeparator;
        ToolStripMenuItem settingsMenuItem;
        ToolStripButton settingsButton;
        ToolStripMenuItem reportMenuItem;
        ToolStripSeparator reportSeparator;
        ToolStripButton filterButton;
        ToolStripSeparator filterSeparator;
        ToolStripMenuItem upgradeMenuItem;
        DataGridView cloudGrid;
        ToolStripStatusLabel statusLabel;
        ToolStripMenuItem sortMenuItem;
        ToolStripMenuItem groupMenuItem;
        ToolStripButton groupButton;
        ToolStripMenuItem columnMenuItem;
        TabControl mainTabControl;
        TabPage revisionsTabPage;
        ToolStrip revisionsToolStrip;
        ToolStripLabel filterLabel;
        ToolStripComboBox filterComboBox;
        ToolStripLabel statusFilterLabel;
        ToolStripComboBox sheetFilter;
        ToolStripSeparator toolbarSeparator3;
        ToolStripButton clearFilterButton;
        Panel actionPanel;
        Button applyButton;
        Button applyAndCloseButton;
        Button cancelButton;
        BindingSource revisionBindingSource;
        ToolStripButton supportButton;
        ToolStripMenuItem supportMenuItem;
        TabPage cloudsTab;
        Panel detailsPanel;
        Button editButton;
        Button deleteButton;
        Button closeButton;
        ToolStrip detailsToolStrip;
        ToolStripButton detailsFilterButton;
        DataGridView sheetGrid;
        DataGridViewTextBoxColumn detailsNameColumn;
        DataGridViewTextBoxColumn detailsValueColumn;
        DataGridViewTextBoxColumn detailsTypeColumn;
        DataGridViewTextBoxColumn detailsDateColumn;
        ToolStripButton detailsExportButton;
        Button viewButton;
        Label detailsLabel;
        Button addButton;
        ToolStripButton printToolButton;
        ContextMenuStrip contextMenu;
        ToolStripMenuItem gridMenuItem;
        ToolStripSeparator gridSeparator;
        ToolStripMenuItem copyMenuItem;
        ToolStripMenuItem selectAllMenuItem;
        DataGridViewTextBoxColumn revisionNumberColumn;
        DataGridViewTextBoxColumn revisionDateColumn;
        DataGridViewTextBoxColumn issuedByColumn;
        DataGridViewTextBoxColumn descriptionColumn;
        DataGridViewTextBoxColumn statusColumn;
        DataGridViewTextBoxColumn sheetColumn;
        DataGridViewTextBoxColumn revisionColumn;
        DataGridViewTextBoxColumn dateColumn;
        DataGridViewTextBoxColumn notesColumn;
        DataGridViewTextBoxColumn approvedColumn;
        DataGridViewCheckBoxColumn visibleCheckColumn;
        Button warningButton;
        Label warningLabel;

        #endregion

        //-----------------------------------------------------------------------------------------------------

        #region Constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal MainForm()
        {
            isInitializing = true;
            cellBackColor = Color.LightGray;

            InitializeComponent();

            // A free product hides the upgrade entry; any other product shows it.
            if (Common.IsProductFree())
            {
                upgradeMenuItem.Visible = false;
            }
            else
            {
                upgradeMenuItem.Visible = true;
            }

            bool licenseMangerCreationSuccessful = false;

            //Create license manager
            Common.CheckLicense(ref licenseManager, ref licenseMangerCreationSuccessful, this);

            // A failed license manager aborts construction, so the form is never created without
            // one.
            if (!licenseMangerCreationSuccessful)
            {
                throw new System.Exception("Unable to create license manager");
            }

            try
            {
                //Create analytics client
                string version = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                Guid? productId = Common.GetDeploymentData().Id;

                Guid? appId = Common.ProductGuid;

                // Analytics is set up only when both ids are present; otherwise the client is left
                // null.
                if (productId != null && appId != null)
                {
                    var analyticsAppInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(appId.Value, Common.GetProductFolderName(), version);

                    var analyticsProductInfo = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(productId.Value, Common.GetDeploymentData().Name, version);

                    var analyticsAutodeskInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(Common.GetApplicationName(), Common.GetSupportEmail(), Common.GetLicenseServerUrl(), Common.GetProductIconPath());

                    TELBEZO.Analytics.Shared.Models.TelbezoUserInfo analyticsUserInfo;
                    // A failed signed-in user lookup does not stop analytics: the client is still
                    // created and started, with a null user.
                    try
                    {
                        var loggedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication(Common.AddInAssemblyName, TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();

                        var analyticsUserOrg = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(loggedInUser.OrganizationId, loggedInUser.OrganizationName);

                        analyticsUserInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(loggedInUser.Id, loggedInUser.Email, loggedInUser.DisplayName, analyticsUserOrg);
                    }
                    catch
                    {
                        analyticsUserInfo = null;
                    }

                    analyticsClient = new TELBEZO.Analytics.Client.AppAnalyticsClient(@"TELBEZOMain", analyticsAppInfo, analyticsProductInfo, analyticsAutodeskInfo, analyticsUserInfo);

                    analyticsClient.StartSession();
                }
            }
            catch { }

            supportMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            supportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

            ShowLoadErrorStatus();
            revitCommandInfo = new AddInRevitCommandInfo();

            statusLabel.Text = string.Empty;
            isInitializing = false;
        }
        #endregion

        //-----------------------------------------------------------------------------------------------------

        #region Internal member methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ExecuteCommand(AddInRevitCommand commandToPerform)
        {
            try
            {
                if (commandToPerform == AddInRevitCommand.None)
                {
                    return;
                }

                // An invalid license ends the command silently; the finally block still re-enables
                // the form.
                if (!Common.IsLicenseValid(licenseManager))
                {
                    return;
                }

                // Document context is validated before the active document is fetched, and a null
                // document makes the command do nothing.
                Common.ValidateDocumentContext();

                Autodesk.Revit.DB.Document doc = Common.GetActiveDocument(true);

                if (doc != null)
                {
                    switch (commandToPerform)
                    {
                        // GetRevisionsOnStartup loads revisions and
                        // UpdateCanBeFoundInViewStatusForAll applies them to the document; Apply
                        // and ApplyAndClose both reload the revision view and differ only in the
                        // flag passed, false for Apply and true for ApplyAndClose.
                        case AddInRevitCommand.GetRevisionsOnStartup:
                            {
                                LoadRevisions(doc);
                                break;
                            }
                        case AddInRevitCommand.UpdateCanBeFoundInViewStatusForAll:
                            {
                                ApplyRevisionsToDocument(doc);
                                break;
                            }
                        case AddInRevitCommand.Apply:
                            {
                                ReloadRevisionView(doc, false);
                                break;
                            }
                        case AddInRevitCommand.ApplyAndClose:
                            {
                                ReloadRevisionView(doc, true);
                                break;
                            }
                        default:
                            // An unknown command value throws here and is caught below, so the
                            // user sees it in the exception dialog rather than as a crash.
                            throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "Unhandled separate thread command {0}", commandToPerform.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.CurrentCulture, "An error occurred while running command {0}", commandToPerform.ToString());
                Common.ShowExceptionDialog(ex, message, this);
            }
            finally
            {
                // Runs on every path, including the early returns for None and an invalid license,
                // so the form is always re-enabled after RequestCommand disabled it.
                SetBusyState(true);
            }
        }

        /// <summary>
        /// Passing true restores the default cursor and enables the form's top-level controls;
        /// passing false shows the wait cursor and disables them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetBusyState(bool enabled)
        {
            try
            {
                if (enabled)
                {
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                
                Cursor.Show();
            }
            catch { }

            // Only direct children of the form are toggled; nested controls follow their parent's
            // Enabled state. A control that throws is skipped so the rest are still set.
            foreach (System.Windows.Forms.Control ctrl in this.Controls)
            {
                try
                {
                    ctrl.Enabled = enabled;
                }
                catch { }
            }

            //Extra consideration for certain controls:

            if (enabled)
            {
                // After a blanket enable, the view and add buttons are disabled again unless at
                // least one sheet grid row is selected.
                bool isAtLeastOneRowSelected = sheetGrid.SelectedRows.Count > 0;
                viewButton.Enabled = isAtLeastOneRowSelected;
                addButton.Enabled = isAtLeastOneRowSelected;

                // The warning appears only once revision data exists and at least one of its
                // documents is not valid.
                bool pmProFeaturesVisible = revisionInfo != null && !revisionInfo.AllDocumentsValid();

                warningButton.Visible = pmProFeaturesVisible;
                warningLabel.Visible = pmProFeaturesVisible;
            }
        }

        #endregion

        //-----------------------------------------------------------------------------------------------------

        #region Private member methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RequestCommand(AddInRevitCommand commandToPerform)
        {
            // Disables the form first; ExecuteCommand re-enables it in its finally block.
            SetBusyState(false);

            // In trial mode the command is queued and the external event is raised, so the work
            // runs when Revit handles that event; otherwise it runs immediately on this call.
            if (Common.IsTrialMode)
            {
                RevitCommandInfo.RequestCommand(commandToPerform);
                this.CommandEvent.Raise();
            }
            else
            {
                ExecuteCommand(commandToPerform);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RestoreWindowPlacement()
        {
            try
            {
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    //Edge case: if more than one monitor BUT only the primary monitor is active when TELBEZO Tools was last used, there is no point repositsion the main dialog off the primary screen
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // A window whose left edge is past the primary working-area width, or
                        // whose right edge is left of zero, would be off screen. For example, X =
                        // 2500 with a working width of 1920 resets the window to (200, 200) and
                        // skips the saved size.
                        if (UserSettings.GetInstance().MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetInstance().MainFormWindowPosition.X + UserSettings.GetInstance().MainFormWindowSize.Width < 0)
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                            return;
                        }
                    }

                    //Position
                    if (UserSettings.GetInstance().MainFormWindowPosition.X != 0 || UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
                    {
                        this.Location = UserSettings.GetInstance().MainFormWindowPosition;
                    }

                    //Size
                    if (UserSettings.GetInstance().MainFormWindowSize.Width != 0 || UserSettings.GetInstance().MainFormWindowSize.Height != 0)
                    {
                        this.Size = UserSettings.GetInstance().MainFormWindowSize;
                    }
                }
                else
                {
                    // With remembering turned off, the window always opens at (200, 200) with its
                    // designer size.
                    this.Location = new System.Drawing.Point(200, 200);
                }

            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SaveWindowPlacement()
        {
            try
            {
                // Bounds are recorded only in the Normal state, so a maximized or minimized window
                // keeps the last normal bounds; the settings are saved either way.
                if (this.WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().MainFormWindowPosition = this.Location;
                    UserSettings.GetInstance().MainFormWindowSize = this.Size;
                }

                UserSettings.GetInstance().Save();

            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetUserGuideLocation2(), this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowAboutForm()
        {
            // The URLs default to empty strings, so if either permission is denied or the lookup
            // throws, the dialog still opens without them.
            string latestInstallerDownloadUrl = string.Empty;
            string buyNowUrl = string.Empty;

            //Attempt to retrieve URL's without displaying exception dialog on fail
            try
            {
                if (Common.GetSuiteSettings().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    latestInstallerDownloadUrl = Common.GetDeploymentData().GetLatestInstallerDownloadUrl();
                }

                if (Common.GetSuiteSettings().CurrentUserIsAllowedToBuyNow())
                {
                    buyNowUrl = Common.GetDeploymentData().GetBuyNowUrl();
                }
            }
            catch { }

            // The license manager calls are outside the try block, so a failure in them goes to
            // the caller instead of being swallowed.
            TELBEZO.Util.CommonDialogs.AboutFormData aboutFormData = new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetProductFolderName(), Common.GetProductDescription(), Common.GetSupportEmail(), Common.GetLicenseServerUrl(), Common.GetProductIconPath(), Common.GetUserGuideLocation2(), Assembly.GetExecutingAssembly(), latestInstallerDownloadUrl, buyNowUrl, licenseManager.GetGoodUntilDate(), licenseManager.GetAscendTierName());

            var aboutForm = new TELBEZO.Util.CommonDialogs.AboutForm(aboutFormData);
            aboutForm.ShowDialog(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowOptions()
        {
            try
            {
                frmOptions frmOptions = new frmOptions();
                frmOptions.ShowDialog(this);
            }
            catch(Exception ex)
            {
                // Any error while creating or showing the options dialog is shown to the user
                // instead of being thrown.
                Common.ShowExceptionDialog(ex, "Options dialog error", this);
                
            }
        }

        /// <summary>
        /// Writes the grid column by column: header text in bold in row 0, then each visible row's
        /// value in rows 1 and below. Values are written as strings, with null written as an empty
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        SpreadsheetGear.IWorkbook ExportToWorkbook(DataGridView datagridview)
        {
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook();

            //Column titles

            int col = 0;

            // Walks the visible columns in display order, so the sheet matches what the user sees.
            // Hidden columns are skipped, and col counts only the columns that are written.
            DataGridViewColumn column = datagridview.Columns.GetFirstColumn(DataGridViewElementStates.Visible);

            while (column != null)
            {
                workbook.ActiveWorksheet.Cells[0, col].Value = column.HeaderText;
                workbook.ActiveWorksheet.Cells[0, col].Font.Bold = true;

                // rowNum advances only for visible rows, so hidden rows leave no gaps. For
                // example, if grid row 1 of rows 0 to 2 is hidden, grid rows 0 and 2 go to sheet
                // rows 1 and 2.
                int rowNum = 0;
                foreach (DataGridViewRow row in datagridview.Rows)
                {
                    if (row.Visible)
                    {
                        object value = row.Cells[column.Index].Value;

                        if (column is DataGridViewCheckBoxColumn)
                        {
                            // Check box cells are written as the user's configured checked or
                            // unchecked text rather than True or False. The cast expects a bool
                            // value in every non-empty cell of such a column; an empty cell counts as unchecked.
                            value = (value != null && (bool)value) ? UserSettings.GetInstance().CheckedString : UserSettings.GetInstance().UncheckedString;
                        }
                        
                        workbook.ActiveWorksheet.Cells[rowNum + 1, col].Value = value == null ? string.Empty : value.ToString();

                        rowNum++;
                    }
                }

                column = datagridview.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                col++;
            }

            //Autofit for better look
            for (int i = 0; i < workbook.ActiveWorksheet.UsedRange.ColumnCount; i++)
            {
                workbook.ActiveWorksheet.UsedRange[0, i].EntireColumn.AutoFit();
            }

            return workbook;
        }
        #endregion
    }
}

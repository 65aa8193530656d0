/*
 * A WPF window hosted in AutoCAD where the user picks a table from the drawing and a settings
 * template, then runs the view model's update-table command on that table. The constructor starts
 * an app session, makes a ViewModelMain the DataContext and fills the table and template fields
 * from the table passed in, loading any settings stored in the drawing for it. Window position and
 * size are restored on Loaded; on Closing, the view model's settings and the window geometry are
 * saved. On Closed, the session ends and the license manager is disposed. Menu handlers open help,
 * options, about, licensing and web pages, and report exceptions through Common.ShowException.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.Util.UserControls.WPF;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for UpdateTableWindow.xaml
    /// </summary>
    public partial class UpdateTableWindow : Window, IAutoCADAddinWindow
    {
        #region Members
        /// <summary>
        /// Shared by every handler: it is the DataContext, receives Ready, supplies and takes
        /// DataWizardSettings, runs the update command and holds the license manager that
        /// Close_Closed disposes.
        /// </summary>
        private ViewModelMain m_viewModel = null;
        /// <summary>
        /// Set once in the constructor; setTableInfo opens transactions on it and SaveSettings
        /// writes settings into its database.
        /// </summary>
        private Document m_document = null;
        #endregion

        #region Properties
        /// <summary>
        /// Read-only access to the drawing this window works on, used by setTableInfo and table
        /// selection.
        /// </summary>
        public Document Document
        {
            get 
            {
                return m_document;
            }
        }

        /// <summary>
        /// If false, disables the Update button.
        /// </summary>
        public Boolean Ready
        {
            // Write-only; forwards straight to the view model, so it is only usable once the
            // constructor has created m_viewModel.
            set
            {
                m_viewModel.Ready = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: InitializeComponent must run before setTableInfo writes txtTable and
        /// txtTemplateFile, and m_document and m_viewModel must be set first because setTableInfo
        /// reads Document and may call SetSettings. A null table leaves both fields empty.
        /// </summary>
        public UpdateTableWindow(Document document, DWDBObject table)
        {
            tableId = ObjectId.Null;
            InitializeComponent();
            Common.StartAppSession();
            m_document = document;
            m_viewModel = new ViewModelMain();
            this.DataContext = m_viewModel;
            // Runs after DataContext is assigned, so settings loaded from the drawing go into the
            // bound view model.
            setTableInfo(table);

            // The binding is added to this window instance only, so F1 routes to HelpExecuted
            // while this window is active.
            this.CommandBindings.Add(
                new CommandBinding(ApplicationCommands.Help,
                    new ExecutedRoutedEventHandler(HelpExecuted)));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Restores saved geometry only when RememberLastWindowSizeAndPosition is on; otherwise the
        /// window goes to 200,200 with its XAML size. Any exception keeps the defaults.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    // The off-screen check runs only with a single monitor; with several monitors
                    // the saved values are used as they are.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // Falls back when the saved window would be off the primary working area,
                        // e.g. Left 2500 on a 1920-wide area, or Left -900 with Width 800 (right
                        // edge -100). In that case the saved size is skipped as well.
                        if (UserSettings.GetInstance().UpdateWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
                            (UserSettings.GetInstance().UpdateWindowLeft + UserSettings.GetInstance().UpdateWindowWidth) < 0)
                        {
                            this.Left = 200;
                            this.Top = 200;
                            return;
                        }
                    }

                    // Left and Top both zero count as nothing saved, so a window saved exactly at
                    // 0,0 keeps its default position; width and height follow the same rule below.
                    if (UserSettings.GetInstance().UpdateWindowLeft != 0 || UserSettings.GetInstance().UpdateWindowTop != 0)
                    {
                        this.Left = UserSettings.GetInstance().UpdateWindowLeft;
                        this.Top = UserSettings.GetInstance().UpdateWindowTop;
                    }

                    if (UserSettings.GetInstance().UpdateWindowWidth != 0 || UserSettings.GetInstance().UpdateWindowHeight != 0)
                    {
                        this.Width = UserSettings.GetInstance().UpdateWindowWidth;
                        this.Height = UserSettings.GetInstance().UpdateWindowHeight;
                    }
                }
                else
                {
                    this.Left = 200;
                    this.Top = 200;
                }
            }
            catch
            {
                // Just leave the default window size/position.
            }
        }

        /// <summary>
        /// Persists settings in two places: the drawing's summary info, so they travel with the
        /// document, and the user settings. If the summary-info write throws, the remaining steps,
        /// including the final SaveSettings call, are skipped silently.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                DataWizard.SaveSettingsToSummaryInfo(m_document.Database, m_viewModel.GetSettings());

                UserSettings.GetInstance().DataWizardSettings = m_viewModel.GetSettings();

                // Geometry is stored only while the window is Normal, so a maximized or minimized
                // state is not recorded as the size to restore.
                if (WindowState == System.Windows.WindowState.Normal)//Limit to normal state.
                {
                    UserSettings.GetInstance().UpdateWindowLeft = this.Left;
                    UserSettings.GetInstance().UpdateWindowTop = this.Top;
                    UserSettings.GetInstance().UpdateWindowWidth = this.Width;
                    UserSettings.GetInstance().UpdateWindowHeight = this.Height;
                }

                UserSettings.GetInstance().SaveSettings();
            }
            catch
            {
                // Don't worry about errors here.
            }
        }

        /// <summary>
        /// Shared by the User Guide menu item and the F1 command binding.
        /// </summary>
        private void Help()
        {
            // Show the user guide
            UserGuideFunctions.ShowUserGuide(Common.UserGuide(), new WindowWrapper(this));
        }

        /// <summary>
        /// Builds the About dialog from product and deployment information; the value from
        /// GetLatestInstallerDownloadUrl is passed in the updateCoreVersion slot. The dialog is
        /// shown modally, owned by this window through WindowWrapper.
        /// </summary>
        private void About()
        {
            string updateCoreVersion = string.Empty;
            string buyNowUrl = Common.CurrDeploymentInfo().GetBuyNowUrl();

            updateCoreVersion = Common.CurrDeploymentInfo().GetLatestInstallerDownloadUrl();

            var frm = new AboutForm(new AboutFormData(
                Common.GetAppProcessName(),
                Common.AppDescription(),
                Common.ProductInfo(),
                Common.AppInfo,
                Common.AppInformation,
                Common.UserGuide(),
                System.Reflection.Assembly.GetExecutingAssembly(),
                updateCoreVersion,
                buyNowUrl,
                "<feature-request-code>",
                "<bug-report-code>") { ProductFamily = ProductFamily.AutoCAD });
            frm.ShowDialog(new WindowWrapper(this));
        }

        /// <summary>
        /// Modal, with this window as owner so the dialog stays in front of it; failures are
        /// reported, not thrown.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                var window = new OptionsWindow();
                window.Owner = this;
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow:ShowOptions", this);
            }
        }

        /// <summary>
        /// Starts the videos URL with Process.Start, which hands it to the system's default
        /// handler.
        /// </summary>
        private void OpenVideosPage()
        {
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetAppProcessName()));
        }

        #endregion
        #region Protected Methods
        #endregion

        #region Event Handlers
        /// <summary>
        /// ObjectId of the chosen table, set only by setTableInfo and passed to the update command
        /// in BtnOK_Click; Null until a table is chosen.
        /// </summary>
        private ObjectId tableId;

        /// <summary>
        /// LoadSettings already swallows its own exceptions, so this catch is only a backstop.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Load user settings
                LoadSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow Window_Loaded", this);
            }
        }

        /// <summary>
        /// Turns the toolbar button's context menu into a drop-down: each click re-enables it,
        /// anchors it to the button, places it below and opens it.
        /// </summary>
        private void tsmMain_Click(object sender, RoutedEventArgs e)
        {
            ToolStripButton toolStripButton = sender as ToolStripButton;
            (toolStripButton.ContextMenu as System.Windows.Controls.ContextMenu).IsEnabled = true;
            (toolStripButton.ContextMenu as System.Windows.Controls.ContextMenu).PlacementTarget = toolStripButton;
            (toolStripButton.ContextMenu as System.Windows.Controls.ContextMenu).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (toolStripButton.ContextMenu as System.Windows.Controls.ContextMenu).IsOpen = true;
        }

        /// <summary>
        /// Every way of closing passes here, including Exit, Cancel and the Close after a
        /// successful update, so settings are always saved on close.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow Window_Closing", this);
            }
        }

        private void MenuItemOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow menuItemOptions_Click", this);
            }
        }

        private void MenuItemUserGuide_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow menuItemUserGuide_Click", this);
            }
        }

        private void MenuItemVideos_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenVideosPage();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow menuItemVideos_Click", this);
            }
        }

        private void MenuItemAbout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                About();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow menuItemAbout_Click", this);
            }
        }

        private void MenuItemRequestFeature_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the feature-request page, whose URL is built from the product code,
                // process name and assembly.
                System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL("<feature-request-code>", Common.GetAppProcessName(), System.Reflection.Assembly.GetExecutingAssembly()));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "WireUpWindow menuItemRquestFeature_Click", this);
            }
        }

        private void MenuItemReportBug_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the bug-report page the same way, adding product info to the URL.
                System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL("<bug-report-code>", Common.GetAppProcessName(), Common.ProductInfo(), System.Reflection.Assembly.GetExecutingAssembly()));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "WireUpWindow menuItemReportBug_Click", this);
            }
        }

        private void MenuItemLicensing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Licensing changes go through the license manager owned by the view model.
                m_viewModel.m_licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow MenuItemLicensing_Click", this);
            }
        }

        private void MenuItemExit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow MenuItemExit_Click", this);
            }
        }

        /// <summary>
        /// Only raises the view model's _cancelling flag; the window stays open and any error is
        /// ignored.
        /// </summary>
        private void TsbCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                m_viewModel._cancelling = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ImportSettings returns the chosen file path; null or empty means nothing was chosen, and
        /// the current template text is kept.
        /// </summary>
        private void BtnBrowseTemplateFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string templateFile = m_viewModel.ImportSettings();
                if (!String.IsNullOrEmpty(templateFile))
                {
                    txtTemplateFile.Text = templateFile;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow BtnBrowseTemplateFile_Click", this);
            }
        }

        /// <summary>
        /// Records the table's name and ObjectId. Stored settings are loaded only when no template
        /// file is chosen, meaning the field is blank or None; a template the user picked is never
        /// overwritten. A null table changes nothing.
        /// </summary>
        private void setTableInfo(DWDBObject table)
        {
            if (table != null)
            {
                txtTable.Text = table.Name;
                tableId = table.ObjectId;
                if (string.IsNullOrWhiteSpace(txtTemplateFile.Text) || txtTemplateFile.Text.Equals(DataWizard.None))
                {
                    using (Transaction tr = Document.TransactionManager.StartTransaction())
                    {
                        // Reads settings saved with this table in the drawing; when found, the
                        // field shows None to mark that the settings come from the drawing.
                        DataWizardSettings autoSaveSettings = DataWizard.LoadSettings(table.ObjectId, Document.Database, tr);
                        if (autoSaveSettings != null)
                        {
                            m_viewModel.SetSettings(autoSaveSettings);
                            txtTemplateFile.Text = DataWizard.None;
                        }
                        else if (String.Equals(txtTemplateFile.Text,DataWizard.None))
                        {
                            txtTemplateFile.Text = string.Empty;
                        }
                        // Nothing is written here; committing simply ends the read transaction
                        // normally.
                        tr.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Both fields must be non-blank. None counts as filled, so a table with settings stored in
        /// the drawing can be updated without a template file. After the command runs, Close
        /// triggers Window_Closing, which saves the settings.
        /// </summary>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!String.IsNullOrWhiteSpace(txtTable.Text) && !String.IsNullOrWhiteSpace(txtTemplateFile.Text))
                {
                    m_viewModel.GetUpdateTableCommand().Execute(tableId);
                    Close();
                }
                else
                {
                    // The same message is shown whether the table or the template is missing.
                    Common.ShowMessage(LanguageResources.DataWizard_NoTableSelected, true);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow BtnOK_Click", this);
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow BtnCancel_Click", this);
            }
        }

        /// <summary>
        /// Ends the app session started in the constructor. The license manager is nulled after
        /// Dispose, so a later pass skips it. Errors are ignored because the window is already
        /// gone.
        /// </summary>
        private void Close_Closed(object sender, EventArgs e)
        {
            try
            {
                Common.EndAppSession();
                // Close db handle created using filemanagement class only when it is not already closed.
                if (m_viewModel.m_licenseManager != null)
                {
                    m_viewModel.m_licenseManager.Dispose();
                    m_viewModel.m_licenseManager = null;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region IAutoCADAddinWindow Event Handlers/Methods

        /// <summary>
        /// The explicit interface members only forward to the Window's own Show, ShowDialog and
        /// WindowState.
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            this.Show();
        }

        Nullable<bool> IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }

        #endregion

        #region UI Event Handlers

        /// <summary>
        /// Target of the F1 binding added in the constructor.
        /// </summary>
        private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help();
         }

        /// <summary>
        /// Selection runs inside ControlsHelpers.toggleAutocadAndExecute; the result goes to
        /// setTableInfo, so a null selection leaves the current table and template as they were.
        /// </summary>
        private void GetTableFromDrawing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ControlsHelpers.toggleAutocadAndExecute(this, delegate
                {
                    DWDBObject table = DataWizard.SelectTable(Document);
                    setTableInfo(table);
                });
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UpdateTableWindow GetTableFromDrawing_Click", this);
            }
        }
        #endregion

        /// <summary>
        /// Opens the remote-help support request, owned by this window.
        /// </summary>
        private void RequestSupport_Executed(object sender, RoutedEventArgs e)
        {
            Common.ContactSupportClick(TELBEZOSupportType.RemoteHelp, this);
        }
    }
}

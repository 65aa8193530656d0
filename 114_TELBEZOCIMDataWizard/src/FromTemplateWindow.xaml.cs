using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.Util.CommonDialogs;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for FromTemplateWindow.xaml
    /// </summary>
    public partial class FromTemplateWindow : Window , IAutoCADAddinWindow
    {
        /// <summary>
        /// These page keys go into both the about box and the request URLs, so the menu items and
        /// the about box open the same pages.
        /// </summary>
        private const string RequestFeaturePage = "request-feature";
        private const string ReportBugPage = "report-bug";

        ViewModelMain _viewModel;
        Document _document;  //the AutoCAD Document

        /// <summary>
        /// The current AutoCAD document.
        /// </summary>
        public Autodesk.AutoCAD.ApplicationServices.Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Sets a bool to tell if there is enough information to push the OK button.
        /// </summary>
        public bool Ready
        {
            set { _viewModel.Ready = value; }
        }



        /// <summary>
        /// Constructor...well, duh.
        /// </summary>
        /// <param name="document"></param>
        public FromTemplateWindow(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            InitializeComponent();

            //initialize licensing controller
            Common.StartAppSession();

            this._document = document;
            this._viewModel = new ViewModelMain() { };
            base.DataContext = this._viewModel;

            // The binding is registered on this instance only, so it goes away with the dialog
            // and Help always reaches the window that raised it.
            this.CommandBindings.Add(
                            new CommandBinding(ApplicationCommands.Help,
                            new ExecutedRoutedEventHandler(this.OnHelp)));
        }

        #region Private Methods

        /// <summary>
        /// Loads the saved settings and restores the window position and size.
        /// </summary>
        private void InitializeProperties()
        {
            try
            {
                // get user settings                 
                _viewModel.SetSettings(DataWizard.LoadSettingsFromSummaryInfo(Document.Database, UserSettings.GetInstance().DataWizardSettings));

                //set the window properties like position and size
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition == true)
                {
                    // The off-screen test runs only when exactly one monitor is attached. With
                    // Left = 2500 on a primary working area 1920 wide, or with Left = -900 and
                    // Width = 600 (sum -300), the window would open out of view, so it is moved to
                    // 200,200.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 &&
                        System.Windows.Forms.Screen.PrimaryScreen != null &&
                        (UserSettings.GetInstance().FromTemplateWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
                         UserSettings.GetInstance().FromTemplateWindowLeft + UserSettings.GetInstance().FromTemplateWindowWidth < 0))
                    {
                        //the user opened the dialog on a secondary monitor and now they're back using a single monitor.
                        this.Left = 200d;
                        // Only the position is reset in this case. The saved width and height are
                        // not applied.
                        this.Top = 200d;
                    }
                    else
                    {
                        //load from saved user settings
                        if (UserSettings.GetInstance().FromTemplateWindowLeft != 0 || UserSettings.GetInstance().FromTemplateWindowTop != 0)
                        {
                            // Any non-zero saved coordinate restores both Left and Top, so a saved
                            // position of (0, 250) still restores as (0, 250). Only an exact (0,
                            // 0) pair is treated as never saved and keeps the XAML placement.
                            this.Left = UserSettings.GetInstance().FromTemplateWindowLeft;
                            this.Top = UserSettings.GetInstance().FromTemplateWindowTop;

                        }

                        if (UserSettings.GetInstance().FromTemplateWindowWidth != 0 || UserSettings.GetInstance().FromTemplateWindowHeight != 0)
                        {
                            // Width and Height are restored together under the same rule as
                            // position. A saved pair of (0, 0) keeps the XAML size of 600 x 260,
                            // but one zero dimension alongside a non-zero one is applied as it
                            // stands.
                            this.Width = UserSettings.GetInstance().FromTemplateWindowWidth;
                            this.Height = UserSettings.GetInstance().FromTemplateWindowHeight;

                        }
                    }
                }
                else
                {
                    // When position memory is off, the window always opens at 200,200 and keeps
                    // the size from XAML.
                    this.Left = 200d;
                    this.Top = 200d;
                }
            }
            catch { }
        }

        /// <summary>
        /// Update our settings collections.
        /// </summary>
        private void SaveFormProperties()
        {
            try
            {
                // The settings are written to the drawing's database before they go to the user
                // settings, so each drawing keeps the values last used with it. Any exception here
                // skips the user-settings save as well, because both writes share one try block.
                DataWizard.SaveSettingsToSummaryInfo(Document.Database, _viewModel.GetSettings());

                //Save settings
                UserSettings.GetInstance().DataWizardSettings = _viewModel.GetSettings();
                //save the window size and position
                if (this.WindowState == System.Windows.WindowState.Normal)
                {
                    // Bounds are saved only in the Normal state, because Left, Top, Width and
                    // Height of a maximized or minimized window don't describe a size worth
                    // restoring. In those states the previously saved bounds are kept.
                    UserSettings.GetInstance().FromTemplateWindowLeft = this.Left;
                    UserSettings.GetInstance().FromTemplateWindowTop = this.Top;
                    UserSettings.GetInstance().FromTemplateWindowWidth = this.Width;
                    UserSettings.GetInstance().FromTemplateWindowHeight = this.Height;

                }
                // Setting the properties above only updates the settings object. This call writes
                // them out, so it has to come after every assignment.
                UserSettings.GetInstance().SaveSettings();

            }
            catch { }
        }

        /// <summary>
        /// Shows the user guide.
        /// </summary>
        private void Help()
        {
            UserGuideFunctions.ShowUserGuide(Common.UserGuide(), new WindowWrapper(this));
        }

        /// <summary>
        /// Shows the about dialog.
        /// </summary>
        private void About()
        {
            string buyNowUrl = Common.CurrDeploymentInfo().GetBuyNowUrl();
            string latestInstallerUrl = Common.CurrDeploymentInfo().GetLatestInstallerDownloadUrl();
            AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetAppProcessName(), Common.AppDescription(), Common.ProductInfo(),
                                                                  Common.AppInfo, Common.AppInformation, Common.UserGuide(),
                                                                  System.Reflection.Assembly.GetExecutingAssembly(), latestInstallerUrl, buyNowUrl,
                                                                  RequestFeaturePage, ReportBugPage) { ProductFamily = ProductFamily.DataExtraction });
            aboutForm.ShowDialog(new WindowWrapper(this));
        }

        /// <summary>
        /// Shows the options dialog.
        /// </summary>
        private void Options()
        {
            try
            {
                new OptionsWindow() { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error showing the options dialog.", this);
            }
        }

        /// <summary>
        /// Opens the videos web page.
        /// </summary>
        private void ShowVideos()
        {
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetAppProcessName()));
        }

        /// <summary>
        /// Sets the table style the user picked at the command line.
        /// </summary>
        private void SetTableStyleFromCmdLine()
        {
            //set the table style from the command line, if they did that
            string tableStyle = DataWizard.GetSelectedTableStyleName(Document);
            // A blank or whitespace result means the pick at the command line was abandoned, so
            // the current table style is left unchanged.
            if (!string.IsNullOrWhiteSpace(tableStyle) == true)
            {
                _viewModel.TableStyle = tableStyle;
            }
        }

        #endregion Private Methods


        #region Event Handlers

        /// <summary>
        /// Subscribed to the Help command and fires the TELBEZO User Guide.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnHelp(object a, ExecutedRoutedEventArgs c)
        {
            Help();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitializeProperties();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening from template dialog box.", this);
            }
        }

        private void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closing fires for every path that ends the dialog, including Close after a
                // successful create, the Cancel button, the menu and the caption button, so
                // settings are saved once in every case.
                SaveFormProperties();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error opening closing the dialog box.", this);
            }
        }

        /// <summary>
        /// Release any resources.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnFormClosed(object sender, EventArgs c)
        {
            try
            {
                // Common resources are released before the license requester, and the requester is
                // set to null afterward, so a second Closed call does not dispose it twice. Errors
                // are ignored because the window is already gone.
                Common.EndAppSession();

                //release any resources
                if (this._viewModel.m_licenseManager != null)
                {
                    this._viewModel.m_licenseManager.Dispose();
                    this._viewModel.m_licenseManager = null;
                }



            }
            catch { }
        }

        #region menus

        /// <summary>
        /// Opens the main menu below its button.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnMainMenuClick(object a, RoutedEventArgs c)
        {
            TELBEZO.Util.UserControls.WPF.ToolStripButton button = a as TELBEZO.Util.UserControls.WPF.ToolStripButton;
            // The menu is re-enabled and placed under the button each time because a ContextMenu
            // opened this way is not tied to the left click. This assumes the sender is always a
            // ToolStripButton that has a ContextMenu.
            button.ContextMenu.IsEnabled = true;
            button.ContextMenu.PlacementTarget = button;
            button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            button.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Show the options dialog.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnOptionsMenuClick(object a, RoutedEventArgs c)
        {
            try
            {
                Options();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening options dialog box.", this);
            }
        }

        /// <summary>
        /// File/exit menu or toolbutton pressed.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnCloseMenuClick(object a, RoutedEventArgs c)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error closing the dialog box.", this);
            }
        }

        #region Help Menu


        private void OnUserGuide(object a, RoutedEventArgs c)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening user guide.", this);
            }
        }

        private void OnVideosOnTubeClick(object a, RoutedEventArgs c)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening videos web page.", this);
            }
        }

        private void OnGetSupport(object a, RoutedEventArgs c)
        {
            Common.ContactSupportClick(TELBEZOSupportType.Email,this);
        }


        private void OnAbout(object a, RoutedEventArgs c)
        {
            try
            {
                About();
            }
            catch(Exception ex)
            {
                Common.ShowException(ex, "Error opening about dialog", this);
            }
        }

        private void OnRequestFeature(object a, RoutedEventArgs c)
        {
            try
            {
                System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL(RequestFeaturePage, Common.GetAppProcessName(), System.Reflection.Assembly.GetExecutingAssembly()));

            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening request support web page.", this);
            }
        }

        private void OnReportBug(object a, RoutedEventArgs c)
        {
            try
            {
                System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL(ReportBugPage, Common.GetAppProcessName(), Common.ProductInfo(), System.Reflection.Assembly.GetExecutingAssembly()));

            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening request support web page.", this);
            }
        }

        private void OnChangeLicensing(object a, RoutedEventArgs c)
        {
            try
            {
                // AppLicenseRequester is disposed and nulled only in OnFormClosed. While the
                // window is open, a null requester ends up in the catch and the message is shown.
                _viewModel.m_licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error opening change licensing dialog.", this);
            }
        }


        #endregion Help Menu

        #endregion menus

        /// <summary>
        /// Status bar cancel button pressed.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnStatusCancelClick(object a, RoutedEventArgs c)
        {
            try
            {
                // This only raises a flag. Whatever is running has to poll CancelRequested and
                // stop by itself.
                _viewModel._cancelling = true;
            }
            catch { }
        }

        #region TemplateFile


        /// <summary>
        /// Get a template file.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnGetTemplateClick(object a, RoutedEventArgs c)
        {
            try
            {
                string result = _viewModel.ImportSettings();
                // An empty result means the file dialog was cancelled, so the existing path is
                // kept.
                if (!string.IsNullOrEmpty(result))
                {
                    this.txtTemplateFile.Text = result;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error finding a template file.", this);
            }
        }

        /// <summary>
        /// Suggests a spreadsheet file to test or extract against.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnTemplateFileChanged(object a, RoutedEventArgs c)
        {
            try
            {
                _viewModel.BrowseSpreadsheetFile();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error updating spreadsheet.", this);
            }
        }

        #endregion TemplateFile

        #region Table style

        /// <summary>
        /// Lets the user pick a table style at the command line.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnTableStyleClick(object a, RoutedEventArgs c)
        {
            try
            {
                // The dialog is hidden while the command line is in use so the user can interact
                // with the AutoCAD editor. Showing it again is left to the helper.
                ControlsHelpers.toggleAutocadAndExecute(this, new Action(SetTableStyleFromCmdLine));
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error selecting a table style.", this);
            }
        }

        #endregion Table style

        #region Run Data Extraction

        /// <summary>
        /// Called after the user presses the ok button. Validates input, then creates the tables.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnCreateTablesClick(object a, RoutedEventArgs c)
        {
            try
            {

                // This checks the text box itself, not the view model, so a path typed by hand
                // counts as selected.
                if (string.IsNullOrWhiteSpace(this.txtTemplateFile.Text) == true)
                {
                    Common.ShowMessage("Please select a template file.", true);
                    return;
                }

                if (_viewModel.CanCreateTables == true)
                {
                    // The dialog closes only when Testing reports success. On failure it stays
                    // open so the user can fix the input.
                    if (_viewModel.Export(this, true) == true)
                    {
                        this.Close();
                    }
                }
                else
                {
                    // CanCreateTables being false is reported as a licensing problem, so this
                    // message assumes licensing is its only cause.
                    Common.ShowMessage("Licensing issue: Please check the licensing settings under the Help/Change Licensing command.", true);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error doing extraction.", this);
            }
        }

        /// <summary>
        /// Close the dialog
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        private void OnCancelClick(object a, RoutedEventArgs c)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error closing dialog box.", this);
            }
        }



        #endregion Run Data Extraction


        #endregion Event Handlers
    }
}

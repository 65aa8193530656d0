/*
 * Lets the user pick a data wizard table in an AutoCAD drawing and a template file, then runs the
 * view model's update command on that table and closes. The constructor registers the window as
 * the static instance, creates and initializes a ViewModelMain as DataContext, and fills the table
 * and template fields from the table passed in. Size and position are restored from UserSettings
 * on load and saved on closing, together with the wizard settings, which also go into the drawing
 * database. The template box may hold the Resources.TableTemplateUsed marker, meaning the template
 * comes from settings stored for the table.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Wpf.Shared;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for UpdateTableWindow.xaml
    /// </summary>
    public partial class UpdateTableWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Assigned by each constructor, so it refers to the most recently constructed window.
        /// </summary>
        private static UpdateTableWindow UpdateTableWindowInstance;


        #region Private Fields

        /// <summary>
        /// Stays ObjectId.Null until EnsureTableIsUp2Date receives a non-null table;
        /// btnProcess_Click passes it to UpdateTableCommand.
        /// </summary>
        internal ObjectId TableId = ObjectId.Null;
        /// <summary>
        /// Needed for the database, transactions and table selection; EnsureTableIsUp2Date reads it
        /// through Document.
        /// </summary>
        private readonly Document _document;

        #endregion


        /// <summary>
        /// Gets or sets the current instance of the window.
        /// </summary>
        internal static UpdateTableWindow Instance
        {
            get { return UpdateTableWindowInstance; }
            set { UpdateTableWindowInstance = value; }
        }

        /// <summary>
        /// Valid only after the constructor sets DataContext; any other DataContext makes this cast
        /// throw.
        /// </summary>
        private ViewModelMain ViewModel
        {
            get { return (ViewModelMain)DataContext; }
        }

        /// <summary>
        /// Gets the document.
        /// </summary>
        /// <value>The document.</value>
        public Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Sets a value indicating whether this <see cref="UpdateTableWindow"/> is ready.
        /// </summary>
        /// <value><c>true</c> if ready; otherwise, <c>false</c>.</value>
        public bool Ready
        {
            // Write-only; forwards straight to the view model.
            set { ViewModel.Ready = value; }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateTableWindow"/> class.
        /// </summary>
        public UpdateTableWindow(Document document, DWDBObject table)
        {
            // Set before InitializeComponent, so the static reference exists even if a later step
            // throws.
            Instance = this;
            InitializeComponent();
            // DataContext must be set here, before any use of ViewModel, or the cast in the
            // ViewModel property fails.
            DataContext = new ViewModelMain();
            ViewModel.Initialize();
            
            // Must be assigned before EnsureTableIsUp2Date, which starts a transaction on
            // Document.
            _document = document;

            // A null table leaves the table and template boxes as they are.
            EnsureTableIsUp2Date(table);

            // This registers a Help binding on this window instance only.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (a, e) => Help()));
        }


        #region Save And Restore Window Position

        /// <summary>
        /// Bounds are checked only with a single screen: with a working area 1920 wide, a saved
        /// Left of 2500 is off-screen, and a Left of -900 with Width 800 ends at -100; either
        /// resets to 200,200 and skips the saved size. A saved pair of zeros counts as never saved,
        /// so the XAML defaults stay. Errors are swallowed.
        /// </summary>
        private void LoadPosition()
        {
            try
            {
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // Verify that the location is available on one of the currently attached screens
                    // This will make sure nothing gets cut off the visible region if a screen is removed
                    if (Screen.AllScreens.Length == 1)
                    {
                        if (Screen.PrimaryScreen != null &&
                           (UserSettings.Default.UpdateWindowLeft > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.Default.UpdateWindowLeft + UserSettings.Default.UpdateWindowWidth < 0))
                        {
                            Left = 200;
                            Top = 200;
                            return;
                        }
                    }

                    if (UserSettings.Default.UpdateWindowLeft != 0 || UserSettings.Default.UpdateWindowTop != 0)
                    {
                        Left = UserSettings.Default.UpdateWindowLeft;
                        Top = UserSettings.Default.UpdateWindowTop;
                    }

                    if (UserSettings.Default.UpdateWindowWidth != 0 || UserSettings.Default.UpdateWindowHeight != 0)
                    {
                        Width = UserSettings.Default.UpdateWindowWidth;
                        Height = UserSettings.Default.UpdateWindowHeight;
                    }
                }
                else
                {
                    Left = 200;
                    Top = 200;
                }
            }
            catch { /* * */ }
        }

        /// <summary>
        /// Writes the wizard settings to the drawing database first, then to user settings. A
        /// failure at any step silently skips the rest, including Save().
        /// </summary>
        private void SavePosition()
        {
            try
            {
                DataWizard.SaveSettings(Document.Database, ViewModel.DataWizardSettings);

                UserSettings.Default.DataWizardSettings = ViewModel.DataWizardSettings;

                // Only the normal state is recorded, so maximized or minimized bounds never
                // replace the restore size.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Default.UpdateWindowLeft = Left;
                    UserSettings.Default.UpdateWindowTop = Top;
                    UserSettings.Default.UpdateWindowWidth = Width;
                    UserSettings.Default.UpdateWindowHeight = Height;
                }

                UserSettings.Default.Save();
            }
            catch
            { /* * */ }
        }

        #endregion
        #endregion


        #region Command Functions

        /// <summary>
        /// Help Function
        /// </summary>
        private void Help()
        {
            UserGuideFunctions.ShowUserGuide(Common.UserGuidePath, new WindowWrapper(this));
        }

        private void ShowOptionsWindow()
        {
            try
            {
                // Modal and owned by this window, so it stays on top and blocks input here until
                // closed.
                var options = new OptionsWindow { Owner = this };
                options.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "ShowOptionsWindow");
            }
        }

        #endregion //Command Functions


        #region Event Handlers

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptionsWindow();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "SettingsButton_Click");
            }
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadPosition();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Window_Loaded");
            }
        }

        /// <summary>
        /// Opens the sender's context menu directly below the button; senders of another type, or
        /// without a menu, are ignored.
        /// </summary>
        private void tsmMain_Click(object sender, EventArgs e)
        {
            var control = sender as TELBEZO.Wpf.Shared.Views.UserControls.ToolStripButton;
            if (control != null && control.ContextMenu != null)
            {
                control.ContextMenu.IsEnabled = true;
                control.ContextMenu.PlacementTarget = control;
                control.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                control.ContextMenu.IsOpen = true;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Closing fires before Closed, so the settings are read from the view model before
                // Window_Closed disposes it.
                SavePosition();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "Window_Closing");
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                ViewModel.Dispose();
            }
            catch { /* * */}
        }

        private void QuitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "CloseButton_Click");
            }
        }

        private void tsbCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only raises the view model's flag; the window stays open.
                ViewModel.CancelRequested = true;
            }
            catch
            { /* * */ }
        }

        private void btnSelectTemplateFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty result, such as a cancelled dialog, leaves the current template text in
                // place.
                var fullPath = ViewModel.GetTemplateFileName();

                if (!string.IsNullOrEmpty(fullPath))
                {
                    txtTemplateFile.Text = fullPath;
                }
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "btnSelectTemplateFile_Click");
            }
        }

        private void btnSelectTable_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selection runs inside ControlsHelpers.EbcStart with this window passed in.
                ControlsHelpers.EbcStart(this, () =>
                {
                    var table = DataWizard.SelectDataWizardTable(Document);
                    // A null selection leaves the previous table and TableId unchanged.
                    EnsureTableIsUp2Date(table);
                });
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "btnSelectTable_Click");
            }
        }

        /// <summary>
        /// Updates the table name and TableId, then looks up stored settings only when the template
        /// box is blank or shows the marker, so a path the user chose is never replaced. Example:
        /// table A has stored settings, so the box shows the marker; selecting table B without them
        /// clears the box, so A's marker does not carry over.
        /// </summary>
        private void EnsureTableIsUp2Date(DWDBObject dataWizardTable)
        {
            if (dataWizardTable != null)
            {
                txtTable.Text = dataWizardTable.TableName;
                TableId = dataWizardTable.ObjectId;

                if (string.IsNullOrWhiteSpace(txtTemplateFile.Text) ||
                    txtTemplateFile.Text.Equals(Properties.Resources.TableTemplateUsed))
                {
                    using (var tr = Document.TransactionManager.StartTransaction())
                    {
                        var dataWizardSettings = DataWizard.GetDataWizardSettingsByTableId(dataWizardTable.ObjectId, Document.Database, tr);

                        if (dataWizardSettings != null)
                        {
                            // The real path goes to the view model; the box only shows the marker
                            // text.
                            ViewModel.SetTemplateFilePath(dataWizardSettings);

                            txtTemplateFile.Text = Properties.Resources.TableTemplateUsed;
                        }
                        else if (string.Equals(txtTemplateFile.Text, Properties.Resources.TableTemplateUsed))
                        {
                            txtTemplateFile.Text = string.Empty;
                        }
                        // Ends the lookup transaction; nothing is written to the database in this
                        // method.
                        tr.Commit();
                    }
                }
            }
        }

        private void btnProcess_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the texts are checked, so the marker counts as a valid template and TableId
                // itself is not tested.
                if (!string.IsNullOrWhiteSpace(txtTable.Text) &&
                    !string.IsNullOrWhiteSpace(txtTemplateFile.Text))
                {
                    // If Execute throws, Close is skipped and the window stays open while the
                    // error is shown.
                    ViewModel.UpdateTableCommand.Execute(TableId);
                    Close();
                }
                else
                {
                    // Shown when either box is blank; the window stays open.
                    Common.ShowInvalidDBSelected("Please select a database and a template file first.", true);
                }
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "btnProcess_Click");
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex, "btnCancel_Click");
            }
        }

        #endregion

        #region IAutoCADAddinWindow

        /// <summary>
        /// Show the window
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            // Explicit interface member that forwards to the WPF modeless Show.
            Show();
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <returns></returns>
        bool? IAutoCADAddinWindow.ShowDialog()
        {
            // Returns the WPF dialog result unchanged.
            return ShowDialog();
        }

        /// <summary>
        /// Gets or sets the state of the window.
        /// </summary>
        /// <value>The state of the window.</value>
        WindowState IAutoCADAddinWindow.WindowState
        {
            // Maps the interface property straight onto the WPF WindowState.
            get { return WindowState; }
            set { WindowState = value; }
        }

        #endregion

    }
}

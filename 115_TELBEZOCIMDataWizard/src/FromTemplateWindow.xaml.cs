/*
 * A WPF window hosted in AutoCAD lets the user pick a table template and a spreadsheet, then
 * create or update tables in the drawing passed to its constructor. All real work goes through a
 * ViewModelMain set as its DataContext. On load it restores view-model settings and window
 * placement from UserSettings.Current. On closing it writes settings to the drawing's database and
 * to the user settings, and once closed it disposes the view model. Button and toolbar handlers
 * forward to the view model and report exceptions through the launch command's ExceptionHandler.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using SystemParameters = System.Windows.SystemParameters;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for FromTemplateWindow.xaml
    /// </summary>
    public partial class FromTemplateWindow : Window, IAutoCADAddinWindow
    {
        /// <summary>
        /// Backing field for Instance; each constructor call overwrites it with the newest window.
        /// </summary>
        private static FromTemplateWindow g_window;

        /// <summary>
        /// Drawing this window works on; used to store settings in its Database and to read a table
        /// style from it.
        /// </summary>
        private readonly Document g_document;

        internal static FromTemplateWindow Instance
        {
            get { return g_window; }
            set { g_window = value; }
        }

        public Document Document
        {
            get { return g_document; }
        }

        /// <summary>
        /// Write-only pass-through to the view model; like the other handlers it casts DataContext,
        /// so it needs the constructor to have run.
        /// </summary>
        public bool Ready
        {
            set
            {
                ((ViewModelMain)DataContext).Ready = value;
            }
        }

        /// <summary>
        /// Instance is set before InitializeComponent, and DataContext is created and initialized
        /// before g_document is assigned, so anything reached from Initialize that reads this
        /// window's Document sees null.
        /// </summary>
        public FromTemplateWindow(Document document)
        {
            Instance = this;
            InitializeComponent();
            DataContext = new ViewModelMain();
            ((ViewModelMain)DataContext).Initialize();
            g_document = document;

            // The Help binding is registered on this window only, so it goes away with it. The
            // handler captures this instance.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help,
                new ExecutedRoutedEventHandler((a,c)=>this.Help())));
        }

        /// <summary>
        /// Pushes the saved wizard settings into the view model, then restores placement. Any
        /// exception is swallowed, so settings may be only partly applied.
        /// </summary>
        private void ApplyUserSettings()
        {
            try
            {
                ((ViewModelMain)DataContext).SetSettings(
                    DataWizard.ConvertSettings(UserSettings.Current.DataWizardSettings));
                if (UserSettings.Current.RememberLastWindowSizeAndPosition)
                {
                    // On a single screen, a saved position that is off the primary working area
                    // resets the window to 200,200 and returns, which also skips restoring the
                    // size. For example, with a working width of 1920, Left 2500 is reset, and so
                    // is Left -900 with Width 800 because its right edge is at -100.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 &&
                        System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        if (UserSettings.Current.FromTemplateWindowLeft >
                            System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.Current.FromTemplateWindowLeft + UserSettings.Current.FromTemplateWindowWidth < 0)
                        {
                            Left = 200;
                            Top = 200;
                            return;
                        }
                    }

                    // A stored 0,0 is treated as never saved, so the XAML default position is
                    // kept.
                    if (UserSettings.Current.FromTemplateWindowLeft != 0 ||
                        UserSettings.Current.FromTemplateWindowTop != 0)
                    {
                        this.Left = UserSettings.Current.FromTemplateWindowLeft;
                        this.Top = UserSettings.Current.FromTemplateWindowTop;
                    }

                    // Size likewise is only applied when at least one dimension is non-zero.
                    if (UserSettings.Current.FromTemplateWindowWidth != 0 ||
                        UserSettings.Current.FromTemplateWindowHeight != 0)
                    {
                        this.Width = UserSettings.Current.FromTemplateWindowWidth;
                        this.Height = UserSettings.Current.FromTemplateWindowHeight;
                    }
                }
                else
                {
                    Left = 200;
                    Top = 200;
                }
            }
            catch { }
        }

        /// <summary>
        /// Settings are written to the drawing's database first. If that throws, the empty catch
        /// also skips the user-settings save below.
        /// </summary>
        private void SaveUserSettings()
        {
            try
            {
                DataWizard.SaveSettings(Document.Database, ((ViewModelMain) DataContext).GetSettings());
                UserSettings.Current.DataWizardSettings = ((ViewModelMain) DataContext).GetSettings();

                // Bounds are stored only in the Normal state, so the size of a maximized or
                // minimized window is never remembered.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.Current.FromTemplateWindowLeft = this.Left;
                    UserSettings.Current.FromTemplateWindowTop = this.Top;
                    UserSettings.Current.FromTemplateWindowWidth = this.Width;
                    UserSettings.Current.FromTemplateWindowHeight = this.Height;
                }

                UserSettings.Current.SaveSettings();
            }
            catch { }
        }

        /// <summary>
        /// The user guide is shown with this window, wrapped, as its owner.
        /// </summary>
        private void Help()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.fnGetCurrentUserGuideFileLocation(), new WindowWrapper(this));
        }

        /// <summary>
        /// Opens the options dialog modally, owned by this window, and reports its own errors.
        /// </summary>
        private void ShowOptionsWindow()
        {
            try
            {
                var optionsWindow = new OptionsWindow();
                optionsWindow.Owner = this;
                optionsWindow.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in OptionsWindow()");
            }
        }
        /// <summary>
        /// The explicit interface members below simply forward to the matching Window members.
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return WindowState; }
            set { WindowState = value; }
        }

        /// <summary>
        /// Placement is restored on Loaded rather than in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplyUserSettings();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Window_Loaded");
            }
        }

        /// <summary>
        /// Opens the sender's context menu directly below it. Senders that are not a
        /// ToolStripButton, or that have no menu, are ignored.
        /// </summary>
        private void tsmMain_Click(object sender, System.EventArgs e)
        {
            var toolStripButton = sender as Wpf.Shared.Views.UserControls.ToolStripButton;
            if (toolStripButton != null)
            {
                if (toolStripButton.ContextMenu != null)
                {
                    toolStripButton.ContextMenu.IsEnabled = true;
                    toolStripButton.ContextMenu.PlacementTarget = toolStripButton;
                    toolStripButton.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    toolStripButton.ContextMenu.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Runs before the window is gone, so Left, Top, Width and Height still hold the values
        /// being saved.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                SaveUserSettings();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Window_Closing");
            }
        }

        /// <summary>
        /// The view model is disposed only after closing, once SaveUserSettings has read from it;
        /// any error is ignored.
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            try
            {
                ((MainAddInViewModelBase)DataContext).Dispose();
            }
            catch { }
        }

        private void tsslSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowOptionsWindow();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in tsslSettings_Click");
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Close_Click");
            }
        }

        /// <summary>
        /// Only raises the view model's CancelRequested flag; nothing here stops work or closes the
        /// window.
        /// </summary>
        private void tsbCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((AddInViewModelBase)DataContext).CancelRequested = true;
            }
            catch { }
        }

        /// <summary>
        /// A null or empty result leaves txtTemplateFile unchanged. That text box is what
        /// Button_Click_1 checks before creating tables.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string template = ((ViewModelMain) DataContext).SelectTemplateFile();
                if (!string.IsNullOrEmpty(template))
                {
                    txtTemplateFile.Text = template;
                }
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Button_Click");
            }
        }

        /// <summary>
        /// The spreadsheet choice is kept entirely by the view model; nothing is written to this
        /// window.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelMain) DataContext).SelectSpreadSheetFile();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Button_Click_2");
            }
        }

        /// <summary>
        /// Shows a dropdown whose action is SetTableStyleFromDrawing.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            try
            {
                ControlsHelpers.ShowDropdown(this, SetTableStyleFromDrawing);
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Button_Click_3");
            }
        }

        /// <summary>
        /// A blank style from the drawing is ignored, so the current TableStyle is kept.
        /// </summary>
        private void SetTableStyleFromDrawing()
        {
            var drawingTableStyle = DataWizard.GetTableStyle(Document);
            if (!string.IsNullOrWhiteSpace(drawingTableStyle))
            {
                ((ViewModelMain)DataContext).TableStyle = drawingTableStyle;
            }
        }

        /// <summary>
        /// Checks run in order: a non-blank template path, then the CanCreateTables license flag,
        /// then CreateOrUpdateTables. The window closes only when that call returns true, and
        /// closing triggers the settings save in Window_Closing.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtTemplateFile.Text))
                {
                    Common.ShowError("Please select a table template", true);
                    return;
                }
                else if (((ViewModelMain)DataContext).CanCreateTables)
                {
                    if (((ViewModelMain)DataContext).CreateOrUpdateTables(this, true))
                        this.Close();
                }
                else
                {
                    Common.ShowError(
                        "Megatable creation/updating is currently disabled because you do not have a TELBEZO Data Wizard 64 or Data Wizard Enterprise license.",
                        true);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in Button_Click_1");
            }
        }

        /// <summary>
        /// Behaves the same as Close_Click; closing goes through Window_Closing, so settings are
        /// saved here as well.
        /// </summary>
        private void tsbClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.LaunchTELBEZODataWizardCommand.ExceptionHandler.Show(ex, "Error in tsbClose_Click");
            }
        }
    }
}

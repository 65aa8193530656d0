/*
 * The replace window's code-behind restores the add-text combo's saved selection from user
 * settings and closes the window when its view model raises Closed.
 */
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.Util.DebugTools;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    using SpreadsheetGear;
    using ViewModels;
    using Wpf.Shared;
    using Wpf.Shared.ViewModels;
    using Wpf.Shared.Views.Windows;

    /// <summary>
    /// Interaction logic for ReplaceWindow.xaml
    /// </summary>
    public partial class ReplaceWindow : Window
    {
        public ReplaceWindow()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the combo exists, and the saved number is
            // used directly as the selected index.
            AddTextCombo.SelectedIndex = Settings.UserSettings.Instance().CmbAddTextCombo;
            ViewModel.Closed += (a, e) => Close();
        }

        ReplaceViewModel ViewModel => (ReplaceViewModel)this.DataContext;
    }
}

/*
 * The options window's code-behind stores the newest window in the static Instance and closes the
 * window whenever its view model raises Closed.
 */
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.Wpf.Shared.Views.Windows;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    using ViewModels.Windows;
    using TELBEZO.Products.Data;
    using System.Windows.Threading;

    public partial class OptionsWindow : Window
    {
        internal static OptionsWindow Instance { get; private set; }

        public OptionsWindow()
        {
            Instance = this;
            InitializeComponent();
            ViewModel.Closed += (a, e) => Close();
        }

        /// <summary>
        /// The constructor subscribes through this cast, so DataContext must already be an
        /// OptionsViewModel once InitializeComponent returns.
        /// </summary>
        OptionsViewModel ViewModel => (OptionsViewModel)this.DataContext;
    }
}

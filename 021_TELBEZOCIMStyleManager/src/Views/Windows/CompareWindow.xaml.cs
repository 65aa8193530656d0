/*
 * Code-behind for a WPF comparison window that exposes its latest instance and closes itself when
 * its view model raises Closed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    public partial class CompareWindow : Window
    {
        internal static CompareWindow? Instance { get; private set; }
        private CompareViewModel ViewModel => (CompareViewModel)DataContext;

        public CompareWindow()
        {
            Instance = this;
            InitializeComponent();
            
            // Relies on InitializeComponent having set DataContext to a CompareViewModel;
            // otherwise this cast fails.
            ViewModel.Closed += (sender, args) => this.Close();
        }
    }
}

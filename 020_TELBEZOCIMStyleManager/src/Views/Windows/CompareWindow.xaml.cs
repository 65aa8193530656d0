/*
 * Sets up a WPF comparison window that registers itself as the static instance when it is
 * constructed. It then closes itself when its view model raises Closed. The view model is read
 * from DataContext, which must already hold a CompareViewModel once InitializeComponent returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;

namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    /// <summary>
    /// Interaction logic for CompareWindow.xaml
    /// </summary>
    public partial class CompareWindow : Window
    {
        private static CompareWindow _instance;

        internal static CompareWindow Instance
        {
            get { return _instance; }
            private set { _instance = value; }
        }

        private CompareViewModel _viewModel
        {
            // A direct cast, so a DataContext of another type throws, and a null DataContext makes
            // the subscription in the constructor fail.
            get { return (CompareViewModel)this.DataContext; }
        }

        public CompareWindow()
        {
            _instance = this;
            InitializeComponent();
            // Subscribing here lets the view model close the window without holding a reference to
            // it.
            _viewModel.Closed += new EventHandler(HandleClosedEvent);
        }

        private void HandleClosedEvent(object sender, EventArgs e)
        {
            Close();
        }
    }
}

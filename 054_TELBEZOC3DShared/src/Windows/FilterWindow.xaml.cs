/*
 * Modal dialog for editing filter settings through a FilterViewModel. The static ShowDialog opens
 * the window and returns the view model's Settings only when OK was pressed. The newest window is
 * published through a static Instance, so other code can reach it and its view model while it is
 * open. The view model is disposed when the window closes.
 */
using System.Windows;
using System.Windows.Controls;


using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.C3D.Shared.Classes;

namespace TELBEZO.C3D.Shared.Windows
{
    /// <summary>
    /// Interaction logic for FilterWindow.xaml
    /// </summary>
    public partial class FilterWindow : Window
    {
        internal FilterViewModel _viewModel;

        // The current window and its view model, under the names the providers call them by.
        internal static FilterWindow GetCurrent() => Instance;
        internal FilterViewModel Context => _viewModel;

        internal static FilterWindow Instance
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FilterWindow(FilterViewModel vm)
        {
            // Set before InitializeComponent, so Instance already points at this window while the
            // XAML loads; it is not reset on close and keeps referring to the last window opened.
            Instance = this;
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            _viewModel = vm;
            this.DataContext = vm;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ShowDialog(FilterViewModel vm, out FilterSettings newFilter)
        {
            var window = new FilterWindow(vm);
            bool? result = window.ShowDialog();

            if (result == true)
            {
                // Read after Window_Closed has disposed the view model, so Settings must stay
                // readable after disposal.
                newFilter = vm.Settings;
                return true;
            }
            else
            {
                newFilter = null;
                return false;
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Window_Closed(object sender, System.EventArgs e)
        {
            // Runs on every close, whether by OK, Cancel or the close box, so a view model cannot
            // serve a second window.
            _viewModel.Dispose();
        }
    }
}

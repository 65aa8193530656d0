/*
 * Modal dialog for filter text: ShowDialog builds the window around a FilterDetailViewModel, runs
 * it, and hands back the view model's FilterText only when the dialog is accepted. The constructor
 * is private, so code outside the class opens the window only through the static ShowDialog. The
 * icon is chosen from the host application's display name, and a failure there goes to the
 * add-in's exception handler without stopping the window from opening.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using TELBEZO.C3D.Shared.ViewModels.Windows;

namespace TELBEZO.C3D.Shared.Windows
{
    /// <summary>
    /// Interaction logic for FilterDetailWindow.xaml
    /// </summary>
    public partial class FilterDetailWindow : Window
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private FilterDetailWindow(FilterDetailViewModel filterDetailViewModel)
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            FilterDetailViewModel = filterDetailViewModel;
            DataContext = FilterDetailViewModel;
            // Must come after the view model is assigned, because SetWindowIcon reads the add-in
            // through FilterDetailViewModel.
            SetWindowIcon();
        }

        internal FilterDetailViewModel FilterDetailViewModel { get; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ShowDialog(FilterDetailViewModel viewModel, out string filterCreated)
        {
            var window = new FilterDetailWindow(viewModel);
            bool? result = window.ShowDialog();

            // Any result other than true, such as closing without OK, yields null and false.
            if (result == true)
            {
                filterCreated = viewModel.FilterText;
                return true;
            }
            else
            {
                filterCreated = null;
                return false;
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetWindowIcon()
        {
            try
            {
                string themeColor = "ComputeTheme";

                string thisAppProductName =
                    FilterDetailViewModel.CivilAddIn.Environment.ApplicationDisplayName;

                // A display name that matches none of the three strings leaves the window's
                // default icon in place.
                if (thisAppProductName == "Civil 3D")
                {
                    var uri = new Uri($"pack://application:,,,/{themeColor};component/Assets/CivilHydraulics32-light.png", UriKind.RelativeOrAbsolute);
                    this.Icon = BitmapFrame.Create(uri);

                }
                else if (thisAppProductName == "Autodesk Vehicle Tracking 2023 or later")
                {
                    var uri = new Uri($"pack://application:,,,/{themeColor};component/Assets/civil3d_32-light.png", UriKind.RelativeOrAbsolute);
                    this.Icon = BitmapFrame.Create(uri);
                }
                else if (thisAppProductName == "AutoCAD")
                {
                    var uri = new Uri($"pack://application:,,,/{themeColor};component/Assets/acad32-light.png", UriKind.RelativeOrAbsolute);
                    this.Icon = BitmapFrame.Create(uri);
                }
            }
            catch (Exception e)
            {
                // A pack URI or image that cannot be loaded ends here, and the window still opens
                // without the icon.
                FilterDetailViewModel.CivilAddIn.ExceptionHandler.Show(e,
                    "Create filter");
            }
        }


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // On a modal window, setting DialogResult to true makes ShowDialog return true.
            this.DialogResult = true;
            this.Close();
        }
    }
}

/*
 * A fixed-size dialog, centred on screen, whose controls bind to the perpendicular grade-existing
 * view model it is given. OK and Cancel only set DialogResult and close the window. Any exception
 * they raise goes to the add-in's exception handler along with a resource-table message.
 */
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    public partial class PerpendicularGradeExistingSettingsWindow : Window
    {
        #region Member Data

        private readonly PerpendicularGradeExistingViewModel _viewModel;

        #endregion Member Data

        #region Constructors

        internal PerpendicularGradeExistingSettingsWindow(PerpendicularGradeExistingViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            // Setting DataContext lets the XAML bindings read and write the view model's
            // properties.
            DataContext = _viewModel;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        #endregion Constructors

        #region Methods

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // On a window opened with ShowDialog, this makes ShowDialog return false. On a
                // window opened with Show, setting DialogResult throws InvalidOperationException,
                // which the catch below reports.
                DialogResult = false;
                Close();
            }
            catch (System.Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x3D96), null);
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (System.Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, ResourceStrings.Get(0x3DB8), null);
            }
        }

        #endregion Methods
    }
}

/*
 * Shows a modal filter dialog whose group box hosts a FilterControl bound to the same
 * FilterViewModel as the window. OK writes the view model's settings and filter object types
 * through FilterObjectUpdater, then closes with a true dialog result, while Cancel closes with
 * false. Errors in either handler go to the add-in's exception handler rather than propagating.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using System;
    using System.Windows;

    using TELBEZO.C3D.Shared;
    using TELBEZO.C3D.Shared.UserControls;
    using TELBEZO.C3D.Shared.ViewModels.Windows;
    using TELBEZO.Wpf.Shared;

    /// <summary>
    /// Interaction logic for FilterWindow.xaml
    /// </summary>
    public partial class FilterWindow
    {
        private readonly FilterViewModel viewModel;

        internal FilterWindow(FilterViewModel viewModel)
        {
            this.InitializeComponent();

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            this.viewModel = viewModel;
            this.DataContext = this.viewModel;
            var filterControl = new FilterControl { DataContext = this.viewModel };
            this.gbFilterControl.Content = filterControl;
            
            // Once the window has first rendered, its measured size becomes the minimum height,
            // maximum height and minimum width, so afterwards the window can only grow wider.
            this.ContentRendered += (c, e) =>
            {
                this.MinHeight = this.ActualHeight;
                this.MaxHeight = this.ActualHeight;
                this.MinWidth = this.ActualWidth;
            };
        }
        
        private void Cancel(object c, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception exc)
            {
                var _ = Commands.ThisAddIn;
                _.ExceptionHandler.Show(exc, "Error in TELBEZO.CIM.AutoGrader.FilterWindowView.Cancel.");
            }
        }

        private void OK(object c, RoutedEventArgs e)
        {
            try
            {
                new FilterObjectUpdater().UpdateFilterObjects(
                    this.viewModel.Settings,
                    this.viewModel.FilterObjectTypes);

                // The result is set only after the update succeeds, so if the update throws, the
                // dialog stays open.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception exc)
            {
                var _ = Commands.ThisAddIn;
                _.ExceptionHandler.Show(exc, "Error in TELBEZO.CIM.AutoGrader.FilterWindowView.OK.");
            }
        }
    }
}

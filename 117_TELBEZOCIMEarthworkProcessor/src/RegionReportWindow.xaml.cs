/*
 * Shows a modal grid of region reports taken from a view model, optionally grouped by one property
 * and optionally allowing row deletion. The constructor picks a parent window from MainWindow.Root
 * or else RegionCreationWindow.Root, keeps it in a static field, and centres itself over that
 * parent when the parent is in the normal state. The public ShowDialog overloads build the window
 * and pass it to a private ShowDialog, which assigns the owner. When that parent is active, it
 * also minimises the parent and runs the dialog inside an AutoCAD editor user interaction with the
 * document locked. Clicking a row header sets the view model's selected report, and closing clears
 * the implied selection in the drawing.
 */
namespace TELBEZO.CIM.EarthworkProcessor
{
    using System.Collections;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Autodesk.AutoCAD.DatabaseServices;
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using TELBEZO.CIM.EarthworkProcessor.ViewModels;

    /// <summary>
    /// Interaction logic for RegionReportWindow.xaml
    /// </summary>
    public partial class RegionReportWindow : Window
    {
        private readonly RegionReportViewModel regionReportViewModel;
        private static Window mainWindow;

        private RegionReportWindow(RegionReportViewModel viewModel, bool groupRegions = true, string groupBy = "SetName", bool canUserDeleteRow = false)
        {
            this.InitializeComponent();

            this.DataContext = this.regionReportViewModel = viewModel;

            // The static field is only overwritten when one of the roots is non-null, so otherwise
            // it keeps the parent from an earlier dialog.
            if (MainWindow.Root != null)
            {
                RegionReportWindow.mainWindow = MainWindow.Root;
            }
            else if (RegionCreationWindow.Root != null)
            {
                RegionReportWindow.mainWindow = RegionCreationWindow.Root;
            }

            if (RegionReportWindow.mainWindow != null && RegionReportWindow.mainWindow.WindowState == WindowState.Normal)
            {

                var parentWindowWidth = RegionReportWindow.mainWindow.Width;
                var parentWindowHeight = RegionReportWindow.mainWindow.Height;

                // Centres horizontally over the parent, e.g. parent Left 100, Width 800 and this
                // Width 400 give 100 + (400 - 200) = 300; top is computed the same way.
                var left = RegionReportWindow.mainWindow.Left + (parentWindowWidth / 2 - this.Width / 2);
                var top = RegionReportWindow.mainWindow.Top + (parentWindowHeight / 2 - this.Height / 2);

                this.Left = left;
                this.Top = top;
            }
            else
            {
                // Take the default startup position. Either parents are minimised or main window is not attached
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            if (groupRegions)
            {
                // Grouping wraps the same collection in a view keyed by the property named in
                // groupBy, "SetName" unless a caller passes another name.
                var collectionView = new ListCollectionView(this.RegionReportViewModel.RegionsReports);
                collectionView.GroupDescriptions.Add(new PropertyGroupDescription(groupBy));
                this.reportDataGrid.ItemsSource = (IEnumerable)collectionView;
            }
            else
            {
                this.reportDataGrid.ItemsSource = (IEnumerable)this.RegionReportViewModel.RegionsReports;
            }

            // The early return skips relabelling the close button, so in deletion mode it keeps
            // its XAML content alongside the now visible OK button.
            if (canUserDeleteRow)
            {
                this.reportDataGrid.CanUserDeleteRows = true;
                this.btnOK.Visibility = Visibility.Visible;
                return;
            }

            this.btnClose.Content = "Close";
        }

        /// <summary>
        /// Uses grouping by SetName without deletion and discards the dialog result.
        /// </summary>
        internal static void ShowDialog(RegionReportViewModel viewModel)
        {
            ShowDialog(new RegionReportWindow(viewModel, true, "SetName"));
        }

        internal static bool? ShowDialog(RegionReportViewModel viewModel, bool groupRegions, string groupBy, bool canUserDeleteRow)
        {
            return ShowDialog(new RegionReportWindow(viewModel, groupRegions, groupBy, canUserDeleteRow));
        }

        private static bool? ShowDialog(RegionReportWindow window)
        {
            bool? result = false;

            Common.SetOwnerWindow<RegionReportWindow>(window);

            // Workaround to set focus back on window when user has another window open and this window is owned
            if (RegionReportWindow.mainWindow != null && RegionReportWindow.mainWindow.IsActive)
            {
                // The parent is minimised and focus given to the drawing view before the dialog
                // opens; editor.End runs only after the document lock is released, and the parent
                // is not restored here.
                using (var editor = EarthworkProcessor.GetDocument().Editor.StartUserInteraction(RegionReportWindow.mainWindow))
                {
                    using (EarthworkProcessor.GetDocument().LockDocument())
                    {
                        Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                        RegionReportWindow.mainWindow.WindowState = WindowState.Minimized;

                        result = window.ShowDialog();
                    }

                    editor.End();
                }
            }
            else
            {
                result = window.ShowDialog();
            }

            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1721:EquivalentPropertyNames",
            Justification = "Readability.")]
        internal RegionReportViewModel RegionReportViewModel => this.regionReportViewModel;

        private void DataGridRowClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Find row header control
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                // Walks up the visual tree from the clicked element; clicks outside any row header
                // reach null and return without changing the selection.
                while ((dep != null) && !(dep is DataGridRowHeader))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                if (dep == null)
                {
                    return;
                }

                if (dep is DataGridRowHeader)
                {
                    var header = dep as DataGridRowHeader;
                    // The as cast yields null when the header's data is not a RegionReport, which
                    // clears the selected report.
                    this.RegionReportViewModel.SelectedRegionReport = header.DataContext as RegionReport;
                }
            }
            catch
            {
            }
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true makes ShowDialog return true for this button.
            this.DialogResult = true;
            this.Close();
        }

        private void ReportDataGrid_Closing(object sender, CancelEventArgs e)
        {
            // Deselect any selected boundaries
            EarthworkProcessor.GetEditor().SetImpliedSelection(new ObjectId[0]);
            // An empty id array clears the implied selection, and the screen refresh removes its
            // highlighting.
            EarthworkProcessor.GetEditor().UpdateScreen();
        }
    }
}

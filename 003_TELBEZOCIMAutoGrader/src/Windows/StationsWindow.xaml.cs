/*
 * Runs a modal WPF dialog whose bindings read and write a station settings view model passed in by
 * the caller. OK and Cancel set the dialog result and close the window, and every handler sends
 * failures to the add-in's shared exception handler. Picking an entry in a list parses its text as
 * a number into the view model's selected station value. The save-increment handler walks the
 * selected parent lines in the station list and finds the ListBox nested inside each line's item.
 * It collects that ListBox's selected numeric stations and gives the view model the whole
 * line-to-stations map in one call.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;

using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Button = System.Windows.Controls.Button;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for StationsWindow.xaml
    /// </summary>
    public partial class StationsWindow : Window
    {
        private readonly StationSettingsViewModel _viewModel;

        /// <summary>
        /// The view model becomes the DataContext only after InitializeComponent has built the XAML
        /// tree, so the bindings are resolved against it from the start.
        /// </summary>
        internal StationsWindow(StationSettingsViewModel viewModel)
        {
            TelemetryScopes.AddFeatureToTelemetryContext();
            InitializeComponent();

            _viewModel = viewModel;
            DataContext = _viewModel;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        #region UI Event Handlers

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // On a window opened with ShowDialog, setting DialogResult closes it and makes
                // ShowDialog return false. On a window shown any other way, WPF throws
                // InvalidOperationException, which the catch block passes to the handler.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// On OK Button Click close the window.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        /// <summary>
        /// Selection List Event
        /// When selecting a station in the list set the selected station value on the view model
        /// </summary>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var systems = sender as ListView;
                if (systems.SelectedItem != null)
                { 
                    // Double.Parse uses the current culture. Item text "2.5" gives 2.5 where the
                    // dot is the decimal separator, and text that is not a number throws
                    // FormatException, which goes to the handler.
                    _viewModel.SelectedStationValue = Double.Parse(systems.SelectedItem.ToString()); 
                }
                
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }

        private void SaveIncrementButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                /// Get the parent lines
                List<ParentLineStationObject> parentLines = new List<ParentLineStationObject>();
                /// Pair the parent line to the stations selected.
                Dictionary<ParentLineStationObject, List<double>> stationPair = new Dictionary<ParentLineStationObject, List<double>>();

                // Every selected parent line gets an entry in the map, even when none of its
                // stations are found.
                foreach (ParentLineStationObject parentLine in stationListView.SelectedItems)
                {
                    List<double> checkedStations = new List<double>();
                    parentLines.Add(parentLine);
                    // ContainerFromItem returns null when no container has been generated for the
                    // item, for example when it is virtualized off screen, and that line is then
                    // paired with an empty list.
                    if (stationListView.ItemContainerGenerator.ContainerFromItem(parentLine) is ListBoxItem item)
                    {
                        if (FindVisualChild<ListBox>(item) is ListBox lbx)
                        {
                            // OfType<double> drops any selected entry that is not a boxed double.
                            foreach (var li in lbx.SelectedItems.OfType<double>())
                            {
                                // Duplicates are skipped, and stations keep the order in which
                                // they were first selected.
                                if (!checkedStations.Contains(li))
                                {
                                    checkedStations.Add(li);
                                }
                            }
                        }
                    }
                    stationPair.Add(parentLine, checkedStations);
                }
                _viewModel.UpdateSelectedStations(stationPair);

            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }

        }

        /// <summary>
        /// Finds the value of a visual child given the dependency object
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            if (obj == null) { return default; }

            // The search is depth-first, and each child's whole subtree is searched before the
            // next sibling. If child 0 holds a ListBox deep inside it and child 1 is itself a
            // ListBox, the one inside child 0 is returned.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is T t) { return t; }

                T childOfChild = FindVisualChild<T>(child);
                if (childOfChild is T res)
                {
                    return res;
                }
            }

            // This is reached when no descendant matches. A null obj also ends with no result,
            // through default.
            return null;
        }
        #endregion

        #region Number validation

        private void NumericTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                var textbox = sender as TextBox;
                // Strips every character except digits, dots, commas and minus signs. For example
                // "1,5m" becomes "1,5", and "-3" stays "-3", so sign and comma separators are kept.
                // Several dots can remain, as in "1.2.3".
                string newText = Regex.Replace(textbox.Text, @"[^0-9.,\-]+", "");
                // The cleaned text is always written back, even when nothing was removed. The
                // result is not checked as a number here.
                textbox.Text = newText;
            }
            catch (Exception ex)
            {
                Commands.AddIn.ExceptionHandler.Show(ex);
            }
        }
        #endregion
    }
}

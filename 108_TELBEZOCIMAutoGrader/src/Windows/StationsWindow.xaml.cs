/*
 * Code-behind for a modal dialog that lets the user pick alignment stations and, for each station,
 * the offsets listed under it, writing the choices into the shared StationSettingsViewModel. The
 * constructor binds the window to that view model, and the list handlers push values into it as
 * the user works. A single selection sets SelectedStationValue, while the offset button gathers
 * every selected station with the offsets picked in its nested list and hands them to
 * CreateModelDictionary. OK and Cancel only set DialogResult, so the caller decides what to do
 * with the view model afterwards. Each handler reports exceptions through Common.ShowException
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Util.WPF;
using System.Windows.Media;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// set alignment stations
    /// </summary>
    public partial class StationsWindow : Window
    {
        #region window data members

        private StationSettingsViewModel _viewModel;

        #endregion

        #region window constructor

        /// <summary>
        /// constructor
        /// </summary>
        internal StationsWindow(StationSettingsViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            // The window works on the caller's own view model instance, so changes made here are
            // visible to the caller after the dialog closes.
            DataContext = _viewModel;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }

        #endregion

        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Assigning DialogResult on a window opened with ShowDialog already closes it, and
                // on a window not shown modally it throws InvalidOperationException, which lands
                // in the catch below.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnCancelClick", null);
            }
        }

        private void btnOKClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "btnOKClick", null);
            }
        }

        private void StationListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ListView listView = (ListView)sender;
                if (listView.SelectedItem != null)
                {
                    // The selected item's text form is parsed with the current culture; text that
                    // is not a number throws FormatException, which is caught and shown, and
                    // SelectedStationValue keeps its old value.
                    _viewModel.SelectedStationValue = double.Parse(listView.SelectedItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "StationListSelectionChanged", null);
            }
        }

        private void BtnOffsetListClick(object sender, RoutedEventArgs e)
        {
            try
            {
                List<ParentLineStationObject> alignStations = new List<ParentLineStationObject>();
                Dictionary<ParentLineStationObject, List<double>> _viewStationOffsetDictionary = new Dictionary<ParentLineStationObject, List<double>>();

                foreach (var item in stationListView.SelectedItems)
                {
                    List<double> offsets = new List<double> { };
                    ParentLineStationObject stationObj = (ParentLineStationObject)item;

                    alignStations.Add(stationObj);

                    // The container is null when the list has not generated one for this station,
                    // for example while it is virtualized out of view; the station is then still
                    // added, with an empty offset list.
                    ListBoxItem offsetLBItems = stationListView.ItemContainerGenerator.ContainerFromItem(stationObj) as ListBoxItem;

                    if (offsetLBItems != null)
                    {
                        // The offsets sit in a ListBox nested inside the station's row, found by
                        // walking the row's visual tree.
                        ListBox lb = GetChildObject<ListBox>(offsetLBItems);
                        if(lb != null)
                        {
                            foreach (double offsetItem in lb.SelectedItems.OfType<double>())
                            {
                                if(!offsets.Contains(offsetItem))// not sure why some lines have multiple offsets listed, this covers that error
                                {
                                    offsets.Add(offsetItem);
                                }
                            }
                        }
                    }

                    _viewStationOffsetDictionary.Add(stationObj, offsets);
                }
                // The view model gets one entry per selected station; with nothing selected it
                // still receives an empty dictionary.
                _viewModel.CreateModelDictionary(_viewStationOffsetDictionary);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnOffsetListClick", null);
            }
        }

        /// <summary>
        /// returns the first visual descendant of the given type
        /// </summary>
        private static T GetChildObject<T>(DependencyObject obj) where T : DependencyObject
        {
            if (obj == null)
                return default(T);

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                // Depth-first search: each child is tested itself before its descendants, and the
                // loop moves to the next sibling only if neither matches, so with children A
                // (containing a ListBox) and B (a ListBox), the one inside A is returned.
                var item = child as T ?? GetChildObject<T>(child);

                if (item != null)
                    return item;
            }

            return default(T);
        }

        private void txtTextChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox filterTB = sender as TextBox;

                // Removes everything but digits, dots, commas and minus signs, so "-12.5ft" becomes
                // "-12.5" and "1,5m" becomes "1,5"; several dots like "1.2.3" survive.
                string str = System.Text.RegularExpressions.Regex.Replace(filterTB.Text, @"[^\d.,\-]+", "");
                // Writing the filtered text back replaces the box contents; when nothing was
                // removed the text stays the same.
                filterTB.Text = str;

            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "txtTextChanged", this);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// A window that will present a given list of items in the style of a CheckboxList for the user to choose from
    /// i.e. Modal list selection
    /// </summary>
    internal partial class CheckboxListWindow : IDisposable
    {
        CheckBoxListWindowViewModel _viewModel;
        bool _okClicked;

        /// <summary>
        /// Open a CheckboxListWindow and return the items selected by the user
        /// </summary>
        /// <typeparam name="T">The return typeof the CheckboxList</typeparam>
        /// <param name="items">The items that will be displayed in the CheckboxList</param>
        /// <param name="checkedItems">Enumeration of check-items</param>
        /// <param name="owner">Window.Owner (optional)</param>
        /// <returns>The values the user has selected</returns>
        internal static IEnumerable<T> ModalDisplay<T>(IEnumerable<Item<T>> items, IEnumerable<T> checkedItems, Window owner = null)
        {
            // The interval passed here is discarded; callers of this overload only get the
            // selection back.
            double interval = 0;
            return ModalDisplay<T>(items, checkedItems, owner, ref interval);
        }

        /// <summary>
        /// Open a CheckboxListWindow and return the items selected by the user
        /// </summary>
        /// <typeparam name="T">The return typeof the CheckboxList</typeparam>
        /// <param name="items">The items that will be displayed in the CheckboxList</param>
        /// <param name="checkedItems">Enumeration of check-items</param>
        /// <param name="interval">The interval shown in the window; updated when the user clicks OK</param>
        /// <param name="owner">Window.Owner (optional)</param>
        /// <returns>The values the user has selected</returns>
        internal static IEnumerable<T> ModalDisplay<T>(IEnumerable<Item<T>> items, IEnumerable<T> checkedItems, Window owner, ref double interval)
        {
            IEnumerable<T> initialChecked = checkedItems;

            var checkItems = items.Select(i => CheckedItem.Create<T>(i.Name, i.TypedValue)).ToList();

            // Values are matched with the default equality comparer, so a checked value with no
            // matching item is ignored and duplicates check the same item once.
            foreach(var i in checkItems.Where(i => initialChecked.Any(E => EqualityComparer<T>.Default.Equals(E, i.Value))))
                i.IsChecked = true;

            // Dispose runs after ShowDialog returns, so the view model stays alive while the
            // results below are read from it.
            using (var w = new CheckboxListWindow(checkItems, interval))
            {
                w.Owner = owner;
                w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                w.ShowDialog();

                // Closing with the title bar or Cancel leaves this false, so both the interval and
                // the original checked values are kept unchanged.
                if(w._okClicked)
                {
                    interval = w._viewModel.Interval; 
                    // ToArray snapshots the selection before the view model is disposed at the end
                    // of the using block.
                    return w._viewModel.Items.OfType<CheckedItem<T>>().Where(i => i.IsChecked).Select(i => i.Value).ToArray();
                }

            // initialChecked is enumerated a second time here, so a lazy sequence passed as
            // checkedItems is evaluated again.
            return initialChecked.ToArray();

            }
        }

        /// <summary>
        /// Initialize a window with a dialog and a list of item checkboxes
        /// </summary>
        /// <param name="items">The items to be shown as checkbox + value listitems</param>
        /// <param name="interval">The initial interval shown in the window</param>
        CheckboxListWindow(IEnumerable<CheckedItem> items, double interval)
        {
            InitializeComponent();
            // The view model is created after InitializeComponent and before DataContext is set,
            // so the bindings see it as soon as it is assigned.
            _viewModel = new CheckBoxListWindowViewModel(items, interval);
            DataContext = _viewModel;
        }

        public void Dispose()
        {
            _viewModel.Dispose();
        }

        void OnOKClick(object sender, RoutedEventArgs e)
        {
            // Set before Close so the flag is already true when ShowDialog returns to
            // ModalDisplay.
            _okClicked = true;
            Close();
        }

        void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

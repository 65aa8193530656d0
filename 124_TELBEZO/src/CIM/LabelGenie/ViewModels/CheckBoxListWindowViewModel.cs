/*
 * Backs a checkable list window whose items are snapshotted at construction and watched for check
 * changes. Checking an item that is part of the current selection copies its state to every
 * selected item. Checking an unselected item instead makes it the only selected one. Two commands
 * check or uncheck every item, and Dispose detaches the handlers added in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    ///     ViewModel class for CheckBoxListWindow, allowing items to be displayed in a checkable listbox.
    /// </summary>
    internal class CheckBoxListWindowViewModel : ViewModelBase, IDisposable
    {
        double interval;

        /// <summary>
        /// Guard that is true while the handler below is changing items, so that the change events
        /// it causes itself are ignored.
        /// </summary>
        bool selectSubtypeAntiRecurse;

        #region Constructors

        public CheckBoxListWindowViewModel(IEnumerable<CheckedItem> items, double _interval)
        {
            this.Interval = _interval;
            // The items are copied into a read-only list, so later changes to the source sequence
            // do not reach Items or its event subscriptions.
            this.Items = new ReadOnlyCollection<CheckedItem>(items.ToList());

            foreach (var item in this.Items)
            {
                item.PropertyChanged += this.item_PropertyChanged;
            }

            this.CheckAllCommand = new RelayCommand(this.CheckAll);
            this.CheckNoneCommand = new RelayCommand(this.CheckNone);
        }

        #endregion

        #region Properties

        public double Interval
        {
            get => this.interval;
            set
            {
                this.interval = value;
                this.RaisePropertyChanged("Interval");
            }
        }

        #endregion

        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null property name means that all properties changed, so it is treated like a
            // change to IsChecked.
            if (e.PropertyName == "IsChecked" || e.PropertyName == null)
            {
                if (!this.selectSubtypeAntiRecurse)
                {
                    this.selectSubtypeAntiRecurse = true;
                    // For example, with A and B selected and C not selected: checking A also
                    // checks B, and C keeps its state. Checking C instead clears the selection of
                    // A and B, selects C, and changes only C's check.
                    var checkedItem = (CheckedItem)sender;
                    if (checkedItem.IsSelected)
                    {
                        foreach (var item in this.Items.Where(i => i.IsSelected))
                        {
                            item.IsChecked = checkedItem.IsChecked;
                        }
                    }
                    else
                    {
                        foreach (var item in this.Items)
                        {
                            item.IsSelected = false;
                        }

                        checkedItem.IsSelected = true;
                    }

                    this.selectSubtypeAntiRecurse = false;
                }
            }
        }

        /// <summary>
        /// Removes the handlers added in the constructor, because each subscription lets an item
        /// hold a reference to this view model.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in this.Items)
            {
                item.PropertyChanged -= this.item_PropertyChanged;
            }
        }

        #region List Item Properties

        public ReadOnlyCollection<CheckedItem> Items { get; }

        #endregion

        #region CheckAllCommand

        public ICommand CheckAllCommand { get; }

        /// <summary>
        /// Each assignment raises IsChecked and runs the handler above for that item. An unselected
        /// item then becomes the only selected one, so the selection can end up on a different
        /// item.
        /// </summary>
        void CheckAll(object param)
        {
            foreach (var item in this.Items)
            {
                item.IsChecked = true;
            }
        }

        #endregion

        #region CheckNoneCommand

        public ICommand CheckNoneCommand { get; }

        void CheckNone(object param)
        {
            foreach (var item in this.Items)
            {
                item.IsChecked = false;
            }
        }

        #endregion
    }
}

/*
 * Backs a list of checkable items with an Interval value and check-all and check-none commands. A
 * change to an item's check state goes through CheckedItem_PropertyChanged, which either spreads
 * that state to every selected item or moves the selection to that item alone. Dispose detaches
 * that handler from each item.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

using TELBEZO.C3D.Shared.ViewModels;
using JetBrains.Annotations;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class CheckBoxListWindowViewModel : CivilViewModelBase, IDisposable
    {
        private double _interval;

        public double Interval
        {
            get => _interval;
            set
            {
                _interval = value;
                RaisePropertyChanged(nameof(Interval));
            }
        }

        public void Dispose()
        {
            foreach (CheckedItem item in Items) item.PropertyChanged -= CheckedItem_PropertyChanged;
        }

        public ReadOnlyCollection<CheckedItem> Items { get; }

        /// <summary>
        /// Guards against re-entry: setting IsChecked on other items inside the handler raises
        /// their PropertyChanged again, and this flag makes those nested calls do nothing.
        /// </summary>
        private bool selecting = false;

        private void CheckedItem_PropertyChanged([NotNull] object sender, PropertyChangedEventArgs e)
        {
            // A null property name means all properties changed, so it is handled like an
            // IsChecked change.
            if (e.PropertyName == nameof(CheckedItem.IsChecked) || e.PropertyName == null)
                if (!selecting)
                {
                    selecting = true;

                    CheckedItem checkedItem = (CheckedItem)sender;
                    if (checkedItem.IsSelected)
                    {
                        foreach (CheckedItem checkedItem_ in Items.Where(i => i.IsSelected)) checkedItem_.IsChecked = checkedItem.IsChecked;
                    }
                    else
                    {
                        // Checking an unselected item makes it the only selected item, and its
                        // check state is not copied to the others.
                        foreach (CheckedItem itemm in Items) itemm.IsSelected = false;
                        checkedItem.IsSelected = true;
                    }

                    selecting = false;
                }
        }

        // commands:
        public ICommand CheckAllCommand { get; }

        private void CheckAll(object obj)
        {
            foreach (CheckedItem item in Items) item.IsChecked = true;
        }

        public ICommand CheckNoneCommand { get; }

        private void CheckNone(object obj)
        {
            foreach (CheckedItem item in Items) item.IsChecked = false;
        }
    }
}

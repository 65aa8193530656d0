/*
 * Keeps an editable table of depth ranges in step with the stored user settings. Each
 * DepthRangeWrapper wraps a DepthRange model, and HasChanges and SaveSettings compare or write
 * those models against UserSettings.Default.DepthRangeSettings. Validation has two steps:
 * ValidateSelectedDepthRange undoes an edit that makes the selected row match another row, then
 * CheckForDuplicateRanges marks every row whose start and end pair repeats. AddDepthRange and
 * DeleteSelectedDepthRanges change the collection and then move SelectedDepthRange to a row that
 * still exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Comparers;
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.C3D.Shared.ViewModels;
using Exception = System.Exception;
namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    public partial class CustomPipeDepthSettingsViewModel : CivilViewModelBase
    {
        public ICommand AddDepthRangeCommand
        {
            get; set;
        }
        public ObservableCollection<DepthRangeWrapper> DepthRanges
        {
            get
            {
                return _depthRanges;
            }
            set
            {
                _depthRanges = value;
                RaisePropertyChanged(nameof (DepthRanges));
            }
        }
        public ICommand DeleteSelectedDepthRangesCommand
        {
            get; set;
        }
        public DepthRangeWrapper SelectedDepthRange
        {
            get
            {
                return _selectedDepthRange;
            }
            set
            {
                _selectedDepthRange = value;
                RaisePropertyChanged(nameof (SelectedDepthRange));
            }
        }
        /// <summary>
        /// Holds the multi-row selection as a non-generic IList, which DeleteSelectedDepthRanges
        /// reads, while SelectedDepthRange is the single current row.
        /// </summary>
        public IList SelectedDepthRanges
        {
            get
            {
                return _selectedDepthRanges;
            }
            set
            {
                _selectedDepthRanges = value;
                RaisePropertyChanged(nameof (SelectedDepthRanges));
            }
        }
        /// <summary>
        /// Another row counts as equal only when both RangeStart and RangeEnd match; then the
        /// selected wrapper's pending edit is rolled back through RejectChanges, with an optional
        /// message box.
        /// </summary>
        internal void ValidateSelectedDepthRange(bool showMessage = false)
        {
            try
            {
                if (DepthRanges.Except(new List<DepthRangeWrapper>
                {
                    SelectedDepthRange
                }).Any(IsSameRangeAsSelected))
                {
                    if (showMessage)
                    {
                        MessageBox.Show("The Lower Range must not be the same as another item's.", base.AddIn.Environment.ApplicationDisplayName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    SelectedDepthRange.RejectChanges();
                }
                // The table-wide duplicate marking runs only when there are three or more rows.
                if (DepthRanges.Count > 2)
                {
                    CheckForDuplicateRanges();
                }
            }
            catch (Exception exception)
            {
                base.ExceptionHandler.Show(exception, "Error when validating table.", base.WindowHandle);
            }
        }
        internal bool HasChanges()
        {
            // Returns true when the row count differs; with equal counts, returns true when any
            // current model has no match in the saved list under DepthRangeComparer.
            List<DepthRange> savedRanges = UserSettings.Default.DepthRangeSettings;
            List<DepthRange> currentRanges = DepthRanges.Select(wrapper => wrapper.Model).ToList();
            if (savedRanges.Count != currentRanges.Count)
            {
                return true;
            }
            DepthRangeComparer comparer = new DepthRangeComparer();
            List<DepthRange> changedRanges = currentRanges.Except(savedRanges, comparer).ToList();
            currentRanges.Union(savedRanges, comparer).ToList();
            if (changedRanges.Count > 0)
            {
                return true;
            }
            return false;
        }
        internal void SaveSettings()
        {
            // Only the wrapped models are stored, in a new list, so later adds or removals in
            // DepthRanges don't reach the setting until this runs again.
            List<DepthRange> ranges = new List<DepthRange>();
            foreach (DepthRangeWrapper depthRange in DepthRanges)
            {
                ranges.Add(depthRange.Model);
            }
            UserSettings.Default.DepthRangeSettings = ranges;
        }
        internal void CheckForDuplicateRanges()
        {
            try
            {
                ObservableCollection<DepthRangeWrapper> depthRanges = DepthRanges;
                foreach (DepthRangeWrapper depthRange in depthRanges)
                {
                    // Errors are cleared first so that a row which is no longer a duplicate loses
                    // its earlier message.
                    depthRange.ClearErrors("RangeEnd");
                    depthRange.ClearErrors("RangeStart");
                    if (depthRanges.Except(new List<DepthRangeWrapper>
                    {
                        depthRange
                    }).Any(other => other.RangeStart.Equals(depthRange.RangeStart) && other.RangeEnd.Equals(depthRange.RangeEnd)))
                    {
                        depthRange.AddError("RangeEnd", "This range already exists.");
                        depthRange.AddError("RangeStart", "This range already exists.");
                    }
                    // A null property name signals that all properties changed, so bound cells
                    // re-read the error state.
                    depthRange.OnPropertyChanged(null);
                }
            }
            catch (Exception exception)
            {
                base.ExceptionHandler.Show(exception, "Error checking for duplicate ranges.", base.WindowHandle);
            }
        }
        private ObservableCollection<DepthRangeWrapper> _depthRanges;
        private DepthRangeWrapper _selectedDepthRange;
        private IList _selectedDepthRanges;
        private bool CanDeleteSelectedDepthRanges(object parameter)
        {
            // Deletion is enabled by the single SelectedDepthRange, even though it removes every
            // item in SelectedDepthRanges.
            return SelectedDepthRange != null;
        }
        private void DeleteSelectedDepthRanges(object parameter)
        {
            // Items are copied out first so that SelectedDepthRanges is not being enumerated while
            // rows are removed from DepthRanges.
            var selected = new List<DepthRangeWrapper>();
            foreach (DepthRangeWrapper item in SelectedDepthRanges)
            {
                selected.Add(item);
            }
            var maxIndex = 0;
            foreach (DepthRangeWrapper item in selected)
            {
                // Each index is taken at removal time, after earlier removals have shifted the
                // rows; an item that isn't in the list gives -1 and leaves maxIndex unchanged.
                int index = DepthRanges.IndexOf(item);
                if (index > maxIndex)
                {
                    maxIndex = index;
                }
                DepthRanges.Remove(item);
            }
            try
            {
                // Example: with rows A, B, C and D, selecting B and D gives maxIndex 2 and leaves
                // A and C; since 2 > 1, the row at index 1 (C) is selected. Removing only the
                // first row gives maxIndex 0, so the new first row is selected.
                if (DepthRanges.Count > 0)
                {
                    if (DepthRanges.Count > maxIndex - 1 && maxIndex > 0)
                    {
                        SelectedDepthRange = DepthRanges[maxIndex - 1];
                    }
                    else if (maxIndex == 0)
                    {
                        SelectedDepthRange = DepthRanges[maxIndex];
                    }
                    else
                    {
                        SelectedDepthRange = DepthRanges[DepthRanges.Count - 1];
                    }
                }
                else
                {
                    SelectedDepthRange = null;
                }
            }
            catch (Exception)
            {
                SelectedDepthRange = null;
            }
        }
        private bool IsSameRangeAsSelected(DepthRangeWrapper depthRange)
        {
            if (depthRange.RangeStart.Equals(SelectedDepthRange.RangeStart))
            {
                return depthRange.RangeEnd.Equals(SelectedDepthRange.RangeEnd);
            }
            return false;
        }
        private void AddDepthRange(object parameter)
        {
            // The new row starts where the deepest existing range ends, or at 0 for an empty
            // table, and spans one unit: with ranges ending at 1.5 and 3, it covers 3 to 4.
            double rangeStart = DepthRanges.Count > 0 ? DepthRanges.Max(s => s.RangeEnd) : 0;
            DepthRanges.Add(new DepthRangeWrapper(new DepthRange
            {
                RangeStart = rangeStart,
                RangeEnd = rangeStart + 1
            }));
            SelectedDepthRange = DepthRanges[DepthRanges.Count - 1];
        }
    }
}

/*
 * Edits a list of depth ranges for custom pipe depth settings. The constructor loads the stored
 * ranges from user settings into wrappers, and the add and delete commands change that list and
 * move the selection. IsDepthRangesUpdated compares the edited list with the stored one, and
 * UpdateUserSettings writes it back. The validation methods flag or reject entries whose start and
 * end both equal another entry's.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using System.Windows.Input;
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.CIM.PipePlanner.Comparers;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    public class CustomPipeDepthSettingsViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Bound list of editable ranges, built by the constructor from settings and changed in
        /// place by the add and delete commands.
        /// </summary>
        ObservableCollection<DepthRangeWrapper> _depthRanges;
        DepthRangeWrapper _selectedDepthRange;
        /// <summary>
        /// Non-generic multi-selection list; the delete command casts each of its items to
        /// DepthRangeWrapper.
        /// </summary>
        IList _selectedDepthRanges;
        public ICommand AddDepthRangeCommand { get; set; }
        public ICommand DeleteSelectedDepthRangesCommand { get; set; }

        public CustomPipeDepthSettingsViewModel() : base(Commands.CivilAddIn, "Custom pipe depth Settings")
        {
            ObservableCollection<DepthRangeWrapper> depthRangesWrapper = new ObservableCollection<DepthRangeWrapper>();
            try
            {
                // Each stored range is wrapped as its Clone() result; a null settings list gives
                // an empty collection.
                List<DepthRange> depthRanges = UserSettings.Default.DepthRangeSettings;
                if (depthRanges != null)
                    foreach (DepthRange depthRange in depthRanges)
                        depthRangesWrapper.Add(new DepthRangeWrapper(depthRange.Clone()));
                DepthRanges = depthRangesWrapper;
            }
            catch { }
            AddDepthRangeCommand = new AddInRelayCommand(OnAddDepthRangeExecute);
            DeleteSelectedDepthRangesCommand = new AddInRelayCommand(OnDeleteSelectedDepthRangesExecute, CanDeleteSelectedDepthRangesExecute);
        }

        /// <summary>
        /// Deletion is enabled from the single SelectedDepthRange, while the items actually removed
        /// come from SelectedDepthRanges.
        /// </summary>
        bool CanDeleteSelectedDepthRangesExecute(object obj)
        {
            return SelectedDepthRange != null;
        }

        void OnDeleteSelectedDepthRangesExecute(object obj)
        {
            // The removal loop below iterates this fixed copy rather than the bound selection
            // list.
            List<DepthRangeWrapper> selectedDepthRanges = new List<DepthRangeWrapper>();
            foreach (DepthRangeWrapper selectedDepthRange in SelectedDepthRanges)
            {
                selectedDepthRanges.Add(selectedDepthRange);
            }
            // Tracks the largest index seen, each read after the earlier removals have shifted the
            // list. For example, in [A,B,C,D] with B and C selected, B is at 1 and is removed,
            // then C is also at 1, so SelectedIndex ends as 1.
            int SelectedIndex = 0;
            foreach (DepthRangeWrapper depthRange in selectedDepthRanges)
            {
                int selectedDepthRangeIndex = DepthRanges.IndexOf(depthRange);
                if (selectedDepthRangeIndex > SelectedIndex)
                {
                    SelectedIndex = selectedDepthRangeIndex;
                }
                DepthRanges.Remove(depthRange);
            }
            try
            {
                if (DepthRanges.Count > 0)
                {
                    // Selects the item just before the removed position, so A in the example
                    // above.
                    if (DepthRanges.Count > SelectedIndex - 1 && SelectedIndex > 0)
                    {
                        SelectedDepthRange = DepthRanges[SelectedIndex - 1];
                    }
                    else if (SelectedIndex == 0)
                    {
                        // When index 0 was removed, the new first item takes the selection.
                        SelectedDepthRange = DepthRanges[SelectedIndex];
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

        void OnAddDepthRangeExecute(object obj)
        {
            // Each new range starts at the highest existing RangeEnd; ends of 2 and 5 give a new 5
            // to 6 range, and an empty list gives 0 to 1.
            double start = DepthRanges.Count > 0 ? DepthRanges.Max(s => s.RangeEnd) : 0;
            DepthRanges.Add(new DepthRangeWrapper(new DepthRange { RangeStart = start, RangeEnd = start + 1 }));
            // The new range, always appended last, becomes the selection.
            SelectedDepthRange = DepthRanges[DepthRanges.Count - 1];
        }

        public ObservableCollection<DepthRangeWrapper> DepthRanges
        {
            get { return _depthRanges; }
            set
            {
                _depthRanges = value;
                RaisePropertyChanged(nameof(DepthRanges));
            }
        }

        public DepthRangeWrapper SelectedDepthRange
        {
            get { return _selectedDepthRange; }
            set
            {
                _selectedDepthRange = value;
                RaisePropertyChanged(nameof(SelectedDepthRange));
            }
        }

        public IList SelectedDepthRanges
        {
            get { return _selectedDepthRanges; }
            set
            {
                _selectedDepthRanges = value;
                RaisePropertyChanged(nameof(SelectedDepthRanges));
            }
        }

        /// <summary>
        /// Builds a new list from each wrapper's Model in display order and assigns it as the
        /// stored depth ranges.
        /// </summary>
        internal void UpdateUserSettings()
        {
            List<DepthRange> localDepthRanges = new List<DepthRange>();
            foreach (DepthRangeWrapper depthRange in DepthRanges)
            {
                localDepthRanges.Add(depthRange.Model);
            }
            UserSettings.Default.DepthRangeSettings = localDepthRanges;
        }

        internal bool IsDepthRangesUpdated()
        {
            List<DepthRange> localDepthRanges = UserSettings.Default.DepthRangeSettings ?? new List<DepthRange>();
            List<DepthRange> viewModelDepthRange = DepthRanges.Select(d => d.Model).ToList();
            // Differing counts mean a change; a missing stored list counts as empty.
            if (localDepthRanges.Count != viewModelDepthRange.Count)
            {
                return true;
            }
            DepthRangeComparer comparer = new DepthRangeComparer();
            // Except yields the edited ranges with no match in the stored list under
            // DepthRangeComparer. For example, stored [0-1, 1-2] against edited [0-1, 1-3] yields
            // 1-3, so the method reports a change.
            List<DepthRange> differenceDepthRanges = viewModelDepthRange.Except(localDepthRanges, comparer).ToList();
            if (differenceDepthRanges.Count > 0)
            {
                return true;
            }
            return false;
        }

        internal void ValidateSelectedDepthRanges(bool displayMessageBox = false)
        {
            try
            {
                // Builds a one-item list so Except can leave out the selected wrapper and compare
                // it only against the others.
                List<DepthRangeWrapper> _depthRange = new List<DepthRangeWrapper> { SelectedDepthRange };
                List<DepthRangeWrapper> _updatedDepthRange = DepthRanges.Except(_depthRange).ToList();
                if (_updatedDepthRange.Any(s => s.RangeStart.Equals(SelectedDepthRange.RangeStart) && s.RangeEnd.Equals(SelectedDepthRange.RangeEnd)))
                {
                    if (displayMessageBox)
                    {
                        MessageBox.Show("Duplicate entry!", ((TELBEZO.Wpf.Shared.AddIn)AddIn).Environment.ApplicationDisplayName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // A range whose start and end both equal another entry's has its edit
                    // reverted, whether or not the warning is shown.
                    SelectedDepthRange.RejectChanges();
                }
                if (DepthRanges.Count > 2)
                {
                    ValidateAllDepthRanges();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Validating selected depth ranges", WindowHandle);
            }
        }

        internal void ValidateAllDepthRanges()
        {
            try
            {
                ObservableCollection<DepthRangeWrapper> _allDepthRange = DepthRanges;
                foreach (DepthRangeWrapper depthRange in _allDepthRange)
                {
                    // Errors are cleared first, so each pass reflects only the current duplicates.
                    depthRange.RemoverErrors(nameof(depthRange.RangeStart));
                    depthRange.RemoverErrors(nameof(depthRange.RangeEnd));
                    // A range is a duplicate only when both its start and its end equal those of
                    // some other wrapper.
                    if (_allDepthRange.Except(new List<DepthRangeWrapper> { depthRange }).Any(s => s.RangeStart.Equals(depthRange.RangeStart) && s.RangeEnd.Equals(depthRange.RangeEnd)))
                    {
                        depthRange.AddError(nameof(depthRange.RangeStart), "Duplicate Entry!");
                        depthRange.AddError(nameof(depthRange.RangeEnd), "Duplicate Entry!");
                    }
                    // A null property name raises change notification for all properties, so
                    // bindings re-read the updated errors.
                    depthRange.OnPropertyChanged(null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Validating depth ranges", WindowHandle);
            }
        }
    }
}

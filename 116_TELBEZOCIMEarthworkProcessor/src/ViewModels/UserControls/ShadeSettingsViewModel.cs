#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

#endregion

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal class ShadeSettingsViewModel : ViewModelBase, IDisposable
    {
        private ObservableCollection<ShadeWrapper> _shades;
        private ShadeWrapper _selectedShade;
        private System.Collections.IList _selectedShades;
        private ICommand _addShadeCommand;
        private ICommand _deleteSelectedShadeCommand;
        private ICommand _moveSelectedShadeUpCommand;
        private ICommand _moveSelectedShadeDownCommand;

        public ShadeSettingsViewModel()
        {
            var shades = new ObservableCollection<ShadeWrapper>();
            try
            {
                var shadeSettings = UserSettings.GetSettings().EarthworkProcessorSettings.ShadeSettings;
                if (shadeSettings != null)
                {
                    foreach (var shade in shadeSettings)
                    {
                        // Each setting is cloned, so edits in the panel do not touch the stored
                        // settings until Save_Shadings runs.
                        shades.Add(new ShadeWrapper(shade.Clone()));
                    }
                }
                // If reading the settings throws, Shadings stays null and the commands below still
                // get created. Later calls that use Shadings would then fail.
                Shadings = shades;
            }
            catch
            {
            }

            AddShadingCommand = new RelayCommand(Add_Shading_Executed);
            // Delete and both moves share a check that needs a selected band.
            DeleteSelectedShadingCommand = new RelayCommand(DeleteSelected_Shading_Excuted, MoveSelected_Shading_Executed_CanExecute);
            MoveSelectedShadingUpCommand = new RelayCommand(MoveSelectedShadingUpExecuted, MoveSelected_Shading_Executed_CanExecute);
            MoveSelectedShadingDownCommand = new RelayCommand(MoveSelectedShadingDownExecuted, MoveSelected_Shading_Executed_CanExecute);
        }

        public ObservableCollection<ShadeWrapper> Shadings
        {
            get { return _shades; }
            set { _shades = value; OnPropertyChanged("Shadings"); }
        }

        public ShadeWrapper SelectedShading
        {
            get { return _selectedShade; }
            set { _selectedShade = value; OnPropertyChanged("SelectedShading"); }
        }

        public System.Collections.IList SelectedShadings
        {
            get { return _selectedShades; }
            set { _selectedShades = value; OnPropertyChanged("SelectedShadings"); }
        }

        public ICommand AddShadingCommand
        {
            get { return _addShadeCommand; }
            set { _addShadeCommand = value; }
        }

        public ICommand DeleteSelectedShadingCommand
        {
            get { return _deleteSelectedShadeCommand; }
            set { _deleteSelectedShadeCommand = value; }
        }

        public ICommand MoveSelectedShadingUpCommand
        {
            get { return _moveSelectedShadeUpCommand; }
            set { _moveSelectedShadeUpCommand = value; }
        }

        public ICommand MoveSelectedShadingDownCommand
        {
            get { return _moveSelectedShadeDownCommand; }
            set { _moveSelectedShadeDownCommand = value; }
        }

        #region Methods

        private bool MoveSelected_Shading_Executed_CanExecute(object args)
        {
            return SelectedShading != null;
        }

        /// <summary>
        /// Adds new Shading object to the collection.
        /// </summary>
        /// <param name="args"></param>
        private void Add_Shading_Executed(object args)
        {
            // A new band starts where the highest existing end is, so it sits after every other
            // range. With bands ending at 2.0 and 5.0 the new one covers 5.0 to 6.0, and an empty
            // list gives 0.0 to 1.0.
            double previous = Shadings.Count > 0 ? Shadings.Max(s => s.RangeEnd) : 0.0;
            Shadings.Add(new ShadeWrapper(new Shade()
            {
                RangeStart = previous, RangeEnd = previous + 1.0,
                Color =
                    previous != 0.0
                        ? new Color() { Index = 3, ColorValue = "0,255,0" }
                        : new Color() { Index = 1, ColorValue = "255,0,0" }
            }));
            this.SelectedShading = Shadings[Shadings.Count - 1];
        }

        /// <summary>
        /// Deletes selected shading object from the collection.
        /// </summary>
        /// <param name="args"></param>
        private void DeleteSelected_Shading_Excuted(object args)
        {
            // save selections
            int selFirst = Shadings.IndexOf(SelectedShading);
            // The last entry of the multi-selection marks the other end of the span whose selected
            // rows are deleted, and SelectedShading marks the first end; unselected rows inside
            // the span are kept. An empty SelectedShadings throws here.
            var lastItem = SelectedShadings[SelectedShadings.Count - 1] as ShadeWrapper;
            int selLast = Shadings.IndexOf(lastItem);
            // The user may have selected from the bottom up, so the ends are swapped to make
            // selFirst the lower index.
            if (selFirst > selLast)
            {
                int temp = selLast; selLast = selFirst; selFirst = temp;
            }
            for (int i = selLast; i >= selFirst; i--)
            {
                if (SelectedShadings.Contains(Shadings[i]))
                    Shadings.RemoveAt(i);
            }
            // select next shading
            this.SelectedShading = ((selFirst + 1) <= Shadings.Count) ?
                    Shadings[selFirst] : (selFirst - 1) == -1 ?
                        (ShadeWrapper)null : Shadings[selFirst - 1];
        }

        /// <summary>
        /// Moves currently selected shading one row up.
        /// </summary>
        /// <param name="args"></param>
        private void MoveSelectedShadingUpExecuted(object args)
        {
            int index = Shadings.IndexOf(SelectedShading);
            // At index 0 the move is skipped, but the selection is still refreshed.
            if (index != 0)
            {
                Shadings.Move(index, index - 1);
            }
            // force update
            SelectedItemHack();
        }

        /// <summary>
        /// Moves currently selected shading one row down.
        /// </summary>
        /// <param name="args"></param>
        private void MoveSelectedShadingDownExecuted(object args)
        {
            int index = Shadings.IndexOf(SelectedShading);
            // The last row cannot move down. An index of -1 from a missing selection is also
            // caught here only by chance.
            if (index != Shadings.Count - 1)
            {
                Shadings.Move(index, index + 1);
            }
            // force update
            SelectedItemHack();
        }

        #endregion

        /// <summary>
        /// Save shadings to user settings file.
        /// </summary>
        internal void Save_Shadings()
        {
            var result = new List<Shade>();
            // avoid filling settings file with clones
            foreach (ShadeWrapper item in Shadings)
            {
                result.Add(item.Model);
            }
            UserSettings.GetSettings().EarthworkProcessorSettings.ShadeSettings = result;
        }

        /// <summary>
        /// Dirty hack which forces update of SelectedItem property on ListView 
        /// with SelectionMode="Single" when selected item is moved up or down.
        /// </summary>
        private void SelectedItemHack()
        {
            var temp = SelectedShading;
            // Setting null and then the same item raises two change notifications, so the list
            // view picks the moved row up again. Assigning the same value once would not change
            // its selection.
            SelectedShading = null;
            SelectedShading = temp;
        }

        /// <summary>
        /// Checks whether the selected shading has the same range as another shading
        /// and rejects its changes if so.
        /// </summary>
        /// <param name="showMessage">Whether to show a warning when the shading is rejected.</param>
        internal void Validate_Shading(bool showMessage = false)
        {
            try
            {
                // select all shades except the one that should be validated
                var sublist = Shadings.Except(new List<ShadeWrapper>() { SelectedShading });
                // Ranges are compared with exact Equals, so only identical start and end pairs
                // count as a clash, and overlapping ranges pass. A null SelectedShading throws and
                // the exception goes to the handler below.
                if (sublist.Any(shade => shade.RangeStart.Equals(SelectedShading.RangeStart) &&
                                         shade.RangeEnd.Equals(SelectedShading.RangeEnd)))
                {
                    // same range detected, reject changes of the one which should be validated
                    if (showMessage)
                    {
                        MessageBox.Show("Shading can not intersect with other shading or be zero sized.",
                            "Shading validation error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    // Rolls the selected band back to its last accepted values, so a clashing edit
                    // never stays in the list.
                    SelectedShading.RejectChanges();
                }
                // With two bands or fewer, the error marks from an earlier pass are left in place.
                if (Shadings.Count > 2) select_next();
            }
            catch (System.Exception e)
            {
                TELBEZO.CIM.EarthworkProcessor.Common.Forge_Exception(e, "TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls.ShadeSettingsViewModel.Validate_Shading", null);
            }
        }

        /// <summary>
        /// Marks every shading whose range equals the range of another shading with an error.
        /// </summary>
        internal void select_next()
        {
            try
            {
                // for all shade starts and ends
                foreach (var shade in Shadings)
                {
                    // clear errors
                    shade.ClearError("RangeStart");
                    shade.ClearError("RangeEnd");
                    // select all shades except the one that should be validated
                    if (Shadings.Except(new List<ShadeWrapper>() { shade }).Any(s => (s.RangeStart.Equals(shade.RangeStart)) && (s.RangeEnd.Equals(shade.RangeEnd))))
                    {
                        shade.AddError("RangeStart", "Shading can not intersect with other shading or be zero sized.");
                        shade.AddError("RangeEnd", "Shading can not intersect with other shading or be zero sized.");
                    }
                    // A null property name tells bindings that every property changed, so the
                    // error display refreshes.
                    shade.OnPropertyChanged(null);
                }
            }
            catch (System.Exception e)
            {
                TELBEZO.CIM.EarthworkProcessor.Common.Forge_Exception(e, "TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls.ShadeSettingsViewModel.select_initial", null);
            }
        }

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
        }
    }
}

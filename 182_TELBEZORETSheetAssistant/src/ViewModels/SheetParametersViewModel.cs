/*
 * Lets the user toggle and reorder sheet parameter types on a working copy of
 * RevitService.SheetParameterTypes. The constructor wires the commands and calls GetConfig, which
 * copies the service list and saves each item's InUse value. Okay writes the working list back to
 * the service, and Cancel puts the saved InUse values back. Both then raise CloseSheetParameters.
 */
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    internal class SheetParametersViewModel : ViewModelBase
    {
        #region Properties
        public RelayCommand OkayCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand OnIsUseCommand { get; set; }
        public RelayCommand MoveUpCommand { get; set; }
        public RelayCommand MoveDownCommand { get; set; }
        #endregion
        #region Fields
        /// <summary>
        /// Starts empty, so the bound UI shows an empty list when the service has no parameter
        /// types.
        /// </summary>
        ObservableCollection<SheetParameterType> _sheetParameterTypes = new ObservableCollection<SheetParameterType>();
        /// <summary>
        /// Holds one undo action per parameter loaded in GetConfig. Cancel replays them all.
        /// </summary>
        List<Action> _restoreInUse = new List<Action>();
        #endregion
        #region Constructors
        /// <summary>
        /// Explicit default constructor defined for the SheetParametersViewModel class
        /// </summary>
        public SheetParametersViewModel()
            :base(null, null, null, null)
        {


            OkayCommand = new RelayCommand((a) => OkayCommand_Execute(a), null, this, "Okay button click command", null, null, null, false, false);

            CancelCommand = new RelayCommand((a) => CancelButton_Execute(a), null, this, "Close button click command", null, null, null, false, false);

            OnIsUseCommand = new RelayCommand((a) => OnIsUseCommand_Execute(a), null, this, "IsUse click command", null, null, null, false, false);
            MoveUpCommand = new RelayCommand((a) => MoveUpCommand_Execute(a), null, this, "Move parameter up click command", null, null, null, false, false);
            MoveDownCommand = new RelayCommand((a) => MoveDownCommand_Execute(a), null, this, "Move parameter down click command", null, null, null, false, false);

            // Runs after the commands exist. If the service list is null, the collection stays
            // empty and Cancel has nothing to restore.
            GetConfig();
        }

        private void GetConfig()
        {
            if(RevitService.SheetParameterTypes != null)
            {
                // The new collection holds the same objects as the service list. Moving items
                // reorders only this copy, but InUse toggles change the shared objects, which is
                // why undo actions are needed.
                _sheetParameterTypes = new ObservableCollection<SheetParameterType>(RevitService.SheetParameterTypes);
                foreach (var p in _sheetParameterTypes)
                {
                    // Copies the current flag into a local, so each closure restores the value
                    // from load time instead of reading p.InUse when Cancel runs.
                    var inUse = p.InUse;
                    _restoreInUse.Add(() => p.InUse = inUse);
                }
            }
        }
        #endregion

        public ObservableCollection<SheetParameterType> SheetParameterTypes
        {
            get => _sheetParameterTypes;
            set
            {
                // Replacing the collection does not rebuild the undo actions. They still point at
                // the objects loaded by GetConfig.
                _sheetParameterTypes = value;
                RaisePropertyChanged(nameof(SheetParameterTypes));
            }
        }

        #region event handlers
        private void OnIsUseCommand_Execute(Object parameter)
        {
            try
            {
                // A parameter of another type throws here, and a null one throws on the next line.
                // Both go to the handler below.
                var sheetParameter = (SheetParameterType)parameter;
                if(sheetParameter.InUse == true)
                {
                    sheetParameter.InUse = false; 
                }
                else
                {
                    sheetParameter.InUse = true;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "", this.WindowHandle);
            }
        }
        public DataTable Data { set; get; }
        #endregion
        #region Externally defined Events
        public event Action CloseSheetParameters;

        /// <summary>
        /// Does nothing if no window has subscribed to CloseSheetParameters.
        /// </summary>
        public virtual void Close()
        {
            if (CloseSheetParameters != null)
            {
                CloseSheetParameters();
            }
        }
        #endregion
        #region event handlers

        /// <summary>
        /// Handles the Ok button Click Event, which in turn calls the Ok button 
        /// Click command of the View Model
        /// </summary>
        private void OkayCommand_Execute(Object parameter)
        {
            try
            {
                // Copies the current order into a new list for the service, so later moves in this
                // view model do not reorder the service list.
                RevitService.SheetParameterTypes = new List<SheetParameterType>(_sheetParameterTypes);

                Close();
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "", this.WindowHandle);
            }
        }

        private void CancelButton_Execute(Object parameter)
        {
            try
            {
                // Only InUse is reverted. The service list keeps its old order because Okay never
                // ran.
                _restoreInUse.ForEach(r => r());
                Close();
            }
            catch (Exception ex)
            {
                this.ExceptionHandler.Show(ex, "", this.WindowHandle);
            }
        }
        private void MoveUpCommand_Execute(Object parameter)
        {
            // Only the first selected item moves. With none selected, IndexOf(null) gives -1 and
            // the guard skips the move. For example, an item at index 0 cannot move up.
            var selectedItem = _sheetParameterTypes.Where(s => s.IsSelected).FirstOrDefault();
            int intIndexOf = _sheetParameterTypes.IndexOf(selectedItem);
            if(intIndexOf > 0)
            {
                _sheetParameterTypes.Move(intIndexOf, intIndexOf - 1);
            }
        }
        private void MoveDownCommand_Execute(Object parameter)
        {
            var selectedItem = _sheetParameterTypes.Where(s => s.IsSelected).FirstOrDefault();
            int intIndexOf = _sheetParameterTypes.IndexOf(selectedItem);
            // With 5 items, index 4 is last and stays put, and index 2 moves to 3.
            if (intIndexOf >= 0 && intIndexOf < _sheetParameterTypes.Count - 1)
            {
                _sheetParameterTypes.Move(intIndexOf, intIndexOf + 1);
            }
        }

        #endregion
    }
}

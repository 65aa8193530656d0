/*
 * Backs a dialog that lets the user switch sheet parameters on or off and reorder them. It loads
 * the shared RevitService.parameters list into an observable collection and records each item's
 * InUse value so Cancel can restore it. OnIsUse flips InUse on the shared item objects straight
 * away. MoveUp and MoveDown shift the first selected item by one place. OK copies the collection,
 * in its new order, back into RevitService.parameters. Both OK and Cancel end by raising
 * RequestClose.
 */
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    class SheetParametersViewModel : ViewModelBase
    {
        #region ============================Properties===============================

        private ObservableCollection<SheetParameterType> _SheetParameterTypes = new ObservableCollection<SheetParameterType>();
        /// <summary>
        /// Holds one closure per loaded parameter, and each resets that parameter's InUse to its
        /// value at load time.
        /// </summary>
        private List<Action> _restoreInUse = new List<Action>();

        /// <summary>
        /// Close raises this event, and whichever view subscribes is expected to close the window.
        /// </summary>
        public event Action RequestClose;

        public RelayCommand OkayCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand OnIsUseCommand { get; set; }
        public RelayCommand MoveUpCommand { get; set; }
        public RelayCommand MoveDownCommand { get; set; }
        public ObservableCollection<SheetParameterType> SheetParameterTypes
        {
            get
            {
                return _SheetParameterTypes;
            }
            set
            {
                _SheetParameterTypes = value;
                RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6750));
            }
        }

        public DataTable Data { get; set; }

        #endregion End of Properties

        #region =================================Methods, Commands============================
        /// <summary>
        /// The commands are created before LoadData runs, so the collection is filled by the end of
        /// construction.
        /// </summary>
        public SheetParametersViewModel() : base(null, null, null, null)
        {
            OkayCommand = new RelayCommand(this.Okay, null, this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6666));
            CancelCommand = new RelayCommand(this.Cancel, null, this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4564));
            OnIsUseCommand = new RelayCommand(this.OnIsUse, null, this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6678));
            this.MoveUpCommand = new RelayCommand(this.MoveUp, null, this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6710));
            this.MoveDownCommand = new RelayCommand(this.MoveDown, null, this, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6728));
            LoadData();
        }

        private void LoadData()
        {
            // If the shared list is null, the collection stays empty and Cancel has nothing to
            // restore.
            if (RevitService.parameters != null)
            {
                // The collection is new, but it holds the same item objects as
                // RevitService.parameters. Toggling InUse therefore changes the shared items
                // before OK is pressed.
                _SheetParameterTypes = new ObservableCollection<SheetParameterType>(RevitService.parameters);
                foreach (SheetParameterType p in _SheetParameterTypes)
                {
                    // InUse is copied to a local first so each closure keeps the value read now,
                    // not the value at the time Cancel runs.
                    bool inUse = p.InUse;
                    _restoreInUse.Add(() => p.InUse = inUse);
                }
            }
        }

        /// <summary>
        /// Toggle on on off Is Use
        /// </summary>
        /// <param name="o"></param>
        private void OnIsUse(object o)
        {
            try
            {
                // If the argument is not a SheetParameterType, the cast throws. A null argument
                // fails on the next line. Both errors are caught and shown.
                SheetParameterType sheetparameter = (SheetParameterType)o;
                bool selected = sheetparameter.InUse;
                if (selected)
                {
                    sheetparameter.InUse = false;
                }
                else
                {
                    sheetparameter.InUse = true;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6792), WindowHandle);
            }
        }

        /// <summary>
        /// Close dialog
        /// </summary>
        public virtual void Close()
        {
            this.RequestClose?.Invoke();
        }

        /// <summary>
        /// Okay
        /// </summary>
        /// <param name="o"></param>
        private void Okay(object o)
        {
            try
            {
                IEnumerable<SheetParameterType> sheetparametertypes = SheetParameterTypes as IEnumerable<SheetParameterType>;
                // A new list is built so RevitService.parameters takes the dialog's current order.
                // For example, if the user moves the third item to second, the stored list is
                // reordered the same way.
                RevitService.parameters = new List<SheetParameterType>(sheetparametertypes);
                Close();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6792), WindowHandle);
            }
        }

        /// <summary>
        /// Cancel dialog without saving
        /// </summary>
        /// <param name="o"></param>
        private void Cancel(object o)
        {
            try
            {
                // Only the InUse values are restored. Reordering needs no undo here, because only
                // Okay writes the collection back to RevitService.parameters.
                _restoreInUse.ForEach(r => r());
                Close();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6846), WindowHandle);
            }
        }

        /// <summary>
        /// Move up
        /// </summary>
        /// <param name="obj"></param>
        private void MoveUp(object obj)
        {
            // Only the first item marked IsSelected moves. With nothing selected, IndexOf(null)
            // returns -1, so nothing moves. Index 0 also stays put.
            SheetParameterType seletedSheetParam = SheetParameterTypes.Where((s) => { return s.IsSelected; }).FirstOrDefault();
            int selectedIndex = SheetParameterTypes.IndexOf(seletedSheetParam);
            if (selectedIndex > 0)
            {
                SheetParameterTypes.Move(selectedIndex, selectedIndex - 1);
            }
        }

        /// <summary>
        /// Move down
        /// </summary>
        /// <param name="obj"></param>
        private void MoveDown(object obj)
        {
            SheetParameterType seletedSheetParam = SheetParameterTypes.Where((s) => { return s.IsSelected; }).FirstOrDefault();
            int selectedIndex = SheetParameterTypes.IndexOf(seletedSheetParam);
            // With 5 items, index 4 is the last one and stays put, while index 2 moves to 3. The
            // lower bound rejects -1, which is the result when nothing is selected.
            if (selectedIndex >= 0 && selectedIndex < SheetParameterTypes.Count - 1)
            {
                SheetParameterTypes.Move(selectedIndex, selectedIndex + 1);
            }

        }

        #endregion End of Methods, Commands
    }
}

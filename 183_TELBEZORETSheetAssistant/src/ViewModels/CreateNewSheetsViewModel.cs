/*
 * Backs the window that creates new sheets: it builds a parameter list from the first sheet in
 * SheetsHandler, shows the parameters marked in use as string columns of a DataTable, and loads
 * the title block types to choose from. The parameter list lives in the static
 * RevitService.parameters and is built only while it is null, so later windows reuse the in-use
 * choices made earlier. A child window edits the same DataTable, and choosing a title block
 * enables creation. Create checks the first cell, hands the table and title block to RevitService,
 * calls CreatingSheet, then raises the refresh and close actions.
 */
using Autodesk.Revit.DB.Structure;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Views.Windows;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    class CreateNewSheetsViewModel : ViewModelBase
    {
        #region Private Members

        /// <summary>
        /// Shared empty table that Data is briefly pointed at while a column changes, so the Data
        /// setter runs once with a different table and once with the original.
        /// </summary>
        readonly static DataTable tmpData = new DataTable();

        private DataTable _data;
        /// <summary>
        /// Starts false and is set to true by the SelectedTitleBlockType setter; nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _IsCreateEnabled = false;
        private ObservableCollection<TitleBlockType> _titleblockDataSource = new ObservableCollection<TitleBlockType>();
        private TitleBlockType _titleblockSelectedItem;

        #endregion

        #region Commands
        /// <summary>
        /// A command to open the sheet parameters window
        /// </summary>
        public RelayCommand SelectFieldsCommand { get; set; }
        public RelayCommand CreateCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A constructor for a CreateNewSheetsViewModel
        /// </summary>
        public CreateNewSheetsViewModel() : base()
        {
            SelectFieldsCommand = new RelayCommand(SelectFieldsCommand_Execute, null, this, "Select Sheet Fields Command", null, null, null, false, false);
            CreateCommand = new RelayCommand(CreateCommand_Execute, null, this, "Create Command", null, null, null, false, false);
            CancelCommand = new RelayCommand(CancelCommand_Execute, null, this, "Cancel Command", null, null, null, false, false);

            // Cleared on every construction; SheetSetupHandler then appends one entry for each
            // column it adds or removes.
            RevitService.userSelectedSheetParameters = new List<SheetParameterType>();
            Data = new DataTable();

            // Data must already hold a table here, because SheetSetupHandler reads Data.Columns.
            SheetSetupHandler();
            TitleblockSetupHandler();
        }
        #endregion
        #region Methods
        public void SheetSetupHandler()
        {
            // The list is rebuilt only when it is null, so a second window keeps the InUse flags
            // from the first instead of rereading the sheet.
            if (RevitService.parameters == null)
            {
                // With no new sheets the list stays null, the block below is skipped, and Data
                // keeps no columns.
                if (SheetsHandler.Instance.SheetsAsNewSheets != null && SheetsHandler.Instance.SheetsAsNewSheets.Count > 0)
                {
                    // Grab the first sheet item
                    SheetType sheet = SheetsHandler.Instance.SheetsAsNewSheets[0];
                    Autodesk.Revit.DB.Document doc = App.AddIn.RevitEnvironment.GetActiveDocument(true);
                    Autodesk.Revit.DB.Element element = doc.GetElement(sheet.eID);
                    
                    // Get all the sheet parameters related to this sheet
                    RevitService.parameters = new List<SheetParameterType>();
                    // Parameters are matched by their display name, and each of the first two
                    // loops stops at its first match. Example: read order [Drawn By, Sheet Name,
                    // Sheet Number] becomes [Sheet Number, Sheet Name, Drawn By].
                    List<SheetParameterType> tmpParameters = RevitService.GetElementParameterswithbuiltinparam(element);
                    // Make this one come first
                    foreach (SheetParameterType parameter in tmpParameters)
                    {
                        if (parameter.Parameter == "Sheet Number")
                        {
                            // Sheet Number is always in use and locked (IsEnabled false), so the
                            // user cannot turn its column off.
                            RevitService.parameters.Add(new SheetParameterType()
                            {
                                InUse = true,
                                Definition = parameter.Definition,
                                Parameter = parameter.Parameter,
                                IsEnabled = false,
                                ParameterValue = parameter.ParameterValue,
                            });
                            break;
                        }
                    }
                    // Make this one come second
                    foreach (SheetParameterType parameter in tmpParameters)
                    {
                        if (parameter.Parameter == "Sheet Name")
                        {
                            // Sheet Name gets the same locked, in-use entry as Sheet Number.
                            RevitService.parameters.Add(new SheetParameterType()
                            {
                                InUse = true,
                                Definition = parameter.Definition,
                                Parameter = parameter.Parameter,
                                IsEnabled = false,
                                ParameterValue = parameter.ParameterValue,
                            });
                            break;
                        }
                    }
                    // Add the rest of the parameters
                    foreach (SheetParameterType parameter in tmpParameters)
                    {
                        // Every other parameter starts unused but can be switched on by the user.
                        if (parameter.Parameter != "Sheet Number" && parameter.Parameter != "Sheet Name")
                        {
                            RevitService.parameters.Add(new SheetParameterType()
                            {
                                InUse = false,
                                Definition = parameter.Definition,
                                Parameter = parameter.Parameter,
                                IsEnabled = true,
                                ParameterValue = parameter.ParameterValue,
                            });
                        }
                    }
                }

            }
            if (RevitService.parameters != null && RevitService.parameters.Count > 0)
            {
                // Keeps the columns in step with the list: an in-use parameter gets a string
                // column if it has none, and an unused one loses its column if it has one. On the
                // first run Data is empty, so only Sheet Number and Sheet Name columns are added,
                // in that order, and the remove branch finds nothing.
                foreach (SheetParameterType parameter in RevitService.parameters)
                {
                    if (parameter.InUse)
                    {
                        if (!Data.Columns.Contains(parameter.Parameter))
                        {
                            DataColumn dataColumn = new DataColumn(parameter.Parameter, typeof(string));
                            AddDataColumn(dataColumn);
                            RevitService.userSelectedSheetParameters.Add(new SheetParameterType() { Definition = parameter.Definition });
                        }
                    }
                    else
                    {
                        if (Data.Columns.Contains(parameter.Parameter))
                        {
                            RemoveDataColumn(parameter.Parameter);
                            RevitService.userSelectedSheetParameters.Add(new SheetParameterType() { Definition = parameter.Definition });
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Add data column.
        /// </summary>
        /// <param name="mycolumn"></param>
        private void AddDataColumn(DataColumn mycolumn)
        {
            // Data is pointed at tmpData before the change and restored after it, so the setter
            // runs twice with two different table instances around the new column.
            DataTable tmp = Data;
            Data = tmpData;
            tmp.Columns.Add(mycolumn);
            Data = tmp;
        }

        /// <summary>
        /// Remove data column.
        /// </summary>
        /// <param name="mycolumnname"></param>
        private void RemoveDataColumn(string mycolumnname)
        {
            // Columns.Remove throws if the name is absent; the only caller checks Contains first.
            DataTable tmp = Data;
            Data = tmpData;
            tmp.Columns.Remove(mycolumnname);
            Data = tmp;
        }

        /// <summary>
        /// Fills the combo source with every title block type returned by
        /// RevitService.AllExistingTitleBlock.
        /// </summary>
        private void TitleblockSetupHandler()
        {
            // Grab the titleblocks from Revit
            IList<TitleBlockType> tblocks = RevitService.AllExistingTitleBlock();
            // Convert the IList to an ObservableCollection
            TitleBlockDataSource = new ObservableCollection<TitleBlockType>(tblocks as List<TitleBlockType>);
            // Notify anything waiting for this collection
            base.RaisePropertyChanged("TitleBlockDataSource");
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter raises a change for the name "SheetDataSource" rather than "Data".
        /// </summary>
        public DataTable Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                base.RaisePropertyChanged("SheetDataSource");
            }
        }
        /// <summary>
        /// The setter raises no change itself; SelectedTitleBlockType raises it after setting this.
        /// </summary>
        public bool IsCreateEnabled
        {
            get
            {
                return _IsCreateEnabled;
            }
            set
            {
                _IsCreateEnabled = value;
            }
        }
        public ObservableCollection<TitleBlockType> TitleBlockDataSource
        {
            get
            {
                return _titleblockDataSource;
            }
            set
            {
                _titleblockDataSource = value;
                base.RaisePropertyChanged("TitleBlockDataSource");
            }
        }
        /// <summary>
        /// Any assignment, including null, turns creation on and notifies both properties.
        /// </summary>
        public TitleBlockType SelectedTitleBlockType
        {
            get
            {
                return _titleblockSelectedItem;
            }
            set
            {
                _titleblockSelectedItem = value;
                IsCreateEnabled = true;
                base.RaisePropertyChanged("SelectedTitleBlockType");
                base.RaisePropertyChanged("IsCreateEnabled");
            }
        }
        #endregion

        #region Close Refresh Code
        /// <summary>
        /// The window subscribes here; Close and Refresh invoke only when there is at least one
        /// subscriber, so with none they do nothing.
        /// </summary>
        private Action _closeAction;
        public event Action CloseAction
        {
            add { _closeAction += value; }
            remove { _closeAction -= value; }
        }

        public virtual void Close()
        {
            if (_closeAction != null)
                _closeAction();
        }
        private Action _refreshAction;
        public event Action RefreshAction
        {
            add { _refreshAction += value; }
            remove { _refreshAction -= value; }
        }

        public virtual void Refresh()
        {
            if (_refreshAction != null)
                _refreshAction();
        }
        #endregion

        #region Create Logic

        /// <summary>
        /// Only the cell in the first column of the first row is tested, which is Sheet Number with
        /// the ordering above. Example: "A101" there passes even if every other cell is empty. An
        /// empty table, no rows, or an empty or DBNull cell (DBNull.ToString() gives "") fails and
        /// shows the message.
        /// </summary>
        private bool AreParametersAssigned()
        {
            bool bParametersSpecified = false;
            if (Data.Columns != null && Data.Columns.Count > 0)
            {
                if(Data.Rows != null && Data.Rows.Count > 0)
                {
                    string value = Data.Rows[0][0].ToString();
                    if (value.Length > 0)
                    {
                        bParametersSpecified = true;
                    }
                }
            }
            if (!bParametersSpecified)
            {
                System.Windows.MessageBox.Show("There are missing parameters! Before creating new sheets, you must at least set the Sheet Number and Sheet Name parameters.");
            }
            return bParametersSpecified;
        }
        #endregion
        #region Commands
        private void SelectFieldsCommand_Execute(object param)
        {
            try
            {
                // param is expected to be the owning window; any other value gives null, and the
                // child opens without an owner.
                TELBEZO.RET.SheetAssistant.Views.CreateNewSheetsWindow win = param as TELBEZO.RET.SheetAssistant.Views.CreateNewSheetsWindow;
                // The child window gets this same Data instance, so any columns or rows it changes
                // are the ones Create later hands on.
                SheetParametersWindow fieldsWindow = new SheetParametersWindow(Data)
                {
                    Owner = win
                };
                // Modal: the view model waits here until the fields window closes.
                fieldsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of propagating out of the command.
                ExceptionHandler.Show(ex, "", base.WindowHandle);
            }
        }
        private void CreateCommand_Execute(object param)
        {
            try
            {
                // When the check fails, the message has already been shown and the window stays
                // open.
                if (AreParametersAssigned())
                {
                    // The table and title block are stored in RevitService statics just before
                    // CreatingSheet is called, so they must be set first.
                    RevitService.sheetParamTable = Data;
                    RevitService.SelectedTitleBlockType = SelectedTitleBlockType;
                    RevitService.CreatingSheet();
                    // Refresh runs before Close. An exception from any step skips both and is
                    // shown, leaving the window open.
                    Refresh();
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "", base.WindowHandle);
            }
        }
        /// <summary>
        /// Closes the Window.
        /// </summary>
        /// <param name="param">Event parameters</param>
        private void CancelCommand_Execute(object param)
        {
            try
            {
                // Closing goes through the same subscriber list that Create uses, without passing
                // any data to RevitService.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "", base.WindowHandle);
            }
        }
        #endregion
    }
}

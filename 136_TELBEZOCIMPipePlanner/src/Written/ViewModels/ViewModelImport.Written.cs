using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The import window's view model: its start and what the window calls on it (written: the piece holds none).
    /// </summary>
    internal partial class ViewModelImport
    {
        public ViewModelImport(Window window, WorkbookView workbook) : base(Commands.CivilAddIn, new Win32WinFormWrapper(window))
        {
            _window = window;
            _workbook = workbook;
            _allDataTables = new Dictionary<string, DataTable>();
            _allPipeNetworks1 = new List<PipeNetwork>();
            _excelSheets = new ObservableCollection<Sheets>();
            _pipeNetworks = new ObservableCollection<PipeNetwork>();
            _selectPropertiesFilterProperties = new ObservableCollection<FilterProperties>();
            _currentSort = Enums.SortOrder.None;

            ButtonClickFileuploadCommand = new AddInRelayCommand(SelectExcelFile, null, this, "opening a workbook");
            CheckBoxCheckedListSheetsCommand = new AddInRelayCommand(ValidateAndShowPipePlannerAttributesInSheet, CanCheckBoxCheckedListSheets, this, "reading the selected sheets");
            CheckBoxCheckedPipeNetWorkCommand = new AddInRelayCommand(FillWorkbookWithPipePlannerAttributes, null, this, "showing the selected networks");
            ButtonClickCancelCommand = new AddInRelayCommand(o => _window.Close(), null, this, "closing the window");
            ButtonClickImportCommand = new LicensedAddInRelayCommand(ButtonClickImport, this, null, this, "importing the workbook");
            RefreshDatagridCommand = new LicensedAddInRelayCommand(ButtonClickFileupload, this, CanClickFileupload, this, "reloading the workbook");
        }

        /// <summary>
        /// Checks the licence and starts the session, then reads the drawing's networks, their parts and the attributes
        /// the import can write.
        /// </summary>
        public void LoadInitialData()
        {
            Initialize();
            var document = Common.ActiveDocument;
            var networks = PipeNetworkUtility.GetNetworks(Common.CivilDocument, document) ?? new List<PipeNetwork>();
            _allPipeNetworks1.Clear();
            _allPipeNetworks1.AddRange(networks);
            networks.ForEach(AddPipeNetworks);
            Common.PipeNetworkParts = PipeNetworkUtility.GetAllNetworkParts(Common.CivilDocument, document);
            var attributes = AttributeUtility.GetPartAttributes(Common.CivilDocument, document);
            attributes.AddRange(AttributeUtility.GetAllAttributesForPipeInAndOut(attributes, Common.CivilDocument, document));
            Common.PartAttributes = attributes;
        }

        /// <summary>Writes a line of text below what the sheet shows (the window's hints while no workbook is read).</summary>
        public void MessageOnSpreadsheet(string message)
        {
            wbToBeUpdated.WithLock(() =>
            {
                var sheet = wbToBeUpdated.ActiveWorksheet;
                int row = sheet.UsedRange.RowCount;
                if (row == 1 && sheet.Cells[0, 0].Value == null) row = 0;
                sheet.Cells[row, 0].Value = message;
            });
        }

        /// <summary>A click in the sheet's header row sorts the rows by that column.</summary>
        public void HandleCompanyNameEntered(object sender, CellBeginEditEventArgs e) => ToggleDatagridEditable(sender, e);

        /// <summary>Writes the rows again, so a new precision or digit grouping shows.</summary>
        public void FormatGrid() => ToggleDatagridVisibility();
    }
}

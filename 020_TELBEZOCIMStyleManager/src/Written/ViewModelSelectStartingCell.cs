using System.IO;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.StyleManager.ViewModels
{
    /// <summary>
    /// The view model of the window that picks the cell the export starts at (written from its caller, in the shape of
    /// PipePlanner's): it shows a sheet of the export workbook in the window's workbook view.
    /// </summary>
    internal class ViewModelSelectStartingCell : CivilMainViewModelBase
    {
        public ViewModelSelectStartingCell(string excelExportFilePath) : base(Commands.AddIn)
        {
            ExcelExportFilePath = excelExportFilePath;
        }

        public string ExcelExportFilePath { get; set; }

        /// <summary>Copies the values and fill of the named sheet into the view; nothing when the file or the sheet is missing.</summary>
        public void OpenWorkBook(WorkbookView view, string sheetName)
        {
            if (!File.Exists(ExcelExportFilePath) || string.IsNullOrEmpty(sheetName)) return;
            IWorksheet sheet = Factory.GetWorkbook(ExcelExportFilePath).Worksheets[sheetName];
            if (sheet == null) return;
            view.WithLock(() =>
            {
                view.ActiveWorksheet.Cells.Clear();
                view.ActiveWorksheet.Name = sheetName;
                for (int i = 0; i < sheet.UsedRange.RowCount; i++)
                {
                    for (int j = 0; j < sheet.UsedRange.ColumnCount; j++)
                    {
                        view.ActiveWorksheet.Cells[i, j].Value = sheet.Cells[i, j].Value;
                        view.ActiveWorksheet.Cells[i, j].Interior.Color = sheet.Cells[i, j].Interior.Color;
                    }
                }
            });
        }
    }
}

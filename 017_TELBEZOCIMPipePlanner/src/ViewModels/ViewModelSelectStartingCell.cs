/*
 * Loads a sheet from the export workbook on disk and copies its values, border color and weight,
 * and fill color into a preview view so a starting cell can be picked. A missing file, an unknown
 * sheet, or a blank sheet name end the load with no change to the view; any exception is shown to
 * the user as an error message.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Handles;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.IO;
using System.Windows.Forms;
using static TELBEZO.CIM.PipePlanner.Windows.SelectExportStartingCellWindow;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    class ViewModelSelectStartingCell : CivilMainViewModelBase
    {
        public string ExcelExportFilePath { get; set; }

        /// <summary>
        /// Uses the window's static Instance, wrapped for WinForms, as the owner.
        /// </summary>
        public ViewModelSelectStartingCell(string _excelFileName) : base(Commands.CivilAddIn, new Win32WinFormWrapper(Instance))
        {
            ExcelExportFilePath = _excelFileName;
        }

        public void FillGrid(WorkbookView WbSelectView, string sheetName)
        {
            IWorksheet sheet;
            try
            {
                // Checked before the sheet name, so a missing file returns silently even when no
                // sheet is chosen.
                if (!File.Exists(ExcelExportFilePath))
                {
                    return;
                }

                if (string.IsNullOrEmpty(sheetName))
                {
                    MessageHandler.ShowMessage("Please select a sheet.", MessageBoxIcon.Information);
                    return;
                }

                IWorkbook workbook = Factory.GetWorkbook(ExcelExportFilePath);

                sheet = workbook.Worksheets[sheetName];

                if (sheet == null)
                {
                    return;
                }

                // The existing view cells are cleared first, so stale content from an earlier
                // sheet does not remain.
                Action ac = delegate()
                {
                    WbSelectView.ActiveWorksheet.Cells.Clear();
                    WbSelectView.ActiveWorksheet.Name = sheetName;
                    // Indexes from the top-left cell through the last row and column of the used
                    // range.
                    for (int i = 0; i < sheet.UsedRange.Row + sheet.UsedRange.RowCount; i++)
                    {
                        // For a used range starting at column 2 and spanning 3 columns, j runs 0
                        // to 4, keeping cells at their source positions.
                        for (int j = 0; j < sheet.UsedRange.Column + sheet.UsedRange.ColumnCount; j++)
                        {
                            WbSelectView.ActiveWorksheet.Cells[i, j].Value = sheet.Cells[i, j].Value;
                            WbSelectView.ActiveWorksheet.Cells[i, j].Borders.Color = sheet.Cells[i, j].Borders.Color;
                            WbSelectView.ActiveWorksheet.Cells[i, j].Borders.Weight = sheet.Cells[i, j].Borders.Weight;
                            WbSelectView.ActiveWorksheet.Cells[i, j].Interior.Color = sheet.Cells[i, j].Interior.Color;
                        }
                    }
                };
                
                // The copy runs inside WithLock, SpreadsheetGear's lock on the view's workbook
                // set, so edits do not race the control.
                WbSelectView.WithLock(ac);
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
            };
        }
    }
}

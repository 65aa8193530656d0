/*
 * Copies one worksheet from the Excel file at ExcelExportFilePath into the active sheet of a
 * SpreadsheetGear WorkbookView. ExportExcel returns quietly if the file is missing or has no sheet
 * by that name, and shows an information message if the name is empty. The copy runs under the
 * view's lock. It clears the target sheet, renames it, then copies each cell's value, border
 * colour and weight, and fill colour. Any exception is shown as an error message instead of being
 * thrown.
 */
using System;
using System.IO;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.Wpf.Shared.Views;
using SpreadsheetGear;
using IWorkbook = SpreadsheetGear.IWorkbook;
using IWorksheet = SpreadsheetGear.IWorksheet;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal class ViewModelSelectStartingCell : CivilMainViewModelBase
    {
        /// <summary>
        /// Must point to an existing file before ExportExcel is called, or the call does nothing.
        /// </summary>
        public string ExcelExportFilePath { get; set; }

        public void ExportExcel(SpreadsheetGear.Windows.Controls.WorkbookView wbSelectView, string sheetName)
        {
            try
            {
                if (!File.Exists(ExcelExportFilePath))
                    return;
                if (String.IsNullOrEmpty(sheetName))
                {
                    MessageHandler.ShowMessage("Sheet is empty.", System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The whole workbook is read from disk again on every call and is not kept
                // afterwards.
                IWorkbook wbPartialLoad = SpreadsheetGear.Factory.GetWorkbook(ExcelExportFilePath);
                // A null result means there is no sheet of that name, and the view is left
                // untouched.
                IWorksheet sheet = wbPartialLoad.Worksheets[sheetName];
                if (sheet == null)
                    return;

                //Load selected worksheet - 
                wbSelectView.WithLock(() =>
                    {
                        // Clearing first keeps cells from an earlier, larger sheet from remaining
                        // outside the new copy.
                        wbSelectView.ActiveWorksheet.Cells.Clear();

                        wbSelectView.ActiveWorksheet.Name = sheetName;

                        // Rows and columns are copied from the first cell through the last row and
                        // column of the source's used range.
                        for (int i = 0; i < sheet.UsedRange.Row + sheet.UsedRange.RowCount; i++)
                        {
                            // Indices are zero-based and start at 0, not at the used range. For
                            // example, a used range starting at row 2 with 5 rows gives i from 0
                            // to 6, so any empty leading rows are copied too.
                            for (int j = 0; j < sheet.UsedRange.Column + sheet.UsedRange.ColumnCount; j++)
                            {
                                wbSelectView.ActiveWorksheet.Cells[i, j].Value = sheet.Cells[i, j].Value;
                                wbSelectView.ActiveWorksheet.Cells[i, j].Borders.Color = sheet.Cells[i, j].Borders.Color;
                                wbSelectView.ActiveWorksheet.Cells[i, j].Borders.Weight =
                                    sheet.Cells[i, j].Borders.Weight;
                                wbSelectView.ActiveWorksheet.Cells[i, j].Interior.Color =
                                    sheet.Cells[i, j].Interior.Color;
                            }
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * Copies one worksheet from an Excel workbook on disk into a workbook view control so it can be
 * shown there. The caller sets ExcelExportFilePath first, then calls the copy method with the view
 * and a sheet name. If the file does not exist or the sheet lookup returns null, the method
 * returns without a message. An empty sheet name shows an information message, and any exception
 * is shown as an error message.
 */
using SpreadsheetGear;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using SpreadsheetGear.Windows.Controls;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal class ViewModelSelectStartingCell : CivilMainViewModelBase
    {
        public string ExcelExportFilePath { get; set; }

        /// <summary>
        /// Each cell's value, border color, border weight and fill color are copied; no other
        /// formatting is carried over.
        /// </summary>
        public void SetSpreadSheetToSelectStartCellFromExcelExport(WorkbookView WbSelectView, string sheetName)
        {
            try
            {
                if (!System.IO.File.Exists(ExcelExportFilePath))
                    return;

                if (string.IsNullOrEmpty(sheetName))
                {
                    MessageHandler.ShowMessage("Please, select a sheetname with data in it first!", MessageBoxIcon.Information);
                    return;
                }

                var excelWorkBook = Factory.GetWorkbook(ExcelExportFilePath);
                var sheet = excelWorkBook.Worksheets[sheetName];

                if (sheet == null)
                    return;

                // Runs under the view's lock so the control's workbook is not changed while the
                // control is using it; the target sheet is cleared and renamed to match the source
                // before the copy.
                WbSelectView.WithLock(() =>
                                      {
                                          WbSelectView.ActiveWorksheet.Cells.Clear();
                                          WbSelectView.ActiveWorksheet.Name = sheetName;

                                          //Here we put the content of the selected sheet into the Spreadsheetgear usercontrol
                                          for (int row = 0; row < sheet.UsedRange.Row + sheet.UsedRange.RowCount; row++)
                                          {
                                              // Both loops start at zero rather than at the used
                                              // range's origin, so the empty rows and columns
                                              // above and left of it are copied too; for example,
                                              // a used range starting at row 2 with 3 rows copies
                                              // rows 0 through 4.
                                              for (int column = 0; column < sheet.UsedRange.Column + sheet.UsedRange.ColumnCount; column++)
                                              {
                                                  WbSelectView.ActiveWorksheet.Cells[row, column].Value = sheet.Cells[row, column].Value;
                                                  WbSelectView.ActiveWorksheet.Cells[row, column].Borders.Color = sheet.Cells[row, column].Borders.Color;
                                                  WbSelectView.ActiveWorksheet.Cells[row, column].Borders.Weight = sheet.Cells[row, column].Borders.Weight;
                                                  WbSelectView.ActiveWorksheet.Cells[row, column].Interior.Color = sheet.Cells[row, column].Interior.Color;
                                              }
                                          }
                                      });
            }
            catch (System.Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
            }
        }
    }
}

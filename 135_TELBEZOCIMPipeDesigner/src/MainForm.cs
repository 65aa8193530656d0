/*
 * Keeps a SpreadsheetGear worksheet's paired depth and check columns consistent, pushes drainage
 * tags from the sheet to the drawing, validates part property entries and sizes the form to the
 * worksheet. Each cell-change handler takes the view lock, unprotects the sheet, turns one column
 * into a formula built from cell addresses and re-enters the other as a literal, then re-protects
 * and releases the lock in finally. The button handlers pass tags read by
 * SpreadsheetGearFunctions.UpdateDrainageTags to Commands methods and route errors to
 * Common.HandleException. CheckPartProperties shows problems in a modal DataTableReportForm and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SpreadsheetGear;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using DocumentCollection = Autodesk.AutoCAD.ApplicationServices.DocumentCollection;
using SpreadsheetGear.Windows.Forms;
using TELBEZO;
using System.Data.OleDb;
using Exception = System.Exception;
using TELBEZO.CIM.PipeDesigner;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class MainForm
    {
        //returns value typed in when the cell is not empty
        //required when using formula as value because otherwise can't retype values same as the formula
        //requirement for SpreadsheetGear
        static void CheckCellChanged(object sender, EventArgs e, WorkbookView m_workbookView, int rowcount)
        {
            // The depth cell in this row gets a formula and is greyed and locked, while the check
            // cell is unlocked, whitened and its value rewritten as a literal; any exception ends
            // the handler silently.
            try
            {
                // The lock must be held for every worksheet edit below; finally releases it on
                // every path.
                m_workbookView.GetLock();
                IWorksheet workbook = m_workbookView.ActiveWorksheet;
                IRange cells = workbook.Cells;
                IRange formulaCell = cells[rowcount, SpreadsheetGearFunctions.DepthColumn];
                // Row 1 has no earlier row to refer to, so it uses CountIf on its own tag cell;
                // other rows compare the previous row's PreviousTagColumn with this row's tag.
                if (rowcount == 1)
                {
                    // With an empty tag cell, row 1's depth formula is left as it was.
                    if (cells[rowcount, SpreadsheetGearFunctions.TagColumn].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Formula = @"=CountIf(" + cells[rowcount, SpreadsheetGearFunctions.TagColumn].Address + @"," + cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Address + @")";
                    }
                }
                else
                {
                    // Builds =If(previousTag<sep>tag,"")&check, with Common.GetListSeparator()
                    // between the first two arguments so the formula parses under the locale's
                    // list separator.
                    cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Formula = @"=If(" + cells[rowcount - 1, SpreadsheetGearFunctions.PreviousTagColumn].Address + Common.GetListSeparator() + cells[rowcount, SpreadsheetGearFunctions.TagColumn].Address + @","""")&" + cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Address;
                }

                formulaCell.Interior.Color = SpreadsheetGear.Colors.LightGray;
                formulaCell.Locked = true;

                // The check cell's unlock and rewrite below need the sheet unprotected.
                m_workbookView.ActiveWorksheet.Unprotect("sheet-password-placeholder");

                formulaCell = cells[rowcount, SpreadsheetGearFunctions.CheckColumn];
                formulaCell.Locked = false;
                formulaCell.Interior.Color = SpreadsheetGear.Colors.White;
                // The cast requires a numeric check value; a non-numeric value throws and the
                // catch leaves the cell unchanged.
                double val = (double)cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Value;
                formulaCell.ClearComments();
                // Writing the number back as formula text replaces whatever the cell held with a
                // plain literal, so a later retyped value is accepted.
                cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Formula = val.ToString();
                m_workbookView.ActiveWorksheet.Protect("sheet-password-placeholder");
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs even after an exception, so contents end up protected though the Protect
                // call above may have been skipped.
                m_workbookView.ActiveWorksheet.ProtectContents = true;
                m_workbookView.ReleaseLock();
            }

        }

        //when depth changes check, formula checks for duplicates
        static void DepthCellChanged(object sender, EventArgs e, WorkbookView m_workbookView, int rowcount)
        {
            // Mirror of CheckCellChanged with the roles swapped: the depth cell is unlocked and
            // whitened, the check column gets the formula and is greyed and locked.
            try
            {
                m_workbookView.GetLock();
                IWorksheet workbook = m_workbookView.ActiveWorksheet;
                IRange cells = workbook.Cells;
                m_workbookView.ActiveWorksheet.Unprotect("sheet-password-placeholder");
                IRange formulaCell = cells[rowcount, SpreadsheetGearFunctions.DepthColumn];
                formulaCell.Locked = false;
                formulaCell.Interior.Color = SpreadsheetGear.Colors.White;
                // Read and rounded before the check formula is written and the cell cleared; e.g.
                // 1.234567891 becomes 1.23456789.
                double formatted = SpreadsheetGearFunctions.Round((double)cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Value, 8);
                IRange formulaCell2 = cells[rowcount, SpreadsheetGearFunctions.CheckColumn];
                if (rowcount == 1)
                {
                    if (cells[rowcount, SpreadsheetGearFunctions.TagColumn].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Formula = @"=CountIf(" + cells[rowcount, SpreadsheetGearFunctions.TagColumn].Address + @"," + cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Address + @")";
                    }
                }
                else
                {
                    cells[rowcount, SpreadsheetGearFunctions.CheckColumn].Formula = @"=If(" + cells[rowcount - 1, SpreadsheetGearFunctions.PreviousTagColumn].Address + Common.GetListSeparator() + cells[rowcount, SpreadsheetGearFunctions.TagColumn].Address + @","""")&" + cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Address;
                }
                formulaCell2.Interior.Color = SpreadsheetGear.Colors.LightGray;
                formulaCell2.Locked = true;
                // Old content is cleared before the rounded literal is written back.
                cells[rowcount, SpreadsheetGearFunctions.DepthColumn].ClearContents();
                cells[rowcount, SpreadsheetGearFunctions.DepthColumn].Formula = formatted.ToString();
                m_workbookView.ActiveWorksheet.Protect("sheet-password-placeholder");
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Repeated here so the sheet is protected even when an exception skipped the
                // Protect call above.
                m_workbookView.ActiveWorksheet.Protect("sheet-password-placeholder");
                m_workbookView.ReleaseLock();
            }
        }
        /// <summary>
        /// Sends the tags updated from the sheet, together with the label ids, to
        /// Commands.UpdateDrainageTagLabels.
        /// </summary>
        static void UpdateExcelListButtonClicked(object sender, EventArgs e, WorkbookView m_workbookView, List<Autodesk.Civil.DatabaseServices.Part> parts, List<ObjectId> draintaglabelIds)
        {
            try
            {
                Commands.UpdateDrainageTagLabels(SpreadsheetGearFunctions.UpdateDrainageTags(m_workbookView, parts), draintaglabelIds);
            }
            catch (Exception er)
            {
                Common.HandleException(er, "UpdateExcelListButton(): ", null);
                return;
            }
        }
        static void AddDrainageInfoButtonClicked(object sender, EventArgs e, WorkbookView m_workbookView, List<Autodesk.Civil.DatabaseServices.Part> parts)
        {
            try
            {
                ObjectIdCollection networkIds = SpreadsheetGearFunctions.UpdateDrainageTags(m_workbookView, parts);

                // AddDrainageInfo runs only when UpdateDrainageTags returned at least one id.
                if (networkIds.Count > 0)
                {
                    Commands.AddDrainageInfo(networkIds);
                }
            }
            catch (Exception er)
            {
                Common.HandleException(er, "_workbookView_AddDrainageInfoButton(System.object sender, System.EventArgs e): ", null);
                return;
            }
        }

        /// <summary>
        /// Returns true only when the property list is set and neither the duplicate check nor the
        /// disallowed-part check finds anything; a null list gives false without a dialog.
        /// </summary>
        bool CheckPartProperties()
        {
            bool ChkResult = true;

            if (BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD != null)
            {
                // Entries whose PartNames is a single name, non-empty and free of commas and
                // asterisks.
                var unmatchedPartNames = from item in BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD
                                         where item.PartNames != "" &
        !(item.PartNames.Contains(",") || item.PartNames.Contains("*"))
                                         select item;

                // Entries that name a part but have no "PartName" key in FieldNamesDictionary.
                var invalidPartProps = from item in BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD
                                       where item.PartName != "" &
!item.FieldNamesDictionary.ContainsKey("PartName")
                                       select item;

                // A part name counts as duplicate when it occurs more than once in a set; e.g. two
                // entries with PartName "Area Drain" put "Area Drain" into grp1.
                var grp1 = (from item in unmatchedPartNames
                            group item by item.PartName into g
                            where g.Count() > 1
                            select g.Key).ToList();

                var grp2 = (from item in invalidPartProps
                            group item by item.PartName into g
                            where g.Count() > 1
                            select g.Key).ToList();
                if (grp1.Count() > 0 || grp2.Count() > 0)
                {
                    DataTable dt = SpreadsheetGearFunctions.CreateReportTable(grp1, grp2);
                    // Shows the report modally, owned by Common.MainWindow, then returns false.
                    Form f = new DataTableReportForm(Common.GetProgramTitle(), Common.InvalidPartPropertiesMessage, dt) { Owner = Common.MainWindow }; f.ShowDialog(); ChkResult = false; return ChkResult;
                }

                // Reads element 0, so ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM must be non-empty here
                // or indexing throws.
                int selectedNetworkId = this.ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM[0].NetworkId;

                // Except drops every item also found in ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM; the
                // rest is then filtered to the same network.
                var selectedParts1 = this.ICFKPCPKCJGPFAALIIHMEAOKOBGPFFDIPENN.Except(this.ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM).ToList();

                var selectedParts2 = (from item in selectedParts1 where item.NetworkId == selectedNetworkId select item);
                // Only these fixed structure names are checked against the single-name entries.
                var selParts = from item in selectedParts2
                               where ((item.Name == "Catch Basin 30 cm") || (item.Name == "Manhole 48 in") || (item.Name == "Area Drain") ||
                               (item.Name == "Catch Basin 12 in") || (item.Name == "Area Drain 12 in") || (item.Name == "Yard Inlet") ||
                               (item.Name == "Gateway Inlet"))
                               select item;

                var manholeParts = from item in selectedParts2 where item.Name == "Manhole 48 in" select item;

                // The join yields one name per matching entry and part pair, so a name can repeat
                // in the report.
                var valPartList1 = (from item in unmatchedPartNames
                                    join ap in selParts on item.PartName equals ap.Name
                                    select ap.Name).ToList();

                // Manhole parts are checked only against entries lacking the "PartName" key.
                var valPartList2 = (from item in invalidPartProps
                                    join ap in manholeParts on item.PartName equals ap.Name
                                    select ap.Name).ToList();

                if ((valPartList1.Count() > 0) || (valPartList2.Count() > 0))
                {
                    DataTable dt = SpreadsheetGearFunctions.CreateReportTable(valPartList1, valPartList2);

                    Form f = new DataTableReportForm(Common.GetProgramTitle(), Common.DisallowedPartsMessage, dt) { Owner = Common.MainWindow }; f.ShowDialog(); ChkResult = false; return ChkResult;
                }
            }
            else { ChkResult = false; }

            return ChkResult;
        }
        /// <summary>
        /// Sizes this form from the height of the first used rows, capped at 12, and the width of
        /// the first 24 cells of row 1, each scaled by 4/3 plus fixed padding.
        /// </summary>
        void ResizeToWorksheet(MainForm form, bool ExcludeSizeOrPosition = false)
        {
            try
            {
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.GetLock();

                double widthLogo = 0;
                double initWidth = 0;
                IWorkbook workbook = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbook;
                IWorksheet worksheet = HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbook.ActiveWorksheet;

                IRange data = worksheet.UsedRange;
                IRange cells = worksheet.Cells;
                int rowCount = data.RowCount;
                // Caps the rows measured for height at 12.
                if (data.RowCount > 12)
                {
                    rowCount = 12;
                }
                for (int i = 0; i < rowCount; ++i)
                {
                    IRange cell = cells[i, 0];
                    widthLogo = widthLogo + cell.Height;
                }
                for (int i = 0; i < 24; i++)
                {
                    IRange cell = cells[1, i];
                    initWidth = initWidth + cell.Width;
                }
                double f1 = 0;
                double f2 = 0;
                // The branches differ only in width padding, 35 versus 30; e.g. initWidth 600
                // gives 800+20+35+5+2 = 862 with more than 12 rows, else 857, and widthLogo 240
                // gives height 320+307 = 627.
                if (data.RowCount > 12)
                {
                    f1 = (int)((widthLogo * 4) / 3) + 5 + 295 + 5 + 2;
                    f2 = (int)((initWidth * 4) / 3) + 20 + 35 + 5 + 2;
                }
                else
                {
                    f1 = (int)((widthLogo * 4) / 3) + 5 + 295 + 5 + 2;
                    f2 = (int)((initWidth * 4) / 3) + 20 + 30 + 5 + 2;
                }
                // The computed size is applied only when RememberLastWindowSizeAndPosition is off
                // and ExcludeSizeOrPosition is true.
                if (!UserSettings.GetCurrent().RememberLastWindowSizeAndPosition & ExcludeSizeOrPosition)
                {
                    this.Height = (int)f1;
                    this.Width = (int)f2;
                }
                return;
            }
            catch
            {
               
            }
            finally
            {
               // Releases the workbook set lock even when an error reached the empty catch.
               HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.ReleaseLock();
                
            }
        }
    }
}

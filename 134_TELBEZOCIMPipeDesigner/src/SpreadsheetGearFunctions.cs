/*
 * Fills the active SpreadsheetGear worksheet with a pipe network: each structure and the pipe that
 * follows it in the part list share one row, with the drawing handles in fixed columns 24 and 25.
 * Before any cell is written, FillPipeSheet reads the drawing units and precision.
 * ReadDatabasePrecision turns the drawing's linear precision into a label, and LoadPrecisionMode
 * turns that label, or a user override, into DecimalPlaces. The static column index fields are
 * read as cell positions once ApplyColumnOrder has run. All worksheet edits happen while the
 * workbook set lock is held, and the lock is released in a finally block.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        #region FIELDS

        internal static List<IRange> LinkedCells = null;
        internal static List<double> NumericValues = null;
        static List<int> ColumnIndexList = null;
        /// <summary>
        /// Number of decimal places chosen by LoadPrecisionMode, from 0 to 8, with 2 as the
        /// fallback for null, unmatched or failing input.
        /// </summary>
        static int DecimalPlaces;
        internal static int NameColumn;
        internal static int DescriptionColumn;
        internal static int LastDataColumn;
        internal static int FirstLockedColumn;
        internal static int LengthColumn;
        internal static int DepthColumn2;
        internal static int DepthColumn;
        internal static int DistanceColumn;
        internal static int InvertColumn;
        internal static int OffsetColumn;
        internal static int ValueResetColumn;
        internal static int ReferenceColumn;
        internal static int LabelStartColumn;
        internal static int LabelEndColumn;
        internal static int ElevationColumn;
        internal static int StartDepthColumn;
        internal static int CoordinateColumn;
        internal static int EndDepthColumn;
        internal static int ConnectionColumn;
        internal static int CapacityColumn;
        internal static int StatusColumn;
        internal static int RemarksColumn;
        internal static int PipeRangeEndColumn;
        internal static int AlignmentEndColumn;
        internal static int LinkColumn;
        internal static int BottomAlignmentColumn;
        internal static int FlowColumn;
        /// <summary>
        /// Precision label set by ReadDatabasePrecision from the active drawing; LoadPrecisionMode
        /// uses it only when the user setting asks for the drawing's value.
        /// </summary>
        internal static string DatabasePrecision;

        #endregion

        #region METHODS, INTERNAL

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillPipeSheet(WorkbookView workbookView, List<Part> knetworkScope, DesignMethod designMethod, StructureMethod structureMethod, PipeMethod pipeMethod)
        {
            // The precision reads run before the argument checks, so the static precision state is
            // refreshed even when the call then throws on a null argument.
            ReadDrawingUnits();
            ReadDatabasePrecision();
            LoadPrecisionMode();
            if (workbookView == null)
            {
                throw new ArgumentException(StringResources.MenuStrings.GetString(2732));
            }
            if (knetworkScope == null)
            {
                throw new ArgumentException(StringResources.MenuStrings.GetString(2752));
            }
            IWorksheet activeWorksheet = null;
            IWorkbook activeWorkbook = workbookView.ActiveWorkbook;
            // The lock is taken outside the try, and the finally block releases it whether the
            // fill succeeds or fails.
            activeWorkbook.WorkbookSet.GetLock();
            try
            {
                workbookView.ActiveWorkbookWindowInfo.ActiveWorksheet.WindowInfo.DisplayHeadings = false;
                workbookView.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar = true;
                workbookView.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;

                activeWorksheet = activeWorkbook.ActiveWorksheet;

                activeWorksheet.WindowInfo.DisplayGridlines = false;

                // Values and formats are wiped first so rows left over from a larger earlier
                // network do not remain under the new data.
                activeWorksheet.UsedRange.Clear();
                activeWorksheet.Cells.ClearContents();
                activeWorksheet.Cells.ClearFormats();

                IRange allCells = activeWorksheet.Cells;

                // The column order is applied before the row-zero formulas and every cell write
                // below, because those writes index cells through the static column fields.
                SpreadsheetGearFunctions.ApplyColumnOrder(pipeMethod);
                SpreadsheetGearFunctions.SetRowZeroFormulas(activeWorksheet, pipeMethod);

                int row = 1;
                int pipeCount = (from e in knetworkScope.OfType<Pipe>() select e).Count();

                // Data starts at row 1, leaving row 0 for the formulas written just above.
                allCells[row, 0].EntireRow.RowHeight = 28.9;
                foreach (Part actPart in knetworkScope)
                {

                    if (actPart is Structure)
                    {
                        allCells[row, NameColumn, row, LabelStartColumn].VerticalAlignment = VAlign.Top;
                        allCells[row, PipeRangeEndColumn, row, AlignmentEndColumn].VerticalAlignment = VAlign.Top;
                        allCells[row, 0].EntireRow.RowHeight = 28.9;

                        // The rim elevation is computed once here and passed both to
                        // WriteStructureRow and to WExcelStructure, so the row and its checks use
                        // the same value.
                        double structureRimElevation = CalculateStructureDrop(actPart as Structure, knetworkScope, row, true);

                        int indexOfStructure = knetworkScope.IndexOf(actPart);

                        double depth = 0;

                        int inverNumber = (actPart as Structure).ConnectedPipesCount;
                        // A first or last structure with two or more pipes, or any structure with
                        // three or more, gets a computed sump offset; otherwise the structure's
                        // own SumpDepth is used. For example, an inner manhole with 2 pipes uses
                        // SumpDepth, while an end manhole with 2 pipes or an inner one with 3 gets
                        // the computed value.
                        if ((knetworkScope.First().Equals(actPart) && inverNumber > 1) || (knetworkScope.Last().Equals(actPart) && inverNumber > 1) || inverNumber > 2)
                        {
                            depth = CalculateSumpOffset(actPart as Structure, knetworkScope);
                        }
                        else
                        {
                            depth = (actPart as Structure).SumpDepth;
                        }

                        string structType = FormatStationText(actPart as Structure);
                        // ValueResetColumn is zeroed only under SlopesMatchCrowns, while
                        // ReferenceColumn is zeroed for every structure.
                        if (designMethod == DesignMethod.SlopesMatchCrowns)
                        {
                            allCells[row, ValueResetColumn].Value = 0;
                        }
                        allCells[row, ReferenceColumn].Value = 0;
                        WriteStructureRow(activeWorksheet, actPart as Structure, row, structureRimElevation, depth, structType);

                        // The text format is set before the value so the handle stays a literal
                        // digit string and is not turned into a number that could round long
                        // handles.
                        allCells[row, 24].NumberFormat = "@";
                        allCells[row, 24].Value = ((long)actPart.ObjectId.OldIdPtr).ToString();

                        // This runs after WriteStructureRow, so for the first and last part of the
                        // list it overrides whatever distance, reset and reference values were
                        // written.
                        if (knetworkScope.First().Equals(actPart) || knetworkScope.Last().Equals(actPart))
                        {
                            allCells[row, DistanceColumn].ClearContents();
                            allCells[row, ValueResetColumn].ClearContents();
                            allCells[row, ReferenceColumn].ClearContents();
                        }

                        WExcelStructure(activeWorksheet, knetworkScope, actPart as Structure, row, designMethod, UserSettings.GetInstance().CheckRuleViolations, depth, structureRimElevation, null);

                    }
                    else if (actPart is Pipe)
                    {
                        allCells[row, LabelStartColumn, row, PipeRangeEndColumn].VerticalAlignment = VAlign.Bottom;
                        allCells[row, PipeRangeEndColumn, row, AlignmentEndColumn].VerticalAlignment = VAlign.Top;
                        double invertUpstream = 0;
                        double invertDownstream = 0;
                        // When the pipe counts as chained, its Start end is taken as upstream;
                        // otherwise the ends swap, so the upstream and downstream inverts passed
                        // on below follow that choice rather than the pipe's own start and end.
                        if (IsPipeChained(knetworkScope, actPart))
                        {
                            invertUpstream = GetPipeInvertElevation(actPart as Pipe, PipeEnd.Start);
                            invertDownstream = GetPipeInvertElevation(actPart as Pipe, PipeEnd.End);
                        }
                        else
                        {
                            invertUpstream = GetPipeInvertElevation(actPart as Pipe, PipeEnd.End);
                            invertDownstream = GetPipeInvertElevation(actPart as Pipe, PipeEnd.Start);
                        }

                        WritePipeAttributes(activeWorksheet, pipeMethod, actPart as Pipe, row, invertUpstream, invertDownstream);
                        // As for structures, the handle is stored as text, here in column 25, so a
                        // structure and its following pipe can each keep their handle on the
                        // shared row.
                        allCells[row, 25].NumberFormat = "@";
                        allCells[row, 25].Value = ((long)actPart.ObjectId.OldIdPtr).ToString();

                        WExcelPipe(activeWorksheet, knetworkScope, actPart as Pipe, row, designMethod, UserSettings.GetInstance().CheckRuleViolations, invertUpstream, invertDownstream, null);
                        // The row advances only after a pipe, which is why a structure shares its
                        // row with the next pipe; two structures in a row with no pipe between
                        // would write to the same row.
                        row++;
                    }
                }

                // Formatting runs after all rows are written so it covers the full used range.
                FormatDesignSheet(designMethod, structureMethod, activeWorksheet, knetworkScope, true);

                activeWorksheet.UsedRange.Borders.Color = SpreadsheetGear.Colors.LightBlue;

                ApplyColumnBorders(activeWorksheet, allCells);

                IRange er = activeWorksheet.UsedRange.EntireRow;
                IRange ec = activeWorksheet.UsedRange.EntireColumn;

                // Every row below the used range is hidden, starting at the first row past it;
                // with data in rows 0 to 9 the loop hides rows from 10 to the sheet's last row.
                for (int i = er.Row + er.RowCount; i < activeWorksheet.Cells.RowCount; i++)
                {
                    activeWorksheet.Cells[i, 0].EntireRow.Hidden = true;
                }
                // Likewise every column right of the used range is hidden, leaving only the filled
                // grid visible.
                for (int i = ec.Column + ec.ColumnCount; i < activeWorksheet.Cells.ColumnCount; i++)
                {
                    activeWorksheet.Cells[0, i].EntireColumn.Hidden = true;
                }

                // Locking is applied last, after the values and formatting are in place.
                ApplyCellLocking(activeWorksheet, knetworkScope, designMethod, structureMethod);

                // The view scrolls to the first data row, so row 0 with its formulas is out of
                // sight.
                workbookView.ActiveWorksheetWindowInfo.ScrollRow = 1;

                return;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown with a resource message prefixed to the original text,
                // and the original exception is kept as the inner exception.
                throw new Exception(StringResources.MenuStrings.GetString(2780) + exception.Message, exception);
            }
            finally
            {
                // The fill itself is not treated as a user edit, so the workbook is marked
                // unmodified before the lock is released.
                activeWorkbook.IsModified = false;
                activeWorkbook.WorkbookSet.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadPrecisionMode()
        {
            // Any exception, such as a missing user setting, falls back to 2 decimal places.
            try
            {
                string str = DatabasePrecision;
                // The user's precision setting wins unless it equals the resource entry read here;
                // in that case the drawing's label from ReadDatabasePrecision is used. For
                // example, a drawing precision of 3 yields the 2970 label, which maps to 3 places.
                if (!UserSettings.GetInstance().Precision.Equals(StringResources.MenuStrings.GetString(2896)))
                {
                    str = UserSettings.GetInstance().Precision;
                }
                // A null label, for example when ReadDatabasePrecision never ran, gives 2 places.
                if (str == null)
                {
                    DecimalPlaces = 2;
                }
                else if (str == StringResources.MenuStrings.GetString(2942))
                {
                    DecimalPlaces = 0;
                }
                else if (str == StringResources.MenuStrings.GetString(2948))
                {
                    DecimalPlaces = 1;
                }
                else if (str == StringResources.MenuStrings.GetString(2958))
                {
                    DecimalPlaces = 2;
                }
                else if (str == StringResources.MenuStrings.GetString(2970))
                {
                    DecimalPlaces = 3;
                }
                else if (str == StringResources.MenuStrings.GetString(2984))
                {
                    DecimalPlaces = 4;
                }
                else if (str == StringResources.MenuStrings.GetString(3000))
                {
                    DecimalPlaces = 5;
                }
                else if (str == StringResources.MenuStrings.GetString(3018))
                {
                    DecimalPlaces = 6;
                }
                else if (str == StringResources.MenuStrings.GetString(3038))
                {
                    DecimalPlaces = 7;
                }
                else if (str == StringResources.MenuStrings.GetString(3060))
                {
                    DecimalPlaces = 8;
                }
                else
                {
                    DecimalPlaces = 2;
                }
            }
            catch
            {
                DecimalPlaces = 2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReadDatabasePrecision()
        {
            try
            {
                // Luprec values 0 through 8 each map to their own label, and those labels are the
                // ones LoadPrecisionMode compares against; any other value gets the same label as
                // 2.
                switch (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.Luprec)
                {
                    case 0:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2942);
                            break;
                        }
                    case 1:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2948);
                            break;
                        }
                    case 2:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2958);
                            break;
                        }
                    case 3:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2970);
                            break;
                        }
                    case 4:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2984);
                            break;
                        }
                    case 5:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(3000);
                            break;
                        }
                    case 6:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(3018);
                            break;
                        }
                    case 7:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(3038);
                            break;
                        }
                    case 8:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(3060);
                            break;
                        }
                    default:
                        {
                            DatabasePrecision = StringResources.MenuStrings.GetString(2958);
                            break;
                        }
                }
            }
            catch
            {
                DatabasePrecision = StringResources.MenuStrings.GetString(2958);
            }

        }

        #endregion
    }
}

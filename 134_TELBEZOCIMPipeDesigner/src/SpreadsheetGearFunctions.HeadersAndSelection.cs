/*
 * Builds and reads the pipe-design worksheet and derives pipe and structure elevations from Civil
 * 3D parts. The header and formatting helpers write localized titles into row 0, apply one shared
 * number format to the data columns and then widen the auto-fitted columns. The two selection
 * readers turn the user's cell selection into parts: the id kept in worksheet column 24 or 25 of
 * each selected row is looked up in a caller-supplied list, either of PartProperties or of Part
 * objects. The elevation helpers compute a pipe's bottom-inside elevation at one end and the
 * difference between the two pipes on either side of a structure in an ordered part list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        #region SpreadsheetGear Functions

        /// <summary>
        /// Writes every header title into row 0, taking each text from the menu string table.
        /// Assigning through Formula with text that does not start with "=" stores it as a plain
        /// constant. The start and end depth titles change with clipMethod. Columns 27, 28, 30 and
        /// 31 are addressed by literal index, so changing the column layout means editing these
        /// lines as well as the named column constants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SetRowZeroFormulas(IWorksheet worksheet, PipeMethod clipMethod)
        {
            IRange worksheetCells = worksheet.Cells;

            worksheetCells[0, NameColumn].Formula = StringResources.MenuStrings.GetString(1584);
            worksheetCells[0, DescriptionColumn].Formula = StringResources.MenuStrings.GetString(1606);
            worksheetCells[0, LastDataColumn].Formula = StringResources.MenuStrings.GetString(1632);
            worksheetCells[0, FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(1664);
            worksheetCells[0, LengthColumn].Formula = StringResources.MenuStrings.GetString(1680);
            worksheetCells[0, DepthColumn2].Formula = StringResources.MenuStrings.GetString(1690);
            worksheetCells[0, DepthColumn].Formula = StringResources.MenuStrings.GetString(1702);
            worksheetCells[0, DistanceColumn].Formula = StringResources.MenuStrings.GetString(1716);
            worksheetCells[0, InvertColumn].Formula = StringResources.MenuStrings.GetString(1728);
            worksheetCells[0, OffsetColumn].Formula = StringResources.MenuStrings.GetString(1746);
            worksheetCells[0, ReferenceColumn].Formula = StringResources.MenuStrings.GetString(1778);
            worksheetCells[0, LabelStartColumn].Formula = StringResources.MenuStrings.GetString(1804);
            worksheetCells[0, LabelEndColumn].Formula = StringResources.MenuStrings.GetString(1606);
            worksheetCells[0, ElevationColumn].Formula = StringResources.MenuStrings.GetString(1632);

            // Crown and top methods each get their own start-depth title; any other method,
            // including PipeInvert, falls back to the same invert title.
            if (clipMethod == PipeMethod.PipeInvert)
            {
                worksheetCells[0, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(1816);
            }
            else if (clipMethod == PipeMethod.PipeCrown)
            {
                worksheetCells[0, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(1986);
            }
            else if (clipMethod == PipeMethod.PipeTop)
            {
                worksheetCells[0, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(2022);
            }
            else
            {
                worksheetCells[0, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(1816);
            }

            worksheetCells[0, CoordinateColumn].Formula = StringResources.MenuStrings.GetString(1836);

            // Same three-way choice as the start-depth header, so the end-depth title always
            // matches the start-depth title's method.
            if (clipMethod == PipeMethod.PipeInvert)
            {
                worksheetCells[0, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(1850);
            }
            else if (clipMethod == PipeMethod.PipeCrown)
            {
                worksheetCells[0, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(2004);
            }
            else if (clipMethod == PipeMethod.PipeTop)
            {
                worksheetCells[0, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(2036);
            }
            else
            {
                worksheetCells[0, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(1850);
            }

            worksheetCells[0, ConnectionColumn].Formula = StringResources.MenuStrings.GetString(1870);
            worksheetCells[0, CapacityColumn].Formula = StringResources.MenuStrings.GetString(1886);
            worksheetCells[0, StatusColumn].Formula = StringResources.MenuStrings.GetString(1906);
            worksheetCells[0, RemarksColumn].Formula = StringResources.MenuStrings.GetString(1928);
            worksheetCells[0, PipeRangeEndColumn].Formula = StringResources.MenuStrings.GetString(1950);
            worksheetCells[0, AlignmentEndColumn].Formula = StringResources.MenuStrings.GetString(1970);
            worksheetCells[0, LinkColumn].Formula = StringResources.MenuStrings.GetString(3452);

            worksheetCells[0, 27].Formula = StringResources.MenuStrings.GetString(3470);
            worksheetCells[0, 28].Formula = StringResources.MenuStrings.GetString(3486);
            worksheetCells[0, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3498);

            worksheetCells[0, 30].Formula = StringResources.MenuStrings.GetString(3516);
            worksheetCells[0, 31].Formula = StringResources.MenuStrings.GetString(3532);

        }

        /// <summary>
        /// Gives every numeric data column the same display format from BuildNumberFormat, then
        /// bolds the header row. The row index 1 in each Cells call does not matter, because
        /// EntireColumn widens the range to the whole column, header cell included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ApplyColumnNumberFormats(IWorksheet worksheet)
        {
            string accuracy = BuildNumberFormat();

            worksheet.Cells[1, FirstLockedColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, LengthColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, DepthColumn2].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, DepthColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, DistanceColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, InvertColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, OffsetColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, StartDepthColumn].EntireColumn.NumberFormat = accuracy;
            // The coordinate column drops the first character of the shared format and appends its
            // own suffix. It therefore depends on BuildNumberFormat's result being at least one
            // character long, or Remove throws.
            worksheet.Cells[1, CoordinateColumn].EntireColumn.NumberFormat = accuracy.Remove(0, 1) + StringResources.MenuStrings.GetString(3544);
            worksheet.Cells[1, EndDepthColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, ConnectionColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, CapacityColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, ValueResetColumn].EntireColumn.NumberFormat = accuracy;
            // The reference column keeps the full shared format and only adds a suffix to it.
            worksheet.Cells[1, ReferenceColumn].EntireColumn.NumberFormat = accuracy + StringResources.MenuStrings.GetString(3552);
            worksheet.Cells[1, StatusColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, RemarksColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, LinkColumn].EntireColumn.NumberFormat = accuracy;

            worksheet.Cells[1, 27].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, 28].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, BottomAlignmentColumn].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, 30].EntireColumn.NumberFormat = accuracy;
            worksheet.Cells[1, 31].EntireColumn.NumberFormat = accuracy;

            // The four-argument Cells indexer spans row 0 from column 0 through
            // AlignmentEndColumn, so only the header cells up to that column become bold.
            worksheet.Cells[0,
                            0,
                            0,
                            AlignmentEndColumn].Font.Bold = true;


        }

        /// <summary>
        /// Picks the decimal precision for the number format. The database precision is the
        /// default, and the user's Precision setting replaces it whenever it differs from the
        /// string-table value that the comparison checks for. The chosen precision is appended to a
        /// fixed prefix from the string table. The result is rebuilt on every call, so a changed
        /// user setting takes effect the next time formats are applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BuildNumberFormat()
        {
            string numFormat = DatabasePrecision;

            if (!UserSettings.GetInstance().Precision.Equals(StringResources.MenuStrings.GetString(2896)))
            {
                numFormat = UserSettings.GetInstance().Precision;
            }

            return StringResources.MenuStrings.GetString(3558) + numFormat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AutoFitColumns(IWorksheet worksheet)
        {
            // AutoFit sizes the columns to their content first. The loop then adds 15% on top of
            // that width, for the first 24 columns only.
            worksheet.UsedRange.Columns.AutoFit();
            for (int i = 0; i < 24; i++)
            {
                IRange range = worksheet.Cells[1, i];
                // Example: an auto-fitted width of 20 becomes 23, and 230 becomes 264.5, which the
                // cap below cuts to 255.
                double newWidth = range.ColumnWidth * 1.15;

                if (i == NameColumn || i == LabelStartColumn)
                {
                    newWidth = range.ColumnWidth * 1.15;
                }

                // 255 is the largest column width the Excel worksheet model accepts, so a larger
                // value is clamped instead of being assigned.
                if (newWidth > 255d)
                {
                    newWidth = 255d;
                }

                range.ColumnWidth = newWidth;

            }
        }

        #endregion SpreadsheetGear Functions

        #region Spreadsheet Modification Functions

        /// <summary>
        /// Maps the current cell selection to the matching PartProperties entries. It returns null
        /// when the selection touches the header row, reaches past column 31 or runs below the used
        /// range. It also returns null when any step throws, for example when an id cell holds text
        /// that long.Parse rejects. Otherwise it returns a list with duplicates removed, which is
        /// empty when no row's id matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<PartProperties> GetSelectedPartProperties(WorkbookView workbookView, List<PartProperties> structProps)
        {
            try
            {
                // The view lock must be held while the selection and cells are read. The finally
                // block releases it on every exit path, including the early return and the catch.
                workbookView.GetLock();
                IRange range = workbookView.RangeSelection;
                IRange usedRange = workbookView.ActiveWorksheet.UsedRange;
                long objId = 0;
                List<PartProperties> selectedList = new List<PartProperties>();

                int column = range.Column;
                int numColumns = range.ColumnCount;
                int row = range.Row;
                int numRows = range.RowCount;

                // Example: a selection starting at column 20 and spanning 15 columns ends at
                // column 34, which is past 31, so the whole request is ignored. The row test
                // compares the selection end against the used range's row count, and the check on
                // row 0 keeps header-only selections out.
                if (column + numColumns - 1 > 31 ||
                    row + numRows > usedRange.RowCount ||
                    row == 0)
                {
                    // selection is outside the data area, ignore entire request
                    return null;
                }

                // For a single cell, the side of LabelStartColumn it sits on decides which id
                // column to use: column 24 for cells left of it, column 25 for cells at or right
                // of it. Unlike the multi-cell path, a single cell at or beyond PipeRangeEndColumn
                // still uses column 25.
                if (range.CellCount == 1 && range.Column < LabelStartColumn)
                {
                    if (workbookView.ActiveWorksheet.Cells[range.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        objId = long.Parse(workbookView.ActiveWorksheet.Cells[range.Row, 24].Value.ToString());
                        PartProperties pp = structProps.FirstOrDefault(a => a.ObjId.Equals(objId));
                        if (pp != null)
                        {
                            selectedList.Add(pp);
                        }
                    }
                }
                else if (range.CellCount == 1 && range.Column >= LabelStartColumn)
                {
                    if (workbookView.ActiveWorksheet.Cells[range.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        objId = long.Parse(workbookView.ActiveWorksheet.Cells[range.Row, 25].Value.ToString());
                        PartProperties para = structProps.FirstOrDefault(a => a.ObjId.Equals(objId));
                        if (para != null)
                        {
                            selectedList.Add(para);
                        }
                    }
                }
                else
                {
                    // Every cell of a multi-cell selection is visited, so one row usually adds the
                    // same entry several times. Distinct at the end collapses those repeats, while
                    // the list keeps the order in which entries were first added.
                    foreach (IRange rangeRow in range.Rows)
                    {
                        foreach (IRange rangeCell in rangeRow.Columns)
                        {
                            if (rangeCell.Column < LabelStartColumn &&
                                workbookView.ActiveWorksheet.Cells[rangeRow.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                            {
                                objId = long.Parse(workbookView.ActiveWorksheet.Cells[rangeRow.Row, 24].Value.ToString());
                                PartProperties pp = structProps.FirstOrDefault(a => a.ObjId.Equals(objId));
                                if (pp != null)
                                {
                                    selectedList.Add(pp);
                                }
                            }

                            // In a multi-cell selection, only columns from LabelStartColumn up to,
                            // but not including, PipeRangeEndColumn read column 25. Cells further
                            // right add nothing.
                            if (rangeCell.Column >= LabelStartColumn &&
                                rangeCell.Column < PipeRangeEndColumn &&
                                workbookView.ActiveWorksheet.Cells[rangeRow.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                            {
                                objId = long.Parse(workbookView.ActiveWorksheet.Cells[rangeRow.Row, 25].Value.ToString());
                                PartProperties para = structProps.FirstOrDefault(a => a.ObjId.Equals(objId));
                                if (para != null)
                                {
                                    selectedList.Add(para);
                                }
                            }
                        }
                    }
                }

                return selectedList.Distinct().ToList();
            }
            catch
            {
                return null;
            }
            finally
            {
                workbookView.ReleaseLock();
            }

        }

        /// <summary>
        /// Same selection rules as GetSelectedPartProperties, but the ids are matched against each
        /// Part's ObjectId.OldIdPtr and the drawing ObjectIds are collected. Duplicates are kept
        /// out by a Contains check before each Add rather than by a final Distinct. The method
        /// returns null for out-of-range selections or any exception, and an empty collection when
        /// nothing matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ObjectIdCollection GetSelectedPartIds(WorkbookView workbookView, List<Part> structures)
        {
            try
            {
                workbookView.GetLock();
                IRange range = workbookView.RangeSelection;
                IRange usedRange = workbookView.ActiveWorksheet.UsedRange;
                ObjectIdCollection selectedCollection = new ObjectIdCollection();
                long objId = 0;

                int column = range.Column;
                int numColumns = range.ColumnCount;
                int row = range.Row;
                int numRows = range.RowCount;

                // Identical bounds check to the PartProperties version; both methods must be kept
                // in step if the column layout grows past 31.
                if (column + numColumns - 1 > 31 ||
                    row + numRows > usedRange.RowCount ||
                    row == 0)
                {
                    // selection is outside the data area, ignore entire request
                    return null;
                }

                if (range.CellCount == 1 && range.Column < LabelStartColumn)
                {
                    if (workbookView.ActiveWorksheet.Cells[range.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        objId = long.Parse(workbookView.ActiveWorksheet.Cells[range.Row, 24].Value.ToString());
                        Part part = structures.FirstOrDefault(a => a.ObjectId.OldIdPtr.Equals(objId));
                        if (part != null && !selectedCollection.Contains(part.ObjectId))
                        {
                            selectedCollection.Add(part.ObjectId);
                        }
                    }
                }
                else if (range.CellCount == 1 && range.Column >= LabelStartColumn)
                {
                    if (workbookView.ActiveWorksheet.Cells[range.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                    {
                        objId = long.Parse(workbookView.ActiveWorksheet.Cells[range.Row, 25].Value.ToString());
                        Part parent = structures.FirstOrDefault(a => a.ObjectId.OldIdPtr.Equals(objId));
                        if (parent != null && !selectedCollection.Contains(parent.ObjectId))
                        {
                            selectedCollection.Add(parent.ObjectId);
                        }
                    }
                }
                else
                {
                    // One row can add both its column-24 part and its column-25 part, when the
                    // selection spans both sides of LabelStartColumn.
                    foreach (IRange rangeRow in range.Rows)
                    {
                        foreach (IRange rangeCell in rangeRow.Columns)
                        {
                            if (rangeCell.Column < LabelStartColumn &&
                                workbookView.ActiveWorksheet.Cells[rangeRow.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                            {
                                objId = long.Parse(workbookView.ActiveWorksheet.Cells[rangeRow.Row, 24].Value.ToString());
                                Part part = structures.FirstOrDefault(a => a.ObjectId.OldIdPtr.Equals(objId));
                                if (part != null && !selectedCollection.Contains(part.ObjectId))
                                {
                                    selectedCollection.Add(part.ObjectId);
                                }
                            }

                            if (rangeCell.Column >= LabelStartColumn &&
                                rangeCell.Column < PipeRangeEndColumn &&
                                workbookView.ActiveWorksheet.Cells[rangeRow.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                            {
                                objId = long.Parse(workbookView.ActiveWorksheet.Cells[rangeRow.Row, 25].Value.ToString());
                                Part parent = structures.FirstOrDefault(a => a.ObjectId.OldIdPtr.Equals(objId));
                                if (parent != null && !selectedCollection.Contains(parent.ObjectId))
                                {
                                    selectedCollection.Add(parent.ObjectId);
                                }
                            }
                        }
                    }
                }

                return selectedCollection;
            }
            catch
            {
                return null;
            }
            finally
            {
                workbookView.ReleaseLock();
            }

        }
        #endregion


        #region Additional Calculations  

        /// <summary>
        /// Returns the elevation of the bottom of the pipe's inside at the chosen end: the end
        /// point's Z minus half the inner height. Example: Z = 100.0 with an inner height of 0.6
        /// gives 99.7. Any PipeEnd value other than Start or End returns 0.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double GetPipeInvertElevation(Pipe pipe, PipeEnd pipeEnd)
        {
            double bottomElev = 0.0;
            if (pipeEnd == PipeEnd.Start)
            {
                bottomElev = pipe.StartPoint.Z + ((double)pipe.InnerHeight / -2);
            }
            else if (pipeEnd == PipeEnd.End)
            {
                bottomElev = pipe.EndPoint.Z + ((double)pipe.InnerHeight / -2);
            }
            return bottomElev;
        }

        /// <summary>
        /// Computes the elevation difference between the two pipes that sit directly before and
        /// after the structure in the ordered structures list. The result is positive when the
        /// preceding pipe is higher. It returns 0.0 unless the structure has more than one
        /// connected pipe and has a neighbor on both sides in the list. The topElev argument is not
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double CalculateStructureDrop(Structure structure, List<Part> structures, int numConnectedPipes, bool topElev)
        {
            double stuctureDepth = 0.0;
            // FindIndex returns -1 when the structure is absent; the curIndex > 0 test then sends
            // that case to the zero result.
            int curIndex = structures.FindIndex(a => a.Equals(structure));
            if (numConnectedPipes > 1 && curIndex > 0 && curIndex + 1 < structures.Count)
            {
                double topElevPipeA = 0.0;
                double topElevPipeB = 0.0;
                // The entries on either side are expected to be pipes; the code relies on the list
                // alternating structures and pipes.
                Pipe tempPipeA = structures[curIndex - 1] as Pipe;
                Pipe tempPipeB = structures[curIndex + 1] as Pipe;

                // Each pipe's connected end is found by comparing its start and end structure ids
                // with this structure. Example: when pipe A ends here and pipe B starts here, the
                // last branch reads A's end invert and B's start invert.
                if (structure.ObjectId == tempPipeA.StartStructureId && structure.ObjectId == tempPipeB.StartStructureId)
                {
                    //both connected to the start
                    topElevPipeA = GetPipeInvertElevation(tempPipeA, PipeEnd.Start);
                    topElevPipeB = GetPipeInvertElevation(tempPipeB, PipeEnd.Start);
                }
                else if (structure.ObjectId == tempPipeA.EndStructureId && structure.ObjectId == tempPipeB.EndStructureId)
                {
                    //both connected to the end
                    topElevPipeA = GetPipeInvertElevation(tempPipeA, PipeEnd.End);
                    topElevPipeB = GetPipeInvertElevation(tempPipeB, PipeEnd.End);
                }
                else if (structure.ObjectId == tempPipeA.StartStructureId)
                {
                    //a is start, b is end
                    topElevPipeA = GetPipeInvertElevation(tempPipeA, PipeEnd.Start);
                    topElevPipeB = GetPipeInvertElevation(tempPipeB, PipeEnd.End);
                }
                else
                {
                    //a is end, b is start
                    topElevPipeA = GetPipeInvertElevation(tempPipeA, PipeEnd.End);
                    topElevPipeB = GetPipeInvertElevation(tempPipeB, PipeEnd.Start);
                }

                // Example: A's invert is 99.7 and B's is 99.2, giving a drop of 0.5.
                stuctureDepth = topElevPipeA - topElevPipeB;
            }
            else
            {
                // A structure with only one connected part keeps the 0.0 it started with.
                if (structure.ConnectedPartCount == 1)
                {
                    stuctureDepth = 0.0;
                }
            }

            return stuctureDepth;

        }

        #endregion

    }
}

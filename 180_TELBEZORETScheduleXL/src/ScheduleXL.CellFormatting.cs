/*
 * Turns a grid of source rows and cells into a Revit schedule table section. PrepareMergedCells
 * links each merged block's cells to an anchor cell and, when PreserveCellWidthWithAutoMerge is
 * set, merges text that overflows its cell into blank neighbours. CalculateCellSizes derives row
 * heights and column widths from default sizes, preserved sizes, measured text and merge spans,
 * and GetTableSize sums them. FillSection copies one block of source rows to a target offset in a
 * section: it sets border edges through SetBorderStyles, writes each cell or merged range through
 * SetCellTextAndStyle and InsertCellImage, then sizes rows and columns. Both the sizing pass and
 * the filling pass set the cells' Processed flag on merged cells and pass the rows through
 * ResetTextCreated before walking merges.
 */
namespace TELBEZO.RET.ScheduleXL {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.ExtensibleStorage;
    using TELBEZO.RET.SuiteSettingsDAL;
    using TELBEZO.Util;
    using SpreadsheetGear;

    internal partial class ScheduleXL {

        #region Methods
        /// <summary>
        /// This links merged cells to their first cell and auto merges overflowing text into empty neighbouring cells
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void PrepareMergedCells(GraphicsOptions graphicsOptions, Spreadsheet spreadsheet) {
            // Every row is indexed up to MaxColumns, so each row must hold at least that many
            // cells.
            int rowCount = spreadsheet.TotalRows;
            int columnCount = spreadsheet.MaxColumns;
            for (int row = 0; row < rowCount; row++) {
                for (int column = 0; column < columnCount; column++) {
                    // A cell not yet marked merged but spanning more than one cell acts as an
                    // anchor. Every cell of its RowMerges by ColumnMerges block, the anchor
                    // included, gets the anchor as MergeParent. The offsets are added without a
                    // range check, so each span must stay inside TotalRows and MaxColumns.
                    if (!spreadsheet[row][column].IsMerged
                        && spreadsheet[row][column].MergedCellCount > 1) {
                        for (int rowOffset = 0; rowOffset < spreadsheet[row][column].RowMerges; rowOffset++) {
                            for (int columnOffset = 0; columnOffset < spreadsheet[row][column].ColumnMerges; columnOffset++) {
                                spreadsheet[row + rowOffset][column + columnOffset].MergeParent = spreadsheet[row][column];
                            }
                        }
                    }
                }
            }

            // Second pass, run only for PreserveCellWidthWithAutoMerge: cell widths stay fixed,
            // and text that is too wide spills into blank cells next to it by merging with them.
            if (graphicsOptions.PreserveCellWidthWithAutoMerge) {
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                    for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                        TableCell cell = spreadsheet[rowIndex][columnIndex];
                        // Wrapping cells, empty cells and cells already in a merge are never
                        // extended.
                        if (!cell.IsMerged && !cell.Wrap && !string.IsNullOrEmpty(cell.Text)) {
                            HorizontalAlignmentStyle alignment = cell.Interior.HorizontalAlignment;
                            // The measured width is scaled by MeasuredTextWidthFactor and compared
                            // with the cell's own Width, while growth below is counted in
                            // EntireWidth.
                            double textWidth = cell.GetTextWidth() * MeasuredTextWidthFactor;
                            if (textWidth > cell.Width) {
                                // Left-aligned text grows to the right (+1) and right-aligned text
                                // grows to the left (-1). Any other alignment grows both ways, so
                                // centred text spreads evenly.
                                List<int> directions = new List<int>();
                                if (alignment == HorizontalAlignmentStyle.Left) {
                                    directions.Add(1);
                                } else if (alignment == HorizontalAlignmentStyle.Right) {
                                    directions.Add(-1);
                                } else {
                                    directions.Add(1);
                                    directions.Add(-1);
                                }

                                List<int> mergeColumns = new List<int>();
                                foreach (int direction in directions) {
                                    // Each direction gets an equal share of the text width and
                                    // starts from an equal share of the cell width. For example,
                                    // with centred text 30 wide in a cell whose EntireWidth is 10,
                                    // each side starts at 5 and aims for 15. With neighbours 8
                                    // wide, the first neighbour raises that side to 13 and the
                                    // second to 21, where the loop stops: two columns per side.
                                    double mergedWidth = cell.EntireWidth / directions.Count;
                                    int nextColumn = columnIndex + direction;
                                    // Growth stops at the grid edge, at the first neighbour that
                                    // is merged or holds non-blank text, or once the width share
                                    // is reached. Because the test is nextColumn > 0, column 0 is
                                    // never absorbed.
                                    while (nextColumn < columnCount && nextColumn > 0 && mergedWidth < textWidth / directions.Count
                                        && !spreadsheet[rowIndex][nextColumn].IsMerged
                                        && string.IsNullOrWhiteSpace(spreadsheet[rowIndex][nextColumn].Text)) {
                                        mergeColumns.Add(nextColumn);
                                        mergedWidth += spreadsheet[rowIndex][nextColumn].EntireWidth;
                                        nextColumn += direction;
                                    }
                                }

                                // The anchor becomes its own MergeParent, and it and every
                                // absorbed column share ColumnMerges = absorbed count + 1. For
                                // example, two columns taken on the right and one on the left give
                                // 4.
                                if (mergeColumns.Count > 0) {
                                    cell.MergeParent = cell;
                                    cell.ColumnMerges = mergeColumns.Count + 1;

                                    foreach (int mergeColumn in mergeColumns) {
                                        spreadsheet[rowIndex][mergeColumn].ColumnMerges = cell.ColumnMerges;
                                        spreadsheet[rowIndex][mergeColumn].MergeParent = cell;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This sets the view name
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetViewName(View view, string name) {
            // Names are compared case-insensitively, so a view is renamed only when the name
            // really changes. A new name goes through GetUniqueViewName for the view's document
            // and view type.
            if (!string.Equals(name, view.Name, StringComparison.InvariantCultureIgnoreCase)) {
                ((Element)view).Name = GetUniqueViewName(((Element)view).Document, name, view.ViewType);
            }
        }

        /// <summary>
        /// This sets the border styles of the cells in a block of rows
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetBorderStyles(List<TableRow> rows, RowType rowType, GraphicsOptions graphicsOptions, int firstRow, int firstColumn, int rowCount, int columnCount, List<RevitLineStyle> lineStyles, bool isFirstBlock) {
            // The three line style ids are resolved once per block and passed down to each cell,
            // rather than looked up per cell.
            ElementId cellBorderStyle = RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.CellBorderLinesStyle);
            ElementId outlineStyle = RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.OutlineStyle);
            ElementId gridlinesStyle = RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.GridlinesStyle);

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                    TableCell cell = rows[firstRow + rowIndex][firstColumn + columnIndex];
                    // Left and right edges are the first and last columns of this block, not of
                    // the whole table.
                    bool isLeft = columnIndex == 0;
                    bool isRight = columnIndex == columnCount - 1;
                    // The top edge is marked only on the first row of the first block, so blocks
                    // stacked later do not get a top outline.
                    bool isTop = rowIndex == 0 && isFirstBlock;
                    // Only data blocks close with a bottom edge; header-type blocks leave their
                    // last row open towards the block below.
                    bool isBottom = rowIndex == rowCount - 1 && rowType == RowType.Data;
                    // The first row of a data block is flagged separately so SetCellBorderStyle
                    // can style the boundary between headers and data.
                    bool isDataTop = rowIndex == 0 && rowType == RowType.Data;
                    // SetCellBorderStyle receives the cell's Borders, which SetCellTextAndStyle
                    // later copies into the schedule cell style.
                    SetCellBorderStyle(isLeft, isRight, isTop, isBottom, isDataTop, cell.Borders, rowType, graphicsOptions, cellBorderStyle, outlineStyle, gridlinesStyle);
                }
            }
        }

        /// <summary>
        /// This fills a block of rows into a schedule section
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FillSection(Document document, ElementId ownerId, List<TableRow> rows, TableSectionData section, List<RevitLineStyle> lineStyles, List<double> columnWidthList, List<double> rowHeightList, int firstRow, int firstColumn, int rowCount, int columnCount, int targetFirstRow, int targetFirstColumn, GraphicsOptions graphicsOptions, RowType rowType, bool isFirstBlock) {
            RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.CellBorderLinesStyle);
            RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.OutlineStyle);
            RevitLineStyle.GetElementIDforBorderStyle(lineStyles, graphicsOptions.GridlinesStyle);

            double[] rowHeights, columnWidths;
            // The computed sizes are indexed from 0 within the block, not by target row or column.
            CalculateCellSizes(rows, firstRow, firstColumn, rowCount, columnCount, graphicsOptions, out rowHeights, out columnWidths);

            // Explicit column widths are indexed by target column and override computed ones where
            // they exist. For example, with targetFirstColumn 2, five listed widths and a
            // four-column block, block columns 0 to 2 take list entries 2 to 4, and column 3 keeps
            // its computed width.
            if (columnWidthList.Count > 0) {
                for (int widthIndex = 0; widthIndex + targetFirstColumn < columnWidthList.Count && widthIndex < columnWidths.Length; widthIndex++) {
                    columnWidths[widthIndex] = columnWidthList[widthIndex + targetFirstColumn];
                }
            }

            // Explicit row heights override computed ones in the same way, indexed by target row.
            if (rowHeightList.Count > 0) {
                for (int heightIndex = 0; heightIndex + targetFirstRow < rowHeightList.Count && heightIndex < rowHeights.Length; heightIndex++) {
                    rowHeights[heightIndex] = rowHeightList[heightIndex + targetFirstRow];
                }
            }

            // CalculateCellSizes has just set Processed on merged cells, and the merge loop below
            // skips cells whose Processed flag is set, so the rows go through ResetTextCreated
            // first.
            rows.ForEach(ResetTextCreated);

            #region SetBorderStyle

            // Borders are settled for the whole block before any cell is written, because merged
            // ranges read the bottom and right borders of other cells.
            SetBorderStyles(rows, rowType, graphicsOptions, firstRow, firstColumn, rowCount, columnCount, lineStyles, isFirstBlock);

            #endregion SetBorderStyle

            #region Set rows' height, cells' justifying, shading, border and value


            // The source cell at (firstRow + r, firstColumn + c) is written to the section at
            // (targetFirstRow + r, targetFirstColumn + c).
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                int targetRow = targetFirstRow + rowIndex;
                TableRow row = rows[firstRow + rowIndex];
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                    int targetColumn = targetFirstColumn + columnIndex;
                    TableCell cell = row[firstColumn + columnIndex];
                    // Unmerged cells are written one to one. A merged cell is written once, at the
                    // first position where it is met unprocessed.
                    if (!cell.IsMerged) {
                        SetCellTextAndStyle(section, targetRow, targetColumn, cell.Text, cell.Interior, cell.Borders, graphicsOptions.ApplyFontColors, graphicsOptions.ApplyCellBackgroundColors);
                        InsertCellImage(document, ownerId, section, targetRow, targetColumn, cell);
                    } else if (!cell.Processed) {
                        // The merged range starts as the single target cell and grows down and
                        // right while neighbours pair with this cell.
                        TableMergedCell mergedCell = new TableMergedCell(targetRow, targetColumn, targetRow, targetColumn);

                        // The range takes this cell's left and top borders; the loops below
                        // replace the bottom and right borders with those of the last cells
                        // reached.
                        CellBorderStyle borderStyle = cell.Borders;

                        // The range grows down column by column in the source until
                        // PairWithOtherCell fails or the block ends; merges are clipped to the
                        // block.
                        for (int mergeRowIndex = rowIndex; mergeRowIndex < rowCount; mergeRowIndex++) {
                            if (!cell.PairWithOtherCell(rows[firstRow + mergeRowIndex][firstColumn + columnIndex])) {
                                break;
                            }
                            mergedCell.Bottom = targetRow + mergeRowIndex - rowIndex;
                            borderStyle.BottomLineStyle = rows[firstRow + mergeRowIndex][firstColumn + columnIndex].Borders.BottomLineStyle;
                        }

                        // Width is measured along the first row only, so the range is taken to be
                        // a rectangle.
                        for (int mergeColumnIndex = columnIndex; mergeColumnIndex < columnCount; mergeColumnIndex++) {
                            if (!cell.PairWithOtherCell(rows[firstRow + rowIndex][firstColumn + mergeColumnIndex])) {
                                break;
                            }
                            mergedCell.Right = targetColumn + mergeColumnIndex - columnIndex;
                            borderStyle.RightLineStyle = rows[firstRow + rowIndex][firstColumn + mergeColumnIndex].Borders.RightLineStyle;
                        }

                        // The range is merged before the text and style are written, so they are
                        // set on the anchor of an existing merged cell.
                        section.MergeCells(mergedCell);

                        // Text and interior come from this cell, with the combined border built
                        // above.
                        SetCellTextAndStyle(section, targetRow, targetColumn, cell.Text, cell.Interior, borderStyle, graphicsOptions.ApplyFontColors, graphicsOptions.ApplyCellBackgroundColors);
                        // insert the images of all cells in the merging range
                        for (int imageRowIndex = rowIndex; imageRowIndex < rowCount; imageRowIndex++) {
                            // Every image in the range is inserted at the anchor target cell. The
                            // column extent is tested on the first row, matching the width found
                            // above.
                            if (!cell.PairWithOtherCell(rows[firstRow + imageRowIndex][firstColumn + columnIndex])) {
                                break;
                            }
                            for (int imageColumnIndex = columnIndex; imageColumnIndex < columnCount; imageColumnIndex++) {
                                if (!cell.PairWithOtherCell(rows[firstRow + rowIndex][firstColumn + imageColumnIndex])) {
                                    break;
                                }
                                InsertCellImage(document, ownerId, section, targetRow, targetColumn, rows[firstRow + imageRowIndex][firstColumn + imageColumnIndex]);
                            }
                        }
                        // The flag stops this cell from being merged again later in the same call.
                        cell.Processed = true;
                    }
                }
            }
            // Every row of the block is given its height, replacing any earlier value.
            for (int heightIndex = 0; heightIndex < rowCount; heightIndex++) {
                int targetRow = targetFirstRow + heightIndex;
                section.SetRowHeight(targetRow, rowHeights[heightIndex]);
            }

            for (int widthIndex = 0; widthIndex < columnCount; widthIndex++) {
                int targetColumn = targetFirstColumn + widthIndex;
                // Column widths only ever grow. A column shared with a block written earlier keeps
                // the larger width.
                if (section.GetColumnWidth(targetColumn) < columnWidths[widthIndex]) {
                    section.SetColumnWidth(targetColumn, columnWidths[widthIndex]);
                }
            }

            #endregion
        }

        /// <summary>
        /// This sets text and style for a cell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCellTextAndStyle(TableSectionData section, int row, int column, string text, CellInteriorStyle interiorStyle, CellBorderStyle borderStyle, bool applyFontColors, bool applyBackgroundColors) {
            // The target cell is cleared first, so nothing left by earlier content survives into
            // the new text and style.
            section.ClearCell(row, column);
            section.SetCellText(row, column, text);
            // The style is read from the section, edited, and written back with SetCellStyle at
            // the end.
            TableCellStyle cellStyle = section.GetTableCellStyle(row, column);
            cellStyle.BorderBottomLineStyle = borderStyle.BottomLineStyle;
            cellStyle.BorderLeftLineStyle = borderStyle.LeftLineStyle;
            cellStyle.BorderRightLineStyle = borderStyle.RightLineStyle;
            cellStyle.BorderTopLineStyle = borderStyle.TopLineStyle;
            // Background and font colours are copied only when their options are set; the other
            // font and layout properties are always copied.
            if (applyBackgroundColors) {
                cellStyle.BackgroundColor = interiorStyle.InteriorColor;
            }

            cellStyle.FontHorizontalAlignment = interiorStyle.HorizontalAlignment;
            cellStyle.FontName = interiorStyle.FontName;
            cellStyle.FontVerticalAlignment = interiorStyle.VerticalAlignment;
            cellStyle.IsFontBold = interiorStyle.Bold;
            cellStyle.IsFontItalic = interiorStyle.Italic;
            cellStyle.IsFontUnderline = interiorStyle.Underline;
            if (applyFontColors) {
                cellStyle.TextColor = interiorStyle.FontColor;
            }

            cellStyle.TextOrientation = interiorStyle.Orientation;
            cellStyle.TextSize = interiorStyle.FontSizeInPoints;

            // Each copied property also needs its override flag turned on, or the section keeps
            // its default for it.
            TableCellStyleOverrideOptions overrideOptions = cellStyle.GetCellStyleOverrideOptions();
            overrideOptions.BorderLeftLineStyle = true;
            overrideOptions.BorderRightLineStyle = true;
            overrideOptions.BorderTopLineStyle = true;
            overrideOptions.BorderBottomLineStyle = true;
            // The background override is turned on only when colours are applied and the colour is
            // not pure white (255, 255, 255). A white cell therefore keeps the schedule's default
            // background.
            overrideOptions.BackgroundColor = applyBackgroundColors && (cellStyle.BackgroundColor.Red != 255 || cellStyle.BackgroundColor.Green != 255 || cellStyle.BackgroundColor.Blue != 255);
            overrideOptions.HorizontalAlignment = true;
            overrideOptions.VerticalAlignment = true;
            overrideOptions.Font = true;
            overrideOptions.Bold = true;
            overrideOptions.Italics = true;
            overrideOptions.Underline = true;
            // The font colour override follows applyFontColors, matching whether TextColor was set
            // above.
            overrideOptions.FontColor = applyFontColors;
            overrideOptions.TextOrientation = true;
            overrideOptions.FontSize = true;
            // The override options are stored in the style before the style is applied to the
            // cell.
            cellStyle.SetCellStyleOverrideOptions(overrideOptions);
            section.SetCellStyle(row, column, cellStyle);
        }

        /// <summary>
        /// This inserts image into cell (if image setting exists)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InsertCellImage(Document document, ElementId ownerId, TableSectionData section, int row, int column, TableCell cell) {
            #region Image
            // Only the cell's first image is used; any other images are ignored.
            if (cell.Images.Count > 0) {
                bool isTemporary;
                // The image is written to disk because ImageType.Create loads from a file path.
                string imagePath = SaveImageFile(cell.Images.First(), out isTemporary);
                ImageType imageType = CreateImageType(document, imagePath);
                // The new image type is linked to ownerId in extensible storage through
                // revitDataSchema.
                ScheduleXLElementData.StoreElementLink(revitDataSchema, imageType, ownerId);

                section.InsertImage(row, column, imageType.Id);

                // A temporary file can be deleted once the image type exists; failures are ignored
                // so a locked file does not stop the fill.
                if (isTemporary) {
                    try {
                        File.Delete(imagePath);
                    } catch { }
                }
            }
            #endregion
        }

        /// <summary>
        /// This method creates new image type
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ImageType CreateImageType(Document document, string imagePath) => ImageType.Create(document, imagePath);

        /// <summary>
        /// This method saves the image to a file and returns the file path
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string SaveImageFile(SheetImage image, out bool isTemporary) {
            // The image's own FileName is tried first, replacing any existing file there.
            isTemporary = false;
            string imagePath = image.FileName;
            try {
                if (File.Exists(imagePath)) {
                    File.Delete(imagePath);
                }
                image.mSheetImage.Save(imagePath);
            } catch {
                // If deleting or saving fails, a fresh temp name with ".png" added is used and
                // marked temporary for the caller to delete. If this save also throws, the
                // exception reaches the caller.
                imagePath = Path.GetTempFileName() + ".png";
                image.mSheetImage.Save(imagePath);
                isTemporary = true;
            }
            return imagePath;
        }

        /// <summary>
        /// This returns the total height and the total width of a block of rows
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double[] GetTableSize(List<TableRow> rows, int firstRow, int firstColumn, int rowCount, int columnCount, GraphicsOptions graphicsOptions) {
            // Element 0 is the total row height and element 1 the total column width, using the
            // same rules as FillSection except for explicit size lists.
            double[] rowHeights, columnWidths;
            CalculateCellSizes(rows, firstRow, firstColumn, rowCount, columnCount, graphicsOptions, out rowHeights, out columnWidths);
            return new double[2] { Enumerable.Sum(rowHeights), Enumerable.Sum(columnWidths) };
        }

        /// <summary>
        /// This calculates the row heights and column widths of a block of rows
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CalculateCellSizes(List<TableRow> rows, int firstRow, int firstColumn, int rowCount, int columnCount, GraphicsOptions graphicsOptions, out double[] rowHeights, out double[] columnWidths) {
            // Every row and column starts at DefaultCellSize, which acts as a minimum, since all
            // later steps only raise sizes.
            rowHeights = Enumerable.ToArray(Enumerable.Repeat(DefaultCellSize, rowCount));
            columnWidths = Enumerable.ToArray(Enumerable.Repeat(DefaultCellSize, columnCount));

            // With PreserveCellHeight set, a row takes the largest NeededHeight of its cells if
            // that exceeds the current height.
            if (graphicsOptions.PreserveCellHeight) {
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                    double maxHeight = 0;

                    var cells = rows[firstRow + rowIndex].Cells;

                    // This scans every cell of the row, not only the block's columns.
                    foreach (TableCell cell in cells) {
                        if (maxHeight < cell.NeededHeight) {
                            maxHeight = cell.NeededHeight;
                        }
                    }

                    if (rowHeights[rowIndex] < maxHeight) {
                        rowHeights[rowIndex] = maxHeight;
                    }
                }
            }

            // Preserved widths come from rows[0], the first row of the list, not from firstRow, so
            // column widths follow that row's cells.
            if (graphicsOptions.PreserveCellWidth || graphicsOptions.PreserveCellWidthWithAutoMerge) {
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                    if (columnWidths[columnIndex] < rows[0][firstColumn + columnIndex].EntireWidth) {
                        columnWidths[columnIndex] = rows[0][firstColumn + columnIndex].EntireWidth;
                    }
                }
            }

            // Auto-fit first sizes unmerged cells to their text, then spreads any shortfall of
            // merged cells over the rows and columns they span.
            if (graphicsOptions.AutoFitCellHeight || graphicsOptions.AutoFitCellWidth) {
                //go through each data cell
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                    for (int columnIndex = 0; columnIndex < columnCount; columnIndex++) {
                        TableCell cell = rows[firstRow + rowIndex][firstColumn + columnIndex];
                        // Merged cells are skipped here, since one column or row should not be
                        // sized to text spanning several.
                        if (!cell.IsMerged)
                        {
                            if (graphicsOptions.AutoFitCellWidth) {
                                // For example, text 12 wide with CellWidthMultiplier 1.2 needs
                                // 14.4, which replaces a column width of 10.
                                double width = cell.GetTextWidth() * graphicsOptions.CellWidthMultiplier;
                                if (columnWidths[columnIndex] < width) {
                                    columnWidths[columnIndex] = width;
                                }
                            }

                            if (graphicsOptions.AutoFitCellHeight)
                            {
                                double height = cell.GetTextHeight() * graphicsOptions.CellHeightMultiplier;
                                if (rowHeights[rowIndex] < height) {
                                    rowHeights[rowIndex] = height;
                                }
                            }
                        }
                    }
                }

                //go through each merged cell and spread its remaining size over the merged rows and columns
                rows.ForEach(ResetTextCreated);
                // ResetTextCreated is called again so each merged cell is handled once in this
                // walk, marked through Processed below.
                for (int mergedRowIndex = 0; mergedRowIndex < rowCount; mergedRowIndex++) {
                    for (int mergedColumnIndex = 0; mergedColumnIndex < columnCount; mergedColumnIndex++) {
                        TableCell mergedCell = rows[firstRow + mergedRowIndex][firstColumn + mergedColumnIndex];
                        if (mergedCell.IsMerged && !mergedCell.Processed) {
                            // Merged heights are spread whenever PreserveCellHeight is off, even
                            // if only AutoFitCellWidth is set.
                            if (!graphicsOptions.PreserveCellHeight) {
                                double mergedHeight = mergedCell.GetTextHeight() * graphicsOptions.CellHeightMultiplier;
                                double currentHeight = 0;
                                int mergedRows = mergedCell.RowMerges;
                                // The span is clipped to the block, so a merge running past the
                                // last row counts only the rows inside it.
                                for (int heightIndex = mergedRowIndex; heightIndex < mergedRowIndex + mergedRows && heightIndex < rowCount; heightIndex++) {
                                    currentHeight += rowHeights[heightIndex];
                                }
                                if (mergedHeight > currentHeight) {
                                    // The shortfall is divided by the full RowMerges even when the
                                    // span is clipped. For example, three rows of 10 under text
                                    // needing 45 get 5 each and end at 15.
                                    double heightRemainder = (mergedHeight - currentHeight) / mergedRows;
                                    for (int heightIndex = mergedRowIndex; heightIndex < mergedRowIndex + mergedRows && heightIndex < rowCount; heightIndex++) {
                                        rowHeights[heightIndex] += heightRemainder;
                                    }
                                }
                            }

                            // Merged widths are spread only when AutoFitCellWidth is set, in the
                            // same way as heights.
                            if (graphicsOptions.AutoFitCellWidth) {
                                double mergedWidth = mergedCell.GetTextWidth() * graphicsOptions.CellWidthMultiplier;
                                double currentWidth = 0;
                                int mergedColumns = mergedCell.ColumnMerges;
                                for (int widthIndex = mergedColumnIndex; widthIndex < mergedColumnIndex + mergedColumns && widthIndex < columnCount; widthIndex++) {
                                    currentWidth += columnWidths[widthIndex];
                                }
                                if (mergedWidth > currentWidth) {
                                    // For example, two columns of 10 and 10 under text needing 30
                                    // get 5 each and end at 15.
                                    double widthRemainder = (mergedWidth - currentWidth) / mergedColumns;
                                    for (int widthIndex = mergedColumnIndex; widthIndex < mergedColumnIndex + mergedColumns && widthIndex < columnCount; widthIndex++) {
                                        columnWidths[widthIndex] += widthRemainder;
                                    }
                                }
                            }

                            // Marking the cell stops its shortfall from being added again if it is
                            // reached a second time in this walk.
                            mergedCell.Processed = true;
                        }
                    }
                }
            }
        }
        #endregion Methods
    }
}

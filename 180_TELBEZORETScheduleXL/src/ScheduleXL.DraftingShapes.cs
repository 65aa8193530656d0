/*
 * Builds a drafting view that mirrors a spreadsheet table made of heading, title, header and data
 * rows. CreateShapes sizes every column to the widest cell across all four sections, styles the
 * rows, then stacks the sections downward from the origin. CreateShape draws cell borders and
 * background fills, and CreateCellTitles places text notes and images. The same column widths and
 * running Y position pass from one section to the next, so every section lines up on one grid. The
 * remaining helpers find or create the drafting view, convert lengths to feet, build section names
 * and switch the active view away.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.IO;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// Main class used for linking spreadsheets.
    /// </summary>
    internal partial class ScheduleXL
    {
        private void CreateShapes(
            ViewDrafting view, GraphicsOptions go, List<RevitLineStyle> revitLineStyles, 
            List<TableRow> headingRows, List<TableRow> titleRows, 
            List<TableRow> headerRows, List<TableRow> dataRows, 
            int numColumns, int columnOffset, int numDataRows, int dataRowOffset)
        {
            // The view is emptied first, so repeated calls redraw the table rather than add a
            // second copy.
            ClearView(view);
            
            int headerRowCount = headerRows.Count;
            int titleRowCount = titleRows.Count;
            int headingRowCount = headingRows.Count;
            
            double[] columnWidths = new double[numColumns];
            double[] dataRowHeights = new double[numDataRows];
            double[] headerRowHeights = new double[headerRowCount];
            double[] titleRowHeights = new double[titleRowCount];
            double[] headingRowHeights = new double[headingRowCount];
            // Data cells set the first column widths. The header, title and heading passes below
            // can only widen a column, never narrow it, so each column fits its widest cell in any
            // section.
            GetCellSizes(dataRows, dataRowOffset, columnOffset, numDataRows, numColumns, go, out dataRowHeights, out columnWidths);
            if (headerRowCount > 0)
            {
                double[] headerColumnWidths;
                // Header, title and heading rows are read from row 0, while data rows start at
                // dataRowOffset. All of them share the same columnOffset.
                GetCellSizes(headerRows, 0, columnOffset, headerRowCount, numColumns, go, out headerRowHeights, out headerColumnWidths);
                for (int index = 0; index < numColumns; ++index)
                {
                    if (columnWidths[index] < headerColumnWidths[index])
                        columnWidths[index] = headerColumnWidths[index];
                }
            }
            if (titleRowCount > 0)
            {
                double[] titleColumnWidths;
                GetCellSizes(titleRows, 0, columnOffset, titleRowCount, numColumns, go, out titleRowHeights, out titleColumnWidths);
                for (int index = 0; index < numColumns; ++index)
                {
                    if (columnWidths[index] < titleColumnWidths[index])
                        columnWidths[index] = titleColumnWidths[index];
                }
            }
            if (headingRowCount > 0)
            {
                double[] headingColumnWidths;
                GetCellSizes(headingRows, 0, columnOffset, headingRowCount, numColumns, go, out headingRowHeights, out headingColumnWidths);
                for (int index = 0; index < numColumns; ++index)
                {
                    if (columnWidths[index] < headingColumnWidths[index])
                        columnWidths[index] = headingColumnWidths[index];
                }
            }
            XYZ xyz = new XYZ(0.0, 0.0, 0.0);
            // The last argument tells whether the section is the topmost bordered one. Data is
            // topmost only when there are no title or header rows, header only when there are no
            // title rows, and title always is.
            ApplyRowStyles(dataRows, RowType.Data, go, dataRowOffset, columnOffset, numDataRows, numColumns, revitLineStyles, titleRows.Count + headerRows.Count == 0);
            ApplyRowStyles(headerRows, RowType.Header, go, 0, columnOffset, headerRowCount, numColumns, revitLineStyles, titleRows.Count == 0);
            ApplyRowStyles(titleRows, RowType.Title, go, 0, columnOffset, titleRowCount, numColumns, revitLineStyles, true);
            // Runs once, after all row styles are applied and before any filled region is drawn.
            RevitFilledRegion.ResetOutliningStyles(((Element) view).Document);
            double x = xyz.X;
            double y = xyz.Y;
            // Heading rows get text only. No borders or fills are drawn for them, but their height
            // still pushes the later sections down.
            this.CreateCellTitles(view, y, x, headingRows, numColumns, columnOffset, headingRowCount, 0, columnWidths, headingRowHeights, go.AutoFitCellWidth, go.ApplyFontColors);
            // Y decreases as the table grows downward. For example, headings of 0.5 and 0.25 move
            // the title section's top edge to -0.75.
            y -= headingRowHeights.Sum();
            this.CreateShape(view, titleRows, revitLineStyles, y, x, columnWidths, titleRowHeights, titleRowCount, numColumns, 0, columnOffset, true, go.ApplyCellBackgroundColors);
            this.CreateCellTitles(view, y, x, titleRows, numColumns, columnOffset, titleRowCount, 0, columnWidths, titleRowHeights, go.AutoFitCellWidth, go.ApplyFontColors);
            y -= titleRowHeights.Sum();
            this.CreateShape(view, headerRows, revitLineStyles, y, x, columnWidths, headerRowHeights, headerRowCount, numColumns, 0, columnOffset, titleRowCount == 0, go.ApplyCellBackgroundColors);
            this.CreateCellTitles(view, y, x, headerRows, numColumns, columnOffset, headerRowCount, 0, columnWidths, headerRowHeights, go.AutoFitCellWidth, go.ApplyFontColors);
            y -= headerRowHeights.Sum();
            // The top border of the data rows is drawn only when no title or header section sits
            // above them, which avoids a doubled line where two sections meet.
            this.CreateShape(view, dataRows, revitLineStyles, y, x, columnWidths, dataRowHeights, numDataRows, numColumns, dataRowOffset, columnOffset, headerRowCount + titleRowCount == 0, go.ApplyCellBackgroundColors);
            this.CreateCellTitles(view, y, x, dataRows, numColumns, columnOffset, numDataRows, dataRowOffset, columnWidths, dataRowHeights, go.AutoFitCellWidth, go.ApplyFontColors);
        }

        /// <summary>
        /// Draws the borders of each cell and, when isBackg is set, a filled rectangle for its
        /// background. startingRow is the Y of the section's top edge and startingColumn the X of
        /// its left edge. The left edge is drawn only for the first column and the top edge only
        /// for the first row when drawTopOnFirstRow is set. Each cell always considers its own
        /// bottom and right edges, so shared edges are drawn once.
        /// </summary>
        private void CreateShape(
            ViewDrafting view, List<TableRow> rowData, List<RevitLineStyle> revitLineStyles, 
            double startingRow, double startingColumn, double[] columnWidths, 
            double[] normalRowHeights, int numRows, int numColumns, int rowsToSkipBy, 
            int columnsToSkipBy, bool drawTopOnFirstRow, bool isBackg)
        {
            double num1 = startingRow;
            for (int index1 = 0; index1 < numRows; ++index1)
            {
                int index2 = index1 + rowsToSkipBy;
                double num2 = normalRowHeights[index1];
                double num3 = startingColumn;
                for (int index3 = 0; index3 < numColumns; ++index3)
                {
                    int index4 = index3 + columnsToSkipBy;
                    TableCell tableCell = rowData[index2].GetCell(index4);
                    CellInteriorStyle cellInteriorStyle = tableCell.GetInteriorStyle();
                    XYZ origin = new XYZ(num3, num1, 0.0);
                    if (isBackg)
                    {
                        ElementId outliningStyle = RevitFilledRegion.GetOutliningStyle(((Element) view).Document);
                        Autodesk.Revit.DB.Color backgroundColor = cellInteriorStyle.BackgroundColor;
                        // A fill is drawn only when an outlining style exists and the cell has a
                        // valid background colour.
                        if (!outliningStyle.Equals((object) ElementId.InvalidElementId) && (object) backgroundColor != null && backgroundColor.IsValid)
                        {
                            // Pure white (255, 255, 255) counts as no background, so no rectangle
                            // is made for it.
                            if (backgroundColor.Red != byte.MaxValue || backgroundColor.Green != byte.MaxValue || backgroundColor.Blue != byte.MaxValue)
                                RevitFilledRegion.CreateRectangle(view, this.revitDataSchema, origin, columnWidths[index3], num2, backgroundColor).SetLineStyleId(outliningStyle);
                        }
                    }
                    if (index1 == 0 & drawTopOnFirstRow)
                        CreateLine(view, origin, columnWidths[index3], 0.0, 0.0, RevitLineStyle.GetLineStyle(revitLineStyles, tableCell.Borders.Top));
                    if (index3 == 0)
                        CreateLine(view, origin, 0.0, -num2, 0.0, RevitLineStyle.GetLineStyle(revitLineStyles, tableCell.Borders.Left));
                    // The bottom edge is left out inside a vertical merge. The numRows - 1 test
                    // comes first, so the last row never reads the row below it.
                    if (index1 == numRows - 1 || !tableCell.IsMerged || !tableCell.IsMergedWith(rowData[index2 + 1].GetCell(index4)))
                        CreateLine(view, origin + new XYZ(0.0, -num2, 0.0), columnWidths[index3], 0.0, 0.0, RevitLineStyle.GetLineStyle(revitLineStyles, tableCell.Borders.Bottom));
                    // The same rule applies to horizontal merges. The last column never looks at
                    // the cell to its right.
                    if (index3 == numColumns - 1 || !tableCell.IsMerged || !tableCell.IsMergedWith(rowData[index2].GetCell(index4 + 1)))
                        CreateLine(view, origin + new XYZ(columnWidths[index3], 0.0, 0.0), 0.0, -num2, 0.0, RevitLineStyle.GetLineStyle(revitLineStyles, tableCell.Borders.Right));
                    num3 += columnWidths[index3];
                }
                num1 -= num2;
            }
        }

        /// <summary>
        /// Places a text note for each non-blank cell and every image the cell holds, walking the
        /// cells in the same grid order as CreateShape. The text origin comes from
        /// GetNormalRowHeight and GetColumnWidth, which receive the running X and Y. Images are
        /// placed from the cell's plain top-left corner instead.
        /// </summary>
        private void CreateCellTitles(
            ViewDrafting view, double startingRow, double startingColumn, 
            List<TableRow> rowData, int numColumns, int columnsToSkipBy, int numRows, 
            int rowsToSkipBy, double[] columnWidths, double[] normalRowHeights, bool autoFitCellWidth, bool applyFontColors)
        {
            // Clears every row's text-created flags before the loop. Otherwise flags left over
            // from an earlier call would stop text from being placed.
            rowData.ForEach(ResetTextCreated);
            RevitTextNote revitTextNote = new RevitTextNote(((Element) view).Document, this.revitDataSchema);
            double d = startingRow;
            for (int index1 = 0; index1 < numRows; ++index1)
            {
                int index2 = index1 + rowsToSkipBy;
                double num1 = startingColumn;
                for (int index3 = 0; index3 < numColumns; ++index3)
                {
                    int index4 = index3 + columnsToSkipBy;
                    TableCell tableCell = rowData[index2].GetCell(index4);
                    double normalRowHeight = GetNormalRowHeight(rowData, normalRowHeights, index1, index3, d, rowsToSkipBy, columnsToSkipBy);
                    XYZ origin = new XYZ(GetColumnWidth(rowData, columnWidths, index1, index3, num1, rowsToSkipBy, columnsToSkipBy), normalRowHeight, 0.0);
                    // The flag means each cell's text is handled at most once per call. A cell
                    // whose text is blank is still marked as done.
                    if (!tableCell.IsTextCreated())
                    {
                        if (!string.IsNullOrWhiteSpace(tableCell.GetText()))
                            revitTextNote.Create(view, tableCell, origin, autoFitCellWidth, applyFontColors);
                        tableCell.SetTextCreated(true);
                    }
                    foreach (SheetImage image in tableCell.Images)
                    {
                        // An image is positioned relative to the cell's top-left corner. image.X
                        // moves it right and image.Y moves it down, because Y decreases down the
                        // table.
                        XYZ startPoint = new XYZ(num1, d, 0.0);
                        this.CreateImage(view, image, startPoint + new XYZ(image.X, -image.Y, 0.0));
                    }
                    num1 += columnWidths[index3];
                }
                d -= normalRowHeights[index1];
            }
        }

        /// <summary>
        /// Imports the image at the given top-left point with the image's own resolution. Both the
        /// image element and its element type are tagged with the view's id.
        /// </summary>
        private void CreateImage(ViewDrafting dftView, SheetImage sheetImage, XYZ index)
        {
            bool needsDeleting;
            string tempFileForImage = GetTempFileForImage(sheetImage, out needsDeleting);
            Element imageElement;
            ImageImportOptions options = new ImageImportOptions();
            options.Placement = BoxPlacement.TopLeft;
            options.RefPoint = index;
            options.Resolution = sheetImage.Resolution;
            ((Element) dftView).Document.Import(tempFileForImage, options, (View) dftView, out imageElement);
            ScheduleXLElementData.SetData(this.revitDataSchema, imageElement, ((Element) dftView).Id);
            ScheduleXLElementData.SetData(this.revitDataSchema, ((Element) dftView).Document.GetElement(imageElement.GetTypeId()), ((Element) dftView).Id);
            // The temporary file is removed only when GetTempFileForImage reported that it should
            // be. A failed delete is ignored and does not stop the import.
            if (!needsDeleting)
                return;
            try
            {
                File.Delete(tempFileForImage);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reuses the drafting view at the given index when that many views still exist. Otherwise
        /// it creates one, tags it and registers it, so the next call with this index can reuse it.
        /// </summary>
        private ViewDrafting GetDraftingView(Document doc, ScheduleXLView view, int index, string schedName)
        {
            ViewDrafting viewDrafting;
            if (view.GetNumberOfLivingViews() > index)
            {
                viewDrafting = doc.GetElement(view.Views[index].GetView()) as ViewDrafting;
                SetMetaData(viewDrafting, schedName);
            }
            else
            {
                viewDrafting = ViewDrafting.Create(doc, GetViewFamilyTypeId(doc, ViewFamily.Drafting));
                ScheduleXLElementData.SetData(this.revitDataSchema, (Element) viewDrafting, ((Element) viewDrafting).Id);
                SetMetaData(viewDrafting, schedName);
                view.AddNewlyCreatedDraftingView((View) viewDrafting);
            }
            ((View) viewDrafting).Scale = 1;
            return viewDrafting;
        }

        /// <summary>
        /// columnIndex is treated as one-based, so it is reduced by one. The style returned is that
        /// of the merged region's top-left cell.
        /// </summary>
        private static TableCellStyle GetColumnHeaderTopCellStyle(TableSectionData sectionData, int combinedRows, int columnIndex)
        {
            TableMergedCell mergedCell = sectionData.GetMergedCell(combinedRows, columnIndex - 1);
            return sectionData.GetTableCellStyle(mergedCell.Top, mergedCell.Left);
        }

        /// <summary>
        /// rowIndex is treated as one-based in the same way, and the style comes from the merged
        /// region's top-left cell.
        /// </summary>
        private static TableCellStyle GetRowHeaderLeftCellStyle(TableSectionData sectionData, int rowIndex, int colHeaderHeight)
        {
            TableMergedCell mergedCell = sectionData.GetMergedCell(rowIndex - 1, colHeaderHeight);
            return sectionData.GetTableCellStyle(mergedCell.Top, mergedCell.Left);
        }

        /// <summary>
        /// Converts the options' maximum table height to feet.
        /// </summary>
        internal static double ConvertToFeet(GraphicsOptions go)
        {
            return ScheduleXL.ConvertToFeet(go.MaxTableHeight, go.MaxTableHeightUnits);
        }

        internal static double ConvertToFeet(string dimension, string unit)
        {
            // double.Parse uses the current culture and throws when the text is not a number.
            return ScheduleXL.ConvertToFeet(double.Parse(dimension), unit);
        }

        /// <summary>
        /// Divides by a fixed factor chosen by the unit string. A unit that matches none of them
        /// returns the value unchanged. For example, 24 with the first unit gives 24 / 12 = 2.
        /// </summary>
        internal static double ConvertToFeet(double dimension, string unit)
        {
            double num = dimension;
            if (unit == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2386))
                num /= 12.0;
            else if (unit == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3426))
                num /= 304.8;
            else if (unit == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3434))
                num /= 30.48;
            else if (unit == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3442))
                num /= 0.3048;
            return num;
        }

        /// <summary>
        /// Builds a view name from the prefix, schedule name and suffix. A section number and
        /// separator are added only when there is more than one section.
        /// </summary>
        private static string GetSectionTitle(string scheduleName, GraphicsOptions go, int sectionNumber, int totalSections)
        {
            string str = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3448), (object) go.NamePrefix, (object) scheduleName, (object) go.NameSuffix);
            if (totalSections > 1)
            {
                int index = 1;
                // Counts the decimal digits in totalSections. For 12 sections the loop stops at
                // index 2, and for 100 it stops at 3. The count becomes part of the format string
                // used for the section number.
                for (; (double) totalSections >= Math.Pow(10.0, (double) index); ++index)
                    ;
                str = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3470) + index.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3500), (object) go.NamePrefix, (object) scheduleName, (object) ScheduleXL.SectionNumberSeparator, (object) sectionNumber, (object) go.NameSuffix);
            }
            return str;
        }

        /// <summary>
        /// Moves the active view away from the current one and returns the current view's id. It
        /// looks first among the other open views, then among non-template views in the document.
        /// </summary>
        private static ElementId OnOpenTemporaryView(UIDocument doc)
        {
            ElementId id = doc.ActiveView.Id;
            ElementId viewId = (ElementId) null;
            foreach (UIView openUiView in doc.GetOpenUIViews())
            {
                if (!object.Equals((object) openUiView.ViewId, (object) id))
                {
                    viewId = openUiView.ViewId;
                    break;
                }
            }
            // This fallback runs only when no other view is open.
            if (null == viewId)
            {
                foreach (Autodesk.Revit.DB.View view in new FilteredElementCollector(doc.Document).OfCategory(BuiltInCategory.OST_Views).OfClass(typeof (Autodesk.Revit.DB.View)).WhereElementIsNotElementType().Cast<Autodesk.Revit.DB.View>().ToList<Autodesk.Revit.DB.View>())
                {
                    if (!view.IsTemplate && !object.Equals((object) ((Element) view).Id, (object) id))
                    {
                        viewId = ((Element) view).Id;
                        break;
                    }
                }
            }
            // When no other view exists, the active view is left unchanged and null is returned.
            if (null != viewId)
            {
                doc.ActiveView = doc.Document.GetElement(viewId) as Autodesk.Revit.DB.View;
                return id;
            }
            return (ElementId) null;
        }
    }
}

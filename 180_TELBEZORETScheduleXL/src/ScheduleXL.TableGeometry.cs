/*
 * Prepares spreadsheet table rows for output to Revit and places them there. Adjacent cells are
 * made to agree on shared border styles, range offsets and header heights are measured in feet,
 * pictures anchored in a range are pulled out and resized, and a schedule's header section is
 * filled. Positions for text, rows and columns are computed before detail lines are drawn. Border
 * sharing runs over custom title, title, header and data rows in that order. Rows stack downward
 * in Y from an origin and columns run rightward in X. Created schedules and drawn curves are
 * tagged with an element link through revitDataSchema.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using SpreadsheetGear;

namespace TELBEZO.RET.ScheduleXL
{
	internal partial class ScheduleXL
	{
		/// <summary>
		/// Runs the per-section pass on each section, then links section boundaries. Custom titles
		/// work in reverse: their last row's bottom takes the next section's top. For title, header
		/// and data rows, the top takes the bottom of the previous row. When custom titles exist
		/// but there are no title or header rows, dataRows must be non-empty, because First throws
		/// on an empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShareBorders(int columnCount, List<int> groupRowCounts, List<TableRow> customTitleRows, List<TableRow> titleRows, List<TableRow> headerRows, List<TableRow> dataRows)
		{
			if (customTitleRows.Count > 0)
			{
				ShareBorders(customTitleRows);
				TableRow lastCustomTitleRow = customTitleRows.Last();
				// The first row below the custom titles is the first title row, or else the first
				// header row, or else the first data row.
				TableRow nextRow = ((titleRows.Count > 0) ? titleRows.First() : ((headerRows.Count > 0) ? headerRows.First() : dataRows.First()));
				for (int k = 0; k < columnCount; k++)
				{
					lastCustomTitleRow.Cells[k].Borders.BottomLineStyle = nextRow.Cells[k].Borders.TopLineStyle;
				}
			}
			ShareBorders(titleRows);
			// Starts as null even when custom titles exist, so the first title row keeps its own
			// top. It carries over from the title loop into the header loop, so the first header
			// row copies the last title row's bottom.
			TableRow previousRow = null;
			for (int row = 0; row < titleRows.Count; row++)
			{
				if (previousRow != null)
				{
					for (int column = 0; column < columnCount; column++)
					{
						titleRows[row].Cells[column].Borders.TopLineStyle = previousRow.Cells[column].Borders.BottomLineStyle;
					}
				}
				previousRow = titleRows[row];
			}
			ShareBorders(headerRows);
			for (int row = 0; row < headerRows.Count; row++)
			{
				if (previousRow != null)
				{
					for (int column = 0; column < columnCount; column++)
					{
						headerRows[row].Cells[column].Borders.TopLineStyle = previousRow.Cells[column].Borders.BottomLineStyle;
					}
				}
				previousRow = headerRows[row];
			}
			ShareBorders(dataRows);
			// With no title or header rows there is no row above the data, so data group tops stay
			// as the per-section pass left them.
			if (previousRow == null)
			{
				return;
			}
			int rowIndex = 0;
			// Only the first row of each group is touched, since rowIndex jumps by the group's row
			// count. For example, groupRowCounts [3, 2] updates dataRows[0] and dataRows[3].
			for (int group = 0; group < groupRowCounts.Count; group++)
			{
				for (int column = 0; column < columnCount; column++)
				{
					dataRows[rowIndex].Cells[column].Borders.TopLineStyle = previousRow.Cells[column].Borders.BottomLineStyle;
				}
				rowIndex += groupRowCounts[group];
			}
		}

		/// <summary>
		/// Within one section, each cell's left edge copies its left neighbour's right edge, and
		/// its top copies the bottom of the cell above. Right and bottom styles therefore win on
		/// shared edges. The code reads rows[i - 1].Cells[j] for every j of row i, so the rows are
		/// expected to have at least as many cells as the row below them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShareBorders(List<TableRow> rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				for (int j = 0; j < rows[i].CellCount; j++)
				{
					if (j > 0)
					{
						rows[i].Cells[j].Borders.LeftLineStyle = rows[i].Cells[j - 1].Borders.RightLineStyle;
					}
					if (i > 0)
					{
						rows[i].Cells[j].Borders.TopLineStyle = rows[i - 1].Cells[j].Borders.BottomLineStyle;
					}
				}
			}
		}

		/// <summary>
		/// Adds the widths of the visible columns left of the range and the heights of the visible
		/// rows above it, in points, then converts both totals to feet. For a range starting at
		/// zero-based column 2, with column 0 hidden and column 1 at 50 points, offsetX is
		/// PointsToFeet(50).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetRangeOffset(IRange range, out double offsetX, out double offsetY)
		{
			offsetX = 0.0;
			offsetY = 0.0;
			for (int k = 0; k < range.Column; k++)
			{
				if (!range.Worksheet.Cells[0, k].EntireColumn.Hidden)
				{
					offsetX += range.Worksheet.Cells[0, k].Width;
				}
			}
			for (int l = 0; l < range.Row; l++)
			{
				if (!range.Worksheet.Cells[l, 0].EntireRow.Hidden)
				{
					offsetY += range.Worksheet.Cells[l, 0].Height;
				}
			}
			offsetY = PointsToFeet(offsetY);
			offsetX = PointsToFeet(offsetX);
		}

		/// <summary>
		/// Returns 0 when scale is not positive. Otherwise it adds element 0 of GetTableSize for
		/// each non-empty section among custom titles, titles and headers. Data rows are not
		/// counted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetHeaderHeight(GraphicsOptions options, int columnCount, double scale, Spreadsheet spreadsheet)
		{
			double height = 0.0;
			if (scale > 0.0)
			{
				List<TableRow> rows = spreadsheet.CustomTitles.ToList();
				if (rows.Count > 0)
				{
					height += GetTableSize(rows, 0, 0, rows.Count, columnCount, options)[0];
				}
				List<TableRow> rows2 = spreadsheet.Titles.ToList();
				if (rows2.Count > 0)
				{
					height += GetTableSize(rows2, 0, 0, rows2.Count, columnCount, options)[0];
				}
				List<TableRow> rows3 = spreadsheet.Headers.ToList();
				if (rows3.Count > 0)
				{
					height += GetTableSize(rows3, 0, 0, rows3.Count, columnCount, options)[0];
				}
			}
			return height;
		}

		/// <summary>
		/// Collects shapes whose top-left cell lies inside the range, using half-open bounds on row
		/// and column. Each picture is resized to its drawn size in pixels: feet times 12 times
		/// dots per inch. For instance, 0.5 ft at 96 dpi gives 576 px. Cell indices are stored
		/// relative to the range start, along with the workbook's directory and file name without
		/// extension.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<SheetImage> GetSheetImages(IRange range, string name)
		{
			List<SheetImage> list = new List<SheetImage>();
			string ff = range.Worksheet.Workbook.FullName;
			string text = Path.GetDirectoryName(ff);
			string fileName = Path.GetFileNameWithoutExtension(ff);
			string uniqueIdentifier = RemoveInvalidFileNameCharacters(name);
			foreach (SpreadsheetGear.Shapes.IShape item in range.Worksheet.Shapes)
			{
				if (item.TopLeftCell.Column >= range.Column && item.TopLeftCell.Row >= range.Row && item.TopLeftCell.Column < range.Column + range.ColumnCount && item.TopLeftCell.Row < range.Row + range.RowCount)
				{
					// When no picture image is available, the shape is rendered to a bitmap
					// instead. Any exception is swallowed, which leaves image null so the shape is
					// skipped.
					System.Drawing.Image image = SpreadsheetGear.Drawing.Image.GetImage(item.PictureFormat);
					if (image == null)
					{
						try
						{
							image = new SpreadsheetGear.Drawing.Image(item)?.GetBitmap();
						}
						catch
						{
						}
					}
					if (image != null)
					{
						int width = Convert.ToInt32(PointsToFeet(item.Width) * (double)image.HorizontalResolution * 12.0);
						int height = Convert.ToInt32(PointsToFeet(item.Height) * (double)image.VerticalResolution * 12.0);
						// Shapes that round to zero pixels are skipped, since a bitmap needs
						// positive dimensions.
						if (width > 0 && height > 0)
						{
							System.Drawing.Image image2 = ResizeImage(image, width, height);
							if (image != null)
							{
								list.Add(new SheetImage(image2, item.TopLeftCell.Row - range.Row, item.TopLeftCell.Column - range.Column, item.BottomRightCell.Row - range.Row, item.BottomRightCell.Column - range.Column, PointsToFeet(item.Top), PointsToFeet(item.Left), Convert.ToUInt16(Math.Max(image2.VerticalResolution, image2.HorizontalResolution)), text, fileName, uniqueIdentifier));
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Draws the whole source image into a new bitmap of the requested size, keeping the
		/// source's resolution. SourceCopy replaces destination pixels rather than blending them.
		/// TileFlipXY mirrors at the edges so high-quality bicubic sampling near the border does
		/// not pull in a dark fringe. The caller owns the returned bitmap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Drawing.Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
		{
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
			bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				using (System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes())
				{
					imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
				}
			}
			return bitmap;
		}

		/// <summary>
		/// FinalReleaseComObject drops the runtime wrapper's reference count to zero. Any
		/// exception, such as one raised for a non-COM argument, is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseComObject(object comObject)
		{
			try
			{
				Marshal.FinalReleaseComObject(comObject);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Grows the header section to at least columnCount columns and the combined row count,
		/// inserting at index 0, but never shrinks it. It then resets every row and column to
		/// DefaultCellSize and fills the sections at stacked row offsets. For example, with 1
		/// custom title, 2 title rows and 3 header rows, titles start at row 1, headers at row 3
		/// and data at row 6. The last FillSection flag is true only for whichever of titles,
		/// headers or data comes first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillScheduleHeader(ViewSchedule schedule, GraphicsOptions options, List<RevitLineStyle> lineStyles, List<TableRow> customTitleRows, List<TableRow> titleRows, List<TableRow> headerRows, List<TableRow> dataRows, int columnCount, int columnOffset, int dataRowCount, int dataRowStart)
		{
			List<double> data;
			List<double> data2;
			ScheduleField scheduleField = PrepareScheduleField(schedule, out data, out data2);
			TableSectionData tableSectionData = GetSectionData(schedule, SectionType.Header);
			int requiredColumns = columnCount;
			int requiredRows = dataRowCount + headerRows.Count + titleRows.Count + customTitleRows.Count;
			while (tableSectionData.NumberOfColumns < requiredColumns)
			{
				tableSectionData.InsertColumn(0);
			}
			while (tableSectionData.NumberOfRows < requiredRows)
			{
				tableSectionData.InsertRow(0);
			}
			for (int l = 0; l < tableSectionData.NumberOfRows; l++)
			{
				tableSectionData.SetRowHeight(l, DefaultCellSize);
			}
			for (int m = 0; m < tableSectionData.NumberOfColumns; m++)
			{
				tableSectionData.SetColumnWidth(m, DefaultCellSize);
			}
			TableCellStyle tableCellStyle = new TableCellStyle();
			// Every border is set to InvalidElementId and the border override is switched on. This
			// clears the whole section, so only the borders FillSection sets afterwards remain.
			tableCellStyle.BorderBottomLineStyle = ElementId.InvalidElementId;
			tableCellStyle.BorderTopLineStyle = ElementId.InvalidElementId;
			tableCellStyle.BorderLeftLineStyle = ElementId.InvalidElementId;
			tableCellStyle.BorderRightLineStyle = ElementId.InvalidElementId;
			TableCellStyleOverrideOptions cellStyleOverrideOptions = tableCellStyle.GetCellStyleOverrideOptions();
			cellStyleOverrideOptions.BorderLineStyle = true;
			tableCellStyle.SetCellStyleOverrideOptions(cellStyleOverrideOptions);
			tableSectionData.SetCellStyle(tableCellStyle);
			if (customTitleRows.Count > 0)
			{
				FillSection(schedule.Document, schedule.Id, customTitleRows, tableSectionData, lineStyles, data, data2, 0, columnOffset, customTitleRows.Count, columnCount, 0, 0, options, RowType.CustomTitle, false);
			}
			if (titleRows.Count > 0)
			{
				FillSection(schedule.Document, schedule.Id, titleRows, tableSectionData, lineStyles, data, data2, 0, columnOffset, titleRows.Count, columnCount, customTitleRows.Count, 0, options, RowType.Title, true);
			}
			if (headerRows.Count > 0)
			{
				FillSection(schedule.Document, schedule.Id, headerRows, tableSectionData, lineStyles, data, data2, 0, columnOffset, headerRows.Count, columnCount, customTitleRows.Count + titleRows.Count, 0, options, RowType.Header, titleRows.Count == 0);
			}
			if (dataRows.Count > 0)
			{
				FillSection(schedule.Document, schedule.Id, dataRows, tableSectionData, lineStyles, data, data2, dataRowStart, columnOffset, dataRowCount, columnCount, customTitleRows.Count + titleRows.Count + headerRows.Count, 0, options, RowType.Data, titleRows.Count + headerRows.Count == 0);
			}
			// The schedule field's grid width becomes the sum of all header column widths,
			// including any extra columns that were already there.
			double totalWidth = 0.0;
			for (int n = 0; n < tableSectionData.NumberOfColumns; n++)
			{
				totalWidth += tableSectionData.GetColumnWidth(n);
			}
			scheduleField.GridColumnWidth = totalWidth;
		}

		/// <summary>
		/// Reuses the view stored at index and renames it when one exists. Otherwise it creates a
		/// schedule with InvalidElementId as category, tags it with its own id, names it and adds
		/// it to the view list in sorted position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ViewSchedule GetOrCreateSchedule(Document document, ScheduleXLView view, int index, string name)
		{
			ViewSchedule viewSchedule;
			if (view.GetViewCount() > index)
			{
				viewSchedule = document.GetElement(view.Views[index].ToElementId()) as ViewSchedule;
				SetViewName(viewSchedule, name);
			}
			else
			{
				viewSchedule = ViewSchedule.CreateSchedule(document, ElementId.InvalidElementId);
				ScheduleXLElementData.StoreElementLink(revitDataSchema, viewSchedule, viewSchedule.Id);
				SetViewName(viewSchedule, name);
				view.AddViewSorted(viewSchedule);
			}
			return viewSchedule;
		}

		/// <summary>
		/// The factor is 0.5 for centred text, VerticalTextFactor for top alignment and 1 minus
		/// that for bottom alignment. Scanning rowHeights.Length rows from rowOffset, it subtracts
		/// height times factor for each row occupied by the same cell or a paired cell. A centred
		/// cell merged over rows of 0.1 and 0.2 gives y - 0.15.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetTextY(List<TableRow> rows, double[] rowHeights, int row, int column, double y, int rowOffset, int columnOffset)
		{
			TableCell tableCell = rows[row + rowOffset][column + columnOffset];
			TextAlignFlags alignment = tableCell.LayoutType;
			double factor = 0.5;
			if (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_TOP))
			{
				factor = VerticalTextFactor;
			}
			else if (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_BOTTOM))
			{
				factor = 1.0 - VerticalTextFactor;
			}
			double result = y;
			for (int l = 0; l < rowHeights.Length; l++)
			{
				TableCell tableCell2 = rows[rowOffset + l].Cells[column + columnOffset];
				if (tableCell2 == tableCell || tableCell2.PairWithOtherCell(tableCell))
				{
					result -= rowHeights[l] * factor;
				}
			}
			return result;
		}

		/// <summary>
		/// Mirrors GetTextY horizontally. It adds width times factor for each column in the same
		/// row that holds the cell or a paired cell, using HorizontalTextFactor for left alignment
		/// and 1 minus it for right alignment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetTextX(List<TableRow> rows, double[] columnWidths, int row, int column, double x, int rowOffset, int columnOffset)
		{
			TableCell tableCell = rows[row + rowOffset][column + columnOffset];
			TextAlignFlags alignment = tableCell.LayoutType;
			double factor = 0.5;
			if (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT))
			{
				factor = HorizontalTextFactor;
			}
			else if (alignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT))
			{
				factor = 1.0 - HorizontalTextFactor;
			}
			double result = x;
			for (int l = 0; l < columnWidths.Length; l++)
			{
				TableCell tableCell2 = rows[row + rowOffset].Cells[l + columnOffset];
				if (tableCell2 == tableCell || tableCell2.PairWithOtherCell(tableCell))
				{
					result += columnWidths[l] * factor;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the top edge of a row by subtracting the full heights of all earlier sections,
		/// then the heights of earlier rows in its own section. For custom heights [0.1], title
		/// heights [0.2, 0.2] and header row 1 with first header height 0.3, y is origin.Y - 0.1 -
		/// 0.4 - 0.3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetRowY(XYZ origin, double[] dataHeights, double[] headerHeights, double[] titleHeights, double[] customTitleHeights, RowType rowType, int row)
		{
			double y = origin.Y;
			switch (rowType)
			{
			case RowType.CustomTitle:
				for (int n = 0; n < row; n++)
				{
					y -= customTitleHeights[n];
				}
				break;
			case RowType.Title:
				y -= customTitleHeights.Sum();
				for (int n = 0; n < row; n++)
				{
					y -= titleHeights[n];
				}
				break;
			case RowType.Header:
				y -= customTitleHeights.Sum();
				y -= titleHeights.Sum();
				for (int n = 0; n < row; n++)
				{
					y -= headerHeights[n];
				}
				break;
			case RowType.Data:
				y -= customTitleHeights.Sum();
				y -= titleHeights.Sum();
				y -= headerHeights.Sum();
				for (int n = 0; n < row; n++)
				{
					y -= dataHeights[n];
				}
				break;
			}
			return y;
		}

		/// <summary>
		/// Column 0 starts at origin.X, and each later column adds the widths of all columns before
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static double GetColumnX(XYZ origin, double[] columnWidths, int column)
		{
			double x = origin.X;
			for (int k = 0; k < column; k++)
			{
				x += columnWidths[k];
			}
			return x;
		}

		/// <summary>
		/// An invalid line style means no border, so nothing is drawn for it. Otherwise a bound
		/// line from start to start plus the offset becomes a detail curve in the view. The curve
		/// is tagged with the view's id and then given the line style.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawLine(View view, XYZ start, double dx, double dy, double dz, ElementId lineStyleId)
		{
			if (!lineStyleId.Equals(ElementId.InvalidElementId))
			{
				XYZ end = new XYZ(start.X + dx, start.Y + dy, start.Z + dz);
				Line line = Line.CreateBound(start, end);
				DetailCurve detailCurve = view.Document.Create.NewDetailCurve(view, line);
				ScheduleXLElementData.StoreElementLink(revitDataSchema, detailCurve, view.Id);
				detailCurve.LineStyle = Common.GetElementFromRevitElementId(view.Document, lineStyleId);
			}
		}
	}
}

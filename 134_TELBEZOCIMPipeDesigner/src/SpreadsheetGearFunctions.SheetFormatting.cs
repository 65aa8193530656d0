/*
 * Formats a pipe design worksheet with SpreadsheetGear and holds two small helpers.
 * FormatDesignSheet shades, aligns, sizes, hides and freezes columns, picking extra shaded columns
 * from the design and structure methods. ApplyColumnBorders draws medium and hairline borders
 * around three column groups and adapts them to which columns are hidden. Both methods use the
 * class's column index fields and sheet.UsedRange.RowCount to find the last row, so they belong
 * after the data is written. ApplyColumnBorders reads the hidden flags that FormatDesignSheet
 * sets, so it gives the intended result only after them. ReadDrawingUnits stores a value in the
 * shared static FlowColumn from the active drawing's unit setting.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class SpreadsheetGearFunctions
	{
		/// <summary>
		/// Styles the sheet in a set order: shading, then alignment, header text, number formats,
		/// optional auto-fit, fixed widths, column hiding, and finally the frozen header. Ranges
		/// are zero-based and inclusive, and row 0 is the header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FormatDesignSheet(DesignMethod designMethod, StructureMethod structureMethod, IWorksheet sheet, List<Part> parts, bool autoFit = false)
		{
			IRange cells = sheet.Cells;
			// The last used row is rowCount - 1 when the used range begins at row 0. Every shaded
			// range below therefore runs from row 1 to the last row and leaves the header row
			// untouched.
			int rowCount = sheet.UsedRange.RowCount;
			cells[1, LastDataColumn, rowCount - 1, LastDataColumn].Interior.Color = Colors.LightGray;
			cells[1, LengthColumn, rowCount - 1, LengthColumn].Interior.Color = Colors.LightGray;
			cells[1, DepthColumn, rowCount - 1, DepthColumn].Interior.Color = Colors.LightGray;
			cells[1, InvertColumn, rowCount - 1, InvertColumn].Interior.Color = Colors.LightGray;
			cells[1, OffsetColumn, rowCount - 1, OffsetColumn].Interior.Color = Colors.LightGray;
			cells[1, ReferenceColumn, rowCount - 1, ReferenceColumn].Interior.Color = Colors.LightGray;
			cells[1, ElevationColumn, rowCount - 1, ElevationColumn].Interior.Color = Colors.LightGray;
			cells[1, StatusColumn, rowCount - 1, StatusColumn].Interior.Color = Colors.LightGray;
			cells[1, RemarksColumn, rowCount - 1, RemarksColumn].Interior.Color = Colors.LightGray;
			cells[1, PipeRangeEndColumn, rowCount - 1, PipeRangeEndColumn].Interior.Color = Colors.LightGray;
			cells[1, AlignmentEndColumn, rowCount - 1, AlignmentEndColumn].Interior.Color = Colors.LightGray;
			cells[1, ConnectionColumn, rowCount - 1, ConnectionColumn].Interior.Color = Colors.LightGray;
			cells[1, CapacityColumn, rowCount - 1, CapacityColumn].Interior.Color = Colors.LightGray;
			// Both slope methods shade the start and end depth columns. Elevations shades the
			// distance and coordinate columns instead. Any other design method adds no extra
			// shading.
			if (designMethod == DesignMethod.SlopesMatchInverts || designMethod == DesignMethod.SlopesMatchCrowns)
			{
				// StructureInvert shades DepthColumn2, and StructureSump shades FirstLockedColumn.
				// Any other structure method shades neither.
				if (structureMethod == StructureMethod.StructureInvert)
				{
					cells[1, DepthColumn2, rowCount - 1, DepthColumn2].Interior.Color = Colors.LightGray;
				}
				else if (structureMethod == StructureMethod.StructureSump)
				{
					cells[1, FirstLockedColumn, rowCount - 1, FirstLockedColumn].Interior.Color = Colors.LightGray;
				}
				cells[1, StartDepthColumn, rowCount - 1, StartDepthColumn].Interior.Color = Colors.LightGray;
				cells[1, EndDepthColumn, rowCount - 1, EndDepthColumn].Interior.Color = Colors.LightGray;
			}
			else if (designMethod == DesignMethod.Elevations)
			{
				if (structureMethod == StructureMethod.StructureSump)
				{
					cells[1, FirstLockedColumn, rowCount - 1, FirstLockedColumn].Interior.Color = Colors.LightGray;
				}
				else if (structureMethod == StructureMethod.StructureInvert)
				{
					cells[1, DepthColumn2, rowCount - 1, DepthColumn2].Interior.Color = Colors.LightGray;
				}
				cells[1, DistanceColumn, rowCount - 1, DistanceColumn].Interior.Color = Colors.LightGray;
				cells[1, CoordinateColumn, rowCount - 1, CoordinateColumn].Interior.Color = Colors.LightGray;
			}
			// The whole header row is forced to white. This covers any fill it already had,
			// because the gray ranges above never include row 0.
			cells[0, 0].EntireRow.Interior.Color = Colors.White;
			cells[0, 0, 0, AlignmentEndColumn].HorizontalAlignment = HAlign.Center;
			int lastRow = sheet.UsedRange.RowCount - 1;
			// Columns 0 to 23 are aligned in the body rows. The four text-heavy columns are left
			// aligned and the rest are centered. Columns 24 and 25 are hidden further down and are
			// skipped here.
			for (int i = 0; i < 24; i++)
			{
				if (i == LastDataColumn || i == ElevationColumn || i == PipeRangeEndColumn || i == AlignmentEndColumn)
				{
					cells[1, i, lastRow, i].HorizontalAlignment = HAlign.Left;
				}
				else
				{
					cells[1, i, lastRow, i].HorizontalAlignment = HAlign.Center;
				}
			}
			// The header of the value reset column comes from resource string 1762 and is written
			// as a formula.
			cells[0, ValueResetColumn].Formula = StringResources.MenuStrings.GetString(1762);
			// Number formats are applied before the optional auto-fit, so any auto-fit widths are
			// measured on the formatted cell text.
			SpreadsheetGearFunctions.ApplyColumnNumberFormats(sheet);
			if (autoFit)
			{
				SpreadsheetGearFunctions.AutoFitColumns(sheet);
			}
			// The value reset column is visible only for SlopesMatchCrowns and hidden for every
			// other design method.
			if (designMethod == DesignMethod.SlopesMatchCrowns)
			{
				cells[1, ValueResetColumn].EntireColumn.Hidden = false;
			}
			else
			{
				cells[1, ValueResetColumn].EntireColumn.Hidden = true;
			}
			// These fixed widths and wrapping run after the auto-fit, so they replace its widths
			// for each listed column. Columns that are hidden keep their current width.
			if (!cells[1, DescriptionColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, DescriptionColumn].EntireColumn.ColumnWidth = 15.0;
				sheet.Cells[0, DescriptionColumn].EntireColumn.WrapText = true;
			}
			if (!cells[1, LastDataColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, LastDataColumn].EntireColumn.ColumnWidth = 25.0;
				sheet.Cells[0, LastDataColumn].EntireColumn.WrapText = true;
			}
			if (!cells[1, LabelEndColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, LabelEndColumn].EntireColumn.ColumnWidth = 15.0;
				sheet.Cells[0, LabelEndColumn].EntireColumn.WrapText = true;
			}
			if (!cells[1, ElevationColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, ElevationColumn].EntireColumn.ColumnWidth = 20.0;
				sheet.Cells[0, ElevationColumn].EntireColumn.WrapText = true;
			}
			if (!cells[1, PipeRangeEndColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, PipeRangeEndColumn].EntireColumn.ColumnWidth = 25.0;
				sheet.Cells[0, PipeRangeEndColumn].EntireColumn.WrapText = true;
			}
			if (!cells[1, AlignmentEndColumn].EntireColumn.Hidden)
			{
				sheet.Cells[0, AlignmentEndColumn].EntireColumn.ColumnWidth = 30.0;
				sheet.Cells[0, AlignmentEndColumn].EntireColumn.WrapText = true;
			}
			// Columns 24 and 25 are hidden in every case, whatever the design or structure method.
			cells[1, 24].EntireColumn.Hidden = true;
			cells[1, 25].EntireColumn.Hidden = true;
			// The first data cell, just below the header, is selected right before FreezePanes is
			// turned on.
			sheet.Cells[1, 0].Select();
			sheet.WindowInfo.FreezePanes = true;
		}

		/// <summary>
		/// Borders NameColumn to AlignmentEndColumn as three groups: NameColumn up to
		/// LabelStartColumn, LabelStartColumn up to PipeRangeEndColumn, and PipeRangeEndColumn up
		/// to column 23. In each group, the first visible column gets a medium black left edge.
		/// Every other column, including hidden ones before it, gets a light blue hairline. For
		/// example, if a group's first two columns are hidden, the third column gets the black
		/// edge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyColumnBorders(IWorksheet sheet, IRange range)
		{
			// A medium rule goes under the header, and a thick rule goes on top of the last used
			// row.
			range[0, NameColumn, 0, AlignmentEndColumn].Borders[BordersIndex.EdgeBottom].Weight = BorderWeight.Medium;
			range[0, NameColumn, 0, AlignmentEndColumn].Borders[BordersIndex.EdgeBottom].Color = Colors.Black;
			range[sheet.UsedRange.RowCount - 1, NameColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeTop].Weight = BorderWeight.Thick;
			range[sheet.UsedRange.RowCount - 1, NameColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeTop].Color = Colors.Black;
			// The flag records whether this group's first visible column has been found. Once it
			// is set, the remaining columns fall through to the hairline branch.
			bool flag = false;
			for (int i = NameColumn; i < LabelStartColumn; i++)
			{
				if (!range[0, i].EntireColumn.Hidden && !flag)
				{
					range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
					range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
					flag = true;
				}
				else
				{
					range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Hairline;
					range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
				}
			}
			// The outer right edge goes on AlignmentEndColumn when it is visible. Otherwise it
			// moves to PipeRangeEndColumn, and the other column's right edge becomes a hairline.
			if (!range[0, AlignmentEndColumn].EntireColumn.Hidden)
			{
				range[0, AlignmentEndColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thick;
				range[0, AlignmentEndColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
				range[0, PipeRangeEndColumn, sheet.UsedRange.RowCount - 1, PipeRangeEndColumn].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
				range[0, PipeRangeEndColumn, sheet.UsedRange.RowCount - 1, PipeRangeEndColumn].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
			}
			else
			{
				range[0, PipeRangeEndColumn, sheet.UsedRange.RowCount - 1, PipeRangeEndColumn].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thick;
				range[0, PipeRangeEndColumn, sheet.UsedRange.RowCount - 1, PipeRangeEndColumn].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
				range[0, AlignmentEndColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
				range[0, AlignmentEndColumn, sheet.UsedRange.RowCount - 1, AlignmentEndColumn].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
			}
			bool flag2 = false;
			for (int j = LabelStartColumn; j < PipeRangeEndColumn; j++)
			{
				if (!range[0, j].EntireColumn.Hidden && !flag2)
				{
					range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
					range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
					flag2 = true;
				}
				else
				{
					range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Hairline;
					range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
				}
			}
			// When every column in the second group is hidden, its left boundary cannot be drawn.
			// Instead, the nearest visible column to the left gets a medium right edge. The walk
			// stops before NameColumn, so NameColumn itself is never chosen.
			if (!flag2)
			{
				for (int k = LabelStartColumn - 1; k > NameColumn; k--)
				{
					if (!range[0, k].EntireColumn.Hidden && !flag2)
					{
						range[0, k, sheet.UsedRange.RowCount - 1, k].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Medium;
						range[0, k, sheet.UsedRange.RowCount - 1, k].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
						flag2 = true;
						break;
					}
				}
			}
			bool flag3 = false;
			for (int m = PipeRangeEndColumn; m < 24; m++)
			{
				if (!range[0, m].EntireColumn.Hidden && !flag3)
				{
					range[0, m, sheet.UsedRange.RowCount - 1, m].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
					range[0, m, sheet.UsedRange.RowCount - 1, m].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
					flag3 = true;
				}
				else
				{
					range[0, m, sheet.UsedRange.RowCount - 1, m].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Hairline;
					range[0, m, sheet.UsedRange.RowCount - 1, m].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
				}
			}
			// The same fallback for a fully hidden third group marks the right edge of the last
			// visible column, searching from PipeRangeEndColumn - 1 down to LabelStartColumn.
			if (!flag3)
			{
				for (int n = PipeRangeEndColumn - 1; n >= LabelStartColumn; n--)
				{
					if (!range[0, n].EntireColumn.Hidden && !flag3)
					{
						range[0, n, sheet.UsedRange.RowCount - 1, n].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Medium;
						range[0, n, sheet.UsedRange.RowCount - 1, n].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
						flag3 = true;
						break;
					}
				}
			}
			// This runs only when LabelStartColumn is visible. That never happens when the
			// fallback above ran, because that fallback needs the whole second group hidden, so
			// its medium edge is not overwritten here.
			for (int c = NameColumn; c < LabelStartColumn; c++)
			{
				if (!range[0, LabelStartColumn].EntireColumn.Hidden)
				{
					range[0, c, sheet.UsedRange.RowCount - 1, c].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
					range[0, c, sheet.UsedRange.RowCount - 1, c].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
				}
			}
			for (int d = LabelStartColumn; d < PipeRangeEndColumn; d++)
			{
				if (!range[0, PipeRangeEndColumn].EntireColumn.Hidden)
				{
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
				}
				else if (d < 18 && !range[0, d + 1].EntireColumn.Hidden)
				{
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
				}
				else if (d < 17 && d + 1 == ValueResetColumn && !range[0, d + 2].EntireColumn.Hidden)
				{
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Hairline;
					range[0, d, sheet.UsedRange.RowCount - 1, d].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
				}
			}
		}

		/// <summary>
		/// Rounds midpoints away from zero rather than to even. With 0 digits, 2.5 gives 3 and -2.5
		/// gives -3, where the default rounding would give 2 and -2. By default it rounds to 8
		/// decimal places.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double RoundHalfAway(double value, int digits = 8)
		{
			return Math.Round(value, digits, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Compares the active Civil document's drawing unit setting, as text, with two resource
		/// strings and stores the matching value in the shared static FlowColumn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReadDrawingUnits()
		{
			string text = CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits.ToString();
			// String == is an exact, case-sensitive match. If neither string matches, FlowColumn
			// keeps whatever value it had before.
			if (text == StringResources.MenuStrings.GetString(3424))
			{
				SpreadsheetGearFunctions.FlowColumn = 12;
				return;
			}
			if (text == StringResources.MenuStrings.GetString(3436))
			{
				SpreadsheetGearFunctions.FlowColumn = 1000;
			}
		}
	}
}

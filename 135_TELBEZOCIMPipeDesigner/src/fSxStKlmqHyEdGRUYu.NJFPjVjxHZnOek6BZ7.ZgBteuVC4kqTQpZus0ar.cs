/*
 * Fills the active worksheet of a SpreadsheetGear workbook view with a table built from an ordered
 * list of pipe network parts, then hides everything outside the filled area. FillWorkbook first
 * sets the shared static decimal precision: ReadDrawingPrecision maps the active drawing's Luprec
 * to a precision string in DrawingPrecision, and UpdateDecimalPlaces turns that string, or a user
 * override, into DecimalPlaces. It then walks the parts in list order, writing structure columns
 * and pipe columns and running the rule checks for each part. The workbook set is locked for the
 * whole fill and released in all cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class SpreadsheetGearFunctions
	{
		internal static List<SpreadsheetGear.IRange> TrackedRanges;

		internal static List<double> TrackedValues;

		private static readonly List<int> TrackedIndices;

		/// <summary>
		/// Holds 0 to 8 as chosen by UpdateDecimalPlaces, and falls back to 2 for any unrecognised
		/// precision or on an exception.
		/// </summary>
		private static int DecimalPlaces;

		/// <summary>
		/// These Column fields are used as zero-based column indexes into the sheet's cells.
		/// </summary>
		internal static int Column01;

		internal static int Column02;

		internal static int Column03;

		internal static int Column04;

		internal static int Column05;

		internal static int Column06;

		internal static int Column07;

		internal static int Column08;

		internal static int Column09;

		internal static int Column10;

		internal static int Column11;

		internal static int Column12;

		internal static int Column13;

		internal static int Column14;

		internal static int Column15;

		internal static int Column16;

		internal static int Column17;

		internal static int Column18;

		internal static int Column19;

		internal static int Column20;

		internal static int Column21;

		internal static int Column22;

		internal static int Column23;

		internal static int Column24;

		internal static int Column25;

		internal static int Column26;

		internal static int Column27;

		/// <summary>
		/// Set by ReadDrawingPrecision to one of the nine precision strings, which are the same
		/// ones UpdateDecimalPlaces compares against.
		/// </summary>
		internal static string DrawingPrecision;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FillWorkbook(SpreadsheetGear.Windows.Forms.WorkbookView workbookView, List<Part> parts, DesignMethod designMethod, StructureMethod structureMethod, PipeMethod pipeMethod)
		{
			// Precision is resolved before the argument checks, so DecimalPlaces is updated even
			// when the call then throws for a null argument.
			InitializeColumns();
			ReadDrawingPrecision();
			UpdateDecimalPlaces();
			if (workbookView == null)
			{
				throw new ArgumentException(EncodedStrings.Get(2832));
			}
			if (parts == null)
			{
				throw new ArgumentException(EncodedStrings.Get(2852));
			}
			SpreadsheetGear.IWorksheet sheet = null;
			SpreadsheetGear.IWorkbook workbook = workbookView.ActiveWorkbook;
			// The lock is held for the whole fill. The finally block releases it even on failure
			// and clears IsModified, so the programmatic fill leaves the workbook marked as
			// unmodified.
			workbook.WorkbookSet.GetLock();
			try
			{
				workbookView.ActiveWorkbookWindowInfo.ActiveWorksheet.WindowInfo.DisplayHeadings = false;
				workbookView.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar = true;
				workbookView.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;
				sheet = workbook.ActiveWorksheet;
				sheet.WindowInfo.DisplayGridlines = false;
				sheet.UsedRange.Clear();
				sheet.Cells.ClearContents();
				sheet.Cells.ClearFormats();
				SpreadsheetGear.IRange cells = sheet.Cells;
				PreparePipeColumns(pipeMethod);
				WriteHeaders(sheet, pipeMethod);
				// Data starts at row 1, so row 0 stays free for the headers.
				int row = 1;
				Enumerable.Count(Enumerable.OfType<Pipe>(parts));
				cells[row, 0].EntireRow.RowHeight = 28.9;
				foreach (Part part in parts)
				{
					// A structure writes into the current row without advancing it, and the
					// following pipe fills the pipe columns of that same row and then moves to the
					// next row. For parts S1, P1, S2, P2, S3, row 1 holds S1 and P1, row 2 holds
					// S2 and P2, and row 3 holds S3 alone.
					if (part is Structure)
					{
						cells[row, Column01, row, Column13].VerticalAlignment = VAlign.Top;
						cells[row, Column23, row, Column24].VerticalAlignment = VAlign.Top;
						cells[row, 0].EntireRow.RowHeight = 28.9;
						double structureValue = GetStructureValue(part as Structure, parts, row);
						parts.IndexOf(part);
						double sumpDepth = 0.0;
						int connectedPipes = (part as Structure).ConnectedPipesCount;
						// Sump depth is computed from the surrounding parts for the first or last
						// structure with more than one connected pipe, or for any structure with
						// more than two pipes. For example, an interior structure with two pipes
						// keeps its own SumpDepth, but a first structure with two pipes has its
						// sump depth computed.
						if ((Enumerable.First(parts).Equals(part) && connectedPipes > 1) || (Enumerable.Last(parts).Equals(part) && connectedPipes > 1) || connectedPipes > 2)
						{
							sumpDepth = ComputeSumpDepth(part as Structure, parts);
						}
						else
						{
							sumpDepth = (part as Structure).SumpDepth;
						}
						string description = GetStructureDescription(part as Structure);
						// Column11 is zeroed only for SlopesMatchCrowns, while Column12 is always
						// zeroed, and both are set before WriteStructureRow runs.
						if (designMethod == DesignMethod.SlopesMatchCrowns)
						{
							cells[row, Column11].Value = 0;
						}
						cells[row, Column12].Value = 0;
						WriteStructureRow(sheet, part as Structure, row, structureValue, sumpDepth, description);
						cells[row, 24].NumberFormat = EncodedStrings.Get(2874);
						// The part's old id pointer is stored as decimal text in fixed column 24
						// for structures, and in column 25 for pipes.
						cells[row, 24].Value = ((long)((IntPtr)part.ObjectId.OldIdPtr)).ToString();
						// For the first and last parts of the list, these cells are cleared after
						// WriteStructureRow, so any value written there is removed.
						if (Enumerable.First(parts).Equals(part) || Enumerable.Last(parts).Equals(part))
						{
							cells[row, Column08].ClearContents();
							cells[row, Column11].ClearContents();
							cells[row, Column12].ClearContents();
						}
						CheckStructureRules(sheet, parts, part as Structure, row, designMethod, UserSettings.GetInstance().CheckRuleViolations, sumpDepth, structureValue);
					}
					else if (part is Pipe)
					{
						cells[row, Column13, row, Column23].VerticalAlignment = VAlign.Bottom;
						cells[row, Column23, row, Column24].VerticalAlignment = VAlign.Top;
						double startValue = 0.0;
						double endValue = 0.0;
						// When IsPipeInRunDirection is false, the pipe's End value becomes the
						// row's start value and its Start value becomes the end value. Both the
						// written values and the rule check therefore use the swapped order.
						if (IsPipeInRunDirection(parts, part))
						{
							startValue = GetPipeEndValue(part as Pipe, PipeEnd.Start);
							endValue = GetPipeEndValue(part as Pipe, PipeEnd.End);
						}
						else
						{
							startValue = GetPipeEndValue(part as Pipe, PipeEnd.End);
							endValue = GetPipeEndValue(part as Pipe, PipeEnd.Start);
						}
						WritePipeRow(sheet, pipeMethod, part as Pipe, row, startValue, endValue);
						cells[row, 25].NumberFormat = EncodedStrings.Get(2874);
						cells[row, 25].Value = ((long)((IntPtr)part.ObjectId.OldIdPtr)).ToString();
						CheckPipeRules(sheet, parts, part as Pipe, row, designMethod, UserSettings.GetInstance().CheckRuleViolations, startValue, endValue);
						row++;
					}
				}
				// Design formulas are applied only after every row exists.
				ApplyDesignFormulas(designMethod, structureMethod, sheet, parts, true);
				sheet.UsedRange.Borders.Color = SpreadsheetGear.Colors.LightBlue;
				FormatSheet(sheet, cells);
				SpreadsheetGear.IRange usedRows = sheet.UsedRange.EntireRow;
				SpreadsheetGear.IRange usedColumns = sheet.UsedRange.EntireColumn;
				// Every row below and every column to the right of the used range is hidden, so
				// only the filled table stays visible.
				for (int rowIndex = usedRows.Row + usedRows.RowCount; rowIndex < sheet.Cells.RowCount; rowIndex++)
				{
					sheet.Cells[rowIndex, 0].EntireRow.Hidden = true;
				}
				for (int columnIndex = usedColumns.Column + usedColumns.ColumnCount; columnIndex < sheet.Cells.ColumnCount; columnIndex++)
				{
					sheet.Cells[0, columnIndex].EntireColumn.Hidden = true;
				}
				FinalizeSheet(sheet, parts, designMethod, structureMethod);
				workbookView.ActiveWorksheetWindowInfo.ScrollRow = 1;
			}
			catch (Exception ex)
			{
				// The failure is rethrown with a prefixed message, and the original exception is
				// kept as the inner exception.
				throw new Exception(EncodedStrings.Get(2880) + ex.Message, ex);
			}
			finally
			{
				workbook.IsModified = false;
				workbook.WorkbookSet.ReleaseLock();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void UpdateDecimalPlaces()
		{
			try
			{
				string text = DrawingPrecision;
				// The user's precision setting replaces the drawing's value unless it equals the
				// string at key 2996. In that case the drawing precision read earlier is used.
				if (!UserSettings.GetInstance().Precision.Equals(EncodedStrings.Get(2996)))
				{
					text = UserSettings.GetInstance().Precision;
				}
				// The nine strings map to 0 through 8 in order. For example, a drawing Luprec of 3
				// gives the string at 3070 and so 3 decimal places, when the user setting defers
				// to the drawing.
				if (text == EncodedStrings.Get(3042))
				{
					DecimalPlaces = 0;
				}
				else if (text == EncodedStrings.Get(3048))
				{
					DecimalPlaces = 1;
				}
				else if (text == EncodedStrings.Get(3058))
				{
					DecimalPlaces = 2;
				}
				else if (text == EncodedStrings.Get(3070))
				{
					DecimalPlaces = 3;
				}
				else if (text == EncodedStrings.Get(3084))
				{
					DecimalPlaces = 4;
				}
				else if (text == EncodedStrings.Get(3100))
				{
					DecimalPlaces = 5;
				}
				else if (text == EncodedStrings.Get(3118))
				{
					DecimalPlaces = 6;
				}
				else if (text == EncodedStrings.Get(3138))
				{
					DecimalPlaces = 7;
				}
				else if (text == EncodedStrings.Get(3160))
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ReadDrawingPrecision()
		{
			try
			{
				// Luprec values 0 to 8 map to the matching precision string, and any other value
				// gets the 2-place string. The catch also uses the 2-place string, for instance
				// when there is no active document and the property access throws.
				switch (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.Luprec)
				{
				case 0:
					DrawingPrecision = EncodedStrings.Get(3042);
					break;
				case 1:
					DrawingPrecision = EncodedStrings.Get(3048);
					break;
				case 2:
					DrawingPrecision = EncodedStrings.Get(3058);
					break;
				case 3:
					DrawingPrecision = EncodedStrings.Get(3070);
					break;
				case 4:
					DrawingPrecision = EncodedStrings.Get(3084);
					break;
				case 5:
					DrawingPrecision = EncodedStrings.Get(3100);
					break;
				case 6:
					DrawingPrecision = EncodedStrings.Get(3118);
					break;
				case 7:
					DrawingPrecision = EncodedStrings.Get(3138);
					break;
				case 8:
					DrawingPrecision = EncodedStrings.Get(3160);
					break;
				default:
					DrawingPrecision = EncodedStrings.Get(3058);
					break;
				}
			}
			catch
			{
				DrawingPrecision = EncodedStrings.Get(3058);
			}
		}
	}
}

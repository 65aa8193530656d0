/*
 * Moves pipe-network data between the SpreadsheetGear grid and the design code. ReadPartProperties
 * walks the parts in order against the grid rows and builds one PartProperties per part. Before a
 * design exists, it also records hand-entered elevations in FixedElevationCells and
 * FixedElevationValues. ReadAndApplyDesign runs that read and passes the result to ApplyDesign
 * only when every part was read. LockCells decides which cells the user may edit for the chosen
 * design and structure methods, hides the helper columns and protects the sheet, and
 * ReadPartProperties later reads those lock states back. ReadPartProperties and ClearWorksheet
 * hold the workbook-set lock and unprotect the sheet with the same string-table entry that
 * LockCells protects it with.
 */
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using StringResources;
using Autodesk.AutoCAD.DatabaseServices;
namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class SpreadsheetGearFunctions
	{
		/// <summary>
		/// Part type that marks a structure as a wet well. LockCells also uses it to choose which
		/// first-row cell stays editable.
		/// </summary>
		private const PartType WetWellPartType = (PartType)101;

		/// <summary>
		/// Rebuilds the properties list from the active sheet, one entry per part and in the order
		/// of parts. A structure and the pipe after it share one grid row, so the row index
		/// advances only after a pipe.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReadPartProperties(WorkbookView view, List<Part> parts, List<PartProperties> properties, DesignMethod designMethod)
		{
			IWorksheet activeWorksheet = view.ActiveWorksheet;
			IRange cells = activeWorksheet.Cells;
			// The list is cleared first, so after an early return it holds only the parts read so
			// far; ReadAndApplyDesign detects that from the count.
			properties.Clear();
			// The lock is taken before the try, and the finally block releases it on every path,
			// including the early returns.
			view.ActiveWorkbookSet.GetLock();
			IRange usedRange = activeWorksheet.UsedRange;
			// Row 0 is the header, so data starts at row 1.
			int row = 1;
			int nameColumn = 0;
			try
			{
				activeWorksheet.Unprotect(StringTable.Get(3184));
				// The object-id column alternates: column 24 for a structure and column 25 for the
				// pipe sharing its row. It starts at 25 when the list begins with a pipe, because
				// that first row has no structure.
				int idColumn = 24;
				if (parts[0] is Pipe)
				{
					idColumn = 25;
				}
				foreach (Part item in parts)
				{
					PartProperties partProperties = new PartProperties();
					// The stored id must equal the part's OldIdPtr. On a mismatch, an entry with
					// no values is still added, and neither the row nor the id column advances.
					if (long.Parse(cells[row, idColumn].Value.ToString()) == (long)item.ObjectId.OldIdPtr)
					{
						partProperties.PartObjectId = item.ObjectId;
						if (item is Structure)
						{
							partProperties.SetIsStructure(flag: true);
							partProperties.SetName(cells[row, StructureNameColumn].Formula);
							if (string.IsNullOrEmpty(partProperties.GetName()))
							{
								// An empty structure name stops the whole read. The sheet is
								// protected again here because the return skips the Protect call
								// at the end of the try.
								MessageBox.Show(StringTable.Get(3204), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								activeWorksheet.Protect(StringTable.Get(3184));
								return;
							}
							partProperties.Description = cells[row, StructureDescriptionColumn].Formula;
							partProperties.SetStructureSize(cells[row, StructureSizeColumn].Formula);
							if (item.PartType == WetWellPartType)
							{
								partProperties.SetIsWetWell(flag: true);
							}
							partProperties.SetRim(double.Parse(cells[row, RimColumn].Value.ToString()));
							// Blank invert, sump and drop cells are written back as 0.0 so the
							// parses below always get a number; this also changes what the sheet
							// shows.
							if (cells[row, InvertColumn].Value == null)
							{
								cells[row, InvertColumn].Value = 0.0;
							}
							if (cells[row, SumpColumn].Value == null)
							{
								cells[row, SumpColumn].Value = 0.0;
							}
							if (cells[row, DropColumn].Value == null)
							{
								cells[row, DropColumn].Value = 0.0;
							}
							partProperties.Invert = double.Parse(cells[row, InvertColumn].Value.ToString());
							partProperties.Sump = double.Parse(cells[row, SumpColumn].Value.ToString());
							// A negative sump is folded into the invert: for example, invert 100.0
							// and sump -1.5 become invert 98.5 and sump 0.
							if (partProperties.Sump < 0.0)
							{
								double sumpDepth = Math.Abs(partProperties.Sump);
								partProperties.Invert -= sumpDepth;
								partProperties.Sump = 0.0;
							}
							if (cells[row, DropColumn].Value != null)
							{
								partProperties.Drop = double.Parse(cells[row, DropColumn].Value.ToString());
							}
							// Station and offset are optional: a null or unparsable cell is
							// ignored and the property keeps its default.
							try
							{
								partProperties.Station = cells[row, StationColumn].Value.ToString();
							}
							catch
							{
							}
							try
							{
								partProperties.Offset = double.Parse(cells[row, OffsetColumn].Value.ToString());
							}
							catch
							{
							}
							// A factor is read only in SlopesMatchCrowns mode and never for the
							// last part.
							if (designMethod == DesignMethod.SlopesMatchCrowns && (Part)Enumerable.Last(parts) != item && cells[row, FactorColumn].Value != null)
							{
								partProperties.Factor = double.Parse(cells[row, FactorColumn].Value.ToString());
							}
							// The next part is a pipe in the same row, so its id is read from
							// column 25.
							idColumn = 25;
							partProperties.SetReference(cells[row, ReferenceColumn].Value.ToString());
							// At the first and last structure of the run, the drop, factor and
							// pipe-size cells are emptied in the sheet itself.
							if (Enumerable.First(parts).Equals(item) || Enumerable.Last(parts).Equals(item))
							{
								cells[row, DropColumn].ClearContents();
								cells[row, FactorColumn].ClearContents();
								cells[row, PipeSizeColumn].ClearContents();
							}
						}
						else if (item is Pipe)
						{
							partProperties.SetIsStructure(flag: false);
							nameColumn = PipeNameColumn;
							partProperties.SetName(cells[row, nameColumn].Formula);
							if (string.IsNullOrEmpty(partProperties.GetName()))
							{
								MessageBox.Show(StringTable.Get(3306), StringTable.Get(2486), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								activeWorksheet.Protect(StringTable.Get(3184));
								return;
							}
							partProperties.SetPipeSize(cells[row, PipeSizeColumn].Formula);
							partProperties.SetPipeDescription(cells[row, PipeDescriptionColumn].Formula);
							if (cells[row, StartInvertColumn].Value == null)
							{
								cells[row, StartInvertColumn].Value = 0.0;
							}
							if (cells[row, SlopeColumn].Value == null)
							{
								cells[row, SlopeColumn].Value = 0.0;
							}
							if (cells[row, EndInvertColumn].Value == null)
							{
								cells[row, EndInvertColumn].Value = 0.0;
							}
							Pipe pipe = item as Pipe;
							partProperties.Slope = double.Parse(cells[row, SlopeColumn].Value.ToString());
							partProperties.Length = double.Parse(cells[row, LengthColumn].Value.ToString());
							partProperties.Diameter = double.Parse(cells[row, DiameterColumn].Value.ToString());
							// Cover limits come from the Civil 3D pipe object, not from the grid,
							// scaled by UnitConversionFactor.
							partProperties.SetMinimumCover(ConvertLength(pipe.MinimumCover, UnitConversionFactor));
							partProperties.SetMaximumCover(ConvertLength(pipe.MaximumCover, UnitConversionFactor));
							partProperties.SetReference(cells[row, ReferenceColumn].Value.ToString());
							// After a pipe, the next structure's id is read from column 24 of the
							// next row.
							idColumn = 24;
							// The hidden columns 26 to 31 hold the start and end invert, crown and
							// top values for the pipe in this row.
							partProperties.Invert1 = double.Parse(cells[row, Invert1Column].Value.ToString());
							partProperties.Crown1 = double.Parse(cells[row, 27].Value.ToString());
							partProperties.Top1 = double.Parse(cells[row, 28].Value.ToString());
							partProperties.Invert2 = double.Parse(cells[row, Invert2Column].Value.ToString());
							partProperties.Crown2 = double.Parse(cells[row, 30].Value.ToString());
							partProperties.Top2 = double.Parse(cells[row, 31].Value.ToString());
							// The row advances only here, so a structure with no following pipe
							// leaves the next structure on the same row index.
							row++;
						}
					}
					nameColumn = 0;
					properties.Add(partProperties);
				}
				// Fixed elevations are gathered only until the form reports it is initialized,
				// collected and designed, and only once, guarded by FixedElevationsCollected.
				if (!MainForm.IsInitialized || !MainForm.FixedElevationsCollected || !MainForm.IsDesigned)
				{
					if (designMethod == DesignMethod.None || designMethod == DesignMethod.SlopesMatchCrowns || designMethod == DesignMethod.Elevations)
					{
						if (!MainForm.FixedElevationsCollected)
						{
							if (MainForm.CurrentStructureMethod == StructureMethod.StructureSump)
							{
								// Row 0 is the header, so the scan starts at row 1. In
								// structure-sump mode LockCells locks the invert column, so a row
								// whose sump is locked and whose invert is open was switched to a
								// manual invert, and that invert counts as a fixed elevation.
								// The else branch is the mirror case: an entered sump counts as
								// fixed.
								for (int i = 1; i < usedRange.RowCount; i++)
								{
									if (cells[i, SumpColumn].Locked && !cells[i, InvertColumn].Locked && cells[i, InvertColumn].Value != null)
									{
										FixedElevationCells.Add(cells[i, InvertColumn]);
										FixedElevationValues.Add(double.Parse(cells[i, InvertColumn].Value.ToString()));
									}
								}
							}
							else
							{
								for (int j = 1; j < usedRange.RowCount; j++)
								{
									if (cells[j, InvertColumn].Locked && !cells[j, SumpColumn].Locked && cells[j, SumpColumn].Value != null)
									{
										FixedElevationCells.Add(cells[j, SumpColumn]);
										FixedElevationValues.Add(double.Parse(cells[j, SumpColumn].Value.ToString()));
									}
								}
							}
							// In Elevations mode, row 1 is checked in both directions regardless
							// of CurrentStructureMethod, since the first structure may be fixed by
							// either its sump or its invert.
							if (designMethod == DesignMethod.Elevations)
							{
								if (cells[1, InvertColumn].Locked && !cells[1, SumpColumn].Locked && cells[1, SumpColumn].Value != null)
								{
									FixedElevationCells.Add(cells[1, SumpColumn]);
									FixedElevationValues.Add(double.Parse(cells[1, SumpColumn].Value.ToString()));
								}
								if (cells[1, SumpColumn].Locked && !cells[1, InvertColumn].Locked && cells[1, InvertColumn].Value != null)
								{
									FixedElevationCells.Add(cells[1, InvertColumn]);
									FixedElevationValues.Add(double.Parse(cells[1, InvertColumn].Value.ToString()));
								}
							}
						}
					}
				}
				activeWorksheet.Protect(StringTable.Get(3184));
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so callers see only a shorter or partial
				// properties list.
				Common.LogError(ex, StringTable.Get(3398));
			}
			finally
			{
				view.ActiveWorkbookSet.ReleaseLock();
			}
		}

		/// <summary>
		/// Refreshes PropertiesList from the grid, then applies the design to it when every part was read. Errors from
		/// either step are logged here and not rethrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReadAndApplyDesign(WorkbookView view, List<Part> parts, List<PartProperties> properties, DesignMethod designMethod, ConstantMethod constantMethod, StructureMethod structureMethod, PipeMethod pipeMethod, bool applyConstant, decimal firstValue, decimal secondValue, bool refresh = false)
		{
			try
			{
				ReadPartProperties(view, parts, properties, designMethod);
				// A count lower than parts.Count means a name was missing or parsing failed, and
				// applying a design to a partial list is skipped.
				if (properties.Count != parts.Count)
				{
					return;
				}
				ApplyDesign(view, parts, properties, designMethod, constantMethod, structureMethod, pipeMethod, applyConstant, firstValue, secondValue, refresh);
			}
			catch (Exception ex)
			{
				Common.LogError(ex, StringTable.Get(3436));
			}
		}

		/// <summary>
		/// Empties the active sheet: it unlocks the used cells, resets each used row to a height of
		/// 14.45, then clears contents and formats. The sheet is left unprotected; LockCells
		/// protects it again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearWorksheet(WorkbookView view)
		{
			IWorksheet activeWorksheet = view.ActiveWorksheet;
			IRange cells = activeWorksheet.Cells;
			view.ActiveWorkbookSet.GetLock();
			try
			{
				activeWorksheet.Unprotect(StringTable.Get(3184));
				cells[0, 0, activeWorksheet.UsedRange.RowCount, activeWorksheet.UsedRange.ColumnCount].Locked = false;
				// The row count is captured once, before any clearing, as the loop bound i.
				for (int i = activeWorksheet.UsedRange.RowCount, j = 0; j < i; j++)
				{
					cells[j, 0].EntireRow.RowHeight = 14.45;
				}
				view.ActiveWorksheet.Cells.ClearContents();
				view.ActiveWorksheet.Cells.ClearFormats();
			}
			catch (Exception ex)
			{
				Common.LogError(ex, StringTable.Get(3484));
			}
			finally
			{
				view.ActiveWorkbookSet.ReleaseLock();
			}
		}

		/// <summary>
		/// Sets edit permissions for the grid. It first unlocks the used range, then locks the
		/// header row, the informational columns and the columns the design methods compute. Locks
		/// take effect only through the Protect call at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LockCells(IWorksheet worksheet, List<Part> parts, DesignMethod designMethod, StructureMethod structureMethod)
		{
			IRange cells = worksheet.Cells;
			IRange usedRange = worksheet.UsedRange;
			cells[0, 0, usedRange.RowCount - 1, usedRange.ColumnCount - 1].Locked = false;
			worksheet.Cells[0, 25].EntireRow.Locked = true;
			worksheet.Cells[1, StructureSizeColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, RimColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, AlignmentColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, StationColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, OffsetColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, PipeSizeColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, PipeDescriptionColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, PipeMaterialColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, PipeShapeColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, ReferenceColumn].EntireColumn.Locked = true;
			worksheet.Cells[1, SurfaceColumn].EntireColumn.Locked = true;
			// Of the invert and sump columns, only one is left editable. That makes a locked-sump,
			// open-invert pair readable later as a manual override in ReadPartProperties.
			if (designMethod == DesignMethod.None || designMethod == DesignMethod.SlopesMatchCrowns)
			{
				if (structureMethod == StructureMethod.OffsetSump)
				{
					cells[1, SumpColumn].EntireColumn.Locked = true;
					cells[1, InvertColumn].EntireColumn.Locked = false;
				}
				else if (structureMethod == StructureMethod.StructureSump)
				{
					cells[1, InvertColumn].EntireColumn.Locked = true;
					cells[1, SumpColumn].EntireColumn.Locked = false;
				}
				if (designMethod == DesignMethod.None)
				{
					// Drop stays editable only when no design method is chosen.
					cells[1, DropColumn].EntireColumn.Locked = false;
				}
				usedRange[1, StartInvertColumn].EntireColumn.Locked = true;
				usedRange[1, EndInvertColumn].EntireColumn.Locked = true;
			}
			else if (designMethod == DesignMethod.Elevations)
			{
				if (structureMethod == StructureMethod.StructureSump)
				{
					usedRange[1, InvertColumn].EntireColumn.Locked = true;
					usedRange[1, SumpColumn].EntireColumn.Locked = false;
				}
				else if (structureMethod == StructureMethod.OffsetSump)
				{
					usedRange[1, InvertColumn].EntireColumn.Locked = false;
					usedRange[1, SumpColumn].EntireColumn.Locked = true;
				}
				// In Elevations mode, drops and slopes result from the elevations, so both are
				// locked.
				usedRange[1, DropColumn].EntireColumn.Locked = true;
				usedRange[1, SlopeColumn].EntireColumn.Locked = true;
			}
			// When the list starts with a pipe, row 1 has no structure, so its structure cells are
			// locked and greyed.
			if (parts[0] is Pipe)
			{
				cells[1, StructureNameColumn, 1, PipeNameColumn - 1].Locked = true;
				cells[1, StructureNameColumn, 1, PipeNameColumn - 1].Interior.Color = Colors.LightGray;
			}
			// When the list ends with a structure, the last row has no pipe, so that row's drop,
			// factor and pipe cells are locked and greyed.
			if (parts[parts.Count - 1] is Structure)
			{
				cells[usedRange.RowCount - 1, DropColumn].Locked = true;
				cells[usedRange.RowCount - 1, DropColumn].Interior.Color = Colors.LightGray;
				cells[usedRange.RowCount - 1, FactorColumn].Locked = true;
				cells[usedRange.RowCount - 1, FactorColumn].Interior.Color = Colors.LightGray;
				cells[usedRange.RowCount - 1, PipeNameColumn, usedRange.RowCount - 1, ReferenceColumn - 1].Locked = true;
				cells[usedRange.RowCount - 1, PipeNameColumn, usedRange.RowCount - 1, ReferenceColumn - 1].Interior.Color = Colors.LightGray;
			}
			usedRange[1, LengthColumn].EntireColumn.Locked = true;
			usedRange[1, DiameterColumn].EntireColumn.Locked = true;
			// Columns 24 to 31 hold the ids and end elevations read by ReadPartProperties, so they
			// are locked here and hidden below.
			usedRange[1, 24].EntireColumn.Locked = true;
			usedRange[1, 25].EntireColumn.Locked = true;
			usedRange[1, Invert1Column].EntireColumn.Locked = true;
			usedRange[1, 27].EntireColumn.Locked = true;
			usedRange[1, 28].EntireColumn.Locked = true;
			usedRange[1, Invert2Column].EntireColumn.Locked = true;
			usedRange[1, 30].EntireColumn.Locked = true;
			usedRange[1, 31].EntireColumn.Locked = true;
			// A leading pipe keeps its start invert editable as the user's entry point.
			if (parts[0] is Pipe)
			{
				cells[1, StartInvertColumn].Locked = false;
				cells[1, StartInvertColumn].Interior.Color = Colors.White;
			}
			else
			{
				cells[1, DropColumn].Locked = true;
				cells[1, DropColumn].Interior.Color = Colors.LightGray;
				cells[1, FactorColumn].Locked = true;
				cells[1, FactorColumn].Interior.Color = Colors.LightGray;
				// A leading wet well exposes the start invert of the pipe sharing its row, and
				// only when such a pipe exists. Any other leading structure exposes its own
				// invert.
				if (parts[0].PartType == WetWellPartType)
				{
					if (parts.Count > 1)
					{
						cells[1, StartInvertColumn].Locked = false;
						cells[1, StartInvertColumn].Interior.Color = Colors.White;
					}
				}
				else
				{
					cells[1, InvertColumn].Locked = false;
					cells[1, InvertColumn].Interior.Color = Colors.White;
				}
				// This reads MainForm.CurrentDesignMethod, not the designMethod parameter. If the
				// first sump was recorded as fixed, the invert is locked; otherwise the sump is
				// locked.
				if (MainForm.CurrentDesignMethod == DesignMethod.Elevations)
				{
					if (FixedElevationCells.Contains(cells[1, SumpColumn]))
					{
						cells[1, InvertColumn].Locked = true;
						cells[1, InvertColumn].Interior.Color = Colors.LightGray;
					}
					else
					{
						cells[1, SumpColumn].Locked = true;
						cells[1, SumpColumn].Interior.Color = Colors.LightGray;
					}
				}
			}
			usedRange[1, 24].EntireColumn.Hidden = true;
			usedRange[1, 25].EntireColumn.Hidden = true;
			usedRange[1, Invert1Column].EntireColumn.Hidden = true;
			usedRange[1, 27].EntireColumn.Hidden = true;
			usedRange[1, 28].EntireColumn.Hidden = true;
			usedRange[1, Invert2Column].EntireColumn.Hidden = true;
			usedRange[1, 30].EntireColumn.Hidden = true;
			usedRange[1, 31].EntireColumn.Hidden = true;
			// Protecting the sheet is what makes every Locked flag set above effective.
			worksheet.Protect(StringTable.Get(3184));
		}
	}
}

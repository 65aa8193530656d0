/*
 * Rebuilds the active worksheet of a SpreadsheetGear workbook view as a detail table for a run of
 * pipe network parts, writing structure values and pipe values from a list of PartProperties and
 * then handing off to same-class helpers for formulas, formatting, borders and cell locking. Rows
 * are shared: a structure and the pipe that follows it in the list land on the same row in
 * different columns, because the row counter advances only after a pipe. The sheet is unprotected,
 * cleared, rebuilt and re-protected while the workbook set lock is held. The static lists
 * LinkedCells and NumericValues are read to restore user-entered values and are cleared at the
 * end, and ColumnIndexList is refilled here.
 */
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Products.Data;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class SpreadsheetGearFunctions
	{
		/// <summary>
		/// Fills the detail sheet from partPropertiesList. parts, the method enums and updateOnly
		/// are passed through to the helper writers. dropConstant and factorConstant feed the
		/// SlopesMatchCrowns drop and factor values. isRefresh only reaches FormatDesignSheet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FillDetailTable(WorkbookView workbookView, List<Part> parts, List<PartProperties> partPropertiesList, DesignMethod designMethod, ConstantMethod constantMethod, StructureMethod structureMethod, PipeMethod pipeMethod, bool updateOnly, decimal dropConstant, decimal factorConstant, bool isRefresh = false)
		{
            // Only workbookView and partPropertiesList are checked. A null parts list reaches the
            // helper methods unchecked.
            if (workbookView == null)
            {
                throw new ArgumentException(StringResources.MenuStrings.GetString(2732));
            }
            else if (partPropertiesList == null)
            {
                throw new ArgumentException(StringResources.MenuStrings.GetString(2752));
            }
            IWorksheet detailSheet = null;
			IWorkbook workbook = workbookView.ActiveWorkbook;
			// Every path after this line releases the lock in the finally block. An exception is
			// passed to Common.HandleException and is not rethrown, so the caller gets no
			// exception.
			workbook.WorkbookSet.GetLock();
			try
			{
				workbookView.ActiveWorkbookWindowInfo.ActiveWorksheet.WindowInfo.DisplayHeadings = false;
				workbookView.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar = true;
				workbookView.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;
				detailSheet = workbook.ActiveWorksheet;
				// Captured before the clear. Its RowCount later bounds the restore loops, so those
				// loops cover the rows used by the previous content, not the rows written by this
				// call.
				IRange used = detailSheet.UsedRange;
                detailSheet.Unprotect(StringResources.MenuStrings.GetString(3084));
                // Unlocks every previously used cell while the sheet is unprotected, so the clear
                // below starts from an unlocked sheet.
                detailSheet.Cells[0, 0, used.RowCount - 1, used.ColumnCount - 1].Locked = false;
				detailSheet.UsedRange.Clear();
				detailSheet.Cells.ClearContents();
				detailSheet.Cells.ClearFormats();
				IRange range = detailSheet.Cells;
				// Row zero is written first. Part rows start at row 1 (num = 1).
				SpreadsheetGearFunctions.SetRowZeroFormulas(detailSheet, pipeMethod);
				int num = 1;
				// Count of pipes only. WritePipeFormulas receives it as the number of pipe rows.
				int num2 = partPropertiesList.Count((PartProperties j) => j.IsPipe);
				range[num, 0].EntireRow.RowHeight = 28.9;
				// Refilled during the loop with the row numbers of inlet/outlet structures.
				SpreadsheetGearFunctions.ColumnIndexList.Clear();
                foreach (PartProperties pp in partPropertiesList)
				{
					// Structure branch. It writes into its own columns of row num and does not
					// advance num, so the pipe that follows in the list fills the remaining
					// columns of the same row.
					if (pp.IsStructure())
					{
						range[num, SpreadsheetGearFunctions.NameColumn, num, SpreadsheetGearFunctions.LabelStartColumn].VerticalAlignment = VAlign.Top;
						range[num, SpreadsheetGearFunctions.PipeRangeEndColumn, num, SpreadsheetGearFunctions.AlignmentEndColumn].VerticalAlignment = VAlign.Top;
						range[num, 0].EntireRow.RowHeight = 28.9;
						range[num, SpreadsheetGearFunctions.NameColumn].Value = pp.GetPartName();
						range[num, SpreadsheetGearFunctions.DescriptionColumn].Value = pp.Description;
						range[num, SpreadsheetGearFunctions.LastDataColumn].Value = pp.GetPartFamily();
						// Numeric values are rounded half away from zero to 8 decimals before
						// being written. The same rule applies throughout.
						range[num, SpreadsheetGearFunctions.FirstLockedColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Invert, 8);
						range[num, SpreadsheetGearFunctions.LengthColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.GetRimElevation(), 8);
						range[num, SpreadsheetGearFunctions.DepthColumn2].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Sump, 8);
						if (partPropertiesList.First<PartProperties>() == pp)
						{
							range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Drop, 8);
						}
						else if (designMethod == DesignMethod.Elevations && MainForm.IsRecalculating)
						{
							if (partPropertiesList.Last<PartProperties>() == pp)
							{
								range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Drop, 8);
							}
							else if (num > 1)
							{
								// num > 1 means at least one pipe row precedes, and pp is not the
								// last entry, so both index - 1 and index + 1 are inside the list.
								int index = partPropertiesList.IndexOf(pp);
								PartProperties good = partPropertiesList[index - 1];
								PartProperties good2 = partPropertiesList[index + 1];
								// Equal neighbour diameters, or a structure flagged with a drop,
								// give the plain invert difference across the structure. Example:
								// previous Invert2 100.50 and next Invert1 100.20 give a drop of
								// 0.30.
								if (good.Diameter == good2.Diameter || pp.HasDrop())
								{
									range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(good.Invert2 - good2.Invert1, 8);
								}
								else if (good.Invert2 > good2.Invert1)
								{
									range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(good.Invert2 - (pp.Invert + pp.Sump), 8);
								}
								else
								{
									// Outgoing invert at or above incoming: the invert-to-sump
									// distance plus the (zero or negative) invert difference.
									// Example: Invert2 100.20, next Invert1 100.40, Invert 99.90,
									// Sump 0.10 give 0.20 + (-0.20) = 0.
									range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(good.Invert2 - (pp.Invert + pp.Sump) + (good.Invert2 - good2.Invert1), 8);
								}
							}
						}
						else if (designMethod == DesignMethod.SlopesMatchCrowns && MainForm.IsRecalculating || (MainForm.isLoadingSettings && designMethod == DesignMethod.SlopesMatchCrowns || designMethod == DesignMethod.SlopesMatchCrowns && MainForm.IsInitializing))
						{
							// Reached only for SlopesMatchCrowns while recalculating, loading
							// settings or initializing. Any other combination falls through to the
							// stored Drop below.
							if (partPropertiesList.Last<PartProperties>() == pp)
							{
								range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Drop, 8);
							}
							else if (num > 1)
							{
								int index2 = partPropertiesList.IndexOf(pp);
								PartProperties good3 = partPropertiesList[index2 - 1];
								PartProperties good4 = partPropertiesList[index2 + 1];
								// Equal diameters: the drop is the crown difference between the
								// incoming and the outgoing pipe.
								if (good3.Diameter == good4.Diameter)
								{
									range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(good3.Crown2 - good4.Crown1, 8);
								}
								else if (constantMethod == ConstantMethod.DropConstant)
								{
                                    // The decimal constant is converted to double by
                                    // round-tripping it through its string form.
                                    range[num, SpreadsheetGearFunctions.DistanceColumn].Value = double.Parse(dropConstant.ToString());
                                }
								else if (constantMethod == ConstantMethod.FactorConstant)
								{
									// Algebraically this is Crown2 − Crown1 + (d3 − d4)(factor −
									// 1) / FlowColumn, so a factor of 1 reduces to the crown
									// difference. When diameters differ and neither constant
									// method is set, no drop is written.
									range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(good3.Crown2 - good4.Crown1 + (good4.Diameter - good3.Diameter) / SpreadsheetGearFunctions.FlowColumn + (good3.Diameter - good4.Diameter) / SpreadsheetGearFunctions.FlowColumn * (double)factorConstant, 8);
								}
							}
						}
						else
						{
							range[num, SpreadsheetGearFunctions.DistanceColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Drop, 8);
						}
						range[num, SpreadsheetGearFunctions.InvertColumn].Value = pp.Station;
						range[num, SpreadsheetGearFunctions.OffsetColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Offset, 8);
						// The ValueReset column holds the factor only for SlopesMatchCrowns. Other
						// design methods copy the stored Factor.
						if (designMethod == DesignMethod.SlopesMatchCrowns)
						{
							range[num, SpreadsheetGearFunctions.ValueResetColumn].VerticalAlignment = VAlign.Top;
							range[num, SpreadsheetGearFunctions.ValueResetColumn].Value = 0.0;
							// Stays 1.0 only when diameters differ and neither constant method
							// matches.
							double num3 = 1.0;
							if (num > 1 && partPropertiesList.Last<PartProperties>() != pp)
							{
								if (MainForm.IsRecalculating || MainForm.isLoadingSettings || MainForm.IsInitializing)
								{
									// Same neighbour lookup as the drop branch. num > 1 and the
									// not-last check keep both indices in range.
									int index3 = partPropertiesList.IndexOf(pp);
									PartProperties good5 = partPropertiesList[index3 - 1];
									PartProperties good6 = partPropertiesList[index3 + 1];
									if (good5.Diameter != good6.Diameter)
									{
										if (range[num, SpreadsheetGearFunctions.DistanceColumn].EntireColumn.Locked)
										{
											if (constantMethod == ConstantMethod.DropConstant)
											{
												// The Crown2 terms cancel, so this is FlowColumn ×
												// (pp.Drop − dropConstant) / (d6 − d5). The
												// diameters are known to differ here, so the divisor
												// is non-zero.
												num3 = SpreadsheetGearFunctions.FlowColumn * (good5.Crown2 - (double)dropConstant + pp.Drop - good5.Crown2) / (good6.Diameter - good5.Diameter);
											}
											else if (constantMethod == ConstantMethod.FactorConstant)
											{
												num3 = double.Parse(factorConstant.ToString());
											}
										}
										else if (constantMethod == ConstantMethod.DropConstant)
										{
                                            num3 = SpreadsheetGearFunctions.FlowColumn * (good5.Crown2 - (double)dropConstant + pp.Drop - good5.Crown2) / (good6.Diameter - good5.Diameter);
                                        }
										else if (constantMethod == ConstantMethod.FactorConstant)
										{
											num3 = double.Parse(factorConstant.ToString());
										}
									}
									else
									{
										// Equal neighbour diameters always use the factor
										// constant.
										num3 = double.Parse(factorConstant.ToString());
									}
									range[num, SpreadsheetGearFunctions.ValueResetColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(num3, 8);
								}
								else
								{
									// Outside recalculation, loading or initializing, the factor
									// stored on the part is kept.
									range[num, SpreadsheetGearFunctions.ValueResetColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Factor, 8);
								}
							}
							else
							{
								// The structure on row 1 and the last entry take the factor
								// constant directly.
								range[num, SpreadsheetGearFunctions.ValueResetColumn].Value = double.Parse(factorConstant.ToString());
							}
						}
						else
						{
							range[num, SpreadsheetGearFunctions.ValueResetColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Factor, 8);
						}
						// Only the last structure writes its material to PipeRangeEndColumn. On
						// other rows that column receives the material of the pipe that shares the
						// row.
						if (partPropertiesList.Last<PartProperties>().Equals(pp))
						{
							range[num, SpreadsheetGearFunctions.PipeRangeEndColumn].Value = pp.GetMaterial();
						}
						int index4 = partPropertiesList.IndexOf(pp);
						// Writes the structure formulas for this row. The list index, the sheet
						// row and the pipe count are all needed, because rows and list positions
						// differ.
						SpreadsheetGearFunctions.WritePipeFormulas(detailSheet, parts, index4, num, num2, designMethod, structureMethod, pipeMethod);
						// After the formulas are written, a negative sump on the last structure is
						// folded into its invert. Example: invert 100.00 and sump −0.25 become
						// invert 99.75 and sump 0. The previous list entry is updated to match.
						if (range[num, SpreadsheetGearFunctions.DepthColumn2].Value != null && partPropertiesList.Last<PartProperties>() == pp)
						{
							double num4 = double.Parse(range[num, SpreadsheetGearFunctions.DepthColumn2].Value.ToString());
							if (num4 < 0.0)
							{
								double num5 = Math.Abs(num4);
								double num6 = double.Parse(range[num, SpreadsheetGearFunctions.FirstLockedColumn].Value.ToString());
								num6 -= num5;
								int index5 = partPropertiesList.IndexOf(pp);
								// Guards index5 - 1 when the list holds only this structure.
								if (partPropertiesList.Count > 1)
								{
									PartProperties partProperties = partPropertiesList[index5 - 1];
									partProperties.Invert = num6;
									partProperties.Sump = 0.0;
								}
								range[num, SpreadsheetGearFunctions.FirstLockedColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(num6, 8);
								range[num, SpreadsheetGearFunctions.DepthColumn2].Value = 0;
							}
						}
						// The part id is written as text under a resource number format.
						// Structures use column 24 and pipes use column 25, because both share a
						// row.
						range[num, 24].NumberFormat = StringResources.MenuStrings.GetString(2774);
						range[num, 24].Value = ((long)pp.PartId.OldIdPtr).ToString();
						if (partPropertiesList.First<PartProperties>().Equals(pp) || partPropertiesList.Last<PartProperties>().Equals(pp))
						{
							range[num, SpreadsheetGearFunctions.DistanceColumn].ClearContents();
							range[num, SpreadsheetGearFunctions.ValueResetColumn].ClearContents();
							range[num, SpreadsheetGearFunctions.ReferenceColumn].ClearContents();
						}
						Structure structure = SpreadsheetGearFunctions.GetStructure(pp);
						// Inlet/outlet structures are remembered by row for later use through
						// ColumnIndexList.
						if (structure.PartType == PartType.StructInletOutlet)
						{
							SpreadsheetGearFunctions.ColumnIndexList.Add(num);
						}
						// Structure-specific writing runs last, after every value and formula for
						// the row is in place.
						SpreadsheetGearFunctions.WExcelStructure(detailSheet, parts, structure, num, designMethod, updateOnly, pp.Sump, pp.Drop, pp);
					}
					else
					{
						// Pipe branch. It fills the label-to-material columns of the same row as
						// the preceding structure.
						range[num, SpreadsheetGearFunctions.LabelStartColumn, num, SpreadsheetGearFunctions.PipeRangeEndColumn].VerticalAlignment = VAlign.Bottom;
						range[num, SpreadsheetGearFunctions.PipeRangeEndColumn, num, SpreadsheetGearFunctions.AlignmentEndColumn].VerticalAlignment = VAlign.Top;
						range[num, SpreadsheetGearFunctions.LabelStartColumn].Value = pp.GetPartName();
						range[num, SpreadsheetGearFunctions.LabelEndColumn].Value = pp.GetStartStructureName();
						range[num, SpreadsheetGearFunctions.ElevationColumn].Value = pp.GetEndStructureName();
						// Start and end elevations are written only in Elevations mode or for the
						// first list entry, choosing invert, crown or top by pipeMethod. Otherwise
						// these cells are left empty here.
						if (designMethod == DesignMethod.Elevations || partPropertiesList.First<PartProperties>() == pp)
						{
							if (pipeMethod == PipeMethod.PipeInvert)
							{
								range[num, SpreadsheetGearFunctions.StartDepthColumn].Value = pp.Invert1;
								range[num, SpreadsheetGearFunctions.EndDepthColumn].Value = pp.Invert2;
							}
							else if (pipeMethod == PipeMethod.PipeCrown)
							{
								range[num, SpreadsheetGearFunctions.StartDepthColumn].Value = pp.Crown1;
								range[num, SpreadsheetGearFunctions.EndDepthColumn].Value = pp.Crown2;
							}
							else if (pipeMethod == PipeMethod.PipeTop)
							{
								range[num, SpreadsheetGearFunctions.StartDepthColumn].Value = pp.Top1;
								range[num, SpreadsheetGearFunctions.EndDepthColumn].Value = pp.Top2;
							}
						}
						range[num, SpreadsheetGearFunctions.CoordinateColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Slope, 8);
						range[num, SpreadsheetGearFunctions.ConnectionColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Length, 8);
						range[num, SpreadsheetGearFunctions.CapacityColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Diameter, 8);
						range[num, SpreadsheetGearFunctions.StatusColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.GetMinCover(), 8);
						range[num, SpreadsheetGearFunctions.RemarksColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.GetMaxCover(), 8);
						range[num, SpreadsheetGearFunctions.PipeRangeEndColumn].Value = pp.GetMaterial();
						// Invert, crown and top at both ends go to LinkColumn, 27, 28 and
						// BottomAlignmentColumn, 30, 31. The depth formulas built later reference
						// LinkColumn of this row and BottomAlignmentColumn of the previous row.
						range[num, SpreadsheetGearFunctions.LinkColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Invert1, 8);
						range[num, 27].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Crown1, 8);
						range[num, 28].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Top1, 8);
						range[num, SpreadsheetGearFunctions.BottomAlignmentColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Invert2, 8);
						range[num, 30].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Crown2, 8);
						range[num, 31].Value = SpreadsheetGearFunctions.RoundHalfAway(pp.Top2, 8);
						Pipe pipe = SpreadsheetGearFunctions.GetPipe(pp);
						SpreadsheetGearFunctions.WritePipeRowFormulas(detailSheet, num, parts, designMethod, pipeMethod, pipe);
						// The same negative-sump correction as for the last structure, applied
						// after the pipe formulas. Here the previous list entry is updated without
						// a count guard.
						if (range[num, SpreadsheetGearFunctions.DepthColumn2].Value != null)
						{
							double num7 = double.Parse(range[num, SpreadsheetGearFunctions.DepthColumn2].Value.ToString());
							if (num7 < 0.0)
							{
								double num8 = Math.Abs(num7);
								double num9 = double.Parse(range[num, SpreadsheetGearFunctions.FirstLockedColumn].Value.ToString());
								num9 -= num8;
								int index6 = partPropertiesList.IndexOf(pp);
								PartProperties partProperties2 = partPropertiesList[index6 - 1];
								partProperties2.Invert = num9;
								partProperties2.Sump = 0.0;
								range[num, SpreadsheetGearFunctions.FirstLockedColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(num9, 8);
								range[num, SpreadsheetGearFunctions.DepthColumn2].Value = 0;
							}
						}
						range[num, 25].NumberFormat = StringResources.MenuStrings.GetString(2774);
						range[num, 25].Value = ((long)pp.PartId.OldIdPtr).ToString();
						// A light blue bottom edge marks the end of each structure-and-pipe row.
						range[num, 0].EntireRow.Borders[BordersIndex.EdgeBottom].Color = Colors.LightBlue;
						SpreadsheetGearFunctions.WExcelPipe(detailSheet, parts, pipe, num, designMethod, updateOnly, pp.Invert1, pp.Invert2, pp);
						// The row advances only here, so each row is made up of one structure
						// followed by one pipe.
						num++;
					}
				}
				// Formatting, borders and locking run once, after every row exists, because they
				// work over the whole used range.
				SpreadsheetGearFunctions.FormatDesignSheet(designMethod, structureMethod, detailSheet, parts, isRefresh);
				detailSheet.UsedRange.Borders.Color = Colors.LightBlue;
				SpreadsheetGearFunctions.ApplyColumnBorders(detailSheet, range);
				SpreadsheetGearFunctions.ApplyCellLocking(detailSheet, parts, designMethod, structureMethod);
				// User-linked values are restored only on a normal fill, not during recalculation,
				// undo or redo. The lists are still cleared below in every case.
				if (!MainForm.IsRecalculating && !MainForm.IsUndoing && !MainForm.IsRedoing)
				{
					if (structureMethod == StructureMethod.StructureSump)
					{
						// Sump mode: a linked FirstLockedColumn cell gets back its stored value
						// from NumericValues at the same index and is made editable and white. The
						// DepthColumn2 cell on that row is then turned into a locked, gray
						// formula.
						for (int j = 1; j < used.RowCount; j++)
						{
							if (SpreadsheetGearFunctions.LinkedCells.Contains(range[j, SpreadsheetGearFunctions.FirstLockedColumn]))
							{
								workbookView.ActiveWorkbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
								int index7 = SpreadsheetGearFunctions.LinkedCells.IndexOf(range[j, SpreadsheetGearFunctions.FirstLockedColumn]);
								range[j, SpreadsheetGearFunctions.FirstLockedColumn].Locked = false;
								range[j, SpreadsheetGearFunctions.FirstLockedColumn].Formula = SpreadsheetGearFunctions.NumericValues[index7].ToString();
								range[j, SpreadsheetGearFunctions.FirstLockedColumn].Interior.Color = Colors.White;
								// Row 1 has no previous pipe, so its formula uses only its own
								// LinkColumn. That step is skipped when that cell is empty.
								if (j == 1)
								{
									if (range[j, SpreadsheetGearFunctions.LinkColumn].ValueType != SpreadsheetGear.ValueType.Empty)
									{
										range[j, SpreadsheetGearFunctions.DepthColumn2].Formula = StringResources.MenuStrings.GetString(3640) + range[j, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + range[j, SpreadsheetGearFunctions.FirstLockedColumn].Address;
									}
								}
								else
								{
									// Later rows combine the previous row's BottomAlignmentColumn
									// and this row's LinkColumn, joined with the locale list
									// separator, against this row's FirstLockedColumn.
									range[j, SpreadsheetGearFunctions.DepthColumn2].Formula = StringResources.MenuStrings.GetString(3618) + range[j - 1, SpreadsheetGearFunctions.BottomAlignmentColumn].Address + Common.GetListSeparator() + range[j, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + range[j, SpreadsheetGearFunctions.FirstLockedColumn].Address;
								}
								// A negative computed depth lowers the restored FirstLockedColumn
								// value by its absolute amount, as in the correction during row
								// writing.
								double num10 = double.Parse(range[j, SpreadsheetGearFunctions.DepthColumn2].Value.ToString());
								if (num10 < 0.0)
								{
									double num11 = Math.Abs(num10);
									double num12 = double.Parse(range[j, SpreadsheetGearFunctions.FirstLockedColumn].Value.ToString());
									num12 -= num11;
									range[j, SpreadsheetGearFunctions.FirstLockedColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(num12, 8);
								}
								range[j, SpreadsheetGearFunctions.DepthColumn2].Interior.Color = Colors.LightGray;
								range[j, SpreadsheetGearFunctions.DepthColumn2].Locked = true;
								// Each restore unprotects the sheet and re-protects it before the
								// next row.
								workbookView.ActiveWorkbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
							}
						}
					}
					else if (structureMethod == StructureMethod.StructureInvert)
					{
						// Invert mode mirrors the sump loop with the roles swapped. DepthColumn2
						// keeps the restored value and FirstLockedColumn receives the locked
						// formula. No negative-depth correction is made here.
						for (int k = 1; k < used.RowCount; k++)
						{
							if (SpreadsheetGearFunctions.LinkedCells.Contains(range[k, SpreadsheetGearFunctions.DepthColumn2]))
							{
								workbookView.ActiveWorkbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
								int index8 = SpreadsheetGearFunctions.LinkedCells.IndexOf(range[k, SpreadsheetGearFunctions.DepthColumn2]);
								range[k, SpreadsheetGearFunctions.DepthColumn2].Locked = false;
								range[k, SpreadsheetGearFunctions.DepthColumn2].Formula = SpreadsheetGearFunctions.NumericValues[index8].ToString();
								range[k, SpreadsheetGearFunctions.DepthColumn2].Interior.Color = Colors.White;
								if (k == 1)
								{
									if (range[k, SpreadsheetGearFunctions.LinkColumn].ValueType != SpreadsheetGear.ValueType.Empty)
									{
										range[k, SpreadsheetGearFunctions.FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3640) + range[k, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + range[k, SpreadsheetGearFunctions.DepthColumn2].Address;
									}
								}
								else
								{
									range[k, SpreadsheetGearFunctions.FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3618) + range[k - 1, SpreadsheetGearFunctions.BottomAlignmentColumn].Address + Common.GetListSeparator() + range[k, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + range[k, SpreadsheetGearFunctions.DepthColumn2].Address;
								}
								range[k, SpreadsheetGearFunctions.FirstLockedColumn].Interior.Color = Colors.LightGray;
								range[k, SpreadsheetGearFunctions.FirstLockedColumn].Locked = true;
								workbookView.ActiveWorkbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
							}
						}
					}
					// In Elevations mode with more than one part, only row 1 is checked, in both
					// directions. Whichever linked cell is found is restored and the other cell
					// becomes the locked formula.
					if (designMethod == DesignMethod.Elevations && partPropertiesList.Count > 1)
					{
						if (SpreadsheetGearFunctions.LinkedCells.Contains(range[1, SpreadsheetGearFunctions.FirstLockedColumn]))
						{
							workbookView.ActiveWorkbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
							int index9 = SpreadsheetGearFunctions.LinkedCells.IndexOf(range[1, SpreadsheetGearFunctions.FirstLockedColumn]);
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Locked = false;
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Formula = SpreadsheetGearFunctions.NumericValues[index9].ToString();
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Interior.Color = Colors.White;
							range[1, SpreadsheetGearFunctions.DepthColumn2].Formula = StringResources.MenuStrings.GetString(3640) + range[1, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + range[1, SpreadsheetGearFunctions.FirstLockedColumn].Address;
							double num13 = double.Parse(range[1, SpreadsheetGearFunctions.DepthColumn2].Value.ToString());
							if (num13 < 0.0)
							{
								double num14 = Math.Abs(num13);
								double num15 = double.Parse(range[1, SpreadsheetGearFunctions.FirstLockedColumn].Value.ToString());
								num15 -= num14;
								range[1, SpreadsheetGearFunctions.FirstLockedColumn].Value = SpreadsheetGearFunctions.RoundHalfAway(num15, 8);
							}
							range[1, SpreadsheetGearFunctions.DepthColumn2].Interior.Color = Colors.LightGray;
							range[1, SpreadsheetGearFunctions.DepthColumn2].Locked = true;
							workbookView.ActiveWorkbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
						}
						if (SpreadsheetGearFunctions.LinkedCells.Contains(range[1, SpreadsheetGearFunctions.DepthColumn2]))
						{
							workbookView.ActiveWorkbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
							int index10 = SpreadsheetGearFunctions.LinkedCells.IndexOf(range[1, SpreadsheetGearFunctions.DepthColumn2]);
							range[1, SpreadsheetGearFunctions.DepthColumn2].Locked = false;
							range[1, SpreadsheetGearFunctions.DepthColumn2].Formula = SpreadsheetGearFunctions.NumericValues[index10].ToString();
							range[1, SpreadsheetGearFunctions.DepthColumn2].Interior.Color = Colors.White;
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3640) + range[1, SpreadsheetGearFunctions.LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + range[1, SpreadsheetGearFunctions.DepthColumn2].Address;
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Interior.Color = Colors.LightGray;
							range[1, SpreadsheetGearFunctions.FirstLockedColumn].Locked = true;
							workbookView.ActiveWorkbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
						}
					}
				}
				// Both lists are emptied after every fill, so a stored link applies to a single
				// rebuild only.
				SpreadsheetGearFunctions.LinkedCells.Clear();
				SpreadsheetGearFunctions.NumericValues.Clear();
				SpreadsheetGearFunctions.ClearAndLockRows(workbook, range);
				// ClearAndLockRows runs first. The header row is then locked and the sheet
				// protected as the last step.
				workbookView.ActiveWorkbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));
				detailSheet.Cells[0, 0].EntireRow.Locked = true;
				workbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
			}
			catch (Exception obj)
			{
				// The failure is reported through the shared handler with a resource message. Any
				// rows written so far remain on the sheet.
				Common.HandleException(obj, StringResources.MenuStrings.GetString(3732), null);
			}
			finally
			{
				workbook.WorkbookSet.ReleaseLock();
			}
		}
	}
}

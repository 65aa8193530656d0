/*
 * Fills an existing AutoCAD table with earthwork quantities inside a child transaction, then
 * places the table and commits. AnnotateEarthworkSetTable first resets the table to the requested
 * size. It then writes an optional merged title row and an optional header row. Each earthwork set
 * gets one set row, one row per region and a blank spacer row, and an optional total row comes
 * last. Cell text is found by matching column names in FirstLookup, SecondLookup or ThirdLookup.
 * It is then capitalized and passed through FormatSign, which rewrites a minus sign according to
 * the chosen sign mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Wrappers = TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Util.DebugTools;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.Wpf.Shared;
using AcCoreDbProp = Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder;
using AcCoreGeom = Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.EarthworkProcessor.Models;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor{
	internal partial class EarthworkProcessor: ProgressReporter
	{
		/// <summary>
		/// Annotates an earthwork set table from a named volume set.
		/// </summary>
		/// <param name="parentTransaction">Transaction whose manager starts the table transaction.</param>
		/// <param name="earthworkSets">Models representing a group of named volume sets and regions.</param>
		/// <param name="exportSettings">Settings to use with writing earthwork data to table</param>
		/// <param name="dataColumns">Data columns to use when writing earthwork set data to table</param>
		/// <param name="location">AutoCAD location where the table will be placed.</param>
		/// <param name="table">Table that receives the earthwork data.</param>
		/// <param name="rowCount">Number of rows of the table.</param>
		/// <param name="columnCount">Number of columns of the table.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void AnnotateEarthworkSetTable(Autodesk.AutoCAD.DatabaseServices.Transaction parentTransaction, System.Collections.Generic.List<Wrappers.EarthworkSetWrapper> earthworkSets, TELBEZO.CIM.EarthworkProcessor.Models.ExcelOrTableExportSettings exportSettings, System.Collections.Generic.List<DataColumn> dataColumns, Autodesk.AutoCAD.Geometry.Point3d location, Autodesk.AutoCAD.DatabaseServices.Table table, int rowCount, int columnCount)
		{
			// One args instance is reused for every progress event raised while rows are written.
			ProgressEventArgs EventArgs = new ProgressEventArgs(true, false);
			try
			{
				Autodesk.AutoCAD.DatabaseServices.Database db = GetActiveDocument().Database;

				// Changes are committed only at the end, so an exception before Commit leaves the
				// transaction to be disposed uncommitted, and the table edits are discarded.
				using (var transaction = parentTransaction.TransactionManager.StartTransaction())
				{
					// Display names are indexed by column position, so dataColumns needs at least
					// columnCount entries for the header and row loops to index safely.
					var settings = new
					{
						autoCADDisplayedColumns = dataColumns.Select(c => c.DisplayedColumnName).ToList()
					};
					// Removes merges, content, style overrides and every content item left from an
					// earlier run, so rows that are skipped below stay empty.
					table.UnmergeCells(table.Cells);
					table.SetSize(rowCount, columnCount);
					table.Cells.DeleteContent();
					table.Cells.ClearStyleOverrides();
					foreach (Autodesk.AutoCAD.DatabaseServices.CellReference cellRef in table.Cells)
					{
						Autodesk.AutoCAD.DatabaseServices.Cell cell = table.Cells[cellRef.Row, cellRef.Column];
						while (cell.Contents.Count > 0) { cell.Contents.RemoveAt(0); }
					}

					// The capitalization setting is parsed ignoring case; an unknown name throws
					// and ends in the handler below.
					TELBEZO.CIM.EarthworkProcessor.Enums.Capitalization capitalization
							= (TELBEZO.CIM.EarthworkProcessor.Enums.Capitalization)Enum.Parse(
								typeof(TELBEZO.CIM.EarthworkProcessor.Enums.Capitalization), exportSettings.Capitalization, true);
					int currentRow = 0;

					// The title row is merged across its full width and its text goes in column 0;
					// a null title becomes an empty string.
					if (exportSettings.IncludeTitle)
					{
						Autodesk.AutoCAD.DatabaseServices.Row row = table.Rows[currentRow];
						table.MergeCells(row);
						Autodesk.AutoCAD.DatabaseServices.Cell cell = table.Cells[currentRow, 0];
						cell.Value = (exportSettings.Title?.Capitalize(capitalization)) ?? "";
						cell.Style = "TELBEZO_Titles";
						currentRow++;
					}
					if (exportSettings.IncludeHeaders)
					{
						for (int colIndex = 0; colIndex < columnCount; colIndex++)
						{
							if (exportSettings.IncludeUnits)
							{
								string unit;
								// Finds the FirstLookup entry whose value is this display name;
								// with no match, FirstOrDefault yields a default pair whose Key is
								// null, so SecondLookup is tried next.
								unit = FirstLookup.Where(x => x.Value.Equals(
									settings.autoCADDisplayedColumns[colIndex])).FirstOrDefault().Key;
								if (unit == null)
								{
									unit = SecondLookup.Where(x => x.Value.Equals(
										settings.autoCADDisplayedColumns[colIndex])).FirstOrDefault().Key;
								}
								// A unit suffix is appended before capitalization, so the suffix
								// is capitalized too.
								if (unit != null)
								{
									table.Cells[currentRow, colIndex].Value = (settings
										.autoCADDisplayedColumns[colIndex] + GetUnitSuffix(unit)).Capitalize(capitalization);
								}
								else
								{
									table.Cells[currentRow, colIndex].Value = settings
										.autoCADDisplayedColumns[colIndex].Capitalize(capitalization);
								}
							}
							else
							{
								table.Cells[currentRow, colIndex].Value = settings
									.autoCADDisplayedColumns[colIndex].Capitalize(capitalization);
							}
						}
						table.Rows[currentRow].Style = "TELBEZO_Headers";
						currentRow++;
					}
					foreach (TELBEZO.CIM.EarthworkProcessor.Wrappers.EarthworkSetWrapper earthworkSet in earthworkSets)
					{
						Autodesk.AutoCAD.DatabaseServices.Row row = table.Rows[currentRow];
						row.Style = "TELBEZO_EarthworkRows";
						// Each data row loops from column 0 through the row's rightmost column,
						// reading the display name at the same position.
						for (int colIndex = 0; colIndex <= row.RightColumn; colIndex++)
						{
							// Matches on DataColumnName against the display name; if no column
							// matches, column is null and the next line throws into the handler.
							var column = dataColumns.FirstOrDefault(
								c => c.DataColumnName == settings.autoCADDisplayedColumns[colIndex]);
							string DataColumnName = FirstLookup.Where(x => x.Key.Equals(
								column.DataColumnName)).FirstOrDefault().Value;
							// Columns with no FirstLookup entry are left blank on set rows.
							if (DataColumnName != null)
							{
								string formattedValue = GetFormattedDataColumnValue(earthworkSet, column, DataColumnName, false, true).Capitalize(capitalization);
								if (formattedValue != null)
								{
									table.Cells[currentRow, colIndex].Value = FormatSign(column.NumericFieldFormattings, formattedValue);
								}
							}
						}
						currentRow++;
						// Progress is the share of rows written, for example row 5 of 20 gives 25
						// percent.
						RaiseProgressEvent(EventArgs, "Creating Earthwork Table", "Please wait...", currentRow * 100 / rowCount);
						foreach (TELBEZO.CIM.EarthworkProcessor.Wrappers.RegionWrapper regionEarthworkData in earthworkSet.Regions)
						{
							Autodesk.AutoCAD.DatabaseServices.Row rowEarthwork = table.Rows[currentRow];
							rowEarthwork.Style = "TELBEZO_EarthworkRows";
							for (int colIndex = 0; colIndex <= rowEarthwork.RightColumn; colIndex++)
							{
								var column = dataColumns.FirstOrDefault(c => c.DataColumnName == settings.autoCADDisplayedColumns[colIndex]);
								string DataColumnName = SecondLookup.Where(x => x.Key.Equals(column.DataColumnName)).FirstOrDefault().Value;

								// Region rows use SecondLookup instead, and leave empty mappings
								// and "Net Volume" blank.
								if (DataColumnName != null && !DataColumnName.Equals("") && !DataColumnName.Equals("Net Volume"))
								{
									string formattedValue = GetFormattedDataColumnValue(regionEarthworkData, earthworkSet, column, DataColumnName, false, true).Capitalize(capitalization);
									if (formattedValue != null)
									{
										table.Cells[currentRow, colIndex].Value = FormatSign(column.NumericFieldFormattings, formattedValue);
									}
								}
							}
							currentRow++;
							RaiseProgressEvent(EventArgs, "Creating Earthwork Table", "Please wait...", currentRow * 100 / rowCount);
						}
						// This extra increment leaves one empty spacer row after each set's region
						// rows. rowCount must therefore cover title, header, two rows per set plus
						// one per region, and the total row.
						currentRow++;
						RaiseProgressEvent(EventArgs, "Creating Earthwork Table", "Please wait...", currentRow * 100 / rowCount);
					}
					// Totals use ThirdLookup. "MaterialName" gets the label "Total", and each
					// volume column sums its property across all sets and adds a " CY" suffix.
					if (exportSettings.DisplayTotal)
					{
						Autodesk.AutoCAD.DatabaseServices.Row totalRow = table.Rows[currentRow];
						totalRow.Style = "TELBEZO_EarthworkRows";
						for (int colIndex = 0; colIndex <= totalRow.RightColumn; colIndex++)
						{
							var column = dataColumns.FirstOrDefault(c => c.DataColumnName == settings.autoCADDisplayedColumns[colIndex]);
							string DataColumnName = ThirdLookup.Where(x => x.Key.Equals(column.DataColumnName)).FirstOrDefault().Value;

							if (DataColumnName != null)
							{
								Autodesk.AutoCAD.DatabaseServices.Cell cell = table.Cells[currentRow, colIndex];
								if (DataColumnName.Equals("MaterialName"))
								{
									cell.Value = "Total".Capitalize(capitalization);
								}
								else
								{
									switch (DataColumnName)
									{
										case "TotalCut":
											cell.Value = "Total Volume: " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.FormatVertex(earthworkSets.Sum(set => set.TotalCut), column.NumericFieldFormattings, false, true) + " CY";
											break;
										case "TotalFill":
											cell.Value = "Total Volume: " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.FormatVertex(earthworkSets.Sum(set => set.TotalFill), column.NumericFieldFormattings, false, true) + " CY";
											break;
										case "TotalCutMaterial":
											// Only the cut-material total goes through FormatSign,
											// and any failure here leaves the cell empty without
											// stopping the table.
											try
											{
												double totalCutMaterial = earthworkSets.Sum(set => set.TotalCutMaterial);
												string formattedTotalCut = "Total Volume: " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.FormatVertex(totalCutMaterial, column.NumericFieldFormattings, false, true) + " CY";
												cell.Value = FormatSign(column.NumericFieldFormattings, formattedTotalCut);
											} catch { }
											break;
										case "TotalFillMaterial":
											cell.Value = "Total Volume: " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.FormatVertex(earthworkSets.Sum(set => set.TotalFillMaterial), column.NumericFieldFormattings, false, true) + " CY";
											break;
										case "NetVolume":
											// Sum over nullable values skips nulls, so the cast
											// receives a number.
											double? total = earthworkSets.Sum(set => set.NetVolume);
											cell.Value = "Total Volume: " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.FormatVertex((double)total, column.NumericFieldFormattings, false, true) + " CY";
											break;
										}
									}
								}
							}
						}
					// The table is positioned after it is filled, just before the commit.
					table.Position = location;
					transaction.Commit();
				}
			}
			catch (System.Exception ex)
			{
				// Errors are shown to the user through the add-in's handler and are not rethrown,
				// so callers are not told that the table failed.
				Commands.GetAddIn().ExceptionHandler.Show(ex, "Failed to create the earthwork table.", null);
			}
		}

		/// <summary>
		/// Rewrites a formatted number according to the sign mode. It returns the value unchanged
		/// when formattings or its Sign is null, or when the mode is None or unrecognized.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string FormatSign(TELBEZO.CIM.EarthworkProcessor.Models.NumericFieldFormattings formattings, string value)
		{
			if (formattings != null && formattings.Sign != null)
			{
				TELBEZO.CIM.EarthworkProcessor.Enums.Sign sign
						= (TELBEZO.CIM.EarthworkProcessor.Enums.Sign)Enum.Parse(typeof(TELBEZO.CIM.EarthworkProcessor.Enums.Sign), formattings.Sign, true);
				if (sign.Equals(TELBEZO.CIM.EarthworkProcessor.Enums.Sign.UseDrawingSetting))
				{
					// UseDrawingSetting defers to the shared SignStatus value.
					sign = TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.SignStatus;
				}
				// Any hyphen anywhere in the text marks the value as negative.
				bool containsSubproperties = value.Contains("-");
				switch (sign)
				{
					case TELBEZO.CIM.EarthworkProcessor.Enums.Sign.SuffixCutFill:
						// With SuffixCutFill, "-12.5" becomes "12.5 Fill" and "12.5" becomes "12.5
						// Cut".
						string subProperty = containsSubproperties ? " Fill" : " Cut";
						// Remove existing subproperty first, then add the new one.
						value = value.Replace("-", "") + subProperty;

						break;

					case TELBEZO.CIM.EarthworkProcessor.Enums.Sign.BracketNegative:
						if (containsSubproperties)
						{
							// With BracketNegative, "-12.5" becomes "(12.5)", and a total such as
							// "Total Volume: -3 CY" becomes "(Total Volume: 3 CY)".
							value = "(" + value.Replace("-", "") + ")";
						}
						break;

					case TELBEZO.CIM.EarthworkProcessor.Enums.Sign.SignAlways:
						if (containsSubproperties == false)
						{
							// With SignAlways, positive values get a leading space, so they line
							// up with values that carry a minus sign.
							value = " " + value;
						}
						break;

					case TELBEZO.CIM.EarthworkProcessor.Enums.Sign.None:
					default:
						break;
				}
			}
			return value;
		}
	}
}

/*
 * Builds the wizard's output tables: an AutoCAD Table in the current space, an XLSX worksheet
 * through SpreadsheetGear, or both. It also has helpers that pick and highlight entities,
 * including ones nested inside external references. CreateTables first checks
 * IsObjectDataFoundToExport. It then calls CreateAutoCADTable, which sizes, fills and commits the
 * table and then auto-sizes it in a second transaction, and CreateSpreadsheetTable, which fills
 * the first worksheet and saves it. UpdateAutoCADTable refills an existing table in place. Row and
 * column counts come from GetNumberOfRowsAndColumns, and only checked object type filters
 * contribute rows.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

using ACAD = Autodesk.AutoCAD.ApplicationServices.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Table = Autodesk.AutoCAD.DatabaseServices.Table;

namespace TELBEZO.CIM.DataWizard
{
	internal partial class DataWizard : ProgressReporter
	{
		#region Interaction

		/// <summary>
		/// Returns true at the first listed type that objectClass derives from; an empty list gives
		/// false.
		/// </summary>
		private static bool IsObjectDerivedFromClassList(RXClass objectClass, List<Type> types)
		{
			foreach (Type type in types)
				if (objectClass.IsDerivedFrom(RXObject.GetClass(type)))
					return true;
			return false;
		}

		/// <summary>
		/// Picks the entity at the point without prompting, then walks its containers from the last
		/// array entry to the first. Each xref container adds its name to the nesting path and its
		/// block transform to the running matrix. With no containers the result names the current
		/// drawing, has a null container and an identity transform.
		/// </summary>
		private static DatabaseInfo GetNestedEntityAtPoint(Document document, Point3d pickedPoint, Transaction transaction, out ObjectId nestedObjectId)
		{
			var result = GetNestedEntityResultAtPoint(document, pickedPoint);
			string nestingPath = string.Empty;
			ObjectId nestedContainer = ObjectId.Null;
			Matrix3d transform = Matrix3d.Identity;
			nestedObjectId = result.ObjectId;
			ObjectId[] xrefIds = result.GetContainers();
			string containerName = DataWizard.CurrentDrawing;
			for (int i = xrefIds.Length - 1; i > -1; i--)
			{
				using (BlockReference br = transaction.GetObject(xrefIds[i], OpenMode.ForRead) as BlockReference)
				using (BlockTableRecord blockContainer = transaction.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
				{
					// The first ordinary block met ends the walk, and that block reference becomes
					// the reported object instead of the entity inside it.
					if (!blockContainer.IsFromExternalReference)
					{
						nestedObjectId = br.Id;
						break;
					}

					containerName = blockContainer.Name;
					GetNestedDatabaseFullFilePath(document.Database.OriginalFileName, blockContainer);
					nestingPath = GetNestingPath(nestingPath, containerName, true);
					nestedContainer = blockContainer.Id;
					// Post-multiplying composes each deeper xref's transform after the outer ones,
					// so the final matrix maps the nested entity's coordinates into the host
					// drawing.
					transform = transform.PostMultiplyBy(br.BlockTransform);
				}
			}

			return new DatabaseInfo(nestedContainer, containerName, document.Database, nestingPath, transform);
		}

		/// <summary>
		/// For a nested object, finds a point on it in its own coordinates: the parameter midpoint
		/// for curves, else the centre of its extents. The point is moved into the host drawing
		/// with the stored transform so the other overload can re-pick it. For a non-nested object
		/// the point stays at the origin, which that overload ignores.
		/// </summary>
		private static void HighlightObject(Document document, DWDBObject objectToHighlight, bool highlight = true)
		{
			Point3d destination = new Point3d();
			using (Transaction transaction = document.TransactionManager.StartTransaction())
			{
				Entity entity = transaction.GetObject(objectToHighlight.Id, OpenMode.ForRead) as Entity;
				if (objectToHighlight.IsNested)
					if (entity is Curve curve)
						destination = curve.GetPointAtParameter((curve.StartParam + curve.EndParam) / 2.0);
					else
					{
						// Centre of the extents: for extents (0,0,0) to (10,4,0), adding max to
						// min gives (10,4,0) and halving gives (5,2,0).
						Extents3d ex = entity.GeometricExtents;
						Point3d mid = ex.MinPoint;
						mid = mid.Add(ex.MaxPoint.GetAsVector());
						destination = mid.DivideBy(2.0);
					}
			}
			destination = destination.TransformBy(objectToHighlight.DatabaseInfo.Transform);
			HighlightObject(document, objectToHighlight, destination, highlight);
		}

		/// <summary>
		/// Nested objects cannot be highlighted by id from the host drawing, so they are re-picked
		/// at the point and highlighted through the nested pick result. Other objects are
		/// highlighted directly.
		/// </summary>
		private static void HighlightObject(Document document, DWDBObject objectToHighlight, Point3d pickPointInWCS, bool highlight = true)
		{
			using (Transaction transaction = document.TransactionManager.StartTransaction())
				if (objectToHighlight.IsNested)
				{
					PromptNestedEntityResult result = GetNestedEntityResultAtPoint(document, pickPointInWCS);
					HighlightNestedEntity(document, result, highlight);
				}
				else
					SetHighlight(document.Editor, transaction.GetObject(objectToHighlight.Id, OpenMode.ForRead) as Entity, highlight);
		}

		private static PromptNestedEntityResult GetNestedEntityResultAtPoint(Document document, Point3d pickedPoint)
		{
			// The prompt text is empty because the pick is non-interactive.
			PromptNestedEntityOptions nestedEntityOptions = new PromptNestedEntityOptions(string.Empty);

			//in WCS
			nestedEntityOptions.NonInteractivePickPoint = pickedPoint;
			nestedEntityOptions.UseNonInteractivePickPoint = true;
			return document.Editor.GetNestedEntity(nestedEntityOptions);
		}

		/// <summary>
		/// Selects by a crossing window 0.02 units square around the point at Z 0, filtered to the
		/// Alignment DXF name. For point (100,50) the window runs from (99.99,49.99) to
		/// (100.01,50.01). Returns the first selected id whose class equals Alignment exactly, or
		/// ObjectId.Null when nothing qualifies or the selection fails.
		/// </summary>
		private static ObjectId GetAlignmentAtPoint(Document document, Point3d pickedPoint)
		{
			ObjectId alignmentOID = ObjectId.Null;
			Point3d pt1 = new Point3d(pickedPoint.X - 0.01, pickedPoint.Y - 0.01, 0.0);
			Point3d pt2 = new Point3d(pickedPoint.X + 0.01, pickedPoint.Y + 0.01, 0.0);
			TypedValue[] filterTypes = new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment)).DxfName) };
			SelectionFilter filter = new SelectionFilter(filterTypes);
			PromptSelectionResult result = document.Editor.SelectCrossingWindow(pt1, pt2, filter);
			if (result.Status == PromptStatus.OK && result.Value.Count > 0)
				using (Transaction transaction = document.TransactionManager.StartTransaction())
					foreach (ObjectId objectId in result.Value)
						if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment))))
						{
							alignmentOID = objectId;
							break;
						}
			return alignmentOID;
		}

		/// <summary>
		/// Objects that are not entities, including null, are ignored. The screen is refreshed so
		/// the change shows at once.
		/// </summary>
		private static void SetHighlight(Editor editor, object obj, bool highlight)
		{
			if (obj is Entity ent)
			{
				if (highlight)
					ent.Highlight();
				else
					ent.Unhighlight();
				editor.UpdateScreen();
			}
		}

		#endregion Interaction

		/// <summary>
		/// Counts the displayed columns, minus one when the objects column is excluded. With no
		/// column left there is nothing to export. Otherwise a checked filter in summary mode needs
		/// at least one displayed info group, and any other checked filter needs at least one
		/// displayed object.
		/// </summary>
		internal static bool IsObjectDataFoundToExport(DataWizardSettings settings)
		{
			int cols = settings.SortedDisplayedColumns.Count;
			if (!settings.IncludeObjectsColumn)
				cols--;
			if (cols <= 0)
				return false;
			var usedOTFs = settings.ObjectTypeFilters.Where((otf) => otf.IsChecked == true);
			foreach (ObjectTypeFilter otf in usedOTFs)
				if (otf.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
				{
					if (otf.DisplayedObjectInfoGroups.Count > 0)
						return true;
				}
				else
				{
					if (otf.DisplayedObjects.Count() > 0)
						return true;
				}
			return false;
		}

		internal static void CreateTables(DataWizardSettings settings, Point3d insertionPoint)
		{
			// The indeterminate value -1 is passed as progress because neither export reports
			// steps here.
			ProgressEventArgs progressEvent = new ProgressEventArgs(showDialog: true, suspendLocks: false);
			if (IsObjectDataFoundToExport(settings))
			{
				if (settings.ExportTable)
				{
					RaiseProgressEvent(progressEvent, "Creating AutoCAD Table...", "Please wait.", -1);
					CreateAutoCADTable(settings, insertionPoint);
				}
				if (settings.ExportSpreadsheet)
				{
					RaiseProgressEvent(progressEvent, "Creating Spreadsheet Table...", "Please wait.", -1);
					bool saved = CreateSpreadsheetTable(settings);
					if (saved)
					{
						// The saved file is opened with its associated program through the shell.
						// If that throws, a direct start is tried, and an exception from that
						// second attempt propagates.
						ProcessStartInfo oInfo = new ProcessStartInfo(settings.SpreadsheetFilePath);
						oInfo.UseShellExecute = true;
						try
						{
							Process.Start(oInfo);
						}
						catch
						{
							oInfo.UseShellExecute = false;
							Process.Start(oInfo);
						}
					}
				}
			}
			else
				Common.ShowError("The table is empty.", true);
		}

		/// <summary>
		/// Builds a new table under a document lock, adds it to the current space before filling it
		/// so it has an id and a database, and commits. The fit adjustments run afterwards in their
		/// own transaction on the committed table.
		/// </summary>
		internal static void CreateAutoCADTable(DataWizardSettings settings, Point3d insertionPoint)
		{
			using (Document.LockDocument())
			{
				ObjectId tableId;
				using (Transaction transaction = Document.TransactionManager.StartTransaction())
				{
					using (BlockTableRecord modelSpace = (BlockTableRecord)transaction.GetObject(Document.Database.CurrentSpaceId, OpenMode.ForWrite))
						using (Table table = new Table())
						{
							int numRows, numCols;
							GetNumberOfRowsAndColumns(settings, out numRows, out numCols, false);
							table.TableStyle = GetTableStylesDictionary()[settings.TableStyle];
							// Inserts numCols columns of width 5 and numRows rows of height 1 at
							// index 0. The column and row that then sit at indexes numCols and
							// numRows, pushed there by the insert, are deleted so the grid ends
							// exactly numCols by numRows.
							table.InsertColumns(0, 5, numCols);
							table.InsertRows(0, 1, numRows);
							table.DeleteColumns(numCols, 1);
							table.DeleteRows(numRows, 1);
							AddNewObject(transaction, modelSpace, table);
							PopulateAutoCADTable(transaction, settings, insertionPoint, table, true);
							// The table is placed on the drawing's current layer.
							using (LayerTableRecord ltr = transaction.GetObject(Document.Database.Clayer, OpenMode.ForRead) as LayerTableRecord)
								table.Layer = ltr.Name;
							tableId = table.Id;
						}
					transaction.Commit();
				}
				ApplyFitAdjustments(settings, tableId);
			}
		}

		/// <summary>
		/// Regenerates after auto-sizing so the new widths and heights show.
		/// </summary>
		private static void ApplyFitAdjustments(DataWizardSettings settings, ObjectId tableId)
		{
			AutoSizeCells(tableId, settings);
			Document.Editor.UpdateScreen();
			Document.Editor.Regen();
		}
		/// <summary>
		/// Writes a different value and then the original back into each cell's horizontal margin
		/// and alignment. Every cell is thereby modified while its final settings are unchanged.
		/// </summary>
		private static void ForceCellUpdates(ObjectId tableId)
		{
			using (Transaction transaction = Document.TransactionManager.StartTransaction())
			{
				using (Table table = transaction.GetObject(tableId, OpenMode.ForWrite) as Table)
				{
					foreach (Cell cell in table.Cells.Select((cellRef) => table.Cells[cellRef.Row, cellRef.Column]))
					{
						var originalMargin = cell.Borders.Horizontal.Margin;
						cell.Borders.Horizontal.Margin = double.MaxValue;
						cell.Borders.Horizontal.Margin = originalMargin;

						var originalAlignment = cell.Alignment;
						cell.Alignment = (cell.Alignment == CellAlignment.BottomCenter ? CellAlignment.TopCenter : CellAlignment.BottomCenter);
						cell.Alignment = originalAlignment;
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Sets each column to the larger of GraphicsColumnWidth and its widest measured text, then
		/// gives every row the graphics row height. Merged cells are skipped so a title spanning
		/// several columns does not widen the first one.
		/// </summary>
		private static void AutoSizeCells(ObjectId tableId, DataWizardSettings settings)
		{
			using (Transaction transaction = Document.TransactionManager.StartTransaction())
			{
				using (Table table = transaction.GetObject(tableId, OpenMode.ForWrite) as Table)
				{
					foreach (Column col in table.Columns)
					{
						// Find the widest text in the column
						double maxColumnWidth = settings.GraphicsColumnWidth;
						var cellRefs = col.Select((cellRef) => table.Cells[cellRef.Row, cellRef.Column]).Where((cell) => cell.IsMerged != true);
						foreach (Cell cell in cellRefs)
						{
							string txt = cell.TextString;
							if (!string.IsNullOrWhiteSpace(txt))
							{
								// With MiddleLeft justification at the origin, the text starts at
								// X 0, so the bounds' MaxPoint.X is the text width.
								using (DBText dbText = new DBText()) // Temporary object to use its geometric extents, so do not add to the DWG
								{
									dbText.TextString = txt.Trim();
									dbText.Normal = Vector3d.ZAxis;
									dbText.Position = Point3d.Origin;
									dbText.Justify = AttachmentPoint.MiddleLeft;
									// Uses the cell's text style, falling back to the column's and
									// then to the table's TableStyle id.
									dbText.TextStyleId = cell.TextStyleId ?? col.TextStyleId ?? table.TableStyle;
									dbText.Height = cell.TextHeight ?? dbText.Height;
									if (dbText.Bounds.HasValue)
									{
										// A null margin makes the product null, so ?? 0 adds
										// nothing. For text 20 wide with margin 1: 20 + 2 = 22,
										// times 1.01 = 22.22.
										double optimalSize = dbText.Bounds.Value.MaxPoint.X + (2 * cell.Borders.Horizontal.Margin ?? 0);
										// Fudge factor because I don't know a way to quantify how the TextWidth changes with the stretched columns
										optimalSize *= 1.01;

										if (optimalSize > maxColumnWidth)
											maxColumnWidth = optimalSize;
									}
								}
							}
						}
						col.Width = maxColumnWidth;
					}
					foreach (Row row in table.Rows)
						row.Height = settings.GetGraphicsRowHeight();
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Opens the existing file so the other sheets survive, or starts a new workbook, and
		/// always overwrites the first worksheet. A save failure shows a message and returns false.
		/// Other failures go to the add-in exception handler. The workbooks are closed in every
		/// case.
		/// </summary>
		internal static bool CreateSpreadsheetTable(DataWizardSettings settings)
		{
			bool saved = false;
			var workbookSet = SpreadsheetGear.Factory.GetWorkbookSet();
			try
			{
				IWorkbook workbook;
				if (File.Exists(settings.SpreadsheetFilePath))
					workbook = workbookSet.Workbooks.Open(settings.SpreadsheetFilePath);
				else
					workbook = workbookSet.Workbooks.Add();
				IWorksheet worksheet = workbook.Worksheets[0];
				PopulateExcelTable(settings, worksheet);
				try
				{
					workbook.SaveAs(settings.SpreadsheetFilePath, FileFormat.XLSX);
					saved = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Failed to Save", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
			catch (Exception ex)
			{
				Commands.CivilAddIn.ExceptionHandler.Show(ex, "creating spreadsheet table", null);
			}
			finally
			{
				workbookSet.Workbooks.Close();
			}
			return saved;
		}

		/// <summary>
		/// Counts are taken before locking. A missing linked viewport or an empty grid only shows
		/// an error. Otherwise the table is refilled at its current Position. The transaction
		/// commits on every branch, but fit adjustments run only when the table was refilled.
		/// </summary>
		internal static void UpdateAutoCADTable(DataWizardSettings settings, ObjectId tableId)
		{
			GetNumberOfRowsAndColumns(settings, out int numRows, out int numCols, false);
			using (Document.LockDocument())
			{
				bool tableUpdated = false;
				using (Transaction transaction = Document.TransactionManager.StartTransaction())
				{
					if (settings.SourceSettings.HasSelectedViewport && !settings.SourceSettings.FoundSelectedViewport(transaction, Document.Database))
						Common.ShowError("The Viewport associated with this table no longer exists.", true);
					else if (numRows * numCols == 0)
						Common.ShowError("The table is empty.", true);
					else
						using (Table table = transaction.GetObject(tableId, OpenMode.ForWrite) as Table)
						{
							table.TableStyle = GetTableStylesDictionary()[settings.TableStyle];
							PopulateAutoCADTable(transaction, settings, table.Position, table, false);
							tableUpdated = true;
						}
					transaction.Commit();
				}
				if (tableUpdated)
					ApplyFitAdjustments(settings, tableId);
			}
		}

		/// <summary>
		/// Writes each checked filter as a block of rows: an optional title, an optional header,
		/// then summary and/or object rows. Progress is reported as currentRowIndex * 100 /
		/// numRows.
		/// </summary>
		private static void PopulateExcelTable(DataWizardSettings settings, IWorksheet worksheet)
		{
			ProgressEventArgs progressEvent = new ProgressEventArgs(showDialog: true, suspendLocks: false);
			GetNumberOfRowsAndColumns(settings, out int numRows, out int numCols, true);
			int spreadsheetNumCols = numCols;
			List<string> spreadsheetDisplayedColumns = new List<string>(settings.SortedDisplayedColumns);
			// The graphic column exists only in AutoCAD tables, so it is dropped here and the
			// column count reduced.
			if (spreadsheetDisplayedColumns.Contains(DataWizard._Prop_Graphic))
			{
				spreadsheetDisplayedColumns.Remove(DataWizard._Prop_Graphic);
				spreadsheetNumCols--;
			}
			if (!settings.IncludeObjectsColumn)
				spreadsheetDisplayedColumns.Remove(DataWizard._Prop_Object);

			// Earlier merges are undone before clearing, so cells from a previous export do not
			// stay merged.
			if (worksheet.UsedRange.CellCount > 1)
				worksheet.UsedRange.UnMerge();
			worksheet.Cells[0, 0, numRows - 1, spreadsheetNumCols-1].ClearContents();
			worksheet.Cells.ClearFormats();
			worksheet.Cells.ClearContents();

			int currentRowIndex = 0;
			bool isFirstOTF = true;
			foreach (var otf in settings.ObjectTypeFilters.Where((otf) => otf.IsChecked == true))
			{
				List<DBObjectInfoGroup> otfInfoGroups = otf.DisplayedObjectInfoGroups.ToList();
				if (otfInfoGroups.Count > 0)
				{
					if (settings.IncludeTitleRow)
					{
						// The title is merged across all columns only when columns will not be
						// deleted afterwards.
						if (!settings.MinimizeColumns)
							worksheet.Cells[currentRowIndex, 0, currentRowIndex, (spreadsheetNumCols - 1)].Merge();
						worksheet.Cells[currentRowIndex, 0].Value = otf.Name.ToProperCase(settings.Capitalization);
						worksheet.Cells[currentRowIndex, 0].Font.Bold = true;
						worksheet.Cells[currentRowIndex, 0].HorizontalAlignment = HAlign.Center;
						worksheet.Cells[currentRowIndex, 0].Font.Size += 2.0;
						currentRowIndex++;
					}

					// The minimize step starts here, so the title row is never shifted by column
					// deletion.
					int rowStartIndex = currentRowIndex;

					// Without MinimizeColumns all filters share one column layout, so the header
					// is written only once, for the first filter.
					if (settings.IncludeHeaderRow && (settings.MinimizeColumns || isFirstOTF))
					{
						for (int i = 0; i < spreadsheetNumCols; i++)
						{
							worksheet.Cells[currentRowIndex, i].Value = spreadsheetDisplayedColumns[i].ToProperCase(settings.Capitalization);
							worksheet.Cells[currentRowIndex, i].Font.Bold = true;
						}
						currentRowIndex++;
					}

					// Tracks, per column, whether this filter's block wrote any non-blank value;
					// it resets for each filter.
					var columnFilledStatus = Enumerable.Repeat(false, spreadsheetNumCols).ToList();

					if (otf.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
					{
						// Only summary is shown for this object type
						foreach (DBObjectInfoGroup infoGroup in otfInfoGroups)
						{
							for (int i = 0; i < spreadsheetNumCols; i++)
							{
								string propName = spreadsheetDisplayedColumns[i];
								string value = string.Empty;
								if (string.Equals(propName, DataWizard._Prop_Object))
									value = infoGroup.Name.ToProperCase(settings.Capitalization);
								else if (string.Equals(propName, DataWizard._Prop_Graphic)) // Graphics is only done for AutoCAD Tables and skipped by spreadsheet tables
									value = null;
								else
									value = infoGroup.GetCleanedPropertyValue(propName, PropertyDataType.Any).ToProperCase(settings.Capitalization);
								worksheet.Cells[currentRowIndex, i].Value = value;
								columnFilledStatus[i] = columnFilledStatus[i] || !string.IsNullOrWhiteSpace(value);
							}
							currentRowIndex++;
							RaiseProgressEvent(progressEvent, "Updating Excel Table...", "Please wait...", currentRowIndex * 100 / numRows);
							if (otf.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
								foreach (DBObjectInfo infoObj in infoGroup.DisplayedObjects)
								{
									AddObjectInfoExcelRow(settings, worksheet, spreadsheetNumCols, spreadsheetDisplayedColumns, currentRowIndex, columnFilledStatus, infoObj);
									currentRowIndex++;
									RaiseProgressEvent(progressEvent, "Updating Excel Table...", "Please wait...", currentRowIndex * 100 / numRows);
								}
						}
					}
					else // All data is shown for this object type
						foreach (DBObjectInfo infoObj in otf.DisplayedObjects)
						{
							AddObjectInfoExcelRow(settings, worksheet, spreadsheetNumCols, spreadsheetDisplayedColumns, currentRowIndex, columnFilledStatus, infoObj, true);
							currentRowIndex++;
							RaiseProgressEvent(progressEvent, "Updating Excel Table...", "Please wait...", currentRowIndex * 100 / numRows);
						}

					// Columns are removed from right to left so the indexes still to be checked do
					// not shift. Only this block's rows shift left: with three columns and column
					// 1 empty, column 2's cells move into column 1.
					if (settings.MinimizeColumns) // Clean up columns with no data
						for (int i = spreadsheetNumCols - 1; i > -1; i--)
							if (!columnFilledStatus[i])
								worksheet.Cells[rowStartIndex, i, currentRowIndex, i].Delete(DeleteShiftDirection.Left);

					isFirstOTF = false;
				}
				RaiseProgressEvent(progressEvent, "Updating Excel Table...", "Please wait...", currentRowIndex * 100 / numRows);
			}
			// Formatting
			for (int colIndex = 0; colIndex < spreadsheetNumCols; colIndex++)
				worksheet.Cells[0, colIndex].EntireColumn.AutoFit();
		}

		/// <summary>
		/// Writes one object's values across a row and marks each column that gets a non-blank
		/// value. The custom description column takes the object's group's CustomDescription only
		/// when useCustomDescription is set, which happens on the non-summary path. Otherwise it
		/// takes the cleaned property value like the other columns.
		/// </summary>
		private static void AddObjectInfoExcelRow(DataWizardSettings settings, IWorksheet worksheet, int spreadsheetNumCols, List<string> spreadsheetDisplayedColumns, int rowIndex, List<bool> columnFilledStatus, DBObjectInfo objectInfo, bool useCustomDescription = false)
		{
			for (int j = 0; j < spreadsheetNumCols; j++)
			{
				string propName = spreadsheetDisplayedColumns[j];
				string value;
				if (string.Equals(propName, DataWizard._Prop_Object))
					value = objectInfo.Name.ToProperCase(settings.Capitalization);
				else if (string.Equals(propName, DataWizard._Prop_Graphic)) // Graphics is only done for AutoCAD Tables and skipped by spreadsheet tables
					value = null;
				else if (string.Equals(propName, DataWizard._Prop_Custom_Description) && useCustomDescription)
					value = objectInfo.InfoGroup.AdditionalData.CustomDescription;
				else
					value = objectInfo.GetCleanedPropertyValue(propName, PropertyDataType.Any).ToProperCase(settings.Capitalization);
				worksheet.Cells[rowIndex, j].Value = value;
				columnFilledStatus[j] = columnFilledStatus[j] || !string.IsNullOrWhiteSpace(value);
			}
		}
	}
}

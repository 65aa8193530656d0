/*
 * Builds and refreshes paper-space sheets for a Civil 3D alignment from model-space viewshape
 * polylines, and keeps a sheet set in step with them. A create run sorts the chosen viewshapes by
 * start station, groups them into layouts and drawings, and copies a template layout for each
 * sheet. It then registers the sheets in the sheet set and fills each layout with clipped
 * viewports, matchline blocks and north arrows through UpdateLayout. An update run rebuilds
 * LayoutReference objects from layouts whose viewports carry entity data, then sends them through
 * the same sheet-set and UpdateLayout steps. The sheet-set database is opened and closed around
 * each step, and its sheet order supplies each layout's previous and next sheet for the matchline
 * fields.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using AcadTaskDialogs = Autodesk.AutoCAD.Internal.AcadTaskDialogs;
using HideableDialogSettings = Autodesk.Internal.Windows.HideableDialogSettings;
using TaskDialog = Autodesk.Windows.TaskDialog;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// An instance is bound to one document and one settings object. CreateLayouts and
	/// CreateLayoutsInCurrentDrawing refuse UpdateLayoutsSettings, and UpdateLayouts refuses any
	/// other settings type; each throws InvalidOperationException on the wrong kind. The Document
	/// field can be swapped during a create run, so code that runs afterwards must read the field
	/// rather than keep an earlier reference.
	/// </summary>
	internal class Layouts : AddinHelper
	{
		/// <summary>
		/// Placeholders that GetNameFromTemplate replaces in drawing and layout name templates.
		/// IsFileNameTemplateValid relies on their angle brackets being invalid file-name
		/// characters whenever a placeholder is left unreplaced.
		/// </summary>
		internal const string Auto_Number = "<Number>";
		internal const string Auto_AlignmentName = "<AlignmentName>";
		internal const string Auto_LayoutName = "<LayoutName>";
		internal const string Auto_DrawingName = "<DrawingName>";
		internal const string Auto_StartStation = "<StartStation>";
		internal const string Auto_EndStation = "<EndStation>";
		/// <summary>
		/// Extra factor on print area block sizes in paper space. It multiplies the viewport view
		/// height and the scaling of viewshape polylines into paper space, so 1.0 leaves both
		/// unchanged.
		/// </summary>
		private const double PaperSpacePrintAreaBlockScale = 1.0;
		private const double PaperSpaceViewshapeScale = 1.0;
		
		/// <summary>
		/// These three fields are assigned only when the constructor's validation passes, so they
		/// stay null on failure and IsValid reports false.
		/// </summary>
		private LayoutsSettings LayoutSettings;
		private GeneralSettings GeneralSettings;
		/// <summary>
		/// CreateDuplicateDrawing closes the original Document object and stores the reopened one
		/// here, so later steps of CreateLayouts work on the new object.
		/// </summary>
		private Document Document;
		/// <summary>
		/// Set to true before each CopyLayout attempt and reset to false by
		/// LayoutManagerCopiedEvent; the copy loop repeats while it is still true.
		/// </summary>
		bool IsLayoutCopyInProgress = false;
		
		/// <summary>
		/// True only when the constructor accepted the settings. None of the command methods check
		/// it before reading the fields.
		/// </summary>
		internal bool IsValid
		{
			get {
				return (this.Document != null) && (this.LayoutSettings != null);
			}
		}
		
		/// <summary>
		/// Selects the mode: an UpdateLayoutsSettings instance means update, any other
		/// LayoutsSettings means create.
		/// </summary>
		private bool Update
		{
			get {
				return this.LayoutSettings is UpdateLayoutsSettings;
			}
		}

		/// <summary>
		/// Fields are set only when settings.Validate returns true; otherwise the instance keeps
		/// null fields and IsValid is false.
		/// </summary>
		internal Layouts(Document document, GeneralSettings generalSettings, LayoutsSettings settings)
		{
			if (settings.Validate(generalSettings, true)) {
				Document = document;
				LayoutSettings = settings;
				GeneralSettings = generalSettings;
			}
		}

        /// <summary>
        /// Sends a percentage to the base class's OnProgress with fixed captions. Each command
        /// reports 1 at the start, 10 once planning is done and 100 at the end.
        /// </summary>
        private void ShowProgress(int progressPercent)
        {
            OnProgress(new ProgressEventArgs(), "Processing...", "Please wait...", progressPercent);
        }

        /// <summary>
        /// Writes a new drawing file for each group of layouts. Pass one opens a fresh copy of the
        /// source drawing for each output path, copies the template layout once per sheet, strips
        /// other drawings' profile views from the model and saves the copy under the output path,
        /// keeping it open. Pass two registers the sheets in the sheet set, then revisits each open
        /// drawing to build viewports and matchlines, deletes the layouts inherited from the source
        /// and closes it with a save. After a failure, later drawings are skipped and the drawings
        /// still held in the documents list are closed without saving.
        /// </summary>
        internal ProcessResult CreateLayouts(List<SheetGeneratorPolyline> selectedViewshapes)
		{
			ShowProgress(1);
			if (this.Update) {
				throw new InvalidOperationException("The specified settings are intended for an update.");
			}

			// Create mode reads and writes the real sheet set file. CreateLayoutsInCurrentDrawing
			// points SheetSetFileToUse at a temporary file instead.
			GeneralSettings.SheetSetFileToUse = GeneralSettings.SheetSetFile;
			// Must run before anything else reads Document: it closes the active drawing, writes
			// the copy that pass one opens, and reopens the source as the new Document.
			CreateDuplicateDrawing(Document);

			// Sorting by start station makes the grouping into layouts and drawings, and the
			// running numbers, follow the alignment. The sorted list replaces only the local
			// reference, not the caller's list.
			selectedViewshapes = selectedViewshapes.OrderBy(v => v.StartStation.Station).ToList();
			var createLayoutsSettings = this.LayoutSettings as CreateLayoutsSettings;
			// GetDrawingPaths returns null after showing an error, for example when the sheet
			// set's storage location cannot be read. That ends the command with a failed result
			// before any drawing is written.
			var drawingsPaths = GetDrawingPaths(selectedViewshapes, createLayoutsSettings);
			if (drawingsPaths == null) {
				ShowProgress(100);
				return new ProcessResult(false, null);
			}
			int totalDrawings = drawingsPaths.Count;
			// One reference per layout, each tied to the drawing path of the group it falls into;
			// see GetLayoutReferences for how viewshapes are grouped.
			var layoutReferences = GetLayoutReferences(selectedViewshapes, createLayoutsSettings, drawingsPaths, totalDrawings);
			
			// Layouts already in the source drawing. existingLayoutNames goes to the numbering and
			// sheet-set steps, while the separate copy layoutsToIgnore is the list deleted from
			// each output drawing in pass two, template layout included.
			List<AutoCADLayout> layouts = GetLayouts(Document.Database, GeneralSettings.PlanPrintAreaBlockName, GeneralSettings.ProfilePrintAreaBlockName);
			List<string> existingLayoutNames = layouts.Select(l => l.Name).ToList();
			List<string> layoutsToIgnore = new List<string>(existingLayoutNames);

			// Must come before the layout copies: it fixes each reference's Number and
			// UpdatedName, and UpdatedName is the name CopyLayout gives the new layout.
			UpdateLayoutNumbersFromSheetSet(layoutReferences, existingLayoutNames);

			ProcessResult result = new ProcessResult((drawingsPaths != null), null);
			
			ShowProgress(10);

			if (result.Success) {
				// While drawings are saved, the dialog about updating relative xref paths is
				// answered in advance by registering a hideable-dialog result. The entry is added
				// only if none exists, and the flag ensures that only an entry added here is
				// removed after pass one.
				bool isXRelativePathTemporarySetting = false;
				if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave)) {
					HideableDialogSettings hds = new HideableDialogSettings {
						Result = (int)AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
					};
					TaskDialog.HideableDialogSettingsDictionary.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hds);
					isXRelativePathTemporarySetting = true;
				}
				result.PostTime("Start");
				List<DocumentData> documents = new List<DocumentData>();
				// Pass one. An iteration does nothing once result.Success is false, but the
				// progress bar still advances.
				for (int drawingIndex = 0; drawingIndex < totalDrawings; drawingIndex++) {
					result.PostTime("Each drawing 1");
					if (result.Success) {
						var drawingPath = drawingsPaths[drawingIndex];
						Document document = null;
						try {
							// Each output drawing starts from a new open of the copy made by
							// CreateDuplicateDrawing. The name drops the last four characters of
							// the source name, so 'Road.dwg' opens 'Road - SheetGenerator
							// Copy.dwg'.
							document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(Document.Name.Substring(0, Document.Name.Length - 4) + " - SheetGenerator Copy.dwg", false);
							
							// The alignment is looked up in the newly opened database, so the
							// object ids gathered into DocumentData belong to that drawing.
							var alignment = SheetGenerator.GetAlignment(document.Database, createLayoutsSettings.AlignmentName);
							// DocumentData keeps the open document and its model objects for pass
							// two, which finds them again by matching drawingPath.
							DocumentData data = GetRequiredModelObjectsForLayouts(document, drawingPath, alignment);
							documents.Add(data);

							result.AddMessage(MessageType.Information, string.Format("Creating drawing '{0}':", drawingPath), 0);
							result.PostTime("1 - 1");
							// Collects the viewshapes used by this drawing's layouts, so that
							// CleanUpModel keeps their profile views.
							List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing = new List<SheetGeneratorPolyline>();
							Database db = document.Database;
								using (document.LockDocument()) {
									#region If the north arrow block isn't available, get it from the defaults file
									if (!string.IsNullOrWhiteSpace(createLayoutsSettings.NorthArrowBlockName) && SheetGenerator.GetBlockDefinition(data.BlockDefinitions, createLayoutsSettings.NorthArrowBlockName) == null) {
										LoadNorthArrowBlockDefinition(createLayoutsSettings.NorthArrowBlockName, db);
										// Block definitions are read again so the newly cloned
										// north arrow definition is found by UpdateLayout in pass
										// two.
										data.BlockDefinitions = SheetGenerator.GetBlockDefinitions(db, ObjectHostStatus.All);
									}
									#endregion
									using (Transaction transaction = db.TransactionManager.StartTransaction()) {
										result.PostTime("1 - 2");
										// Only references assigned to this drawing are copied
										// here; references for other drawings are copied when
										// their own path comes up.
										foreach (var layoutReference in layoutReferences.Where(lr => string.Equals(lr.DrawingPath, drawingPath))) {
											result.PostTime("1 - 2 a");
											// The handler is attached for each layout and detached
											// after the loop or just before a rethrow, so handlers
											// do not pile up across layouts.
											LayoutManager.Current.LayoutCopied += LayoutManagerCopiedEvent;
											// The loop repeats until the LayoutCopied event has
											// fired. A failed attempt first deletes a partly
											// created layout of the target name, so the next
											// CopyLayout does not collide with it. A second
											// failure detaches the handler and rethrows, so the
											// drawing is reported as failed.
											int copyAttempts = 0;
											do {
												IsLayoutCopyInProgress = true;
												try {
													LayoutManager.Current.CopyLayout(createLayoutsSettings.LayoutName, layoutReference.UpdatedName);
												}
												catch (Autodesk.AutoCAD.Runtime.Exception) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
												catch (System.AccessViolationException) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
												catch (System.Exception) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
											} while (IsLayoutCopyInProgress);
											LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
											// A TabOrder equal to the layout count moves the new
											// tab after the existing ones, so the tabs follow the
											// order of layoutReferences.
											using (Layout layout = LayoutManager.Current.GetLayoutId(layoutReference.UpdatedName).GetObject(OpenMode.ForWrite) as Layout) {
												layout.TabOrder = (int)LayoutManager.Current.LayoutCount;
												result.AddMessage(MessageType.Information, string.Format("Created layout '{0}.'", layoutReference.UpdatedName), 1);
												// The same viewshape lookup that UpdateLayout uses
												// in pass two; here it only records which viewshapes
												// this drawing keeps.
												requiredViewshapesInThisDrawing.AddRange(layoutReference.GetViewshapePolylines(data.LayoutCreateableViewshapePolylines, data.ProfileViewshapePolylines, createLayoutsSettings));
												result.PostTime("1 - 2 b");
											}
										}
										#region Store GeneralSettings in the drawing
										// Written inside the same transaction, so the saved
										// drawing carries the general settings in use for this
										// run.
										SheetGenerator.StoreGeneralSettingsInDrawing(db, this.GeneralSettings);
										#endregion
										transaction.Commit();
									}
									result.PostTime("2 - 1");
									// Runs after the commit and before saving. For each reference
									// belonging to another drawing, the profile viewshapes this
									// drawing does not use are removed together with what lies
									// inside their print areas.
									CleanUpModel(document, data, requiredViewshapesInThisDrawing, layoutReferences.Where(lr => !string.Equals(lr.DrawingPath, drawingPath)));
									result.PostTime("2 - 2");
									// CloseInput(true) reads every remaining object into memory,
									// so the database no longer depends on the file it was opened
									// from before it is written under drawingPath.
									db.CloseInput(true);
									// The document stays open after SaveAs; pass two reaches it
									// again through its DocumentData entry.
									db.SaveAs(drawingPath, db.SecurityParameters);
									result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved.", drawingPath), 0);
								}
						}
						catch (System.Exception exc) {
							// A failure marks the whole result as failed. IntentionalException is
							// shown as a plain message through ShowError; any other exception goes
							// through ShowException.
							if (exc is IntentionalException) {
								Common.ShowError(exc.Message, true);
							}
							else {
								Common.ShowException(exc, "creating layouts", null);
							}
							result.Success = false;
							result.AddMessage(MessageType.Error, "Failed to complete the command - " + exc.Message, 0);
						}
						
					}
					// Pass one spans 10 to 30 percent. With integer division, three drawings
					// report 16, 23 and 30.
					ShowProgress(10 + (20 * (drawingIndex + 1) / totalDrawings));
				}
				result.PostTime("3 - 1");
				if (isXRelativePathTemporarySetting) {
					TaskDialog.HideableDialogSettingsDictionary.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
				}
				if (result.Success) {
					// Runs only when every drawing was saved. It creates or updates each sheet and
					// fills SheetSetId, SheetInfo and the previous/next links that the matchline
					// fields use in pass two.
					UpdateLayoutsInSheetSetAndGetIds(layoutReferences, existingLayoutNames);
					result.AddMessage(MessageType.Information, "Sheet set updated.", 0);
					result.PostTime("3 - 2");
					// Pass two; as in pass one, each remaining drawing is skipped once a failure
					// has occurred.
					for (int drawingIndex = 0; drawingIndex < totalDrawings; drawingIndex++) {
						result.PostTime("Each drawing 2");
						if (result.Success) {
							result.PostTime("3 - 3");
							var drawingPath = drawingsPaths[drawingIndex];
							var layoutReferencesForDwg = layoutReferences.Where(lr => string.Equals(lr.DrawingPath, drawingPath)).ToList();
							DocumentData documentData = null;
							try {
								// First throws when no DocumentData has this path, and the catch
								// below turns that into a failed result.
								documentData = documents.First(d => string.Equals(d.FilePath, drawingPath));
								var doc = documentData.Document;
								// The drawing is made current because LayoutManager.Current, used
								// below to switch and delete layouts, acts on the current
								// document.
								Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = doc;
								var db = doc.Database;
								using (doc.LockDocument()) {
									if (result.Success) {
										using (Transaction transaction = db.TransactionManager.StartTransaction()) {
											result.PostTime("3 - 3 a");
											// Applied to the full reference list, so only the
											// first and last sheets of the whole run can lose a
											// matchline. Each drawing repeats the call and sets
											// the same values again.
											ApplyMatchlineSettings(layoutReferences);
											foreach (var l in layoutReferencesForDwg) {
												LayoutManager.Current.CurrentLayout = l.Name;
												result.AddMessage(MessageType.Information, string.Format("Creating viewports in layout {0}:", l.UpdatedName), 1);
												var viewshapePolylines = l.GetViewshapePolylines(
													documentData.LayoutCreateableViewshapePolylines,
													documentData.ProfileViewshapePolylines,
													createLayoutsSettings
												);
												// Builds or reuses this layout's viewports, clip
												// polylines, matchlines and north arrow inside this
												// drawing's transaction.
												UpdateLayout(transaction, documentData, l, viewshapePolylines, l.SheetSetId, result);
											}
											// Model becomes current before any layout is deleted.
											// The deleted names are the source drawing's layouts,
											// so each output drawing keeps only its new sheets.
											LayoutManager.Current.CurrentLayout = "Model";

											foreach (var layoutName in layoutsToIgnore) {
												LayoutManager.Current.DeleteLayout(layoutName);
											}
											transaction.Commit();
										}
									}
									// CloseInput again before CloseAndSave writes the file.
									db.CloseInput(true);
								}
								result.PostTime("3 - 3 b");
								// Saves under drawingPath and closes. Removing the entry from
								// documents keeps this drawing out of the discard loop if a later
								// drawing fails.
								doc.CloseAndSave(drawingPath);
								documents.Remove(documentData);
								result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved and closed.", drawingPath), 0);
							}
							catch (System.Exception exc) {
								if (exc is IntentionalException) {
									Common.ShowError(exc.Message, true);
								}
								else {
									Common.ShowException(exc, "updating layouts", null);
								}
								result.Success = false;
								result.AddMessage(MessageType.Error, "Failed to complete the command - " + exc.Message, 0);
							}
						}
						// Pass two spans 30 to 90 percent; three drawings report 50, 70 and 90.
						ShowProgress(30 + (60 * (drawingIndex + 1) / totalDrawings));
						result.PostTime("3 - 3 c");
					}
					if (result.Success) {
						// Opening the sheet set is queued as command input, so it runs after this
						// method has returned.
						DisplaySheetSet(GeneralSettings.SheetSetFile);
						result.AddMessage(MessageType.Success, "Sheet set loaded.", 0);
						result.AddMessage(MessageType.Success, "Command completed successfully.", 0);
					}
					else {
						// Drawings that were saved were removed from the list, so only the
						// unfinished ones are discarded here.
						foreach (var documentData in documents) {
							documentData.Document.CloseAndDiscard();
						}
					}
				}	
				else {
					// On failure in the first pass, every drawing still open is closed without
					// saving.
					foreach (var documentData in documents) {
						documentData.Document.CloseAndDiscard();
					}
				}
			}
			ShowProgress(100);
			return result;
		}

		/// <summary>
		/// Deletes the layout named by each reference's UpdatedName from the current layout
		/// manager, then saves Document's database. A null list does nothing and skips the save.
		/// Missing layouts and delete errors are ignored by DeleteLayoutIfExists.
		/// </summary>
		internal void DeleteLayoutsIfExists(List<LayoutReference> layoutReferences)
		{
			if (layoutReferences != null) {
				foreach (var lr in layoutReferences) {
					DeleteLayoutIfExists(lr.UpdatedName);
				}
				Document.Database.Save();
			}
		}

		/// <summary>
		/// Runs the same two passes as CreateLayouts, but inside the open Document. Every drawing
		/// path is the document's own name, sheets are registered in the temporary sheet set at
		/// tempDSTFilePath, and each pass ends with a SaveAs over the current file. The source
		/// layouts are kept and the document stays open. After a successful run the new sheets are
		/// removed from the temporary sheet set, and the created references are handed back through
		/// layoutReferences, the same type that DeleteLayoutsIfExists takes.
		/// </summary>
		internal ProcessResult CreateLayoutsInCurrentDrawing(List<SheetGeneratorPolyline> selectedViewshapes, string tempDSTFilePath, out List<LayoutReference> layoutReferences)
		{
			ShowProgress(1);
			if (this.Update) {
				throw new InvalidOperationException("The specified settings are intended for an update.");
			}

			// Sheet numbering, sheet ids and neighbour links for this run all come from the
			// temporary sheet set.
			GeneralSettings.SheetSetFileToUse = tempDSTFilePath;

			selectedViewshapes = selectedViewshapes.OrderBy(v => v.StartStation.Station).ToList();
			var createLayoutsSettings = this.LayoutSettings as CreateLayoutsSettings;
			// With isCurrentDwg set, each path is Document.Name and the sheet set is not asked for
			// a storage location.
			var drawingsPaths = GetDrawingPaths(selectedViewshapes, createLayoutsSettings, true);
			int totalDrawings = drawingsPaths.Count;
			layoutReferences = GetLayoutReferences(selectedViewshapes, createLayoutsSettings, drawingsPaths, totalDrawings);

			List<AutoCADLayout> layouts = GetLayouts(Document.Database, GeneralSettings.PlanPrintAreaBlockName, GeneralSettings.ProfilePrintAreaBlockName);
			List<string> existingLayoutNames = layouts.Select(l => l.Name).ToList();
			List<string> layoutsToIgnore = new List<string>(existingLayoutNames);

			UpdateLayoutNumbersFromSheetSet(layoutReferences, existingLayoutNames);

			ProcessResult result = new ProcessResult((drawingsPaths != null), null);

			ShowProgress(10);

			if (result.Success) {
				bool isXRelativePathTemporarySetting = false;
				if (!TaskDialog.HideableDialogSettingsDictionary.ContainsKey(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave)) {
					HideableDialogSettings hds = new HideableDialogSettings {
						Result = (int)AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon
					};
					TaskDialog.HideableDialogSettingsDictionary.Add(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave, hds);
					isXRelativePathTemporarySetting = true;
				}
				result.PostTime("Start");
				List<DocumentData> documents = new List<DocumentData>();
				for (int drawingIndex = 0; drawingIndex < totalDrawings; drawingIndex++) {
					result.PostTime("Each drawing 1");
					if (result.Success) {
						var drawingPath = drawingsPaths[drawingIndex];
						try {
							// Works on the active Document itself rather than a copy, so the new
							// layouts are added to the drawing the user has open.
							var alignment = SheetGenerator.GetAlignment(Document.Database, createLayoutsSettings.AlignmentName);
							DocumentData data = GetRequiredModelObjectsForLayouts(Document, drawingPath, alignment);
							documents.Add(data);

							result.AddMessage(MessageType.Information, string.Format("Creating drawing '{0}':", drawingPath), 0);
							result.PostTime("1 - 1");
							List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing = new List<SheetGeneratorPolyline>();
							Database db = Document.Database;
								using (Document.LockDocument()) {
									#region If the north arrow block isn't available, get it from the defaults file
									if (!string.IsNullOrWhiteSpace(createLayoutsSettings.NorthArrowBlockName) && SheetGenerator.GetBlockDefinition(data.BlockDefinitions, createLayoutsSettings.NorthArrowBlockName) == null) {
										LoadNorthArrowBlockDefinition(createLayoutsSettings.NorthArrowBlockName, db);
										data.BlockDefinitions = SheetGenerator.GetBlockDefinitions(db, ObjectHostStatus.All);
									}
									#endregion
									using (Transaction transaction = db.TransactionManager.StartTransaction()) {
										result.PostTime("1 - 2");
										foreach (var layoutReference in layoutReferences.Where(lr => string.Equals(lr.DrawingPath, drawingPath))) {
											result.PostTime("1 - 2 a");
											LayoutManager.Current.LayoutCopied += LayoutManagerCopiedEvent;
											int copyAttempts = 0;
											do {
												IsLayoutCopyInProgress = true;
												try {
													LayoutManager.Current.CopyLayout(createLayoutsSettings.LayoutName, layoutReference.UpdatedName);
												}
												catch (Exception) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
												catch (System.AccessViolationException) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
												catch (System.Exception) {
													DeleteLayoutIfExists(layoutReference.UpdatedName);
													if (++copyAttempts > 1) {
														LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
														throw;
													}
												}
											} while (IsLayoutCopyInProgress);
											LayoutManager.Current.LayoutCopied -= LayoutManagerCopiedEvent;
											using (Layout layout = LayoutManager.Current.GetLayoutId(layoutReference.UpdatedName).GetObject(OpenMode.ForWrite) as Layout) {
												layout.TabOrder = (int)LayoutManager.Current.LayoutCount;
												result.AddMessage(MessageType.Information, string.Format("Created layout '{0}.'", layoutReference.UpdatedName), 1);
												requiredViewshapesInThisDrawing.AddRange(layoutReference.GetViewshapePolylines(data.LayoutCreateableViewshapePolylines, data.ProfileViewshapePolylines, createLayoutsSettings));
												result.PostTime("1 - 2 b");
											}
										}
										#region Store GeneralSettings in the drawing
										SheetGenerator.StoreGeneralSettingsInDrawing(db, this.GeneralSettings);
										#endregion
										transaction.Commit();
									}
									result.PostTime("2 - 1");
									result.PostTime("2 - 2");
									db.CloseInput(true);
									// SaveAs with the backup flag set and the newest DWG format
									// writes the current drawing to drawingPath, which here is its
									// own file name.
									Document.Database.SaveAs(drawingPath, true, DwgVersion.Newest, Document.Database.SecurityParameters);
									result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved.", drawingPath), 0);
								}
						}
						catch (System.Exception exc) {
							if (exc is IntentionalException) {
								Common.ShowError(exc.Message, true);
							}
							else {
								Common.ShowException(exc, "creating layouts", null);
							}
							result.Success = false;
							result.AddMessage(MessageType.Error, "Failed to complete the command - " + exc.Message, 0);
						}

					}
					ShowProgress(10 + (20 * (drawingIndex + 1) / totalDrawings));
				}
				result.PostTime("3 - 1");
				if (isXRelativePathTemporarySetting) {
					TaskDialog.HideableDialogSettingsDictionary.Remove(AcadTaskDialogs.AcadUpdateXRefRelativePathOnSave);
				}
				if (result.Success) {
					UpdateLayoutsInSheetSetAndGetIds(layoutReferences, existingLayoutNames);
					result.AddMessage(MessageType.Information, "Sheet set updated.", 0);
					result.PostTime("3 - 2");
					for (int drawingIndex = 0; drawingIndex < totalDrawings; drawingIndex++) {
						result.PostTime("Each drawing 2");
						if (result.Success) {
							result.PostTime("3 - 3");
							var drawingPath = drawingsPaths[drawingIndex];
							var layoutReferencesForDwg = layoutReferences.Where(lr => string.Equals(lr.DrawingPath, drawingPath)).ToList();
							DocumentData documentData = null;
							try {
								documentData = documents.First(d => string.Equals(d.FilePath, drawingPath));
								var doc = documentData.Document;
								Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument = doc;
								var db = doc.Database;
								using (doc.LockDocument()) {
									if (result.Success) {
										using (Transaction transaction = db.TransactionManager.StartTransaction()) {
											result.PostTime("3 - 3 a");
											// Unlike CreateLayouts, only this drawing's references
											// have their first and last matchlines hidden.
											ApplyMatchlineSettings(layoutReferencesForDwg);
											foreach (var l in layoutReferencesForDwg) {
												LayoutManager.Current.CurrentLayout = l.Name;
												result.AddMessage(MessageType.Information, string.Format("Creating viewports in layout {0}:", l.UpdatedName), 1);
												var viewshapePolylines = l.GetViewshapePolylines(
													documentData.LayoutCreateableViewshapePolylines,
													documentData.ProfileViewshapePolylines,
													createLayoutsSettings
												);
												UpdateLayout(transaction, documentData, l, viewshapePolylines, l.SheetSetId, result);
											}
											LayoutManager.Current.CurrentLayout = "Model";
											transaction.Commit();
										}
									}
									db.CloseInput(true);
								}
								result.PostTime("3 - 3 b");
								// The drawing is saved but not closed, because it is the user's
								// open document.
								Document.Database.SaveAs(drawingPath, true, DwgVersion.Newest, Document.Database.SecurityParameters);
								documents.Remove(documentData);
								result.AddMessage(MessageType.Information, string.Format("Drawing '{0}' saved and closed.", drawingPath), 0);
							}
							catch (System.Exception exc) {
								if (exc is IntentionalException) {
									Common.ShowError(exc.Message, true);
								}
								else {
									Common.ShowException(exc, "updating layouts", null);
								}
								result.Success = false;
								result.AddMessage(MessageType.Error, "Failed to complete the command - " + exc.Message, 0);
							}
						}
						ShowProgress(30 + (60 * (drawingIndex + 1) / totalDrawings));
						result.PostTime("3 - 3 c");
					}
					if (result.Success) {
						// Removes this run's sheets from the temporary sheet set again once every
						// layout has been built.
						DeleteSheetSet(layoutReferences);
					}
				}
			}
			ShowProgress(100);
			return result;
		}
		
		/// <summary>
		/// Swallows any error from the check or the delete, so the retry loop and its catch blocks
		/// are not interrupted by a second exception.
		/// </summary>
		private void DeleteLayoutIfExists(string layoutName)
		{
			try {
				if (LayoutManager.Current.LayoutExists(layoutName)) {
					LayoutManager.Current.DeleteLayout(layoutName);
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Closes the given document without saving, so the copy is made from the file on disk and
		/// any unsaved edits are lost. An existing copy is deleted first, and a delete failure is
		/// rethrown as a plain System.Exception with the same message. The copy is retried every
		/// 500 ms until the file exists. The source is then reopened for writing and stored as
		/// Document, replacing the closed object.
		/// </summary>
		private void CreateDuplicateDrawing(Document document)
		{
			string path = document.Name;
			document.Database.CloseInput(true);
			document.CloseAndDiscard();
			bool changed = false;
			// Assumes a four-character extension: 'Road.dwg' gives 'Road - SheetGenerator
			// Copy.dwg' beside the source.
			var newPath = path.Substring(0, path.Length - 4) + " - SheetGenerator Copy.dwg";
			#region dst handling
			try {
				if (File.Exists(newPath)) {
					File.Delete(newPath);
				}
			}
			catch (System.Exception exc) {
				throw new System.Exception(exc.Message);
			}
			#endregion
			// File.Copy overwrites, and the loop ends as soon as the target file can be seen.
			while (!changed) {

				File.Copy(path, newPath, true);

				if (File.Exists(newPath)) {
					changed = true;
				}
				else {
					Thread.Sleep(500);
				}
			}

			document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(path, false);
			this.Document = document;
		}

        /// <summary>
        /// Ends the loop around CopyLayout once a copy has completed.
        /// </summary>
        private void LayoutManagerCopiedEvent(object sender, Autodesk.AutoCAD.DatabaseServices.LayoutCopiedEventArgs e)
        {
            IsLayoutCopyInProgress = false;
        }

        /// <summary>
        /// With CreateFirstMatchlineBlock off, the first reference's previous sheet becomes an
        /// invisible AdjacentSheetInfo, which ShouldCreateMatchline reads as 'do not draw'; the
        /// last reference and CreateLastMatchlineBlock work the same way. This must run after
        /// UpdateLayoutsInSheetSetAndGetIds, which resets PreviousSheetInfo and NextSheetInfo on
        /// the references it matches. An empty list is left alone, and a single reference can lose
        /// both ends.
        /// </summary>
        private void ApplyMatchlineSettings(List<LayoutReference> layoutReferences)
		{
			if (!GeneralSettings.CreateFirstMatchlineBlock) {
				var lr = layoutReferences.FirstOrDefault();
				if (lr != null) {
					lr.PreviousSheetInfo = new AdjacentSheetInfo(null, null, null) {
						IsVisible = false
					};
				}
			}
			if (!GeneralSettings.CreateLastMatchlineBlock) {
				var lr = layoutReferences.LastOrDefault();
				if (lr != null) {
					lr.NextSheetInfo = new AdjacentSheetInfo(null, null, null) {
						IsVisible = false
					};
				}
			}
		}

		/// <summary>
		/// For each reference belonging to another drawing, takes its profile viewshapes that this
		/// drawing's own layouts do not use. It erases the linked profile view, then window-selects
		/// inside a polygon from the viewshape's print area block and erases what it finds, except
		/// profile view parts. Plan viewshapes and null entries are left alone. All erasures share
		/// one transaction, which is committed at the end.
		/// </summary>
		private void CleanUpModel(Document duplicatedDocument, DocumentData duplicatedDocumentData, List<SheetGeneratorPolyline> requiredViewshapesInThisDrawing, IEnumerable<LayoutReference> layoutReferencesToDelete)
		{
			using (Transaction tr = duplicatedDocument.TransactionManager.StartTransaction()) {
				foreach (LayoutReference layoutRef in layoutReferencesToDelete) {
					foreach (SheetGeneratorPolyline viewshapePolyline in layoutRef.GetViewshapePolylines(duplicatedDocumentData.LayoutCreateableViewshapePolylines, duplicatedDocumentData.ProfileViewshapePolylines, this.LayoutSettings).Where(vp => vp != null && vp.Type == SheetGeneratorEntityType.ProfileViewshape && !requiredViewshapesInThisDrawing.Contains(vp))) {
						List<Point2d> polygon = null;
						using (BlockReference blockReference = tr.GetObject(viewshapePolyline.RelatedEntityId, OpenMode.ForWrite) as BlockReference) {
							SheetGeneratorBlockReference sgbr = new SheetGeneratorBlockReference(new DatabaseInfo(this.Document.Database), blockReference, duplicatedDocumentData.BlockDefinitions);
							polygon = sgbr.GetPolygon(1.1);
						}
						#region Remove the profileview
						SheetGenerator.EraseEntityIfExists(duplicatedDocument.Database.CurrentSpaceId, tr, viewshapePolyline.ProfileViewId); 
						#endregion
						#region Window select the polygon, erasing any objects found
						if (polygon != null) {
							Point3dCollection polygon3D = new Point3dCollection();
							polygon.ForEach(p2D => polygon3D.Add(p2D.ToPoint3d()));
							// The selection runs through the duplicated document's editor, on the
							// polygon lifted to 3D; nothing is erased unless the status is OK.
							PromptSelectionResult psr = duplicatedDocument.Editor.SelectWindowPolygon(polygon3D);
							if (psr.Status == PromptStatus.OK) {
								foreach (SelectedObject selectedObject in psr.Value) {
									// the ProfileView can potentially contain others components of the profile view, which we don't want to erase
									if (!selectedObject.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(ProfileViewPart)))) {
										SheetGenerator.EraseEntityIfExists(duplicatedDocument.Database.CurrentSpaceId, tr, selectedObject.ObjectId);
									}
								}
							}
						}
						#endregion
					}
				}
				tr.Commit();
			}
		}
		
		/// <summary>
		/// Cuts the sorted viewshapes into layouts of NumberOfSameTypeViewportsPerLayout and
		/// drawings of NumberOfLayoutsPerDrawing layouts. For 7 viewshapes, 2 per layout and 3
		/// layouts per drawing, drawing 0 gets layouts starting at indexes 0, 2 and 4, and drawing
		/// 1 gets index 6, numbered 1 to 4 across the drawings. Each reference gets its drawing
		/// path, an empty name, the running number and station strings for the layout's distance
		/// range. An unknown alignment returns an empty list.
		/// </summary>
		private List<LayoutReference> GetLayoutReferences(List<SheetGeneratorPolyline> selectedViewshapes, CreateLayoutsSettings settings, List<string> drawingPaths, int numberOfDrawings)
		{
			List<LayoutReference> layoutReferences = new List<LayoutReference>();
			int numberToIncludePerLayout = settings.NumberOfSameTypeViewportsPerLayout;
			var alignment = SheetGenerator.GetAlignment(Document.Database, settings.AlignmentName);
			if (alignment != null) {
				GetRequiredModelObjectsForLayouts(Document, alignment,
					SheetGenerator.GetSheetGeneratorBlockReferences(Document.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, GeneralSettings.ProfilePrintAreaBlockName).ToList(),
					out List<SheetGeneratorPolyline> unused2, out List<SheetGeneratorPolyline> unused);
				int autoNumber = 0;
				for (int drawingIndex = 0; drawingIndex < numberOfDrawings; drawingIndex++) {
					// Each step is one layout. The range covers this drawing's slice and stops at
					// the end of the list, so the last layout can hold fewer viewshapes than the
					// setting.
					for (int viewshapeIndex = drawingIndex * settings.NumberOfLayoutsPerDrawing * numberToIncludePerLayout; viewshapeIndex < Math.Min(selectedViewshapes.Count, (drawingIndex + 1) * settings.NumberOfLayoutsPerDrawing * numberToIncludePerLayout); viewshapeIndex += numberToIncludePerLayout) {
						++autoNumber;
						#region Determine alignment distance ranges and display strings
						GetLayoutViewshapePolylineRanges(
							selectedViewshapes, viewshapeIndex,
							out ClosedRange primaryDistanceRange, out string primaryRangeDisplay,
							out ClosedRange secondaryDistanceRange, out string secondaryRangeDisplay
						);
						#endregion
						var layoutDistanceRange = GetLayoutAlignmentDistanceRange(primaryDistanceRange, secondaryDistanceRange, settings);
						// Station strings include station equations. The display strings come from
						// the first viewshape and, in PlanAndPlan or ProfileAndProfile mode, the
						// second.
						layoutReferences.Add(new LayoutReference(drawingPaths[drawingIndex], string.Empty, autoNumber.ToString(), alignment.Name, alignment.GetStationStringWithEquationsAtDistance(layoutDistanceRange.Min), alignment.GetStationStringWithEquationsAtDistance(layoutDistanceRange.Max), primaryRangeDisplay, secondaryRangeDisplay));
					}
				}
			}
			return layoutReferences;
		}

		/// <summary>
		/// Rebuilds references from existing layouts. Each layout's viewshapes give its distance
		/// range, and the reference keeps the layout's name and range displays, the current
		/// document's name as its path, and an empty number for UpdateLayoutNumbersFromSheetSet to
		/// fill. First() needs at least one viewshape; an empty list throws
		/// InvalidOperationException, which UpdateLayouts reports as a failure.
		/// </summary>
		private List<LayoutReference> GetLayoutReferences(List<AutoCADLayoutBase> layouts, List<SheetGeneratorPolyline> layoutCreateableViewshapePolylines, List<SheetGeneratorPolyline> profileViewshapePolylines, Civil3DAlignment civil3DAlignment)
		{
			List<LayoutReference> layoutReferences = new List<LayoutReference>();
			foreach (AutoCADLayoutBase layout in layouts) {
				var viewshapes = layout.GetViewshapePolylines(layoutCreateableViewshapePolylines, profileViewshapePolylines, this.LayoutSettings);
				var layoutDistanceRange = GetLayoutAlignmentDistanceRange(
					viewshapes.First().AlignmentDistanceRange,
					(viewshapes.Count > 1) && viewshapes[1] != null ? viewshapes[1].AlignmentDistanceRange : new ClosedRange(),
					this.LayoutSettings
				);
				LayoutReference layoutReference = new LayoutReference(Document.Name, layout.Name, string.Empty, civil3DAlignment.Name, civil3DAlignment.GetStationStringWithEquationsAtDistance(layoutDistanceRange.Min), civil3DAlignment.GetStationStringWithEquationsAtDistance(layoutDistanceRange.Max), layout.PrimaryStationRangeDisplay, layout.SecondStationRangeDisplay);
				layoutReferences.Add(layoutReference);
			}
			return layoutReferences;
		}

		/// <summary>
		/// When none of PlanOnly, ProfileOnly and PlanAndProfile is set and the second range is
		/// valid, the result spans both ranges: 0–100 and 100–250 give 0–250. Otherwise the primary
		/// range is returned unchanged.
		/// </summary>
		private static ClosedRange GetLayoutAlignmentDistanceRange(ClosedRange primaryDistanceRange, ClosedRange secondaryDistanceRange, LayoutsSettings settings)
		{
			if (settings.PlanOnly || settings.ProfileOnly || settings.PlanAndProfile || !secondaryDistanceRange.IsValid) {
				return primaryDistanceRange;
			}
			else {
				return new ClosedRange(Math.Min(primaryDistanceRange.Min, secondaryDistanceRange.Min), Math.Max(primaryDistanceRange.Max, secondaryDistanceRange.Max));
			}
		}

		/// <summary>
		/// The primary range and display come from the viewshape at viewshapeIndex. In PlanAndPlan
		/// or ProfileAndProfile mode the next viewshape, if there is one, supplies the secondary
		/// pair; otherwise the secondary pair stays a new ClosedRange and an empty string.
		/// </summary>
		private void GetLayoutViewshapePolylineRanges(List<SheetGeneratorPolyline> selectedViewshapes, int viewshapeIndex, out ClosedRange primaryAlignmentDistanceRange, out string primaryRangeDisplay, out ClosedRange secondaryAlignmentDistanceRange, out string secondaryRangeDisplay)
		{
			primaryAlignmentDistanceRange = selectedViewshapes[viewshapeIndex].AlignmentDistanceRange;
			primaryRangeDisplay = selectedViewshapes[viewshapeIndex].RangeDisplayString;
			secondaryAlignmentDistanceRange = new ClosedRange();
			secondaryRangeDisplay = string.Empty;
			if (this.LayoutSettings.ProfileAndProfile || this.LayoutSettings.PlanAndPlan) {
				if (viewshapeIndex + 1 < selectedViewshapes.Count) {
					secondaryAlignmentDistanceRange = selectedViewshapes[viewshapeIndex + 1].AlignmentDistanceRange;
					secondaryRangeDisplay = selectedViewshapes[viewshapeIndex + 1].RangeDisplayString;
				}
			}
		}

		/// <summary>
		/// Loads the two viewshape lists used to pair layouts with model objects: the viewshapes
		/// layouts can be created from, and the profile viewshapes resolved against the alignment
		/// and the candidate profile print area blocks.
		/// </summary>
		private void GetRequiredModelObjectsForLayouts(Document document, Civil3DAlignment civil3DAlignment, List<SheetGeneratorBlockReference> profilePrintAreaBlockReferenceCandidates, out List<SheetGeneratorPolyline> layoutCreateableViewshapePolylines, out List<SheetGeneratorPolyline> profileViewshapePolylines)
		{
			layoutCreateableViewshapePolylines = SheetGenerator.GetLayoutCreateableViewshapePolylines(document.Database, this.GeneralSettings, this.LayoutSettings);
			profileViewshapePolylines = SheetGenerator.GetProfileViewshapePolylines(document.Database, this.GeneralSettings, this.LayoutSettings, civil3DAlignment, profilePrintAreaBlockReferenceCandidates).ToList();
		}
		
		/// <summary>
		/// Gathers in one place everything UpdateLayout reads from a drawing, all taken from
		/// document.Database, and pairs it with the path the drawing is saved under.
		/// </summary>
		private DocumentData GetRequiredModelObjectsForLayouts(Document document, string filePath, Civil3DAlignment civil3DAlignment)
		{
			DocumentData documentData = new DocumentData(document, filePath, civil3DAlignment) {
				ProfileViews = SheetGenerator.GetProfileViews(document.Database, ObjectHostStatus.All),
				Profiles = SheetGenerator.GetProfiles(document.Database, ObjectHostStatus.All),
				PipeNetworks = SheetGenerator.GetPipeNetworks(document.Database, ObjectHostStatus.All),
				PlanPrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, GeneralSettings.PlanPrintAreaBlockName).ToList(),
				ProfilePrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(document.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, GeneralSettings.ProfilePrintAreaBlockName).ToList(),
				BlockDefinitions = SheetGenerator.GetBlockDefinitions(document.Database, ObjectHostStatus.All)
			};
			// The out arguments write straight into the DocumentData fields.
			GetRequiredModelObjectsForLayouts(document, civil3DAlignment, documentData.ProfilePrintAreaBlocks, out documentData.LayoutCreateableViewshapePolylines, out documentData.ProfileViewshapePolylines);
			return documentData;
		}

		/// <summary>
		/// Wraps the private check and shows an error message when it fails and showMessages is
		/// true.
		/// </summary>
		internal static bool CheckLayoutBlocks(Document document, GeneralSettings generalSettings, LayoutsSettings settings, IEnumerable<string> layouts, bool showMessages = true)
		{
			bool layoutsValid = CheckLayoutBlocks(document, generalSettings, settings, layouts);
			if (!layoutsValid & showMessages) {
				Common.ShowError("The required block reference(s) were not found in the selected layout(s).", true);
			}
			return layoutsValid;
		}
		
		/// <summary>
		/// Checks each named layout for the print area blocks its mode needs: PlanAndProfile at
		/// least one of each, PlanOnly or ProfileOnly at least one of its kind, and PlanAndPlan or
		/// ProfileAndProfile at least two. The loop stops at the first layout that fails. An empty
		/// name list returns true.
		/// </summary>
		private static bool CheckLayoutBlocks(Document document, GeneralSettings generalSettings, LayoutsSettings settings, IEnumerable<string> layoutNames)
		{
			bool layoutsValid = true;
			using (document.LockDocument()) {
				using (Transaction transaction = document.TransactionManager.StartTransaction()) {
					foreach (string layoutName in layoutNames) {
						ObjectId layoutId = GetLayoutId(document.Database, layoutName);
						using (Layout layout = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout) {
							using (BlockTableRecord layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord) {
								int numPlanBlocks = GetLayoutExistingBlockReferences(transaction, layoutBlockTableRecord, SheetGenerator.GetLocalName(generalSettings.PlanPrintAreaBlockName)).Count;
								int numProfileBlocks = GetLayoutExistingBlockReferences(transaction, layoutBlockTableRecord, SheetGenerator.GetLocalName(generalSettings.ProfilePrintAreaBlockName)).Count;
								layoutsValid = (settings.PlanAndProfile && numPlanBlocks > 0 && numProfileBlocks > 0) ||
								(settings.PlanOnly && numPlanBlocks > 0) ||
								(settings.ProfileOnly && numProfileBlocks > 0) ||
								(settings.PlanAndPlan && numPlanBlocks > 1) ||
								(settings.ProfileAndProfile && numProfileBlocks > 1);
							}
						}
						if (!layoutsValid) {
							break;
						}
					}
					transaction.Commit();
				}
			}
			return layoutsValid;
		}

		/// <summary>
		/// Fills one layout: it tags the layout with the alignment, switches to it and renames it
		/// to UpdatedName. For each viewshape it then reuses or creates a viewport, aims and clips
		/// it, adds matchlines and, for plan views, a north arrow, and locks it. The list position
		/// chooses the slot: in paired modes the n-th viewshape uses the n-th marker block from the
		/// top, otherwise every viewshape uses the top one. Null entries, or viewshapes without a
		/// print area block, only add a 'nothing found' message, yet still advance the counter.
		/// </summary>
		private void UpdateLayout(Transaction transaction, DocumentData documentData, LayoutReference layoutReference, List<SheetGeneratorPolyline> viewshapePolylines, string sheetSetId, ProcessResult result)
		{
			Database database = documentData.Document.Database;
			var layoutId = GetLayoutId(database, layoutReference.Name);
			#region Find the named layout's object id and access it
			using (Layout layout = transaction.GetObject(layoutId, OpenMode.ForWrite) as Layout) {
				SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.Layout, layout.Id, documentData.Civil3DAlignment.Handle.Value, SheetGeneratorEntityData.NullHandle, SheetGeneratorEntityData.NullHandle);
				if (!layout.TabSelected) {
					#region Switch to the layout if necessary
					LayoutManager.Current.CurrentLayout = layoutReference.Name; 
					#endregion
				}
				#region Rename the layout
				if (!string.Equals(layoutReference.UpdatedName, layoutReference.Name)) {
					LayoutManager.Current.RenameLayout(layoutReference.Name, layoutReference.UpdatedName);
				}
				#endregion

				#region Get the view scale
				double scale;
				// scale goes on to GetOrCreateAnnotationScale, which looks for an annotation scale
				// with the value 1/scale.
				SheetGenerator.TryGetScaleValue(this.GeneralSettings.ViewportScale, out scale);
				#endregion

				List<SheetGeneratorPolyline> existingLayoutViewshapes = SheetGenerator.GetSheetGeneratorLayoutPolylines(database, SheetGeneratorEntityType.LayoutViewshape, ObjectHostStatus.Direct);

				AutoCADBlockDefinition northArrowBlockDefinition = SheetGenerator.GetBlockDefinition(documentData.BlockDefinitions, this.LayoutSettings.NorthArrowBlockName);
				AutoCADBlockDefinition matchlineBlockDefinition = SheetGenerator.GetBlockDefinition(documentData.BlockDefinitions, this.GeneralSettings.MatchlineBlockName);
				using (BlockTableRecord layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForWrite) as BlockTableRecord) {
					// Existing north arrows and matchline blocks are narrowed to those made from
					// the current definitions. With a missing definition the nullable Id is null,
					// which no block record id equals.
					var existingLayoutNorthArrowBlockReferences = SheetGenerator.GetSheetGeneratorLayoutBlockReferences(database, SheetGeneratorEntityType.NorthArrowBlock, ObjectHostStatus.Direct).Where(br => br.BlockTableRecordId.Equals(northArrowBlockDefinition?.Id)).ToList();
					var existingLayoutPlanMatchlineBlocks = SheetGenerator.GetSheetGeneratorLayoutBlockReferences(database, SheetGeneratorEntityType.LayoutPlanMatchlineBlock, ObjectHostStatus.Direct).Where(br => br.BlockTableRecordId.Equals(matchlineBlockDefinition?.Id)).ToList();
					var existingLayoutProfileMatchlineBlocks = SheetGenerator.GetSheetGeneratorLayoutBlockReferences(database, SheetGeneratorEntityType.LayoutProfileMatchlineBlock, ObjectHostStatus.Direct).Where(br => br.BlockTableRecordId.Equals(matchlineBlockDefinition?.Id)).ToList();
					int viewshapeCounter = 0;
					// Remembers the last plan viewshape handled in this layout, so a profile
					// viewshape after it takes its matchline stations from that plan.
					SheetGeneratorPolyline masterPlanViewshapePolyline = null;
					foreach (var viewshapePolyline in viewshapePolylines) {
						#region Added the viewshape
						bool viewshapeAdded = false;
						#endregion
						if (viewshapePolyline != null) {
							bool isPlan = viewshapePolyline.Type == SheetGeneratorEntityType.PlanViewshape;
							#region Get the existing print area block reference
							// The print area block is the model block the viewshape belongs to,
							// found by RelatedEntityId in the plan or profile list depending on
							// the viewshape type.
							SheetGeneratorBlockReference printAreaBlockReference = (isPlan ? documentData.PlanPrintAreaBlocks : documentData.ProfilePrintAreaBlocks).FirstOrDefault(pab => viewshapePolyline.RelatedEntityId.Equals(pab.Id));
							#endregion
							if (printAreaBlockReference != null) {
								using (BlockReference existingBlockReference = transaction.GetObject(printAreaBlockReference.Id, OpenMode.ForRead) as BlockReference) {
									string matchlineLocalName = SheetGenerator.GetLocalName(viewshapePolyline.Type == SheetGeneratorEntityType.PlanViewshape ? this.GeneralSettings.PlanPrintAreaBlockName : this.GeneralSettings.ProfilePrintAreaBlockName);
									// Layout blocks with the print area block's local name mark
									// where viewports go, ordered from the top of the sheet down.
									var layoutExistingViewportBlockReferences = GetLayoutExistingBlockReferences(transaction, layoutBlockTableRecord, matchlineLocalName);
									int index = (this.LayoutSettings.PlanAndPlan || this.LayoutSettings.ProfileAndProfile) ? viewshapeCounter : 0;
									ObjectId viewportId;
									if (index < layoutExistingViewportBlockReferences.Count) {
										using (BlockReference blockReference = transaction.GetObject(layoutExistingViewportBlockReferences[index], OpenMode.ForRead) as BlockReference) {
											// With a marker block, the viewport takes that block's
											// extents. Without one, GetOrCreateViewport keeps a
											// reused viewport's stored geometry or stacks a new
											// viewport.
											viewportId = GetOrCreateViewport(database, transaction, layout, scale, layoutBlockTableRecord, blockReference, viewshapeCounter, viewshapePolylines.Count);
										}
									}
									else {
										viewportId = GetOrCreateViewport(database, transaction, layout, scale, layoutBlockTableRecord, null, viewshapeCounter, viewshapePolylines.Count);
									}
									using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForWrite) as Viewport) {
										// Stores the viewport's links and its paper rectangle with
										// the station range. Later runs read these back to
										// reposition viewports, to find matchlines to erase, to
										// pick the nearest north arrow and in GetLayouts.
										SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.Viewport, viewport.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewshapePolyline.Id);
										SheetGenerator.WriteSheetGeneratorViewportGeometry(transaction, viewportId, viewport.CenterPoint.X - (viewport.Width / 2), viewport.CenterPoint.X + (viewport.Width / 2), viewport.CenterPoint.Y - (viewport.Height / 2), viewport.CenterPoint.Y + (viewport.Height / 2), viewshapePolyline.StartStation.ConvertedStation, viewshapePolyline.EndStation.ConvertedStation);
										#region Set the viewport view settings
										// Must come before clipping and matchlines, which use the
										// viewport's scale and transforms; these depend on the
										// twist, view height and target set here.
										SetViewportViewSettings(viewport, existingBlockReference, printAreaBlockReference.DatabaseInfo.Transform);
										#endregion
										#region Update the viewshape polyline
										UpdateViewportViewshapePolyline(transaction, database, existingLayoutViewshapes, viewport, existingBlockReference, viewshapePolyline, isPlan, layoutBlockTableRecord, printAreaBlockReference.DatabaseInfo.Transform);
										#endregion
										viewport.On = true;
										viewport.UpdateDisplay();
										#region Update the matchline blocks
										AdjacentSheetInfo previousSheet = layoutReference.PreviousSheetInfo;
										AdjacentSheetInfo nextSheet = layoutReference.NextSheetInfo;

										// In paired modes the two viewports of one sheet face each
										// other. The first viewport's end matchline points at this
										// same sheet when a second viewshape exists, and the
										// second viewport's start matchline does too.
										if (this.LayoutSettings.PlanAndPlan || this.LayoutSettings.ProfileAndProfile) {
											if (viewshapeCounter == 0) {
												if (viewshapePolylines[1] != null) {
													nextSheet = layoutReference.SheetInfo;
												}
											}
											else {
												previousSheet = layoutReference.SheetInfo;
											}
										}

										AddOrUpdateMatchlineBlocks(transaction, database, documentData.Civil3DAlignment, documentData.ProfileViews.FirstOrDefault(pv => pv.Handle.Equals(viewshapePolyline.ProfileViewId.Handle)), documentData.Profiles, documentData.PipeNetworks, matchlineBlockDefinition, existingLayoutPlanMatchlineBlocks, existingLayoutProfileMatchlineBlocks, existingBlockReference, viewshapePolyline, masterPlanViewshapePolyline, layoutBlockTableRecord, viewport, previousSheet, nextSheet, sheetSetId);
										#endregion
										#region Update or create the north arrow block
										if (isPlan) {
											// Set after this viewport's matchlines were placed, so
											// only profile viewshapes later in the same layout
											// read it.
											masterPlanViewshapePolyline = viewshapePolyline;
											AddOrUpdateNorthArrowBlockToViewport(transaction, database, existingLayoutNorthArrowBlockReferences, viewshapePolyline, northArrowBlockDefinition, layoutBlockTableRecord, viewport);
										} 
										#endregion
										// Locked once configured; GetOrCreateViewport unlocks it
										// again on the next update.
										viewport.Locked = true;
									}
									#region Note the added viewshape
									viewshapeAdded = true;
									result.AddMessage(MessageType.Information, string.Format("Viewshape added/updated: {0}.", viewshapePolyline.RangeDisplayString), 2);
									#endregion
								}
							}
						}
						#region Report if nothing was added
						// Reported for each entry that produced no viewport.
						if (!viewshapeAdded) {
							result.AddMessage(MessageType.Information, string.Format("Did not find anything to add or update."), 2);
						}
						#endregion
						++viewshapeCounter;
					}
				} 
				#endregion
			}
		}
		
		/// <summary>
		/// Finds block references in a layout whose name equals blockName and returns them ordered
		/// from the highest top edge down. For dynamic blocks the dynamic definition's name after
		/// the last '|' is compared, so 'Site|Frame' matches 'Frame'. References with a null block
		/// record are skipped. Keying the dictionary by id means each reference appears once.
		/// </summary>
		private static List<ObjectId> GetLayoutExistingBlockReferences(Transaction transaction, BlockTableRecord layoutBlockTableRecord, string blockName)
		{
			var blockReferences = new Dictionary<ObjectId, double>();
			foreach (ObjectId id in layoutBlockTableRecord) {
				if (id.ObjectClass.Equals(RXObject.GetClass(typeof(BlockReference)))) {
					using (BlockReference blockReference = transaction.GetObject(id, OpenMode.ForRead) as BlockReference) {
						if (!blockReference.BlockTableRecord.IsNull) {
							string name = blockReference.Name;
							if (blockReference.IsDynamicBlock) {
								using (BlockTableRecord btr = transaction.GetObject(blockReference.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord) {
									name = btr.Name.Split('|').Last();
								}
							}
							if (string.Equals(name, blockName)) {
								blockReferences.Add(id, blockReference.GeometricExtents.MaxPoint.Y);
							}
						}
					}
				}
			}
			// Sorting on the negated top Y puts the highest block first, matching the viewport
			// order in GetOrCreateViewport.
			return blockReferences.OrderBy(kvp => -kvp.Value).Select(kvp => kvp.Key).ToList();
		}
		
		/// <summary>
		/// Returns every viewport entity in the layout block, including ones without entity data;
		/// GetLayouts filters those by reading their data.
		/// </summary>
		private static List<ObjectId> GetLayoutExistingViewports(Transaction transaction, BlockTableRecord layoutBlockTableRecord)
		{
			var viewports = new List<ObjectId>();
			foreach (ObjectId id in layoutBlockTableRecord) {
				if (id.ObjectClass.Equals(RXObject.GetClass(typeof(Viewport)))) {
					viewports.Add(id);
				}
			}
			return viewports;
		}
		
		private static void AddViewportPrintAreaPolyline(Transaction transaction, Database database, Viewport viewport, BlockReference printAreaBlockReference, SheetGeneratorPolyline viewshapePolyline, Matrix3d ownerDatabaseTransform, BlockTableRecord layoutBlockTableRecord)
		{
			Matrix3d printAreaInsertTransform = printAreaBlockReference.BlockTransform.PreMultiplyBy(ownerDatabaseTransform);
			using (BlockReference br = printAreaBlockReference.Clone() as BlockReference) {
				br.TransformBy(br.BlockTransform.Inverse());
				double printAreaInsertScale = printAreaInsertTransform.GetScale();
				Point2d printAreaBlockSize = SheetGenerator.GetBlockReferenceExtents(br).MultiplyBy(printAreaInsertScale * viewport.CustomScale);
				using (Polyline printAreaPolyline = new Polyline()) {
					Point3d centerPoint = viewport.CenterPoint.Subtract(Vector3d.XAxis.MultiplyBy(printAreaBlockSize.X / 2));
					Point2d bottomLeft = centerPoint.Subtract(Vector3d.YAxis.MultiplyBy(printAreaBlockSize.Y / 2)).ToPoint2d();
					printAreaPolyline.AddVertexAt(0, bottomLeft, 0.0, 0.0, 0.0);
					printAreaPolyline.AddVertexAt(1, bottomLeft.Add(Vector2d.YAxis.MultiplyBy(printAreaBlockSize.Y)), 0.0, 0.0, 0.0);
					printAreaPolyline.AddVertexAt(2, bottomLeft.Add(Vector2d.YAxis.MultiplyBy(printAreaBlockSize.Y)).Add(Vector2d.XAxis.MultiplyBy(printAreaBlockSize.X)), 0.0, 0.0, 0.0);
					printAreaPolyline.AddVertexAt(3, bottomLeft.Add(Vector2d.XAxis.MultiplyBy(printAreaBlockSize.X)), 0.0, 0.0, 0.0);

					printAreaPolyline.TransformBy(Matrix3d.Scaling(PaperSpacePrintAreaBlockScale, viewport.CenterPoint));

					printAreaPolyline.Closed = true;
					layoutBlockTableRecord.AppendEntity(printAreaPolyline);
					transaction.AddNewlyCreatedDBObject(printAreaPolyline, true);
					#region Write the extended entity data
					SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.LayoutPrintAreaPolyline, printAreaPolyline.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewport.Id); 
					#endregion
				}
			}
		}

		/// <summary>
		/// Updates the existing north arrow nearest to this viewport, or inserts a new one at the
		/// viewport's lower-left extents corner. In both cases its rotation is set to the viewport
		/// twist and it is tagged with the viewport. Only a new block is moved into the top-left
		/// position; an existing one keeps its place. Nothing happens without a north arrow
		/// definition.
		/// </summary>
		private static void AddOrUpdateNorthArrowBlockToViewport(Transaction transaction, Database database, List<SheetGeneratorBlockReference> existingNorthArrowBlockReferences, SheetGeneratorPolyline viewshapePolyline, AutoCADBlockDefinition northArrowBlockDefinition, BlockTableRecord layoutBlockTableRecord, Viewport viewport)
		{
			if (northArrowBlockDefinition != null) {
				SheetGeneratorBlockReference northArrowBlockReference = existingNorthArrowBlockReferences.OrderBy(r => DistanceBetween(transaction, viewport, r)).FirstOrDefault();
				bool update = northArrowBlockReference != null;
				// An existing arrow is opened for write through the transaction; otherwise a new
				// reference is created and added below.
				BlockReference northArrowBlock = update ? transaction.GetObject(northArrowBlockReference.Id, OpenMode.ForWrite) as BlockReference : new BlockReference(viewport.GeometricExtents.MinPoint, northArrowBlockDefinition.Id);
				try {
					SetNorthArrowBlockReferenceGeometry(northArrowBlock, viewport,
						// reset position only on insert, not on update
						!update
					);
					if (update == false) {
						layoutBlockTableRecord.AppendEntity(northArrowBlock);
						transaction.AddNewlyCreatedDBObject(northArrowBlock, true);
					}
					SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.NorthArrowBlock, northArrowBlock.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewport.Id);
				}
				finally {
					// Disposes the managed wrapper once the block has been opened or added through
					// the transaction.
					if (northArrowBlock != null) { northArrowBlock.Dispose(); }
				}
			}
		}
		
		/// <summary>
		/// Straight-line distance between the centre of the viewport's stored geometry rectangle
		/// and the centre of the block's extents; it only decides which north arrow is nearest.
		/// </summary>
		private static double DistanceBetween(Transaction tr, Viewport viewport, SheetGeneratorBlockReference reference)
		{
			var geometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewport.Id, viewport.Database, tr);
			double viewportMinPositionX = (geometry.MaxX + geometry.MinX) / 2;
			double viewportMinPositionY = (geometry.MaxY + geometry.MinY) / 2;
			double blockCenterPositionX = (reference.MaxPoint.X + reference.MinPoint.X) / 2;
			double blockCenterPositionY = (reference.MaxPoint.Y + reference.MinPoint.Y) / 2;
			var blockCenterPosition = new Point2d(blockCenterPositionX, blockCenterPositionY);
			var viewportMinPosition = new Point2d(viewportMinPositionX, viewportMinPositionY);
			return viewportMinPosition.GetDistanceTo(blockCenterPosition);
		}
		
		/// <summary>
		/// With matchlines enabled, first erases the matchline blocks of this layout whose
		/// insertion point lies in the viewport's stored rectangle, then places two new ones at the
		/// start and end of the viewshape. Plan matchlines sit on the alignment, mapped from world
		/// to paper through the viewport. Profile matchlines also need CreateProfileMatchlineBlocks
		/// and sit inside the profile graph. Each end takes previousSheet or nextSheet for its
		/// visibility and sheet fields.
		/// </summary>
		private void AddOrUpdateMatchlineBlocks(Transaction transaction, Database database, Civil3DAlignment civil3DAlignment, SheetGeneratorBaseDBObject profileViewObject, List<NamedDBObject> profiles, List<NamedDBObject> pipeNetworks, AutoCADBlockDefinition matchlineBlockDefinition, List<SheetGeneratorBlockReference> existingLayoutPlanMatchlineBlocks, List<SheetGeneratorBlockReference> existingLayoutProfileMatchlineBlocks, BlockReference printAreaBlockReference, SheetGeneratorPolyline viewshapePolyline, SheetGeneratorPolyline masterPlanViewshapePolylineForProfileMatchlineStations, BlockTableRecord layoutBlockTableRecord, Viewport viewport, AdjacentSheetInfo previousSheet, AdjacentSheetInfo nextSheet, string sheetSetId)
		{
			if (this.GeneralSettings.CreateMatchlineBlocks) {
				#region Erase any existing blocks
				// Erasing first and adding afterwards keeps one set of matchlines per viewport on
				// repeated updates.
				var existingLayoutBlockReferenceIds = GetBlockReferenceIdsContainedInViewportGeometry(database, layoutBlockTableRecord, viewport, transaction, existingLayoutPlanMatchlineBlocks);
				foreach (var id in existingLayoutBlockReferenceIds) {
					// sync rather than add
					SheetGenerator.EraseEntityIfExists(layoutBlockTableRecord.Id, transaction, id);
				}
				#endregion
				// World-to-paper mapping for this viewport: WCS2DCS is applied first, then
				// DCS2PSDCS.
				var transform = viewport.DCS2PSDCS() * viewport.WCS2DCS();
				if (viewshapePolyline.Type == SheetGeneratorEntityType.PlanViewshape) {
					using (Alignment alignment = transaction.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Alignment) {
						using (Polyline polyline = transaction.GetObject(viewport.NonRectClipEntityId, OpenMode.ForRead) as Polyline) {
							// The alignment's DatabaseInfo transform is applied before the
							// viewport mapping.
							Matrix3d matchLinePaperSpaceAlignmentTransform = transform * civil3DAlignment.DatabaseInfo.Transform;
							CreatePaperSpacePlanMatchlineBlockReference(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, matchLinePaperSpaceAlignmentTransform, alignment, polyline, viewshapePolyline.DistanceRange.Min, civil3DAlignment.GetStationStringWithEquationsAtDistance(viewshapePolyline.AlignmentDistanceRange.Min), previousSheet, sheetSetId);
							CreatePaperSpacePlanMatchlineBlockReference(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, matchLinePaperSpaceAlignmentTransform, alignment, polyline, viewshapePolyline.DistanceRange.Max, civil3DAlignment.GetStationStringWithEquationsAtDistance(viewshapePolyline.AlignmentDistanceRange.Max), nextSheet, sheetSetId);
						}
					}
				}
				else if (viewshapePolyline.Type == SheetGeneratorEntityType.ProfileViewshape && this.GeneralSettings.CreateProfileMatchlineBlocks) {
					#region Erase any existing blocks
					var existingLayoutProfileMatchlineBlockReferenceIds = GetBlockReferenceIdsContainedInViewportGeometry(database, layoutBlockTableRecord, viewport, transaction, existingLayoutProfileMatchlineBlocks);
					foreach (var id in existingLayoutProfileMatchlineBlockReferenceIds) {
						// sync rather than add
						SheetGenerator.EraseEntityIfExists(layoutBlockTableRecord.Id, transaction, id);
					}
					#endregion
					var profileViewProperties = new ProfileViewProperties(transaction, database.Cannoscale.Scale, profileViewObject);
					var matchLinePaperSpaceProfileTransform = transform * profileViewObject.DatabaseInfo.Transform;
					// An empty MatchlineHorizontalOffset means 0; any other value must parse as a
					// double, or double.Parse throws. The offset moves both profile matchlines
					// inward: with a range of 100–400 and an offset of 5 they go to 105 and 395.
					double masterAlignmentMatchlineBlocksXOffset = string.IsNullOrWhiteSpace(this.GeneralSettings.MatchlineHorizontalOffset) ? 0 : double.Parse(this.GeneralSettings.MatchlineHorizontalOffset);
					// When a plan viewshape came earlier in this layout, its alignment range sets
					// the stations, so the profile matchlines use the plan sheet's stations;
					// otherwise the profile viewshape's own range is used.
					var sheetStartEndStationRange = (masterPlanViewshapePolylineForProfileMatchlineStations != null) && (masterPlanViewshapePolylineForProfileMatchlineStations.Type == SheetGeneratorEntityType.PlanViewshape) ? masterPlanViewshapePolylineForProfileMatchlineStations.AlignmentDistanceRange : viewshapePolyline.DistanceRange;

					CreatePaperSpaceProfileMatchlineBlockReference(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, matchLinePaperSpaceProfileTransform, civil3DAlignment, civil3DAlignment.MajorStationSpacing, profileViewProperties, profiles, pipeNetworks, sheetStartEndStationRange.Min + masterAlignmentMatchlineBlocksXOffset, previousSheet, sheetSetId);
					CreatePaperSpaceProfileMatchlineBlockReference(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, matchLinePaperSpaceProfileTransform, civil3DAlignment, civil3DAlignment.MajorStationSpacing, profileViewProperties, profiles, pipeNetworks, sheetStartEndStationRange.Max - masterAlignmentMatchlineBlocksXOffset, nextSheet, sheetSetId);
				}
			}
		}
		
		/// <summary>
		/// Places one plan matchline where the alignment reaches distanceForInsertionPoint, unless
		/// the adjacent sheet is hidden. The angle starts as the paper-space alignment tangent
		/// measured to the X axis. Where the clip polyline yields a tangent at that point, the
		/// angle is replaced by that tangent measured to the Y axis. A point one unit to the right,
		/// rotated by −angle, must fall inside the clip polygon; otherwise the angle turns by π and
		/// is kept within [0, 2π).
		/// </summary>
		private void CreatePaperSpacePlanMatchlineBlockReference(Transaction transaction, Database database, AutoCADBlockDefinition matchlineBlockDefinition, SheetGeneratorPolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, Matrix3d transformToPaperSpace, Alignment alignment, Polyline polyline, double distanceForInsertionPoint, string stationDisplay, AdjacentSheetInfo adjacentSheet, string sheetSetId)
		{
			// direction of station increase is left (-) to right (+) 
			if (ShouldCreateMatchline(adjacentSheet)) {
				Point3d insertionPoint = SheetGenerator.GetPointAtDistance(alignment, distanceForInsertionPoint).TransformBy(transformToPaperSpace);
				var derivative = SheetGenerator.GetFirstDerivativeAtDistance(alignment, distanceForInsertionPoint);
				derivative = derivative.TransformBy(transformToPaperSpace);
				double angle = derivative.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
				try {
					// GetFirstDerivative throws when the point does not lie on the polyline; the
					// empty catch then keeps the alignment-based angle.
					Vector3d alignmentTangentVector = polyline.GetFirstDerivative(insertionPoint);
					angle = alignmentTangentVector.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
				}
				catch {
				}
				Point2d testPointToRightOfMatchlineInsert = insertionPoint.ToPoint2d().Add(Vector2d.XAxis);
				Point2d testPointForView = testPointToRightOfMatchlineInsert.TransformBy(Matrix2d.Rotation(-angle, insertionPoint.ToPoint2d()));
				var polygonVerticesForViewport = PolygonFunctions.GetVertices(polyline, Matrix3d.Identity);
				// The clip polygon is the viewshape polyline that UpdateViewportViewshapePolyline
				// set on this viewport.
				if (!(PolygonFunctions.PolygonContains(polygonVerticesForViewport, testPointForView))) {
						angle -= Math.PI;
						if (angle < 0) angle += 2 * Math.PI;
				}
				CreatePaperSpaceMatchlineBlock(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, stationDisplay, adjacentSheet, sheetSetId, insertionPoint, angle);
			}
		}

		private bool ShouldCreateMatchline(Civil3DAlignment civil3DAlignment, double distanceForInsertionPoint)
		{
			return ShouldCreateMatchline(civil3DAlignment.Length, distanceForInsertionPoint);
		}

		private bool ShouldCreateMatchline(double alignmentLength, double distanceForInsertionPoint)
		{
			return (distanceForInsertionPoint > 0.0 || this.GeneralSettings.CreateFirstMatchlineBlock) && (distanceForInsertionPoint < alignmentLength || this.GeneralSettings.CreateLastMatchlineBlock);
		}
		
		/// <summary>
		/// A null adjacent sheet, meaning no sheet-set link, still gets a matchline. Only an
		/// AdjacentSheetInfo with IsVisible false, as set by ApplyMatchlineSettings, suppresses it.
		/// </summary>
		private bool ShouldCreateMatchline(AdjacentSheetInfo sheet)
		{
			if (sheet == null) {
				return true;
			}
			else {
				return sheet.IsVisible;
			}
		}
		
		/// <summary>
		/// Places one profile matchline inside the profile graph at the station for
		/// distanceForInsertionPoint. The horizontal position is (station − graph start station) ×
		/// horizontal scale from the graph's local minimum point, so station 150 on a graph
		/// starting at 100 with scale 1 lands 50 units to the right. The vertical position is the
		/// elevation offset times the vertical exaggeration, and the point is then mapped to paper
		/// space.
		/// </summary>
		private void CreatePaperSpaceProfileMatchlineBlockReference(Transaction transaction, Database database, AutoCADBlockDefinition matchlineBlockDefinition, SheetGeneratorPolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, Matrix3d transformToPaperSpace, Civil3DAlignment civil3DAlignment, double alignmentMajorStationSpacing, ProfileViewProperties profileViewProperties, List<NamedDBObject> profiles, List<NamedDBObject> pipeNetworks, double distanceForInsertionPoint, AdjacentSheetInfo adjacentSheet, string sheetSetId)
		{
			double rawStationForInsertionPoint = civil3DAlignment.GetRawStation(distanceForInsertionPoint);
			// Stations at or before the middle of the profile view's station range count as the
			// start side and get angle 0; later stations get π.
			var isPreviousSheetWhereLayoutComesBefore = civil3DAlignment.GetRawStation(distanceForInsertionPoint) <= profileViewProperties.RawStationRange.Mid;
			if (this.ShouldCreateMatchline(adjacentSheet)) {
				double angle = isPreviousSheetWhereLayoutComesBefore ? 0.0 : Math.PI;
				// The last argument clamps the offset to the profile view's elevation range,
				// keeping the block vertically within the graph.
				double elevationOffset = GetMatchlineBlockElevationOffset(transaction, database, this.GeneralSettings, civil3DAlignment, profileViewProperties, profiles, pipeNetworks, distanceForInsertionPoint, true);

				var insertionPoint = profileViewProperties.GraphLocalMinPoint
					.Add(Vector3d.XAxis.MultiplyBy(
						(rawStationForInsertionPoint - profileViewProperties.RawStationRange.Min) * profileViewProperties.HorizontalScale
					))
					.Add(Vector3d.YAxis.MultiplyBy(elevationOffset * profileViewProperties.VerticalExaggeration))
					.TransformBy(transformToPaperSpace);
				this.CreatePaperSpaceMatchlineBlock(transaction, database, matchlineBlockDefinition, viewshapePolyline, layoutBlockTableRecord, viewport, civil3DAlignment.GetStationStringWithEquationsAtDistance(distanceForInsertionPoint), adjacentSheet, sheetSetId, insertionPoint, angle);
			}
		}
		
		/// <summary>
		/// Inserts the matchline block in the layout and fills its attributes by prompt text. The
		/// station attribute gets stationDisplay; with an adjacent sheet, the name and number
		/// attributes get sheet-set fields. The block may then be flipped, is rotated by −angle
		/// about its insertion point, is put on the matchline layer and is tagged as a plan or
		/// profile matchline according to the viewshape type.
		/// </summary>
		private void CreatePaperSpaceMatchlineBlock(Transaction transaction, Database database, AutoCADBlockDefinition matchlineBlockDefinition, SheetGeneratorPolyline viewshapePolyline, BlockTableRecord layoutBlockTableRecord, Viewport viewport, string stationDisplay, AdjacentSheetInfo adjacentSheet, string sheetSetId, Point3d insertionPoint, double insertionAngle)
		{
			using (var matchlineBlockReference = new BlockReference(insertionPoint, matchlineBlockDefinition.Id)) {
				layoutBlockTableRecord.AppendEntity(matchlineBlockReference);
				transaction.AddNewlyCreatedDBObject(matchlineBlockReference, true);
				foreach (ObjectId id in SheetGenerator.GetAttributeDefinitionIds(transaction, matchlineBlockDefinition.Id)) {
					using (AttributeDefinition attributeDefinition = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition) {
						using (AttributeReference attributeReference = new AttributeReference()) {
							// Attributes are set from their definitions with the block transform
							// before the rotation below, and TransformBy on the block moves them
							// with it.
							attributeReference.SetAttributeFromBlock(attributeDefinition, matchlineBlockReference.BlockTransform);
							matchlineBlockReference.AttributeCollection.AppendAttribute(attributeReference);
							
							// Prompts are compared with exact, case-sensitive Equals; an attribute
							// matching none of the three prompts keeps its default text.
							if (attributeDefinition.Prompt.Equals(this.GeneralSettings.MatchlineBlockStationAttribute)) {
								attributeReference.TextString = stationDisplay;
							}
							else if (adjacentSheet != null && attributeDefinition.Prompt.Equals(this.GeneralSettings.MatchlineBlockAdjacentSheetNameAttribute)) {
								SetFieldCode(transaction, database, attributeReference, sheetSetId, "Title", adjacentSheet);
							}
							else if (adjacentSheet != null && attributeDefinition.Prompt.Equals(this.GeneralSettings.MatchlineBlockAdjacentSheetNumberAttribute)) {
								SetFieldCode(transaction, database, attributeReference, sheetSetId, "Number", adjacentSheet);
							}
							
							transaction.AddNewlyCreatedDBObject(attributeReference, true);
						}
					}
				}
				#region Rotate the block reference
				if (!string.Equals(this.GeneralSettings.MatchlineBlockFlipStateAttribute, "<None>")) { // we don't produce generic
					// Only an angle strictly between π/2 and 3π/2 triggers a flip. If the property
					// is found, π is subtracted, so 200° becomes 20°; without the property the
					// angle stays as it is.
					if (insertionAngle > Math.PI / 2 && insertionAngle < 3 * Math.PI / 2) {
						var flipStateProperty = SheetGenerator.GetDynamicBiStateProperties(matchlineBlockReference).FirstOrDefault(p => string.Equals(p.PropertyName, this.GeneralSettings.MatchlineBlockFlipStateAttribute, StringComparison.InvariantCultureIgnoreCase));
						if (flipStateProperty != null) {
							// For a two-state property, the first allowed value that differs from
							// the current one is the other state.
							foreach (var v in (object[])flipStateProperty.GetAllowedValues()) {
								if (!flipStateProperty.Value.Equals(v)) {
									flipStateProperty.Value = v;
									break;
								}
							}

							insertionAngle -= Math.PI;
						}
					}
				}
				var transform = Matrix3d.Rotation(-insertionAngle, Vector3d.ZAxis, insertionPoint);
				matchlineBlockReference.TransformBy(transform); 
				#endregion
				#region Set layer
				matchlineBlockReference.Layer = this.GeneralSettings.MatchlineBlockLayer; 
				#endregion
				#region Write the extended entity data
				SheetGeneratorEntityType entityType = viewshapePolyline.Type == SheetGeneratorEntityType.PlanViewshape ? SheetGeneratorEntityType.LayoutPlanMatchlineBlock : SheetGeneratorEntityType.LayoutProfileMatchlineBlock;
				SheetGenerator.WriteSheetGeneratorEntityData(transaction, entityType, matchlineBlockReference.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewport.Id); 
				#endregion
			}
		}

		/// <summary>
		/// Links the attribute to a sheet-set field built from the sheet set file, the sheet set
		/// id, the adjacent sheet's component id and the requested property (Title or Number), with
		/// a hyperlink to that sheet, and evaluates it. It does nothing without an adjacent sheet
		/// or with an empty sheetSetId, so the attribute keeps its default text.
		/// </summary>
		private void SetFieldCode(Transaction transaction, Database database, AttributeReference attributeReference, string sheetSetId, string componentName, AdjacentSheetInfo adjacentSheetInfo)
		{
			if (adjacentSheetInfo != null && !string.IsNullOrWhiteSpace(sheetSetId)) {
				using (Field field = new Field($"%<\\AcSm Database(\"{this.GeneralSettings.SheetSetFile}\").SheetSet(\"{sheetSetId}\").Component(\"{adjacentSheetInfo.Id}\").{componentName} \\href \"{adjacentSheetInfo.Href}\">%")) {
					field.EvaluationOption = FieldEvaluationOptions.Automatic;
					field.Evaluate((int)FieldEvaluationOptions.Automatic, database);
				
					attributeReference.SetField(field);
					transaction.AddNewlyCreatedDBObject(field, true);
				}
			}
		}
		
		/// <summary>
		/// Returns those given block references that the layout owns and whose insertion point lies
		/// inside or on the edge of the viewport's stored rectangle. Blocks in other layouts, or
		/// outside the rectangle, are not returned.
		/// </summary>
		private static List<ObjectId> GetBlockReferenceIdsContainedInViewportGeometry(Database database, BlockTableRecord layoutBlockTableRecord, Viewport viewport, Transaction transaction, List<SheetGeneratorBlockReference> existingLayoutBlockReferences)
		{
			var blockReferenceIds = new List<ObjectId>();
			var geometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewport.Id, database, transaction);
			foreach (var br in existingLayoutBlockReferences) {
				using (BlockReference blockReference = transaction.GetObject(br.Id, OpenMode.ForRead) as BlockReference) {
					if (blockReference.BlockId.Equals(layoutBlockTableRecord.Id)) {
						if (blockReference.Position.X >= geometry.MinX) {
							if (blockReference.Position.Y >= geometry.MinY) {
								if (blockReference.Position.X <= geometry.MaxX) {
									if (blockReference.Position.Y <= geometry.MaxY) {
										blockReferenceIds.Add(blockReference.Id);
									}
								}
							}
						}
					}
				}
			}
			return blockReferenceIds;
		}
		
		/// <summary>
		/// Copies the model viewshape polyline into the layout, mapped onto the viewport by
		/// GetPrintAreaBlockToViewportTransform, and tags it. The copy becomes the viewport's
		/// non-rectangular clip boundary, and the viewport takes its layer. If the viewshape id
		/// does not open as a Polyline, nothing is added and the viewport stays unclipped.
		/// </summary>
		private static void UpdateViewportViewshapePolyline(Transaction transaction, Database database, List<SheetGeneratorPolyline> existingLayoutViewshapes, Viewport viewport, BlockReference printAreaBlockReference, SheetGeneratorPolyline viewshapePolyline, bool isForPlan, BlockTableRecord layoutBlockTableRecord, Matrix3d printAreaBlockOwnerDatabaseTransform)
		{
			using (Polyline polyline = transaction.GetObject(viewshapePolyline.Id, OpenMode.ForRead) as Polyline) {
				if (polyline != null) {
					using (Polyline viewshapePaperSpace = polyline.Clone() as Polyline) {
						viewshapePaperSpace.TransformBy(GetPrintAreaBlockToViewportTransform(viewport, printAreaBlockReference, printAreaBlockOwnerDatabaseTransform));
						layoutBlockTableRecord.AppendEntity(viewshapePaperSpace);
						transaction.AddNewlyCreatedDBObject(viewshapePaperSpace, true);
						SheetGenerator.WriteSheetGeneratorEntityData(transaction, isForPlan? SheetGeneratorEntityType.LayoutPlanViewshape : SheetGeneratorEntityType.LayoutProfileViewshape, viewshapePaperSpace.Id, viewshapePolyline.AlignmentId, viewshapePolyline.ProfileViewId, viewport.Id);
						#region Set the viewport clip boundary
						// The clip polyline is owned by the layout; GetOrCreateViewport erases it
						// the next time this viewport is reused.
						viewport.NonRectClipEntityId = viewshapePaperSpace.Id;
						viewport.NonRectClipOn = true;
						viewport.Layer = viewshapePaperSpace.Layer;
						#endregion
					}
				}
			}
		}
		
		/// <summary>
		/// Reuses the index-th existing viewport, counted from the top of the layout, or appends a
		/// new one when there are fewer. A reused viewport is unlocked, its old clip boundary is
		/// erased, and it is repositioned from the marker block or, without one, from its stored
		/// geometry. A new viewport is placed from the marker block or stacked by index. Both get
		/// the annotation scale for scale.
		/// </summary>
		private static ObjectId GetOrCreateViewport(Database ownerDatabase, Transaction transaction, Layout layout, double scale, BlockTableRecord layoutBlockTableRecord, BlockReference geometryBlockReference, int index, int count)
		{
			ObjectId objId;
			var objIds = layout.GetViewports();
			List<ObjectId> viewIds = new List<ObjectId>();
			// Starts at 1 to skip the layout's own paper-space viewport, which GetViewports lists
			// first.
			for (int i = 1; i < objIds.Count; i++) {
				viewIds.Add(objIds[i]);
			}
			// Top-down order makes index 0 the highest viewport, matching the order of marker
			// blocks from GetLayoutExistingBlockReferences.
			viewIds = viewIds.OrderBy(vid => -GetMaximumY(transaction, vid)).ToList();
			if (index < viewIds.Count) {
				objId = viewIds[index];
				using (Viewport viewport = transaction.GetObject(objId, OpenMode.ForWrite) as Viewport) {
					viewport.Locked = false;
					#region Remove the existing clip boundary
					// The old boundary is detached before it is erased, so the viewport does not
					// keep a link to an erased entity.
					viewport.NonRectClipOn = false;
					ObjectId clipEntityId = viewport.NonRectClipEntityId;
					viewport.NonRectClipEntityId = ObjectId.Null;
					if (!clipEntityId.Equals(ObjectId.Null)) {
						SheetGenerator.EraseEntityIfExists(layoutBlockTableRecord.Id, transaction, clipEntityId);
					}
					#endregion
					#region Reset the viewport position in the layout
					// Without stored geometry a reused viewport keeps its current position and
					// size.
					if (geometryBlockReference == null) {
						var geometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(objId, ownerDatabase, transaction);
						if (geometry != null) {
							SetViewportPositionInLayout(viewport, geometry);
						}
					}
					else {
						SetViewportPositionInLayout(viewport, geometryBlockReference.GeometricExtents);
					} 
					#endregion
					viewport.AnnotationScale = GetOrCreateAnnotationScale(ownerDatabase, scale);
					viewport.UpdateDisplay();
				}
			}
			else {
				using (Viewport viewport = new Viewport()) {
					#region Set the viewport position in the layout
					if (geometryBlockReference == null) {
						SetViewportPositionInLayout(viewport, layout, index, count);
					}
					else {
						SetViewportPositionInLayout(viewport, geometryBlockReference.GeometricExtents);
					} 
					#endregion
					layoutBlockTableRecord.AppendEntity(viewport);
					transaction.AddNewlyCreatedDBObject(viewport, true);
					objId = viewport.Id;
					viewport.AnnotationScale = GetOrCreateAnnotationScale(ownerDatabase, scale);
					viewport.UpdateDisplay();
				}
			}
			return objId;
		}

		/// <summary>
		/// Looks for an annotation scale whose value is exactly 1/scale, preferring names that do
		/// not end in '_XREF'. If there is none, it creates one with 1 paper unit to scale drawing
		/// units, named 'SG Scale 1:scale' with '_1', '_2' and so on added while the name is taken.
		/// For a scale of 500 the value sought is 0.002, and a new scale is named 'SG Scale 1:500'.
		/// </summary>
		private static AnnotationScale GetOrCreateAnnotationScale(Database ownerDatabase, double scale)
		{
			#region Get or create the annotation scale
			ObjectContextCollection ocm = ownerDatabase.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
			AnnotationScale annotationScale = null;
			double annotationScaleValue = 1 / scale;
			var annotationScales = ocm.OfType<AnnotationScale>();
			// The comparison uses exact double equality, so a scale that differs only by rounding
			// is not matched and a new one is created.
			annotationScale = annotationScales.Where(s => !s.Name.EndsWith("_XREF")).FirstOrDefault(s => s.Scale == annotationScaleValue);
			if (annotationScale == null) {
				annotationScale = annotationScales.FirstOrDefault(s => s.Scale == annotationScaleValue);
			}
			if (annotationScale == null) {
				annotationScale = new AnnotationScale();
				string scaleName = string.Format("SG Scale 1:{0}", scale);
				#region Set paper and drawing units
				annotationScale.PaperUnits = 1.0;
				annotationScale.DrawingUnits = scale; 
				#endregion

				#region Set scale name
				string baseScaleName = scaleName;
				int counter = 0;
				// Adds a numeric suffix while the name exists: 'SG Scale 1:500' becomes 'SG Scale
				// 1:500_1', then '_2'.
				while (ocm.HasContext(scaleName)) {
					++counter;
					scaleName = string.Format("{0}_{1}", baseScaleName, counter);
				}
				annotationScale.Name = scaleName; 
				#endregion

				ocm.AddContext(annotationScale);
			}

			return annotationScale; 
			#endregion
		}
		
		/// <summary>
		/// Top edge of the viewport's extents, used to sort viewports from the top down.
		/// </summary>
		private static double GetMaximumY(Transaction transaction, ObjectId viewportId)
		{
			double y = 0.0;
			using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForRead) as Viewport) {
				y = viewport.GeometricExtents.MaxPoint.Y;
			}
			return y;
		}

		/// <summary>
		/// Rotates the block about its insertion point so its rotation equals the viewport twist.
		/// With resetPosition, it then moves the block so its extents' lower-left corner sits 10%
		/// of its size to the right of, and 110% of its height below, the viewport's top-left
		/// corner. For a 10 × 10 arrow in a viewport whose top-left is (0, 100), the lower-left
		/// lands at (1, 89).
		/// </summary>
		private static void SetNorthArrowBlockReferenceGeometry(BlockReference northArrowBlockReference, Viewport viewport, bool resetPosition)
		{
			double northArrowBlockInsertionAngle = Vector3d.XAxis.GetAngleTo(Vector3d.XAxis.TransformBy(northArrowBlockReference.BlockTransform), Vector3d.ZAxis);
			Matrix3d northArrowTransform = Matrix3d.Rotation(viewport.TwistAngle - northArrowBlockInsertionAngle, Vector3d.ZAxis, northArrowBlockReference.Position);
			northArrowBlockReference.TransformBy(northArrowTransform);
			if (resetPosition) {
				Point2d northArrowBlockSize = SheetGenerator.GetBlockReferenceExtents(northArrowBlockReference);
				var topRight = northArrowBlockReference.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy((northArrowBlockSize.Y * 1.1))).Subtract(Vector3d.XAxis.MultiplyBy((northArrowBlockSize.X * 0.1)));
				var bottomRight = viewport.GeometricExtents.MinPoint.Add(Vector3d.YAxis.MultiplyBy(viewport.Height));
				northArrowBlockReference.TransformBy(Matrix3d.Displacement(topRight.GetVectorTo(bottomRight)));
			}
		}

		/// <summary>
		/// Copies the named block definition from the drawing named by
		/// GetNorthArrowBlockDefinitionsDrawing into the target database.
		/// </summary>
		private static void LoadNorthArrowBlockDefinition(string northArrowBlockName, Database targetDatabase)
		{
			string externalFilePath = SheetGenerator.GetNorthArrowBlockDefinitionsDrawing();
			LoadBlockDefinition(northArrowBlockName, targetDatabase, externalFilePath);
		}
		
		/// <summary>
		/// Reads the source drawing into a side database and clones the definition across. A
		/// missing file, or any read or clone error, is swallowed and leaves the target without the
		/// block; UpdateLayout then adds no north arrow.
		/// </summary>
		private static void LoadBlockDefinition(string blockName, Database targetDatabase, string filePath)
		{
			if (File.Exists(filePath)) {
				using (var externalFileDatabase = new Database(false, true)) {
					try {
						externalFileDatabase.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, "");
						LoadBlockDefinition(SheetGenerator.GetBlockDefinition(externalFileDatabase, blockName), targetDatabase, externalFileDatabase);
					}
					catch {
					}
				}
			}
		}

		/// <summary>
		/// WblockCloneObjects copies the definition and what it depends on into the target block
		/// table. DuplicateRecordCloning.Ignore leaves an existing definition of the same name
		/// unchanged.
		/// </summary>
		private static void LoadBlockDefinition(AutoCADBlockDefinition blockDefinitionSource, Database targetDatabase, Database externalFileDatabase)
		{
			try {
				if (blockDefinitionSource != null) {
					using (Transaction transaction = externalFileDatabase.TransactionManager.StartTransaction()) {
						IdMapping idMap = new IdMapping();
						ObjectIdCollection sourceIds = new ObjectIdCollection();
						sourceIds.Add(blockDefinitionSource.Id);
						externalFileDatabase.WblockCloneObjects(sourceIds, targetDatabase.BlockTableId, idMap, DuplicateRecordCloning.Ignore, false);
						transaction.Commit();
					}
				}
			}
			catch {
			}
		}
		
		/// <summary>
		/// Stacks count viewports across the layout limits with a 1-unit margin and half-unit gaps.
		/// For limits 10 wide by 20 high and a count of 2, each viewport is 9 × 9.25; index 0 spans
		/// Y 10.25–19.5 and index 1 spans 0.5–9.75, both centred at X 5.
		/// </summary>
		private static void SetViewportPositionInLayout(Viewport viewport, Layout layout, int index, int count)
		{
			var limitsMinPoint = layout.Limits.MinPoint;
			var limitsMaxPoint = layout.Limits.MaxPoint;
			var limitsCenter = limitsMinPoint.Add(limitsMaxPoint.GetAsVector()).DivideBy(2);
			var spacing = 1.0;
			viewport.Width = limitsMaxPoint.X - limitsMinPoint.X - spacing;
			var height = limitsMaxPoint.Y - limitsMinPoint.Y - spacing;
			viewport.Height = (height - ((count - 1) * spacing / 2)) / count;
			var centerPointY = limitsMaxPoint.Y - (spacing / 2) - (index * (viewport.Height + (spacing / 2)));
			viewport.CenterPoint = new Point3d(limitsCenter.X, centerPointY - (viewport.Height / 2), 0.0);
		}

		/// <summary>
		/// Makes the viewport cover the given extents exactly, which is how a marker block sets its
		/// size and place.
		/// </summary>
		private static void SetViewportPositionInLayout(Viewport viewport, Extents3d extents)
		{
			viewport.Width = extents.MaxPoint.X - extents.MinPoint.X;
			viewport.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
			viewport.CenterPoint = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(2);
		}

		/// <summary>
		/// Restores the paper rectangle that was stored with WriteSheetGeneratorViewportGeometry.
		/// </summary>
		private static void SetViewportPositionInLayout(Viewport viewport, ViewportGeometry viewportGeometry)
		{
			viewport.CenterPoint = new Point3d((viewportGeometry.MinX + viewportGeometry.MaxX) / 2, (viewportGeometry.MinY + viewportGeometry.MaxY) / 2, 0.0);
			viewport.Width = viewportGeometry.MaxX - viewportGeometry.MinX;
			viewport.Height = viewportGeometry.MaxY - viewportGeometry.MinY;	
		}

		/// <summary>
		/// Moves the centre of the print area block's extents onto the viewport centre. It then
		/// rotates about that centre by the negation of the block's rotation, and scales about it
		/// by the viewport's custom scale times the owner database scale. Applied to the model
		/// viewshape, this places it over the viewport's view in paper units.
		/// </summary>
		private static Matrix3d GetPrintAreaBlockToViewportTransform(Viewport viewport, BlockReference printAreaBlockReference, Matrix3d printAreaBlockReferenceOwnerDatabaseTransform)
		{
			var printAreBlockPosition = printAreaBlockReference.GeometricExtents.MinPoint.Add(printAreaBlockReference.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
			Matrix3d displacement = Matrix3d.Displacement(printAreBlockPosition.GetVectorTo(viewport.CenterPoint));

			displacement = displacement.PreMultiplyBy(Matrix3d.Rotation(-GetTransformRotation(printAreaBlockReference.BlockTransform), Vector3d.ZAxis, viewport.CenterPoint).Inverse());
			return displacement.PreMultiplyBy(Matrix3d.Scaling(viewport.CustomScale * printAreaBlockReferenceOwnerDatabaseTransform.GetScale() * PaperSpacePrintAreaBlockScale, viewport.CenterPoint));
		}

		/// <summary>
		/// Looks straight down, sets the twist from the print area block's rotation, and chooses a
		/// view height that fits the block's unrotated size into the viewport. A block that is
		/// relatively taller than the viewport sets the height itself; otherwise the height is
		/// chosen to show its full width. A 100 × 100 block in a 20 × 10 viewport gives 100, and a
		/// 200 × 50 block gives 0.5 / 0.25 × 50 = 100, which shows all 200 units of width. The
		/// height is then multiplied by the insertion scale, and the view is centred on the block.
		/// </summary>
		private static void SetViewportViewSettings(Viewport viewport, BlockReference printAreaBlockReference, Matrix3d ownerDatabaseTransform)
		{
			viewport.ViewDirection = Vector3d.ZAxis;
			Matrix3d printAreaInsertTransform = printAreaBlockReference.BlockTransform.PreMultiplyBy(ownerDatabaseTransform);
            viewport.TwistAngle = GetTransformRotation(printAreaInsertTransform);
			using (BlockReference br = printAreaBlockReference.Clone() as BlockReference) {
				br.TransformBy(printAreaBlockReference.BlockTransform.Inverse());
				double printAreaInsertScale = printAreaInsertTransform.GetScale();
				Point2d printAreaBlockSize = SheetGenerator.GetBlockReferenceExtents(br);
				double viewportAspectRatio = viewport.Height / viewport.Width;
				double printAreaBlockAspectRatio = printAreaBlockSize.Y / printAreaBlockSize.X;
				// Aspect ratios are height over width for both the block and the viewport.
				if (printAreaBlockAspectRatio > viewportAspectRatio) {
					viewport.ViewHeight = printAreaBlockSize.Y;
				}
				else {
					viewport.ViewHeight = viewportAspectRatio / printAreaBlockAspectRatio * printAreaBlockSize.Y;
				}
				viewport.ViewHeight *= printAreaInsertScale * PaperSpacePrintAreaBlockScale;
			}
			// The centre comes from the block's extents, mapped by the owner database transform
			// into this drawing's coordinates.
			var blockCenterPositionBeforeTransformation = printAreaBlockReference.GeometricExtents.MinPoint.Add(printAreaBlockReference.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
			var blockCenter = blockCenterPositionBeforeTransformation.TransformBy(ownerDatabaseTransform);

			viewport.ViewTarget = blockCenter;

			AdjustViewportCenterPoint(viewport, blockCenter);
		}

        /// <summary>
        /// Returns the negation of the transform's rotation about Z: an X axis turned 30°
        /// anticlockwise gives −30°, and one turned 300° gives +60°.
        /// </summary>
        private static double GetTransformRotation(Matrix3d transform)
        {
			Vector3d xAxis = Vector3d.XAxis.TransformBy(transform);
			return (xAxis.Y > 0.0) ? -xAxis.GetAngleTo(Vector3d.XAxis) : xAxis.GetAngleTo(Vector3d.XAxis);
        }

        /// <summary>
        /// Repeats three times. Each pass maps blockCenter from world into paper space, moves that
        /// point further by its offset from the viewport's paper centre, and sets the result,
        /// mapped back to world, as the view target. The transforms are read fresh in each pass,
        /// because they depend on the target set in the pass before.
        /// </summary>
        private static void AdjustViewportCenterPoint(Viewport viewport, Point3d blockCenter)
		{
			#region Create and run the iterator calclulator
			for (int iterator = 0; iterator < 3; ++iterator) {
				Point3d viewportPosition = viewport.GeometricExtents.MinPoint.Add(viewport.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
				Matrix3d dcsToWCS = viewport.DCS2WCS() * viewport.PSDCS2DCS();
				Point3d positionWorldCoordinates = blockCenter.TransformBy(dcsToWCS.Inverse());
				Point3d viewTargetDCS = positionWorldCoordinates.TransformBy(Matrix3d.Displacement(viewportPosition.GetVectorTo(positionWorldCoordinates)));
				viewport.ViewTarget = viewTargetDCS.TransformBy(dcsToWCS);
			} 
			#endregion
		}

		/// <summary>
		/// Computes one path per drawing. The number of layouts is viewshapes / viewports per
		/// layout, rounded up, and the number of drawings is layouts / layouts per drawing, rounded
		/// up. For 7 viewshapes, 2 per layout and 3 per drawing that gives 4 layouts in 2 drawings:
		/// drawing 1 takes its stations from viewshape 0's start and viewshape 5's end, drawing 2
		/// from viewshape 6. Any exception is shown and null is returned.
		/// </summary>
		private List<string> GetDrawingPaths(List<SheetGeneratorPolyline> viewshapes, CreateLayoutsSettings settings, bool isCurrentDwg = false)
		{
			int numberViewportsPerLayout = settings.NumberOfSameTypeViewportsPerLayout;
			// numberOfLayouts below holds the drawing count, which is what the loop runs over.
			int numberOfLayouts1 = RoundUp(viewshapes.Count, numberViewportsPerLayout);
			int numberOfLayouts = RoundUp(numberOfLayouts1, settings.NumberOfLayoutsPerDrawing);
			int numberViewportsPerDrawing = numberViewportsPerLayout * settings.NumberOfLayoutsPerDrawing;
			string dwgName = Path.GetFileNameWithoutExtension(Document.Name);
			string fileExtension = "dwg";
			List<string> createdPaths = new List<string>();
			try {
				string storageLocation = string.Empty;
				if (!isCurrentDwg) {
					storageLocation = GetSheetSetStorageLocation(GeneralSettings.SheetSetFile);
				}
				var alignment = SheetGenerator.GetAlignment(Document.Database, settings.AlignmentName);
				for (int dwgNumber = 0; dwgNumber < numberOfLayouts; dwgNumber++) {
					// Start stations are clamped to at least 0 and end stations to at most the
					// alignment length; a range without that bound gives '[Unknown]'.
					var p1 = viewshapes[dwgNumber * numberViewportsPerDrawing].AlignmentDistanceRange;
					string name1 = p1.HasMin ? alignment.GetStationStringWithEquationsAtDistance(Math.Max(p1.Min, 0.0)) : "[Unknown]";
					var p2 = viewshapes[Math.Min(viewshapes.Count - 1, (dwgNumber + 1) * numberViewportsPerDrawing - 1)].AlignmentDistanceRange;
					string name2 = p2.HasMax ? alignment.GetStationStringWithEquationsAtDistance(Math.Min(p2.Max, alignment.Length)) : "[Unknown]";
					string number = (dwgNumber + 1).ToString();
					string dwgName1 = "";
					string path = Document.Name;

					if (isCurrentDwg) {
						dwgName1 = dwgName;
					}
					else {
						// Names come from DrawingNameTemplate and go to GetUniqueFileName along
						// with the sheet set's new-sheet location and the paths produced so far;
						// in current-drawing mode the document's own name is kept.
						dwgName1 = GetNameFromTemplate(settings.DrawingNameTemplate, alignment.Name, settings.LayoutName, dwgName, name1, name2, number);
						path = SheetGenerator.GetUniqueFileName(storageLocation, createdPaths, dwgName1, fileExtension);
					}

					createdPaths.Add(path);
				}
			}
			catch (System.Exception exc) {
				Common.ShowException(exc, "generating drawing paths");
				return null;
			}
			return createdPaths;
		}
		
		/// <summary>
		/// Ceiling division for positive values: 7 and 2 give 4, and 6 and 2 give 3. A zero
		/// denominator throws DivideByZeroException.
		/// </summary>
		private static int RoundUp(int numerator, int denominator)
		{
			if (numerator % denominator != 0) {
				return (numerator / denominator) + 1;
			}
			else {
				return numerator / denominator;
			}
		}

		/// <summary>
		/// Refreshes existing layouts in the open document in a single transaction. Their
		/// references are rebuilt from stored data, numbered and linked through the sheet set,
		/// given first/last matchline visibility, and passed one at a time through UpdateLayout.
		/// Progress runs from 10 to 90 across the layouts, so four layouts report 30, 50, 70 and
		/// 90. Any exception fails the result, and the drawing transaction is not committed, though
		/// sheet-set changes already made remain. An unknown alignment does nothing but still
		/// counts as success.
		/// </summary>
		internal ProcessResult UpdateLayouts(List<AutoCADLayoutBase> layoutsToUpdate)
		{
			if (!this.Update) {
				throw new InvalidOperationException("The specified settings are intended for creation only.");
			}
			ShowProgress(1);
			GeneralSettings.SheetSetFileToUse = GeneralSettings.SheetSetFile;
			ProcessResult result = new ProcessResult(true, this.Document.Editor);
			var updateLayoutsSettings = this.LayoutSettings as UpdateLayoutsSettings;
			try {
				var alignment = SheetGenerator.GetAlignment(Document.Database, this.LayoutSettings.AlignmentName);
				if (alignment != null) {
					// The current document's name serves as the drawing path, which is what
					// IsMatch compares with the sheets' file names.
					var documentData = GetRequiredModelObjectsForLayouts(Document, Document.Name, alignment);
					List<AutoCADLayout> layouts = GetLayouts(Document.Database, GeneralSettings.PlanPrintAreaBlockName, GeneralSettings.ProfilePrintAreaBlockName);
					List<string> existingLayoutNames = layouts.Select(l => l.Name).ToList();
					using (Document.LockDocument()) {
						using (Transaction transaction = Document.TransactionManager.StartTransaction()) {
							var layoutReferences = GetLayoutReferences(layoutsToUpdate, documentData.LayoutCreateableViewshapePolylines, documentData.ProfileViewshapePolylines, alignment);
							UpdateLayoutNumbersFromSheetSet(layoutReferences, existingLayoutNames);
							// Must precede ApplyMatchlineSettings, because it resets each matched
							// reference's previous and next sheet.
							UpdateLayoutsInSheetSetAndGetIds(layoutReferences, existingLayoutNames);
							ApplyMatchlineSettings(layoutReferences);
							int count = 0;
							foreach (LayoutReference layoutReference in layoutReferences) {
								result.AddMessage(MessageType.Information, string.Format("Updating layout {0}:", layoutReference.Name), 0);
								List<SheetGeneratorPolyline> viewshapePolylines = layoutReference.GetViewshapePolylines(documentData.LayoutCreateableViewshapePolylines, documentData.ProfileViewshapePolylines, updateLayoutsSettings);
								result.AddMessage(MessageType.Information, "Updating viewports:", 1);
								UpdateLayout(transaction, documentData, layoutReference, viewshapePolylines, layoutReference.SheetSetId, result);
								ShowProgress(10 + (80 * ++count / layoutReferences.Count));
							}
							transaction.Commit();
						}
					}
				}
			}
			catch (System.Exception exc) {
				if (exc is IntentionalException) {
					Common.ShowError(exc.Message, true);
				}
				else {
					Common.ShowException(exc, "updating layouts", null);
				}
				result.Success = false;
				result.AddMessage(MessageType.Error, "Failed to complete the command - " + exc.Message, 0);
			}
			if (result.Success) {
				if (result.Success) {
					#region Reload the sheet set
					DisplaySheetSet(GeneralSettings.SheetSetFile);
					result.AddMessage(MessageType.Success, "Sheet set loaded.", 0);
					#endregion
					result.AddMessage(MessageType.Success, "Command completed successfully.", 0);
				}
			}
			ShowProgress(100);
			return result;
		}

		/// <summary>
		/// Describes each non-Model layout by its first two viewports that carry entity data
		/// resolving to an alignment and a station range. The range comes from the model viewshape
		/// the viewport points to, when that viewshape resolves against the alignment and still has
		/// the same profile view; otherwise it comes from the stations stored with the viewport
		/// geometry. Layouts without such viewports are still listed, with empty ranges. The result
		/// is sorted by the middle of each layout's DistanceRange.
		/// </summary>
		internal static List<AutoCADLayout> GetLayouts(Database database, string planPrintAreaBlockName, string profilePrintAreaBlockName)
		{
			List<AutoCADLayout> layouts = new List<AutoCADLayout>();
			var planPrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, planPrintAreaBlockName).ToList();
			var profilePrintAreaBlocks = SheetGenerator.GetSheetGeneratorBlockReferences(database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, profilePrintAreaBlockName).ToList();
			using (Transaction transaction = database.TransactionManager.StartTransaction()) {
				List<SheetGeneratorPolyline> viewshapes = SheetGenerator.GetSheetGeneratorPolylines(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All);
				foreach (DBDictionaryEntry entry in GetLayouts(database, transaction)) {
					if (!entry.Key.Equals("Model")) {
						var primaryDistanceRange = new ClosedRange();
						var secondaryDistanceRange = new ClosedRange();
						string primaryRangeDisplay = string.Empty;
						string secondaryRangeDisplay = string.Empty;
						using (Layout layout = transaction.GetObject(entry.Value, OpenMode.ForRead) as Layout) {
							using (BlockTableRecord layoutBlockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord) {
								foreach (ObjectId viewportId in GetLayoutExistingViewports(transaction, layoutBlockTableRecord)) {
									var entityData = SheetGenerator.ReadSheetGeneratorEntityData(viewportId, database, transaction);
									if (entityData != null) {
										var civil3DAlignment = SheetGenerator.GetAlignment(database, entityData.AlignmentHandle);
										if (civil3DAlignment != null) {
											var distanceRange = new ClosedRange();
											string rangeDisplay = string.Empty;
											var viewshapeForGettingDistances = viewshapes.FirstOrDefault(v => v.Id.Handle.Value == entityData.RelatedEntityHandle);
											// The viewshape must resolve against the alignment and
											// still point at the profile view the viewport was
											// tagged with.
											if (viewshapeForGettingDistances != null && viewshapeForGettingDistances.TrySetAlignment(database, civil3DAlignment, planPrintAreaBlocks, profilePrintAreaBlocks) && viewshapeForGettingDistances.ProfileViewId.Handle.Value == entityData.ProfileViewHandle) {
												rangeDisplay = viewshapeForGettingDistances.RangeDisplayString;
												distanceRange = viewshapeForGettingDistances.DistanceRange;
											}
											else {
												var viewportGeometry = SheetGenerator.ReadSheetGeneratorViewportGeometry(viewportId, database, transaction);
												if (viewportGeometry != null) {
													// Fallback: the stored start and end stations are
													// turned back into distances; an invalid range
													// leaves the display empty, and the viewport is then
													// ignored.
													distanceRange = civil3DAlignment.GetDistanceRange(new ClosedRange(viewportGeometry.StationStart, viewportGeometry.StationEnd));
													if (distanceRange.IsValid) {
														rangeDisplay = string.Format("{0} - {1}", civil3DAlignment.GetStationStringWithEquationsAtDistance(distanceRange.Min), civil3DAlignment.GetStationStringWithEquationsAtDistance(distanceRange.Max));
													}
												}
											}
											if (!string.IsNullOrEmpty(rangeDisplay)) {
												// The first viewport with a range becomes primary;
												// the second becomes secondary and ends the scan of
												// this layout.
												if (string.IsNullOrEmpty(primaryRangeDisplay)) {
													primaryDistanceRange = distanceRange;
													primaryRangeDisplay = rangeDisplay;
												}
												else {
													secondaryDistanceRange = distanceRange;
													secondaryRangeDisplay = rangeDisplay;
													break;
												}
											}
										}
									}
								}
							}
						}
						layouts.Add(new AutoCADLayout(entry.Key, primaryDistanceRange, primaryRangeDisplay, secondaryDistanceRange, secondaryRangeDisplay));
					}
				}
				transaction.Commit();
			}
			// Ordering by the middle distance puts layouts in alignment order for the numbering
			// and sheet steps.
			return layouts.OrderBy(l => l.DistanceRange.Mid).ToList();
		}

		/// <summary>
		/// Case-insensitive lookup in the layout dictionary; returns ObjectId.Null when no layout
		/// has the name.
		/// </summary>
		internal static ObjectId GetLayoutId(Database database, string layoutName)
		{
			ObjectId layoutId = ObjectId.Null;
			using (Transaction transaction = database.TransactionManager.StartTransaction()) {
				foreach (DBDictionaryEntry entry in GetLayouts(database, transaction)) {
					#region Select the named layout if it exists
					if (string.Equals(entry.Key, layoutName, StringComparison.InvariantCultureIgnoreCase)) {
						layoutId = entry.Value;
						break;
					}
					#endregion
				}
				transaction.Commit();
			}
			return layoutId;
		}
		
		private static DBDictionary GetLayouts(Database database, Transaction transaction)
		{
			return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
		}

		/// <summary>
		/// Replaces placeholders in a fixed order (alignment, layout, drawing, start, end, number),
		/// so a value inserted early that contains a later placeholder is replaced as well.
		/// '&lt;AlignmentName&gt;-&lt;Number&gt;' with 'Main' and '3' gives 'Main-3'.
		/// </summary>
		internal static string GetNameFromTemplate(string template, string alignmentName, string layoutName, string drawingName, string startStation, string endStation, string number)
		{
			return template.Replace(Auto_AlignmentName, alignmentName).Replace(Auto_LayoutName, layoutName).Replace(Auto_DrawingName, drawingName).Replace(Auto_StartStation, startStation).Replace(Auto_EndStation, endStation).Replace(Auto_Number, number);
		}

		/// <summary>
		/// Fills the template with sample values and empty start and end stations, then rejects an
		/// empty result or one containing any invalid file-name character. When the layout name is
		/// not allowed, its placeholder stays in the text and its angle brackets make the result
		/// invalid. A template made only of '&lt;StartStation&gt;' fails as empty.
		/// </summary>
		internal static bool IsFileNameTemplateValid(string fileNameTemplate, bool allowLayoutNameComponent)
		{
			string value = GetNameFromTemplate(fileNameTemplate, "a", allowLayoutNameComponent ? "l" : Auto_LayoutName, "d", "", "", "1");
			if (string.IsNullOrWhiteSpace(value)) {
				return false;
			}
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			foreach (char c in invalidFileNameChars) {
				if (string.IsNullOrWhiteSpace(value) || value.Contains(c)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the height above the profile view's lowest elevation at which a matchline at
		/// distance sits. The default is half the elevation range. Elevations can come from the
		/// named pipe networks shown in this profile view and from named profiles on the same
		/// alignment; their average minus the range minimum replaces the default. With the flag set
		/// the result is clamped to the range: for elevations 100–140, a profile at 125 gives 25
		/// and one at 150 gives 40.
		/// </summary>
		private static double GetMatchlineBlockElevationOffset(Transaction transaction, Database database, GeneralSettings generalSettings, Civil3DAlignment civil3DAlignment, ProfileViewProperties profileViewProperties, List<NamedDBObject> profiles, List<NamedDBObject>pipeNetworks, double distance, bool enforceProfileElevationRange)
		{
			double output = profileViewProperties.ElevationRange.Length / 2.0;
			List<double> pipeNetworkSurfaceElevations = new List<double>();
			using (Alignment profileAlignment = transaction.GetObject(profileViewProperties.AlignmentId, OpenMode.ForRead) as Alignment) {
				double distanceOnAlignment = Math.Max(0, Math.Min(profileAlignment.Length, distance));
				// For each named network only the first part whose span along the alignment covers
				// the distance counts: a pipe is interpolated between its end points, and a
				// structure uses its location.
				if (generalSettings.MatchlineTextPipeNetworkNames.Count > 0) {
					foreach (string networkName in generalSettings.MatchlineTextPipeNetworkNames) {
						var matchingPipeNetwork = pipeNetworks.FirstOrDefault(pn => string.Equals(pn.DisplayName, networkName));
						if (matchingPipeNetwork != null) {
							var onProfileViewPartIds = SheetGenerator.GetProfileViewParts(database);
							foreach (ObjectId profileViewPartId in onProfileViewPartIds) {
								using (ProfileViewPart profileViewPart = transaction.GetObject(profileViewPartId, OpenMode.ForRead) as ProfileViewPart) {
									using (Part modelPart = transaction.GetObject(profileViewPart.ModelPartId, OpenMode.ForRead) as Part) {
										if (modelPart.NetworkId == matchingPipeNetwork.Id && modelPart.GetProfileViewsDisplayingMe().Contains(profileViewProperties.Id)) {
											double pipeLength;
											var pipeDistanceRangeAlongAlignment = SheetGenerator.GetEntityDistanceRangeAlongCurve(profileAlignment, modelPart, out pipeLength);
											if (pipeDistanceRangeAlongAlignment.Min <= distanceOnAlignment && pipeDistanceRangeAlongAlignment.Max >= distanceOnAlignment) {
												if (modelPart is Pipe) {
													Pipe pipe = modelPart as Pipe;
													#region Interpolate a value for the surface elevation at the location of interest
													double differenceFromInsertLocationToPipeEnd = (pipeDistanceRangeAlongAlignment.Max - distance);
													double differenceFromInsertLocationToPipeBeginning = (distance - pipeDistanceRangeAlongAlignment.Min);
													// Weights the end points by position in the span: at
													// 25 along a span of 0–100 the result is 0.75 of the
													// start point plus 0.25 of the end point, and Z is
													// taken from that.
													double pipeStartSurfaceElevation = (pipe.StartPoint.MultiplyBy(differenceFromInsertLocationToPipeEnd).Add(pipe.EndPoint.MultiplyBy(differenceFromInsertLocationToPipeBeginning).GetAsVector())).DivideBy(pipeDistanceRangeAlongAlignment.Max - pipeDistanceRangeAlongAlignment.Min).Z;
													pipeNetworkSurfaceElevations.Add(pipeStartSurfaceElevation);
													#endregion
												}
												else if (modelPart is Structure) {
													Structure structure = modelPart as Structure;
													double structureStartSurfaceElevation = structure.Location.Z;
													pipeNetworkSurfaceElevations.Add(structureStartSurfaceElevation);
												}
												break;
											}
										}
									}
								}
							}
						}
					}
				}

				if (generalSettings.MatchlineTextProfileNames.Count > 0) {
					foreach (string profileName in generalSettings.MatchlineTextProfileNames) {
						NamedDBObject profileToDisplay = profiles.FirstOrDefault(pi => string.Equals(pi.DisplayName, profileName));
						if (profileToDisplay != null) {
							using (Profile individualProfile = transaction.GetObject(profileToDisplay.Id, OpenMode.ForRead) as Profile) {
								if (individualProfile.AlignmentId.Equals(profileViewProperties.AlignmentId)) {
									try {
										// Any exception while reading the elevation just skips
										// that profile.
										var stationForRequest = civil3DAlignment.GetRawStation(distance);
										
										pipeNetworkSurfaceElevations.Add(individualProfile.ElevationAt(stationForRequest));
									}
									catch { }
								}
							}
						}
					}
				}
			}
			// Pipe, structure and profile elevations are averaged together with equal weight.
			if (pipeNetworkSurfaceElevations.Count > 0) {
				output = pipeNetworkSurfaceElevations.Average() - profileViewProperties.ElevationRange.Min;
			}
			if (enforceProfileElevationRange) {
				output = Math.Max(0, Math.Min(output, profileViewProperties.ElevationRange.Length));
			}
			return output;
		}
		
		/// <summary>
		/// Queues the -opensheetset command and then the path, with a newline to answer its prompt;
		/// both run after the current command ends.
		/// </summary>
		private void DisplaySheetSet(string sheetSetFilePath)
		{
			#region Open the sheet set
			Document.SendStringToExecute("-opensheetset ", true, false, false);
			Document.SendStringToExecute(sheetSetFilePath + "\n", true, false, false);
			#endregion
		}

		/// <summary>
		/// Opens the sheet set database without failing if it is already open. Callers must pass
		/// sheetSetDb back to sheetSetManager.Close when they are done.
		/// </summary>
		private static void GetSheetSetObjects(string sheetSetFilePath, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet)
		{
			sheetSetManager = new AcSmSheetSetMgr();
			sheetSetDb = sheetSetManager.OpenDatabase(sheetSetFilePath, false);
			sheetSet = sheetSetDb.GetSheetSet();
		}
		
		private static List<string> GetSheetIds(AcSmSheetSet sheetSet)
		{
			List<string> result = new List<string>() { sheetSet.GetObjectId().GetHandle() };
			result.AddRange(GetAllSheets(sheetSet).Select(s => s.GetObjectId().GetHandle()));
			return result;
		}
		
		private static string GetSheetId(IAcSmComponent comp)
		{
			return comp.GetObjectId().GetHandle();
		}
		
		/// <summary>
		/// Returns the file name of the sheet set's new-sheet location, which GetDrawingPaths uses
		/// as the storage folder; the database is closed before returning.
		/// </summary>
		public static string GetSheetSetStorageLocation(string filePath)
		{
			GetSheetSetObjects(filePath, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
			var result = sheetSet.GetNewSheetLocation().GetFileName();
			sheetSetManager.Close(sheetSetDb);
			return result;
		}
		
		private static IEnumerable<AcSmSheet> GetAllSheets(IAcSmSheetSet sheetSet)
		{
			return GetAllSheetsRecursive(sheetSet.GetSheetEnumerator());
		}

		/// <summary>
		/// Yields sheets depth-first in sheet-set order, descending into subsets. The first
		/// component that is neither a sheet nor a subset ends the walk at that level. The sequence
		/// is lazy, so each enumeration walks the sheet set again.
		/// </summary>
		private static IEnumerable<AcSmSheet> GetAllSheetsRecursive(IAcSmEnumComponent enumerator)
		{
			for (IAcSmComponent component = enumerator.Next(); component != null; component = enumerator.Next()) {
				if (component is AcSmSheet sheet) {
					yield return sheet;
				}
				else if (component is AcSmSubset subset) {
					foreach (AcSmSheet subsheet in GetAllSheetsRecursive(subset.GetSheetEnumerator())) {
						yield return subsheet;
					}
				}
				else {
					break;
				}
			}
		}
		
		/// <summary>
		/// Creates or updates a sheet for every reference inside a LockDb/UnlockDb pair, committing
		/// on unlock. It then walks the sheets in order and, for each one that matches a reference,
		/// records the sheet set handle and the sheet's own link and chains the matched sheets as
		/// previous and next. Unmatched sheets are skipped: with sheets A, X, B where only A and B
		/// match, A's next is B and B's previous is A. The database is closed in every case.
		/// </summary>
		private void UpdateLayoutsInSheetSetAndGetIds(List<LayoutReference> layoutReferences, List<string> existingLayoutNames)
		{
			GetSheetSetObjects(GeneralSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
			try {
				try {
					sheetSetDb.LockDb(sheetSetDb);
					foreach (var layout in layoutReferences) {
						UpdateLayoutInSheetSet(layout, existingLayoutNames, sheetSetManager, sheetSetDb, sheetSet);
					}
				}
				finally {
					sheetSetDb.UnlockDb(sheetSetDb, true);
				}
				LayoutReference previousLayout = null;
				AdjacentSheetInfo previousLink = null;
				// The first and last matched sheets end with a null previous or next sheet, which
				// ShouldCreateMatchline still treats as drawable.
				foreach (AcSmSheet sheet in GetAllSheets(sheetSet)) {
					var sheetLink = sheet.GetLayout();
					var layoutReference = layoutReferences.FirstOrDefault(ld => IsMatch(sheet, ld));
					AdjacentSheetInfo link = new AdjacentSheetInfo(sheet.GetObjectId().GetHandle(), sheetLink.GetFileName(), sheetLink.GetName());
					if (layoutReference != null) {
						layoutReference.SheetSetId = sheetSet.GetObjectId().GetHandle();
						layoutReference.PreviousSheetInfo = null;
						layoutReference.SheetInfo = link;
						layoutReference.NextSheetInfo = null;
						if (previousLink != null) {
							layoutReference.PreviousSheetInfo = previousLink;
							previousLayout.NextSheetInfo = link;
						}
						previousLayout = layoutReference;
						previousLink = link;
					}
				}
			}
			finally {
				sheetSetManager.Close(sheetSetDb);
			}
		}
		
		/// <summary>
		/// Removes each reference's sheet, where one is found, from the sheet set at
		/// SheetSetFileToUse, committing on unlock and closing in every case.
		/// </summary>
		private void DeleteSheetSet(List<LayoutReference> siteLayouts)
		{
			GetSheetSetObjects(GeneralSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
			try {
				sheetSetDb.LockDb(sheetSetDb);
				foreach (var layout in siteLayouts) {
					AcSmSheet sheetToDelete = GetSheetInSheetSet(layout, sheetSet);
					if (sheetToDelete != null) {
						sheetSet.RemoveSheet(sheetToDelete);
					}
				}
			}
			finally {
				sheetSetDb.UnlockDb(sheetSetDb, true);
				sheetSetManager.Close(sheetSetDb);
			}
		}
		
		/// <summary>
		/// Matches on the same drawing path and a layout name equal to either Name or UpdatedName,
		/// all case-insensitive, so a sheet is found both before and after a rename.
		/// </summary>
		private static bool IsMatch(AcSmSheet sheet, LayoutReference layout)
		{
			var title = sheet.GetTitle();
			var layoutName = sheet.GetLayout().GetName();
			var layoutDrawingFilePath = sheet.GetLayout().GetFileName();
			return string.Equals(layout.DrawingPath, layoutDrawingFilePath, StringComparison.InvariantCultureIgnoreCase) && (string.Equals(layout.Name, layoutName, StringComparison.InvariantCultureIgnoreCase) || string.Equals(layout.UpdatedName, layoutName, StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>
		/// A reference without a sheet gets a new one pointing at its drawing path and Name,
		/// imported and placed after the last sheet in the set, inside that sheet's subset if it
		/// has one, or first when the set is empty. A reference that already has a sheet takes over
		/// the sheet's number. In both cases the sheet's name, title and layout name become
		/// UpdatedName and its number becomes Number.
		/// </summary>
		private void UpdateLayoutInSheetSet(LayoutReference layoutReference, List<string> existingLayoutNames, AcSmSheetSetMgr sheetSetManager, AcSmDatabase sheetSetDb, AcSmSheetSet sheetSet)
		{
			var sheetInSheetSet = GetSheetInSheetSet(layoutReference, sheetSet);
			if (sheetInSheetSet == null) {
				#region Create the new sheet to be included in the sheet set
				AcSmAcDbLayoutReference layoutRef = new AcSmAcDbLayoutReferenceClass();
				layoutRef.InitNew(sheetSetDb);
				layoutRef.SetFileName(layoutReference.DrawingPath);
				layoutRef.SetName(layoutReference.Name);
				#endregion
				sheetInSheetSet = sheetSet.ImportSheet(layoutRef);

				#region Insert the new sheet after the most recently added layout
				// The last sheet in depth-first order decides both the position and the owner (the
				// set itself or a subset) that receives the new sheet.
				var mostRecentComponent = GetAllSheets(sheetSet).LastOrDefault();
				if (mostRecentComponent != null) {
					var owner = mostRecentComponent.GetOwner();
					if (owner is AcSmSheetSet) {
						sheetSet.InsertComponentAfter(sheetInSheetSet, mostRecentComponent);
					}
					else if (owner is AcSmSubset) {
						(owner as AcSmSubset).InsertComponentAfter(sheetInSheetSet, mostRecentComponent);
					}
					mostRecentComponent = sheetInSheetSet;
				}
				else {
					sheetSet.InsertComponent(sheetInSheetSet, null);
				} 
				#endregion
			}
			else {
				// Keeps the number already shown in the sheet set and lets the reference rebuild
				// its name from the layout name template.
				layoutReference.SetNumberAndUpdateName(sheetInSheetSet.GetNumber(), this.GeneralSettings.LayoutNameTemplate, existingLayoutNames);
			}
			// Reached by both branches, so new and existing sheets end with the same description,
			// name, number and title.
			sheetInSheetSet.SetDesc("Automatically created by Sheet Generator.");
			sheetInSheetSet.SetName(layoutReference.UpdatedName);
			sheetInSheetSet.SetNumber(layoutReference.Number);

			sheetInSheetSet.GetLayout().SetName(layoutReference.UpdatedName);
			sheetInSheetSet.SetTitle(layoutReference.UpdatedName);
		}

		/// <summary>
		/// Sheets already registered keep their number. New ones continue from the count of
		/// all sheets, so 5 existing sheets make the next new one "6".
		/// </summary>
		private void UpdateLayoutNumbersFromSheetSet(List<LayoutReference> layouts, List<string> existingLayoutNames)
		{
			// Opened only to read numbers, so no lock is taken. The count is taken before the
			// loop, so new numbers continue from it in list order.
			GetSheetSetObjects(GeneralSettings.SheetSetFileToUse, out AcSmSheetSetMgr sheetSetManager, out AcSmDatabase sheetSetDb, out AcSmSheetSet sheetSet);
			int numberOfSheets = GetNumberOfSheets(sheetSet);
			try {
				foreach (var layout in layouts) {
					var sheetInSheetSet = GetSheetInSheetSet(layout, sheetSet);
					string number = sheetInSheetSet != null ? sheetInSheetSet.GetNumber() : (++numberOfSheets).ToString();
					layout.SetNumberAndUpdateName(number, this.GeneralSettings.LayoutNameTemplate, existingLayoutNames);
				}
			}
			finally {
				sheetSetManager.Close(sheetSetDb);
			}
		}
		
		/// <summary>
		/// Returns the first sheet, in sheet-set order, that IsMatch accepts for the reference, or
		/// null if there is none.
		/// </summary>
		private static AcSmSheet GetSheetInSheetSet(LayoutReference layout, AcSmSheetSet sheetSet)
		{
			return GetAllSheets(sheetSet).FirstOrDefault(s => IsMatch(s, layout));
		}
		
		private static AcSmSheet GetSheetInSheetSetRecursive(LayoutReference layout, IAcSmEnumComponent enumerator)
		{
			for (IAcSmComponent component = enumerator.Next(); component != null; component = enumerator.Next()) {
				if (component is AcSmSheet sheet) {
					sheet.GetLayout();
					if (IsMatch(sheet, layout)) {
						return sheet;
					}
				}
				else if (component is AcSmSubset subset) {
					AcSmSheet sheetInSheetSet = GetSheetInSheetSetRecursive(layout, subset.GetSheetEnumerator());
					if (sheetInSheetSet != null) {
						return sheetInSheetSet;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Counts every sheet, including sheets inside subsets.
		/// </summary>
		private static int GetNumberOfSheets(AcSmSheetSet sheetSet)
		{
			return GetAllSheets(sheetSet).Count();
		}
	}
}

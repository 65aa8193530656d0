/*
 * Provides AutoCAD commands that open layer-management dialogs, along with the static helpers
 * those dialogs call. The helpers export layer definitions and Civil 3D object-layer settings to
 * workbooks, compare an edited workbook with a drawing, and write the results back. Layer data
 * moves as DataTable rows whose column positions come from the shared Common index fields.
 * LayerTableRecordsToDataTable builds those rows, SpreadsheetFunctions reads and writes the
 * workbooks, and GetNewLayers, GetChangedLayers, GetMissingLayers and the GetAndRemove methods
 * split a sheet against a drawing into separate sets. Most helpers pick their target by comparing
 * the path with Common.CurrentDrawing. The active document is then edited under a document lock;
 * any other path is read into a side database and saved back over the file.
 * CompareSpreadsheetToDrawing can shift the static Common indices, so code that reads those
 * indices afterwards sees the shifted layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.LayerManager;
using System.Linq;
using System.Data;
using Color = Autodesk.AutoCAD.Colors.Color;
using Autodesk.AutoCAD.Colors;
using TELBEZO.C3D.LayerStyles;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using System.Diagnostics;
using Exception = System.Exception;


/// <summary>
/// The commands class houses all of the AutoCAD commands implented and necessary to produce all of the AutoCAD 
/// Layer Boss functionality.
/// </summary>
namespace TELBEZO.CIM.LayerBoss
{

   
    /// <summary>
    /// Instance command methods keep no instance state; forms and event wiring live in static
    /// fields, so they are shared across every instance AutoCAD creates. IExtensionApplication
    /// supplies the Initialize and Terminate hooks at the end of the class.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Static so the form reference outlives a single command call. EXOBJLAY creates a new form
        /// when this is null, disposed or hidden, and otherwise brings the existing one to the
        /// front.
        /// </summary>
        private static ExportObjectLayerForm ExportObjectLayerForm;

        /// <summary>
        /// Form reference that SETOBJLAY replaces or brings forward, using the same null, disposed
        /// and visible test as the other form fields.
        /// </summary>
        private static SetObjectLayerForm SetObjectLayerForm;

        /// <summary>
        /// Besides EXDWGLAY, docBecameCurrent reads this field when the active drawing changes. The
        /// handler therefore assumes EXDWGLAY has already assigned a form here.
        /// </summary>
        private static ExportDrawingLayersForm ExportDrawingLayerForm;

        /// <summary>
        /// Form reference managed by UPDATEDWGLAY with the same replace-or-bring-forward test.
        /// </summary>
        private static UpdateDrawingLayersForm UpdateDrawingLayerForm;
       
        /// <summary>
        /// create a set layer command for autocad to run
        /// </summary>
        [CommandMethod("SETOBJLAY", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void SetObjectLayer()
        {
            // A false result from Common.CheckDocLockedNotify ends the command with an error box
            // before any layer setup runs.
            bool isDocLocked = Common.CheckDocLockedNotify();

            if (!isDocLocked)
            {
                MessageBox.Show(Strings.doclocked_msg1, Strings.doclocked_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // If layer setup fails, the exception is passed to Common.HandleCommandExecptions and
            // the command returns, so no form is built on a failed setup.
            try
            {
                Common.InitializedLayerBossLayers();
            }
            catch (Exception ex)
            {
                Common.HandleCommandExecptions(ex, Strings.cmd_setlay_failed, null);
                return;
            }

            try
            {
                // A fresh form is built only when there is none, it was disposed, or it is not
                // visible. ShowDialog then blocks this command until the user closes it.
                if (SetObjectLayerForm == null || SetObjectLayerForm.IsDisposed || !SetObjectLayerForm.Visible)
                {
                    SetObjectLayerForm = new SetObjectLayerForm();

                    SetObjectLayerForm.ShowDialog();
                }
                else
                {
                    SetObjectLayerForm.BringToFront();
                }
               


            }
            catch (Exception e)
            {
                // Any exception from constructing or showing the form becomes an error box that
                // names the calling method (from Common.GetCallerName) and gives the exception
                // message.
                MessageBox.Show(String.Format(Strings.cmd_failed_gen1, Common.GetCallerName(), e.Message), Strings.cmd_failed_gen1_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        /// <summary>
        /// setups up the export object layer command for autocad to use
        /// </summary>
        [CommandMethod("EXOBJLAY", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void ExportObjectLayer()
        {
            // Same document check as SETOBJLAY: a false result stops the command before setup.
            bool isDocLocked = Common.CheckDocLockedNotify();

            if (!isDocLocked)
            {
                MessageBox.Show(Strings.doclocked_msg1, Strings.doclocked_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Setup failures are reported with the same message key as SETOBJLAY and end the
            // command.
            try
            {
                Common.InitializedLayerBossLayers();
            }
            catch (Exception ex)
            {
                Common.HandleCommandExecptions(ex, Strings.cmd_setlay_failed, null);
                return;
            }

            try
            {
                // Replaces a missing, disposed or hidden form; otherwise brings the existing one
                // forward.
                if (ExportObjectLayerForm == null || ExportObjectLayerForm.IsDisposed || !ExportObjectLayerForm.Visible)
                {
                    ExportObjectLayerForm = new ExportObjectLayerForm();
                    ExportObjectLayerForm.ShowDialog();

                }
                else
                {
                    ExportObjectLayerForm.BringToFront();
                }



            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format(Strings.cmd_failed_gen1, Common.GetCallerName(), e.Message), Strings.cmd_failed_gen1_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
        /// <summary>
        /// Unlike SETOBJLAY and EXOBJLAY, this command runs no Common.CheckDocLockedNotify check
        /// before initialising layers.
        /// </summary>
        [CommandMethod("EXDWGLAY", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void ExportDrawingLayer()
        {

            try
            {
                // Layer setup has to succeed before the drawing-export form is created.
                Common.InitializedLayerBossLayers();
            }
            catch (Exception ex)
            {
                Common.HandleCommandExecptions(ex, Strings.cmd_setlay_failed, null);
                return;
            }

            try
            {
                if (ExportObjectLayerForm == null || ExportObjectLayerForm.IsDisposed || !ExportObjectLayerForm.Visible)
                {
                    ExportDrawingLayerForm = new ExportDrawingLayersForm();
                    // Subscribes docBecameCurrent so the form reacts when the user switches
                    // drawings. DeleteApplicationEvents is the matching unsubscribe, and each pass
                    // through this branch adds one subscription.
                    AcApp.DocumentManager.DocumentBecameCurrent += new DocumentCollectionEventHandler(docBecameCurrent);
                    ExportDrawingLayerForm.ShowDialog();

                }
                else
                {
                    ExportDrawingLayerForm.BringToFront();
                }



            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format(Strings.cmd_failed_gen1, Common.GetCallerName(), e.Message), Strings.cmd_failed_gen1_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


        }

        /// <summary>
        /// Runs on each DocumentBecameCurrent event after EXDWGLAY subscribes it. An active,
        /// non-null document makes the form call UpdateStatus(false); a null or inactive document
        /// disables its controls. It works through the static ExportDrawingLayerForm field, not
        /// through the sender.
        /// </summary>
        public static void docBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            if(e.Document!=null && e.Document.IsActive)
            {
                ExportDrawingLayerForm.UpdateStatus(false);
            }
            else
            {
                ExportDrawingLayerForm.DisableControls();
            }
        }



        /// <summary>
        /// Like EXDWGLAY, this command skips the document-lock check and goes straight to layer
        /// setup.
        /// </summary>
        [CommandMethod("UPDATEDWGLAY", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void UpdateDrawingLayer()
        {

            try
            {
                Common.InitializedLayerBossLayers();
            }
            catch (Exception ex)
            {
                Common.HandleCommandExecptions(ex, Strings.cmd_setlay_failed, null);
                return;
            }
            
            try
            {
                // Same replace-or-bring-forward test as the other commands, applied to the update
                // form.
                if (UpdateDrawingLayerForm == null || UpdateDrawingLayerForm.IsDisposed || !UpdateDrawingLayerForm.Visible)
                {
                    UpdateDrawingLayerForm = new UpdateDrawingLayersForm();

                    UpdateDrawingLayerForm.ShowDialog();

                }
                else
                {
                    UpdateDrawingLayerForm.BringToFront();
                }



            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format(Strings.cmd_failed_gen1, Common.GetCallerName(), e.Message), Strings.cmd_failed_gen1_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }





        #region Misc

        /// <summary>
        /// Returns only the direct children of the layer filter tree's root, not filters nested
        /// below them. With no active document the list is empty.
        /// </summary>
        internal static List<LayerFilter> GetAllLayerFilters()
        {
            Document activeDoc = AcApp.DocumentManager.MdiActiveDocument;
            List<LayerFilter> allFilters = new List<LayerFilter>();
            if (activeDoc != null)
            {
                // Gets the LayerFilterTree of the drawing database
                LayerFilterTree layTree = activeDoc.Database.LayerFilters;

                foreach (LayerFilter curFilter in layTree.Root.NestedFilters)
                {
                    allFilters.Add(curFilter);
                }
            }
            return allFilters;
        }

        /// <summary>
        /// Returns the database file names of every resolved external reference reachable from the
        /// active drawing, found by a depth-first walk of the host xref graph.
        /// </summary>
        internal static List<string> GetHostFlattenedXrefList()
        {
            List<string> xrefFolderPaths = new List<string>();

            Database db = AcApp.DocumentManager.MdiActiveDocument.Database;

            // The document is locked because ResolveXrefs acts on the active database; the
            // transaction gives EnumerateXrefs a way to open block records.
            using (AcApp.DocumentManager.MdiActiveDocument.LockDocument())
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // Resolves every reference, not only new ones, so that each node's XrefStatus is
                // current before the walk reads it.
                db.ResolveXrefs(false, false);

                Graph g = db.GetHostDwgXrefGraph(true);

                // The root node is the host drawing itself; the walk starts from its outgoing
                // edges.
                GraphNode GN = g.RootNode;

                EnumerateXrefs(GN, xrefFolderPaths, trans);
            }

            return xrefFolderPaths;
        }

        /// <summary>
        /// Recursive step of the xref walk. Each outgoing edge leads to a node; unresolved nodes
        /// are skipped together with everything below them. A resolved node adds its file name when
        /// its block record is an external reference, and its own children are then walked with the
        /// same list and transaction.
        /// </summary>
        private static void EnumerateXrefs(
              GraphNode GN, List<string> FlattenedXrefNames,
              Transaction tra)
        {
            for (int i = 0; i < GN.NumOut; i++)
            {



                XrefGraphNode xN = GN.Out(i) as XrefGraphNode;

                if (xN.XrefStatus == XrefStatus.Resolved)
                {
                    BlockTableRecord btr = tra.GetObject(
                                            xN.BlockTableRecordId,
                                            OpenMode.ForRead) as BlockTableRecord;
                    if (btr.IsFromExternalReference)
                    {

                        FlattenedXrefNames.Add(xN.Database.Filename);
                    }

                    EnumerateXrefs(xN, FlattenedXrefNames, tra);
                }
            }
        }

        /// <summary>
        /// With Common.NoFilterString, returns all layers from DrawingDetails.readLayerTables
        /// unchanged. Otherwise returns the layers accepted by the top-level filter with that
        /// exact, case-sensitive name. An unknown name gives an empty list.
        /// </summary>
        internal static List<LayerTableRecord> GetLayersForFilter(string selectFilter)
        {
            Database db = AcApp.DocumentManager.MdiActiveDocument.Database;

            LayerFilterTree filterTree = db.LayerFilters;

            List<LayerTableRecord> layerFilterList = new List<LayerTableRecord>();

            LayerFilterCollection coll = filterTree.Root.NestedFilters;

            List<LayerTableRecord> allLayers = DrawingDetails.readLayerTables();

            if (selectFilter.Equals(Common.NoFilterString))
            {
                return allLayers;
            }
            else
            {
                // Only top-level filters are searched, matching what GetAllLayerFilters offers.
                foreach (LayerFilter lay in coll)
                {
                    if (lay.Name.Equals(selectFilter))
                    {
                        foreach (LayerTableRecord layerRecord in allLayers)
                        {
                            if (lay.Filter(layerRecord))
                            {
                                layerFilterList.Add(layerRecord);
                            }
                        }
                    }
                }
            }

            return layerFilterList;
        }

        /// <summary>
        /// Keeps only the file-name part of the active document's name, without any folder.
        /// </summary>
        internal static string GetDwgName()
        {
            return Path.GetFileName(AcApp.DocumentManager.MdiActiveDocument.Name);
        }

        /// <summary>
        /// FindFile turns the document name into a full path before the folder is taken. Both
        /// callers wrap this in an empty catch, so a failure here only leaves the save dialog's
        /// starting folder unset.
        /// </summary>
        internal static string GetDrawingPath()
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            return Path.GetDirectoryName(HostApplicationServices.Current.FindFile(doc.Name, doc.Database, FindFileHint.Default));
        }

        /// <summary>
        /// Reports whether the file can be opened for writing. The stream is opened with write
        /// access and closed at once, and any IOException (a sharing violation, for example) counts
        /// as locked. Other exceptions such as UnauthorizedAccessException are not caught and
        /// propagate. A missing file also raises an IOException, which is why both callers test
        /// File.Exists first.
        /// </summary>
        internal static Boolean IsFileLocked(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                // An empty or null path is treated as a caller error instead of being probed.
                throw new ArgumentException(Strings.non_empty_file_path, Strings.file_path_parameter);
            }

            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Write))
                {
                }
            }
            catch (IOException)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns one display name per SettingsObjectLayerType value, formatted by MyEnumToString.
        /// Only each setting's object type is used, not its layer name.
        /// </summary>
        internal static List<string> GetCivilLayers()
        {
            List<string> ReturnList = new List<string>();

            CivilDocument Doc = CivilApplication.ActiveDocument;

            // The transaction is open while the Civil settings objects are read.
            using (AcApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                foreach (SettingsObjectLayerType o in Enum.GetValues(typeof(SettingsObjectLayerType)))
                {
                    SettingsObjectLayer SLR = Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o);
                    ReturnList.Add(MyEnumToString(Enum.GetName(typeof(SettingsObjectLayerType), SLR.ObjectType)));
                }

            }



            return ReturnList;
        }

        /// <summary>
        /// Inserts a space before every uppercase letter except the first, e.g. "AlignmentLabeling"
        /// becomes "Alignment Labeling". Consecutive capitals are split one by one, so "ABText"
        /// becomes "A B Text". ApplyObjectLayerSettings strips Strings.trimChar from such names
        /// before Enum.Parse.
        /// </summary>
        internal static string MyEnumToString(string s)
        {
            return new string(s.SelectMany((c, i) => i > 0 && char.IsUpper(c) ? new char[] { ' ', c } : new char[] { c }).ToArray());

        }
        /// <summary>
        /// Builds one workbook for the object-layer export, then asks where to save it. When sync
        /// is true the active drawing is exported first. Each xref path is then added by
        /// GetDridsObjectLayers, which takes the workbook built so far and returns the one to carry
        /// on with. When sync is false, the first xref call receives a null workbook.
        /// </summary>
        internal static void WriteSetObjOutput(bool sync, List<string> xrefPaths, List<string> settingsFilePaths,
            string selectedFilter, string filterString, bool includeKeySet, bool includeSettingsLayers, bool isHost)
        {
            SpreadsheetGear.IWorkbook newWorkbook = null;

            if (sync)
            {
                newWorkbook = GetCurrentDrawingObjectLayers(settingsFilePaths, selectedFilter, filterString,
                    includeKeySet, includeSettingsLayers, isHost);
            }

            foreach (string xrefPath in xrefPaths)
            {
                newWorkbook = GetDridsObjectLayers(newWorkbook, settingsFilePaths,
                    xrefPath, Path.GetFileName(xrefPath), selectedFilter, filterString, includeKeySet, includeSettingsLayers, isHost);
            }

            if (newWorkbook != null)
            {
                // Selects the first worksheet before saving.
                newWorkbook.Worksheets[0].Select();
            }
            SaveFileDialog dgFile = new SaveFileDialog();

            try
            {
                // A failure to find the drawing's folder is ignored, and the dialog opens at its
                // default location.
                dgFile.InitialDirectory = GetDrawingPath();
            }
            catch
            {
            }

            // If every source produced nothing, newWorkbook is still null and no save dialog
            // appears.
            if (newWorkbook != null)
            {
                dgFile.Filter = Strings.excel_filter;
                dgFile.FilterIndex = 0;
                dgFile.RestoreDirectory = false;
                dgFile.FileName = Strings.df_export_object_layer_file;
                if (dgFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string filename = dgFile.FileName;

                    // An existing file that cannot be opened for writing ends the export with a
                    // message, before SaveAs is attempted.
                    if (File.Exists(filename) && IsFileLocked(filename))
                    {
                        MessageBox.Show(String.Format(Strings.filelocked, filename), Strings.error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Always written as an Open XML workbook, whatever extension the user typed.
                    newWorkbook.SaveAs(filename, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

                    if(MessageBox.Show(string.Format(Strings.open_excelsheet_now, filename), 
                                            Strings.error, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // Opens the saved file with the application the shell associates with it.
                        Process.Start(filename);
                    }
                }

            }
        }

        /// <summary>
        /// Reads the drawing at diffFilePath into a side database and turns its filtered layers
        /// into a DataTable. That table goes to
        /// SpreadsheetFunctions.WriteDataTableToRawLayersForDrids together with the incoming
        /// workbook and three sorted, separator-joined name lists: the file's non-vetoed layers
        /// (plus settings layers when asked), all layers, and the xref layers. The workbook it
        /// returns is passed on to the next call.
        /// </summary>
        private static SpreadsheetGear.IWorkbook GetDridsObjectLayers(SpreadsheetGear.IWorkbook workbook, List<string> settingsFilePaths,
            string diffFilePath, string diffFileName, string selectedFilter, string filterString, bool includeKeySet,
            bool includeSettingsLayers, bool isHost)
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;

            bool plotStyleMode = false;

            LayerFilter selectedLayerFilter = null;

            List<String> hostLayerList;

            String diffLayers = String.Empty;

            // The all-layers list comes from DrawingDetails.GetAllDrawingLayers() with no database
            // argument, not from the file opened below.
            List<String> allLayerList = DrawingDetails.GetAllDrawingLayers();
            allLayerList.Sort();
            String allLayerString = String.Join(Strings.seperator, allLayerList);

            List<String> xrefLayerList;

            String xrefLayers = String.Empty;

            // The filter is looked up by name in the active document and then applied to the
            // file's layers. If no filter has that name, selectedLayerFilter stays null and every
            // layer passes.
            if (doc != null)
            {
                // Gets the LayerFilterTree of the drawing database
                LayerFilterTree layTree = doc.Database.LayerFilters;

                foreach (LayerFilter curFilter in layTree.Root.NestedFilters)
                {
                    if (curFilter.Name.Equals(selectedFilter))
                    {
                        selectedLayerFilter = curFilter;
                    }
                }
            }

            DataTable tempWorkSheet = null;

            List<LayerTableRecord> layersToProcess = new List<LayerTableRecord>();

            // A database built without default contents and with no document, ready for
            // ReadDwgFile; the using block disposes it after the table has been built.
            using (Database sourceDwg = new Database(false, true))
            {
                try
                {
                    sourceDwg.ReadDwgFile(diffFilePath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {

                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    // Read inside the transaction so the writer can tell colour-dependent drawings
                    // (true) from named-plot-style ones.
                    plotStyleMode = sourceDwg.PlotStyleMode;

                    hostLayerList = DrawingDetails.GetAllDrawingLayersExcludingVetoes(tr, sourceDwg);
                    // Layer names from the settings files are appended only when the list does not
                    // already hold them, so each name appears once before sorting.
                    if (includeSettingsLayers)
                    {
                        foreach (var item in GetLayersFromModifiedSettingsFile(settingsFilePaths))
                        {
                            if (!hostLayerList.Contains(item))
                            {
                                hostLayerList.Add(item);
                            }
                        }

                    }
                    hostLayerList.Sort();
                    diffLayers = string.Join(Strings.seperator, hostLayerList);

                    xrefLayerList = DrawingDetails.GetAllXrefLayers(tr, sourceDwg, isHost);
                    xrefLayerList.Sort();
                    xrefLayers = string.Join(Strings.seperator, xrefLayerList);

                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForRead) as LayerTable;

                    foreach (ObjectId layerId in layerTable)
                    {
                        LayerTableRecord layer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

                        // A layer is kept only if it passes the filter (or no filter was found),
                        // contains filterString ignoring case when one is given, and does not
                        // contain Strings.vetoLayerChar. For example, filterString "road" keeps
                        // "C-ROAD-EDGE".
                        if (selectedLayerFilter == null || selectedLayerFilter.Filter(layer))
                        {
                            if (string.IsNullOrEmpty(filterString) || ((SymbolTableRecord)layer).Name.ToLower().Contains(filterString.ToLower()))
                            {
                                if (!((SymbolTableRecord)layer).Name.Contains(Strings.vetoLayerChar))
                                {
                                    layersToProcess.Add(layer);
                                }
                            }
                        }
                    }

                    // Rows are ordered by layer name with the default culture-aware string
                    // comparer.
                    layersToProcess = layersToProcess.OrderBy(
                        x => x.Name).ToList();

                    // Built while the transaction is open, because LayerTableRecordsToDataTable
                    // resolves linetype names through tr and sourceDwg and the records are only
                    // valid inside it.
                    tempWorkSheet = LayerTableRecordsToDataTable(layersToProcess, tr, sourceDwg);
                }
            }

            return SpreadsheetFunctions.WriteDataTableToRawLayersForDrids(workbook, tempWorkSheet, diffFileName,
                plotStyleMode, diffLayers, allLayerString, xrefLayers, includeKeySet);
        }

        /// <summary>
        /// Same output as GetDridsObjectLayers, but for the active drawing and starting a new
        /// workbook. Returns null, after an information message, when the filters leave no layers.
        /// </summary>
        internal static SpreadsheetGear.IWorkbook GetCurrentDrawingObjectLayers(List<string> settingsFilePaths,
            string selectedFilter, string filterString, bool includeKeySet, bool includeSettingsLayers, bool isHost)
        {
            SpreadsheetGear.IWorkbook returnBook = null;

            Database db = AcApp.DocumentManager.MdiActiveDocument.Database;

            List<LayerTableRecord> layersToProcess = null;

            // Layers come from the named filter, or from all layers when the name is
            // Common.NoFilterString.
            List<LayerTableRecord> filterLayers = GetLayersForFilter(selectedFilter);

            List<String> hostLayerList = DrawingDetails.GetAllDrawingLayersExcludingVetoes();

            // Names from the settings files are merged without repeats, as in the file path.
            if (includeSettingsLayers)
            {
                foreach (var item in GetLayersFromModifiedSettingsFile(settingsFilePaths))
                {
                    if (!hostLayerList.Contains(item))
                    {
                        hostLayerList.Add(item);
                    }
                }
            }
            hostLayerList.Sort();
            String hostLayers = string.Join(Strings.seperator, hostLayerList);

            List<String> allLayerList = DrawingDetails.GetAllDrawingLayers();
            allLayerList.Sort();
            String allLayerString = string.Join(Strings.seperator, allLayerList);

            List<String> xrefLayerList = DrawingDetails.GetAllXrefLayers(isHost);
            xrefLayerList.Sort();
            String xrefLayers = string.Join(Strings.seperator, xrefLayerList);

            // An empty filter result leaves layersToProcess null, which leads to the message
            // below.
            if (filterLayers.Count > 0)
            {
                if (!string.IsNullOrEmpty(filterString))
                {
                    // As in the file path, filter text is matched as a case-insensitive substring.
                    layersToProcess = filterLayers.Where(l => ((SymbolTableRecord)l).Name.ToLower().Contains(filterString.ToLower())).ToList();
                }
                else
                {
                    layersToProcess = filterLayers;
                }
            }

            if (layersToProcess != null)
            {
                layersToProcess = layersToProcess.OrderBy(
                    x => x.Name).ToList();
            }

            if (layersToProcess != null && layersToProcess.Count > 0)
            {
                // Passes null transaction and database, so linetype names are resolved through
                // DrawingDetails' own lookup for the active drawing.
                returnBook = SpreadsheetFunctions.WriteDataTableToRawLayersForDrids(
                    LayerTableRecordsToDataTable(layersToProcess, null, null), db.PlotStyleMode,
                    hostLayers, allLayerString, xrefLayers, includeKeySet);
            }
            else
            {
                MessageBox.Show(Strings.empty_datatable_createLayerStates, Strings.error
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return returnBook;
        }


        /// <summary>
        /// Collects layer names from settings text files. Paths that do not exist are skipped. For
        /// every line that begins with Strings.settingsLayerStart, the name is the text before the
        /// first Strings.seperator, or the whole line when there is no separator or it sits at
        /// position 0, with any leading '*' characters removed. Names repeated across lines or
        /// files are kept; the callers drop repeats when merging.
        /// </summary>
        private static List<String> GetLayersFromModifiedSettingsFile(List<string> settingsFilePaths)
        {
            List<String> returnList = new List<string>();

            foreach (string fileName in settingsFilePaths)
            {
                if (File.Exists(fileName))
                {
                    string settingsLine = string.Empty;
                    string layerName = string.Empty;

                    foreach (var line in File.ReadAllLines(fileName))
                    {
                        if (line.StartsWith(Strings.settingsLayerStart))
                        {
                            settingsLine = line;
                            if (line.IndexOf(Strings.seperator) > 0)
                            {
                                layerName = settingsLine.Substring(0, line.IndexOf(Strings.seperator));
                            }
                            else
                            {
                                layerName = settingsLine;
                            }
                            layerName = layerName.TrimStart('*');
                            returnList.Add(layerName);
                        }
                    }
                }
            }
            return returnList;
        }



        /// <summary>
        /// Converts layer records to a table with one string column per
        /// Common.dataTableColumnsArray entry and one row per record. Cells are placed by the
        /// Common index fields, so those indices must agree with the array's order. Booleans are
        /// written as yes/no text through Utils.BoolToYesNo.
        /// </summary>
        private static DataTable LayerTableRecordsToDataTable(List<LayerTableRecord> lTRList, Transaction tr = null, 
            Database db = null)
        {
            DataTable returnTable = new DataTable();

            // add columns to the datatable
            foreach (String dataTableClmn in Common.dataTableColumnsArray)
            {
                returnTable.Columns.Add(dataTableClmn, Type.GetType(Common.dataTableStringType)).Caption =
                    dataTableClmn;

            }

            // add table row data
            foreach (LayerTableRecord ltr in lTRList)
            {
                DataRow returnRow = returnTable.NewRow();
                returnRow[Common.layerNameIndex] = ltr.Name;
                // Visibility is written as the inverse of IsOff, so the cell reads yes when the
                // layer is on; CreateLayerFromRow and UpdateLayerFromRow invert it back.
                returnRow[Common.visibilityIndex] = Utils.BoolToYesNo(ltr.IsOff == false);
                returnRow[Common.frozenIndex] = Utils.BoolToYesNo(ltr.IsFrozen == true);
                // This column stores ViewportVisibilityDefault as it is.
                returnRow[Common.viewportDefaultFrozenIndex] = Utils.BoolToYesNo(ltr.ViewportVisibilityDefault == true);
                returnRow[Common.lockedIndex] = Utils.BoolToYesNo(ltr.IsLocked == true);
                returnRow[Common.plottableIndex] = Utils.BoolToYesNo(ltr.IsPlottable == true);
                // Colour-book colours are written as display name, Strings.seperator and book
                // name. ColorFromString rebuilds those with Color.FromNames when the text splits
                // into two parts.
                if (ltr.Color.HasBookName)
                {
                    returnRow[Common.colorIndex] = ltr.Color.ColorNameForDisplay + Strings.seperator + ltr.Color.BookName;
                }
                else
                { returnRow[Common.colorIndex] = ltr.Color.ColorNameForDisplay; }

                // With a transaction and database, the linetype id is resolved in that database,
                // as needed for a side database. Without them, DrawingDetails' own overload is
                // used.
                if (tr != null)
                {
                    returnRow[Common.linetypeIndex] = DrawingDetails.getStringFromLinetypeObjectId(tr, db, ltr.LinetypeObjectId);
                }
                else
                {
                    returnRow[Common.linetypeIndex] = DrawingDetails.getStringFromLinetypeObjectId(ltr.LinetypeObjectId);
                }
                returnRow[Common.lineWeightIndex] =
                    DrawingDetails.converLWToString(ltr.LineWeight);
                // Transparency is converted to text by DrawingDetails, the reverse of the
                // percent-to-alpha step in CreateLayerFromRow.
                returnRow[Common.transparencyIndex] = DrawingDetails.convertTransparencyToString(ltr.Transparency).ToString();
                returnRow[Common.plotStyleNameIndex] = ltr.PlotStyleName;
                returnRow[Common.descriptionIndex] = ltr.Description;
                returnTable.Rows.Add(returnRow);
            }
            return returnTable;
        }

        /// <summary>
        /// Collects layer names from every drawing path, leaving out any name that contains
        /// Strings.vetoLayerChar. The filter comes from the active document by name and is applied
        /// to each file's layers. Common.NoFilterString, or a name with no matching filter, lets
        /// every layer through. Names repeated across files are kept.
        /// </summary>
        internal static List<String> GetFilteredDiffLayers(string selectedFilter, List<String> drawingPaths)
        {
            List<string> returnList = new List<string>();

            LayerFilterTree filterTree = AcApp.DocumentManager.MdiActiveDocument.Database.LayerFilters;

            LayerFilter selectedLayerFilter = null;

            foreach (LayerFilter curFilter in filterTree.Root.NestedFilters)
            {
                if (curFilter.Name.Equals(selectedFilter))
                {
                    selectedLayerFilter = curFilter;
                }
            }

            foreach (string diffFilePath in drawingPaths)
            {
                Database sourceDwg = new Database(false, true);

                using (sourceDwg)
                {
                    try
                    {
                        sourceDwg.ReadDwgFile(diffFilePath, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                        // If any file cannot be read, the names gathered so far are returned and
                        // the remaining paths are not visited.
                        return returnList;
                    }

                    using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                    {
                        LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForRead) as LayerTable;

                        foreach (ObjectId layerId in layerTable)
                        {
                            LayerTableRecord layer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

                            if (selectedLayerFilter == null || selectedLayerFilter.Filter(layer) || selectedFilter.Equals(Common.NoFilterString))
                            {
                                if (!((SymbolTableRecord)layer).Name.Contains(Strings.vetoLayerChar))
                                {
                                    returnList.Add(((SymbolTableRecord)layer).Name);
                                }
                            }
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Exports the object-layer settings of filePath, or of the active drawing when it is
        /// Common.CurrentDrawing. The rows from getSetObjectLayersWorkbook are turned into a
        /// workbook, then saved with the same dialog, lock check and open-now prompt as
        /// WriteSetObjOutput.
        /// </summary>
        internal static void WriteSetObjectModeFile(string filePath)
        {
            SpreadsheetGear.IWorkbook newWorkbook = SpreadsheetFunctions.SetObjectLayersToWorkbook(getSetObjectLayersWorkbook(filePath));

            SaveFileDialog dgFile = new SaveFileDialog();

            try
            {
                dgFile.InitialDirectory = GetDrawingPath();
            }
            catch
            {
            }

            dgFile.Filter = Strings.excel_filter;
            dgFile.FilterIndex = 0;
            dgFile.RestoreDirectory = false;
            dgFile.FileName = Strings.df_export_setobject;
            if (dgFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = dgFile.FileName;

                // An existing file that cannot be opened for writing ends the export before
                // SaveAs.
                if (File.Exists(filename) && IsFileLocked(filename))
                {
                    MessageBox.Show(String.Format(Strings.filelocked, filename), Strings.error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                newWorkbook.SaveAs(filename, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

                if (MessageBox.Show(string.Format(Strings.open_excelsheet_now, filename),
                                        Strings.error, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    Process.Start(filename);
                }
            }

        }
        /// <summary>
        /// Returns one row per SettingsObjectLayerType value. Values go in by position: display
        /// name, layer name, modifier, modifier value, and the locked flag as yes/no.
        /// ApplyObjectLayerSettings and the report form read the columns by those same positions,
        /// not by their names.
        /// </summary>
        internal static DataTable getSetObjectLayersWorkbook(string fileName)
        {
            DataTable newTable = new DataTable();
            newTable.Columns.Add(Strings.objectType, Type.GetType(Common.dataTableStringType)).Caption =
                   Strings.objectType;

            newTable.Columns.Add(Strings.added, Type.GetType(Common.dataTableStringType)).Caption =
                   Strings.added;

            newTable.Columns.Add(Strings.deleted, Type.GetType(Common.dataTableStringType)).Caption =
                  Strings.deleted;

            newTable.Columns.Add(Strings.changed, Type.GetType(Common.dataTableStringType)).Caption =
                Strings.changed;

            newTable.Columns.Add(Strings.updated, Type.GetType(Common.dataTableStringType)).Caption =
                Strings.updated;

            // Common.CurrentDrawing stands for the active document; any other value is treated as
            // a DWG path.
            if (!fileName.Equals(Common.CurrentDrawing))
            {
                using (Database sourceDwg = new Database(false, true))
                {
                    try
                    {
                        // A file that cannot be read leaves an empty side database, which the loop
                        // below still reads.
                        sourceDwg.ReadDwgFile(fileName, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }

                    using (sourceDwg.TransactionManager.StartTransaction())
                    {
                        // Civil settings for a side database come through GetCivilDocument, not
                        // CivilApplication.ActiveDocument.
                        CivilDocument Doc = CivilDocument.GetCivilDocument(sourceDwg);
                        foreach (SettingsObjectLayerType o in Enum.GetValues(typeof(SettingsObjectLayerType)))
                        {
                            SettingsObjectLayer SLR =
                                Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o);

                            newTable.Rows.Add(new object[]
                            {
                                MyEnumToString(Enum.GetName(typeof(SettingsObjectLayerType), SLR.ObjectType)),
                                SLR.LayerName , SLR.Modifier, SLR.ModifierValue , Utils.BoolToYesNo(SLR.Locked)
                            });
                        }
                    }
                }
            }
            else{
                // The active drawing's Civil document is used directly, and a transaction is
                // opened while the settings are read.
                CivilDocument Doc = CivilApplication.ActiveDocument;

                Database acCurDb = AcApp.DocumentManager.MdiActiveDocument.Database;

                using (acCurDb.TransactionManager.StartTransaction())
                {


                    foreach (SettingsObjectLayerType o in Enum.GetValues(typeof(SettingsObjectLayerType)))
                    {
                        SettingsObjectLayer SLR =
                            Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o);

                        newTable.Rows.Add(new object[]
                        {
                            MyEnumToString(Enum.GetName(typeof(SettingsObjectLayerType), SLR.ObjectType)),
                            SLR.LayerName ,  SLR.Modifier, SLR.ModifierValue , Utils.BoolToYesNo(SLR.Locked  )
                        });
                    }

                  
                }

            }

            return newTable;
        }

        /// <summary>
        /// Unsubscribes docBecameCurrent. A newly built delegate matches the subscribed one because
        /// delegate equality compares the target and the method, and each call removes a single
        /// subscription.
        /// </summary>
        internal static void DeleteApplicationEvents()
        {
            AcApp.DocumentManager.DocumentBecameCurrent -= new DocumentCollectionEventHandler(docBecameCurrent);
        }
      
        /// <summary>
        /// Returns the names of every layer in every listed file, leaving out names that contain
        /// Strings.vetoLayerChar. Names that occur in several files appear once per file.
        /// </summary>
        internal static List<String> GetDiffLayers(List<String> iImportFileDataTables)
        {
            List<string> returnList = new List<string>();

            foreach (string diffFilePath in iImportFileDataTables)
            {
                Database sourceDwg = new Database(false, true);

                using (sourceDwg)
                {
                    try
                    {
                        sourceDwg.ReadDwgFile(diffFilePath, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {

                    }

                    using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                    {
                        LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForRead) as LayerTable;

                        foreach (ObjectId layerId in layerTable)
                        {
                            LayerTableRecord layer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

                            if (!((SymbolTableRecord)layer).Name.Contains(Strings.vetoLayerChar)
                                )
                            {
                                returnList.Add(((SymbolTableRecord)layer).Name);
                            }
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// When Common.CheckDocLockedNotify returns true, the rows go to SwapStyleLayers, which
        /// moves styles off the old layers and then purges them. Otherwise only the purge runs, on
        /// the active drawing, whatever drawingPath says.
        /// </summary>
        internal static void ReplaceLayers(string drawingPath, DataTable swapLayers)
        {
            if (Common.CheckDocLockedNotify())
            {
                SwapStyleLayers(drawingPath, swapLayers);
                return;
            }
            PurgeCurrentDrawingLayers(swapLayers);
        }

        /// <summary>
        /// Each swapLayers row holds the old layer in column 0 and the new layer in column 1. Every
        /// Civil3DStyle that uses the old layer is moved to the new one, and the old layers are
        /// then purged. For the current drawing this happens under a document lock, and
        /// PurgeCurrentDrawingLayers runs afterwards. Any other path is edited in a side database
        /// and saved over the file.
        /// </summary>
        internal static void SwapStyleLayers(string drawingPath, DataTable swapLayers)
        {
            if (drawingPath.Equals(Common.CurrentDrawing))
            {
                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Document doc = AcApp.DocumentManager.MdiActiveDocument;
                List<Civil3DStyle> allStyles = Civil3DStyle.GetAllStyles(doc, civilDoc);

                using (doc.LockDocument())
                using (Transaction tr = doc.TransactionManager.StartTransaction())
                {
                    foreach (DataRow row in swapLayers.Rows)
                    {
                        string oldLayer = row[0].ToString();
                        string newLayer = row[1].ToString();

                        // Styles are matched row by row through GetLayers in the open transaction,
                        // so a style that uses several listed layers is swapped once for each
                        // matching row.
                        foreach (Civil3DStyle style in allStyles.Where(s => s.GetLayers(tr).Contains(row[0].ToString())))
                        {
                            ((LayerResidentObject)style).SwapLayer(doc, oldLayer, newLayer);
                        }
                    }
                    // Committed before purging. PurgeCurrentDrawingLayers opens its own lock and
                    // transaction, and Database.Purge only keeps layers that are no longer
                    // referenced.
                    tr.Commit();
                }

                PurgeCurrentDrawingLayers(swapLayers);
                return;
            }

            using (Database sourceDwg = new Database(false, true))
            {
                try
                {
                    sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    // An unreadable file is left untouched, and the method returns without saving.
                    return;
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    CivilDocument civilDoc = CivilDocument.GetCivilDocument(sourceDwg);
                    List<Civil3DStyle> allStyles = Civil3DStyle.GetAllStyles(tr, civilDoc);
                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForWrite) as LayerTable;

                    foreach (DataRow row in swapLayers.Rows)
                    {
                        string oldLayer = row[0].ToString();
                        string newLayer = row[1].ToString();

                        List<Civil3DStyle> matchingStyles = allStyles.Where(s => s.GetLayers(tr).Contains(row[0].ToString())).ToList();
                        if (matchingStyles.Count > 0)
                        {
                            foreach (Civil3DStyle style in matchingStyles)
                            {
                                style.SwapLayer(tr, oldLayer, newLayer);
                            }
                        }
                    }

                    // Purging runs only after every swap, so old layers are no longer used by
                    // styles by the time Purge checks their references.
                    foreach (DataRow row in swapLayers.Rows)
                    {
                        PurgeLayer(tr, sourceDwg, layerTable, row[0].ToString());
                    }

                    tr.Commit();
                }

                // Overwrites the original file in the current DWG format.
                sourceDwg.SaveAs(drawingPath, DwgVersion.Current);
            }
        }

        /// <summary>
        /// Routes to the active-drawing or file variant depending on Common.CurrentDrawing.
        /// </summary>
        internal static void ApplyLayerChanges(string drawingPath, DataTable newLayers, DataTable changedLayers,
            DataTable purgeLayers, DataTable otherLayers)
        {
            if (drawingPath.Equals(Common.CurrentDrawing))
            {
                ApplyLayerChangesToCurrent(newLayers, changedLayers, purgeLayers, otherLayers);
                return;
            }
            ApplyLayerChangesToFile(drawingPath, newLayers, changedLayers, purgeLayers, otherLayers);
        }

        /// <summary>
        /// Each non-empty set opens, edits and saves the file on its own pass, in the order add,
        /// update, purge. newLayers and changedLayers must not be null; purgeLayers may be.
        /// </summary>
        private static void ApplyLayerChangesToFile(string drawingPath, DataTable newLayers, DataTable changedLayers,
            DataTable purgeLayers, DataTable otherLayers)
        {
            if (newLayers.Rows.Count > 0)
            {
                AddMissingLayersToFile(drawingPath, newLayers);
            }
            if (changedLayers.Rows.Count > 0)
            {
                UpdateLayersInFile(drawingPath, changedLayers);
            }
            if (purgeLayers != null && purgeLayers.Rows.Count > 0)
            {
                PurgeLayersInFile(drawingPath, purgeLayers);
            }
        }

        /// <summary>
        /// Creates layers for rows whose name is not yet in the file, then saves. Existing names
        /// are skipped, and a name repeated in newLayers is created only once, because the second
        /// Has check sees the layer just added.
        /// </summary>
        private static void AddMissingLayersToFile(string drawingPath, DataTable newLayers)
        {
            Database sourceDwg = new Database(false, true);

            using (sourceDwg)
            {
                try
                {
                    sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    // An unreadable file is left as it was, and nothing is saved.
                    return;
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForWrite) as LayerTable;

                    foreach (DataRow row in newLayers.Rows)
                    {
                        string layerName = row[Common.layerNameIndex].ToString();
                        if (!layerTable.Has(layerName))
                        {
                            CreateLayerFromRow(tr, sourceDwg, row, layerTable);
                        }
                    }
                    tr.Commit();
                }

                sourceDwg.SaveAs(drawingPath, DwgVersion.Current);
            }
        }

        /// <summary>
        /// Purges the named layers from the file and saves it. Names that are not present are
        /// skipped, and PurgeLayer leaves layers that are still referenced.
        /// </summary>
        private static void PurgeLayersInFile(string drawingPath, DataTable purgeLayers)
        {
            Database sourceDwg = new Database(false, true);

            using (sourceDwg)
            {
                try
                {
                    sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    return;
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    // Opened for read only; PurgeLayer opens each layer record for write itself.
                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForRead) as LayerTable;

                    foreach (object rowObject in purgeLayers.Rows)
                    {
                        string layerName = ((DataRow)rowObject)[Common.layerNameIndex].ToString();
                        if (layerTable.Has(layerName))
                        {
                            PurgeLayer(tr, sourceDwg, layerTable, layerName);
                        }
                    }
                    tr.Commit();
                }

                sourceDwg.SaveAs(drawingPath, DwgVersion.Current);
            }
        }

        /// <summary>
        /// Applies changed rows to the existing layers of the same name in the file, then saves.
        /// Rows whose name the file lacks are ignored.
        /// </summary>
        private static void UpdateLayersInFile(string drawingPath, DataTable changedLayers)
        {
            Database sourceDwg = new Database(false, true);

            using (sourceDwg)
            {
                try
                {
                    sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    return;
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForWrite) as LayerTable;

                    foreach (DataRow row in changedLayers.Rows)
                    {
                        string layerName = row[Common.layerNameIndex].ToString();
                        if (layerTable.Has(layerName))
                        {
                            UpdateLayerFromRow(tr, sourceDwg, layerTable, row);
                        }
                    }
                    tr.Commit();
                }

                sourceDwg.SaveAs(drawingPath, DwgVersion.Current);
            }
        }

        /// <summary>
        /// Active-drawing counterpart of AddMissingLayersToFile, run under a document lock in one
        /// transaction.
        /// </summary>
        private static void AddMissingLayersToCurrent(DataTable newLayers)
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (doc.LockDocument())
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForWrite) as LayerTable;

                foreach (DataRow row in newLayers.Rows)
                {
                    string layerName = row[Common.layerNameIndex].ToString();
                    if (!layerTable.Has(layerName))
                    {
                        CreateLayerFromRow(tr, db, row, layerTable);
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Builds a new layer from every column of a row. Unlike UpdateLayerFromRow, empty cells
        /// are not skipped: each property is set from whatever the helpers make of the text.
        /// </summary>
        private static void CreateLayerFromRow(Transaction tr, Database db, DataRow row, LayerTable layerTable)
        {
            using (LayerTableRecord layer = new LayerTableRecord())
            {
                layer.Name = row[Common.layerNameIndex].ToString();
                layer.IsLocked = Utils.YesNoToBool(row[Common.lockedIndex].ToString());
                // The visibility column means on, so IsOff is its inverse.
                layer.IsOff = !Utils.YesNoToBool(row[Common.visibilityIndex].ToString());
                layer.IsFrozen = Utils.YesNoToBool(row[Common.frozenIndex].ToString());
                layer.ViewportVisibilityDefault = Utils.YesNoToBool(row[Common.viewportDefaultFrozenIndex].ToString());
                layer.IsPlottable = Utils.YesNoToBool(row[Common.plottableIndex].ToString());
                layer.Color = ColorFromString(row[Common.colorIndex].ToString());
                layer.LinetypeObjectId = DrawingDetails.getLinetypeObjectIdFromString(tr, db, row[Common.linetypeIndex].ToString());
                layer.LineWeight = DrawingDetails.convertStringToLW(row[Common.lineWeightIndex].ToString());

                // An empty cell or Strings.transparencyByLayer gives ByLayer. A percentage p
                // becomes alpha 255*(100-p)/100 with integer division: 30 gives 255*70/100 = 178,
                // 0 gives 255 (opaque), 100 gives 0. Text that is not a number makes int.Parse
                // throw.
                Transparency transparency;
                if (!string.IsNullOrEmpty(row[Common.transparencyIndex].ToString()))
                {
                    if (row[Common.transparencyIndex].ToString().Equals(Strings.transparencyByLayer))
                    {
                        transparency = new Transparency(TransparencyMethod.ByLayer);
                    }
                    else
                    {
                        int transparencyPercent = int.Parse(row[Common.transparencyIndex].ToString());
                        byte alpha = (byte)(255 * (100 - transparencyPercent) / 100);
                        transparency = new Transparency(alpha);
                    }
                }
                else
                {
                    transparency = new Transparency(TransparencyMethod.ByLayer);
                }

                // A plot style is set only in named-plot-style drawings (PlotStyleMode false),
                // only when the row has the twelve-column layout that holds a plot style cell, and
                // only when that cell is not empty.
                if (!db.PlotStyleMode && row.ItemArray.Length == 12 && !string.IsNullOrEmpty(row[Common.plotStyleNameIndex].ToString()))
                {
                    layer.PlotStyleNameId = DrawingDetails.getPlotStyleNameIdFromString(tr, db, row[Common.plotStyleNameIndex].ToString());
                }

                // The record is added to the table and to the transaction first; Transparency and
                // Description are assigned after that.
                layerTable.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
                layer.Transparency = transparency;
                // Description is read through the column name "LayerDescription", not through
                // Common.descriptionIndex.
                layer.Description = row["LayerDescription"].ToString();
            }
        }

        /// <summary>
        /// Each non-empty set runs in its own lock and transaction, in the order add, update,
        /// purge; purgeLayers may be null.
        /// </summary>
        private static void ApplyLayerChangesToCurrent(DataTable newLayers, DataTable changedLayers,
            DataTable purgeLayers, DataTable otherLayers)
        {
            if (newLayers.Rows.Count > 0)
            {
                AddMissingLayersToCurrent(newLayers);
            }
            if (changedLayers.Rows.Count > 0)
            {
                UpdateCurrentLayers(changedLayers);
            }
            if (purgeLayers != null && purgeLayers.Rows.Count > 0)
            {
                PurgeCurrentDrawingLayers(purgeLayers);
            }
        }

        /// <summary>
        /// Parses a colour cell in three forms. An integer is an ACI index, and anything outside
        /// 0-256 becomes 256. Text containing Strings.seperator is split on commas and read as
        /// "r,g,b" or as "name,book". Any other text is looked up as a member of the Colors enum.
        /// Text matching none of these gives black, RGB(0,0,0).
        /// </summary>
        private static Color ColorFromString(string colorString)
        {
            Color returnColor = Color.FromRgb(0, 0, 0);
            int colorIndex = 256;

            if (int.TryParse(colorString, out colorIndex))
            {
                // Out-of-range indices are clamped to 256, so "300" and "-1" both become index
                // 256; ACI 256 is ByLayer.
                if (colorIndex < 0 || colorIndex > 256)
                {
                    colorIndex = 256;
                }
                returnColor = Color.FromColorIndex(ColorMethod.ByAci, (short)colorIndex);
            }
            else if (colorString.Contains(Strings.seperator))
            {
                // The split uses ',' even though the test above used Strings.seperator.
                // int.TryParse accepts surrounding spaces, so "10, 20, 30" gives RGB(10,20,30).
                List<string> colorParts = colorString.Split(new char[] { ',' }).ToList();

                if (colorParts.Count == 3)
                {
                    List<int> rgbValues = new List<int>();
                    bool validRgb = true;

                    // Any part that is not a number, or lies outside 0-255, marks the colour
                    // invalid and ends the loop. "10,20,300" therefore keeps the black default.
                    foreach (string part in colorParts)
                    {
                        if (!validRgb)
                        {
                            break;
                        }

                        int value = -1;
                        if (!int.TryParse(part, out value))
                        {
                            validRgb = false;
                        }
                        else if (value > 255 || value < 0)
                        {
                            validRgb = false;
                        }
                        else
                        {
                            rgbValues.Add(value);
                        }
                    }

                    if (validRgb)
                    {
                        byte red = (byte)rgbValues[0];
                        byte green = (byte)rgbValues[1];
                        byte blue = (byte)rgbValues[2];
                        returnColor = Color.FromRgb(red, green, blue);
                    }
                }
                else if (colorParts.Count == 2)
                {
                    // Two parts are passed to Color.FromNames as colour name and book name, the
                    // form written by LayerTableRecordsToDataTable.
                    returnColor = Color.FromNames(colorParts[0], colorParts[1]);
                }
            }
            else
            {
                Colors namedColor;
                // Matching ignores case. Numeric strings never reach this branch because
                // int.TryParse caught them earlier, and IsDefined rejects parses that are not a
                // single declared member. The member's numeric value is used as the ACI index.
                if (Enum.TryParse<Colors>(colorString, true, out namedColor))
                {
                    Colors parsedColor = (Colors)Enum.Parse(typeof(Colors), colorString, true);
                    if (Enum.IsDefined(typeof(Colors), parsedColor))
                    {
                        colorIndex = (int)parsedColor;
                        returnColor = Color.FromColorIndex(ColorMethod.ByAci, (short)colorIndex);
                    }
                }
            }

            return returnColor;
        }

        /// <summary>
        /// Purges each row's layer from the active drawing under a document lock, reading the name
        /// from Common.layerNameIndex, then commits.
        /// </summary>
        private static void PurgeCurrentDrawingLayers(DataTable purgeLayers)
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (doc.LockDocument())
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (object rowObject in purgeLayers.Rows)
                {
                    string layerName = ((DataRow)rowObject)[Common.layerNameIndex].ToString();
                    PurgeLayer(tr, db, layerTable, layerName);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Database.Purge removes any id that is still referenced from the collection. An empty
        /// result therefore means the layer is in use, and it is left alone; otherwise the layer
        /// record is erased. An Erase failure is shown in an alert dialog and does not stop the
        /// caller's loop.
        /// </summary>
        private static void PurgeLayer(Transaction tr, Database db, LayerTable layerTable, string layerName)
        {
            if (layerTable.Has(layerName))
            {
                ObjectIdCollection purgeIds = new ObjectIdCollection();
                purgeIds.Add(layerTable[layerName]);
                db.Purge(purgeIds);

                if (purgeIds.Count > 0)
                {
                    LayerTableRecord layer = tr.GetObject(purgeIds[0], OpenMode.ForWrite) as LayerTableRecord;
                    try
                    {
                        layer.Erase(true);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        AcApp.ShowAlertDialog(Strings.purge_layer_failed + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Applies changed rows to existing layers in the active drawing under a document lock.
        /// Rows whose name is absent are ignored.
        /// </summary>
        private static void UpdateCurrentLayers(DataTable changedLayers)
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (doc.LockDocument())
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForWrite) as LayerTable;

                foreach (DataRow row in changedLayers.Rows)
                {
                    string layerName = row[Common.layerNameIndex].ToString();
                    if (layerTable.Has(layerName))
                    {
                        UpdateLayerFromRow(tr, db, layerTable, row);
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Updates only the properties whose cell is non-empty, so a row can carry just the values
        /// to change. The caller has already checked that the layer exists.
        /// </summary>
        private static void UpdateLayerFromRow(Transaction tr, Database db, LayerTable layerTable, DataRow row)
        {
            LayerTableRecord layer = tr.GetObject(layerTable[row[Common.layerNameIndex].ToString()], OpenMode.ForWrite) as LayerTableRecord;

            if (!string.IsNullOrEmpty(row[Common.layerNameIndex].ToString()))
            {
                layer.Name = row[Common.layerNameIndex].ToString();
            }

            if (!string.IsNullOrEmpty(row[Common.visibilityIndex].ToString()))
            {
                layer.IsOff = !Utils.YesNoToBool(row[Common.visibilityIndex].ToString());
            }

            // The freeze value is skipped for the database's current layer (db.Clayer), because
            // AutoCAD does not allow the current layer to be frozen.
            if (!string.IsNullOrEmpty(row[Common.frozenIndex].ToString()) &&
                !(db.Clayer == layerTable[row[Common.layerNameIndex].ToString()]))
            {
                layer.IsFrozen = Utils.YesNoToBool(row[Common.frozenIndex].ToString());
            }

            if (!string.IsNullOrEmpty(row[Common.viewportDefaultFrozenIndex].ToString()))
            {
                layer.ViewportVisibilityDefault = Utils.YesNoToBool(row[Common.viewportDefaultFrozenIndex].ToString());
            }

            if (!string.IsNullOrEmpty(row[Common.lockedIndex].ToString()))
            {
                layer.IsLocked = Utils.YesNoToBool(row[Common.lockedIndex].ToString());
            }

            if (!string.IsNullOrEmpty(row[Common.plottableIndex].ToString()))
            {
                // A failure to set IsPlottable is ignored, so the remaining columns are still
                // applied.
                try
                {
                    layer.IsPlottable = Utils.YesNoToBool(row[Common.plottableIndex].ToString());
                }
                catch
                {
                }
            }

            if (!string.IsNullOrEmpty(row[Common.colorIndex].ToString()))
            {
                layer.Color = ColorFromString(row[Common.colorIndex].ToString());
            }

            if (!string.IsNullOrEmpty(row[Common.linetypeIndex].ToString()))
            {
                layer.LinetypeObjectId = DrawingDetails.getLinetypeObjectIdFromString(tr, db, row[Common.linetypeIndex].ToString());
            }

            if (!string.IsNullOrEmpty(row[Common.lineWeightIndex].ToString()))
            {
                layer.LineWeight = DrawingDetails.convertStringToLW(row[Common.lineWeightIndex].ToString());
            }

            // Same mapping as CreateLayerFromRow: Strings.transparencyByLayer gives ByLayer, and
            // percent p gives alpha 255*(100-p)/100, e.g. 50 gives 127.
            if (!string.IsNullOrEmpty(row[Common.transparencyIndex].ToString()))
            {
                Transparency transparency;
                if (row[Common.transparencyIndex].ToString().Equals(Strings.transparencyByLayer))
                {
                    transparency = new Transparency(TransparencyMethod.ByLayer);
                }
                else
                {
                    int transparencyPercent = int.Parse(row[Common.transparencyIndex].ToString());
                    byte alpha = (byte)(255 * (100 - transparencyPercent) / 100);
                    transparency = new Transparency(alpha);
                }
                layer.Transparency = transparency;
            }

            // Plot style is applied only for twelve-column rows with a value, in named-plot-style
            // drawings, and when Common.IsPlotStyleIgnored is false.
            if (row.ItemArray.Length == 12 && !string.IsNullOrEmpty(row[Common.plotStyleNameIndex].ToString()) &&
                !db.PlotStyleMode && !Common.IsPlotStyleIgnored())
            {
                // First tries a direct assignment. If that throws, the name is registered in the
                // plot style name dictionary and assigned again. If that fails too, the layer
                // falls back to Strings.defaultPlotStyle.
                bool plotStyleSet = true;
                try
                {
                    layer.PlotStyleName = row[Common.plotStyleNameIndex].ToString();
                }
                catch (Exception)
                {
                    plotStyleSet = false;
                }

                try
                {
                    if (!plotStyleSet)
                    {
                        DictionaryWithDefaultDictionary plotStyleDictionary = null;
                        ObjectId plotStyleDictionaryId = db.PlotStyleNameDictionaryId;

                        using (Transaction plotTrans = db.TransactionManager.StartTransaction())
                        {
                            string plotStyleName = row[Common.plotStyleNameIndex].ToString();
                            plotStyleDictionary = (DictionaryWithDefaultDictionary)plotTrans.GetObject(plotStyleDictionaryId, OpenMode.ForRead);

                            // Named plot styles are entries in the database's plot style name
                            // dictionary. Adding a PlaceHolder under a missing name creates that
                            // entry so the layer can refer to it.
                            if (!plotStyleDictionary.Contains(plotStyleName))
                            {
                                plotStyleDictionary.UpgradeOpen();
                                PlaceHolder placeHolder = new PlaceHolder();
                                plotStyleDictionary.SetAt(plotStyleName, placeHolder);
                                plotTrans.AddNewlyCreatedDBObject(placeHolder, true);
                            }

                            layer.PlotStyleName = plotStyleName;
                            plotStyleSet = true;
                            plotTrans.Commit();
                        }
                    }
                }
                catch (Exception)
                {
                    plotStyleSet = false;
                }

                if (!plotStyleSet)
                {
                    layer.PlotStyleName = Strings.defaultPlotStyle;
                }
            }

            if (!string.IsNullOrEmpty(row[Common.descriptionIndex].ToString()))
            {
                layer.Description = row[Common.descriptionIndex].ToString();
            }
        }

        /// <summary>
        /// Compares a spreadsheet of layer rows with a drawing, either the current drawing or a DWG
        /// path, and shows the sets in updateForm. The two tables' column layouts are aligned
        /// around the plot style column, blank rows are dropped and names trimmed, then the rows
        /// are split into new, changed, identical, duplicate, missing, key-set and in-use sets.
        /// Returns false when the sheet is invalid or a row has data but no name; otherwise true.
        /// </summary>
        internal static bool CompareSpreadsheetToDrawing(string drawingPath, string spreadsheetPath, bool fullCompare,
            UpdateDrawingLayersForm updateForm, bool refreshForm = true)
        {
            bool cleanPass = false;

            DataTable tempWorkSheet = SpreadsheetFunctions.ExcelToDataTable(spreadsheetPath);

            // SpreadsheetFunctions reports an unusable sheet through the table name instead of an
            // exception.
            if (tempWorkSheet.TableName == Strings.invalid_table_name)
            {
                MessageBox.Show(Strings.invalid_spreadsheet, Strings.warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return cleanPass;
            }

            DataTable drawingLayersTable;

            if (drawingPath.Equals(Common.CurrentDrawing))
            {
                Database acCurDb = AcApp.DocumentManager.MdiActiveDocument.Database;
                drawingLayersTable = LayerTableRecordsToDataTable(DrawingDetails.readLayerTables(), null, null);

                // In a colour-dependent drawing (PlotStyleMode true) layers have no plot style
                // names, so the column is dropped from the current drawing's table, as
                // GetDrawingLayerTable does for files. Rows[0] requires at least one layer row.
                if (acCurDb.PlotStyleMode && drawingLayersTable.Rows[0].ItemArray.Count() == 12)
                {
                    drawingLayersTable.Columns.RemoveAt(Common.plotStyleNameIndex);
                }
            }
            else
            {
                drawingLayersTable = GetDrawingLayerTable(drawingPath);
            }

            // A twelve-column sheet checked against a drawing table without the plot style column
            // loses that column. Every Common index above plotStyleNameIndex then moves down one;
            // with a plot style index of 10, for instance, an index of 11 becomes 10. These are
            // static fields, so the new layout stays in force for every later use of the indices.
            if (tempWorkSheet.Columns.Count == 12 && tempWorkSheet.Columns.Count > drawingLayersTable.Columns.Count)
            {
                tempWorkSheet.Columns.RemoveAt(Common.plotStyleNameIndex);

                if (Common.layerNameIndex > Common.plotStyleNameIndex)
                {
                    Common.layerNameIndex--;
                }
                if (Common.visibilityIndex > Common.plotStyleNameIndex)
                {
                    Common.visibilityIndex--;
                }
                if (Common.frozenIndex > Common.plotStyleNameIndex)
                {
                    Common.frozenIndex--;
                }
                if (Common.viewportDefaultFrozenIndex > Common.plotStyleNameIndex)
                {
                    Common.viewportDefaultFrozenIndex--;
                }
                if (Common.lockedIndex > Common.plotStyleNameIndex)
                {
                    Common.lockedIndex--;
                }
                if (Common.plottableIndex > Common.plotStyleNameIndex)
                {
                    Common.plottableIndex--;
                }
                if (Common.colorIndex > Common.plotStyleNameIndex)
                {
                    Common.colorIndex--;
                }
                if (Common.linetypeIndex > Common.plotStyleNameIndex)
                {
                    Common.linetypeIndex--;
                }
                if (Common.lineWeightIndex > Common.plotStyleNameIndex)
                {
                    Common.lineWeightIndex--;
                }
                if (Common.transparencyIndex > Common.plotStyleNameIndex)
                {
                    Common.transparencyIndex--;
                }
                if (Common.descriptionIndex > Common.plotStyleNameIndex)
                {
                    Common.descriptionIndex--;
                }
            }

            // An eleven-column sheet checked against a twelve-column drawing table gains a plot
            // style column at plotStyleNameIndex. Each row is filled from the drawing layer with
            // the same name, or with Strings.defaultPlotStyle when the drawing lacks it, so
            // matched rows agree with the drawing in that cell.
            if (tempWorkSheet.Columns.Count == 11 && tempWorkSheet.Columns.Count < drawingLayersTable.Columns.Count)
            {
                DataColumn plotStyleColumn = new DataColumn(Strings.plotStyleColumn);
                plotStyleColumn.DataType = Type.GetType(Common.dataTableStringType);
                plotStyleColumn.DefaultValue = Strings.defaultPlotStyle;
                tempWorkSheet.Columns.Add(plotStyleColumn);
                plotStyleColumn.SetOrdinal(Common.plotStyleNameIndex);

                foreach (DataRow row in tempWorkSheet.Rows)
                {
                    DataRow drawingRow = drawingLayersTable.Select().FirstOrDefault(
                        r => r.ItemArray[Common.layerNameIndex].ToString() == row.ItemArray[Common.layerNameIndex].ToString());

                    if (drawingRow != null)
                    {
                        row[Common.plotStyleNameIndex] = drawingRow[Common.plotStyleNameIndex].ToString();
                    }
                    else
                    {
                        row[Common.plotStyleNameIndex] = Strings.defaultPlotStyle;
                    }
                }
            }

            List<int> emptyLayerNameI = new List<int>();

            foreach (DataRow r in tempWorkSheet.Rows)
            {
                // A row with an empty name is dropped only when all its cells are empty. Any other
                // content makes the whole comparison stop with a warning and return false.
                if (String.IsNullOrEmpty(r.ItemArray[Common.layerNameIndex].ToString()))
                {
                    bool stopPass = false;
                    foreach (Object str in r.ItemArray)
                    {
                        if (!string.IsNullOrEmpty(str.ToString()))
                        {
                            stopPass = true;
                            break;
                        }
                    }

                    if (stopPass)
                    {
                        MessageBox.Show(Strings.invalid_layers_detected, Strings.warning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return cleanPass;
                    }

                    // Row positions are collected here, and the rows are removed after the loop so
                    // the table is not changed while it is being iterated.
                    int rowIndex = tempWorkSheet.Rows.IndexOf(r);
                    emptyLayerNameI.Add(rowIndex);
                }

                String dataTableStr = r.ItemArray[Common.layerNameIndex].ToString();

                // Names that start or end with Strings.trimChar are trimmed of all surrounding
                // whitespace and written back into the row.
                if (dataTableStr.StartsWith(Strings.trimChar) ||
                dataTableStr.EndsWith(Strings.trimChar))
                {
                    dataTableStr = dataTableStr.Trim();
                    r[Common.layerNameIndex] = dataTableStr;
                }
            }

            if (emptyLayerNameI.Count > 0)
            {
                // Positions are removed from highest to lowest, so each removal leaves the
                // positions still to be removed valid; for rows 2 and 5, row 5 goes first.
                emptyLayerNameI.Sort();
                emptyLayerNameI.Reverse();
                foreach (int removableRowI in emptyLayerNameI)
                {
                    tempWorkSheet.Rows.RemoveAt(removableRowI);
                }
                cleanPass = true;
            }
            else
            {
                cleanPass = true;
            }

            if (cleanPass)
            {
                // True when every remaining layer name occurs once.
                bool identicalLayers = tempWorkSheet.Rows.Cast<DataRow>().Select(r => r[Common.layerNameIndex].ToString())
                    .Distinct().ToList().Count() == tempWorkSheet.Rows.Count;

                // Missing means drawing layers absent from the sheet. The next two calls move
                // description-key layers, then in-use layers, out of that table into their own
                // tables, so what remains is neither.
                DataTable missingLayersDataTable = GetMissingLayers(drawingLayersTable, tempWorkSheet);

                DataTable keySetLayers = GetAndRemoveDescriptionKeyLayers(drawingPath, ref missingLayersDataTable);

                DataTable inUseLayers = GetAndRemoveInUseLayers(drawingPath, ref missingLayersDataTable);

                // Shares the drawing table's schema, so every set handed to the form has the same
                // columns.
                DataTable duplicates = drawingLayersTable.Clone();
                if (!identicalLayers)
                {
                    // Each row of a repeated name is copied into duplicates, and all of them are
                    // then deleted from the sheet table. Repeated names are therefore kept out of
                    // the new and changed sets.
                    foreach (var duplicateRow in
                            tempWorkSheet.AsEnumerable()
                            .GroupBy(r => r[Common.layerNameIndex].ToString())
                            .Where(gr => gr.Count() > 1).ToList())
                    {
                        foreach (DataRow dr in duplicateRow)
                        {
                            duplicates.Rows.Add(dr.ItemArray.ToArray());
                        }

                        tempWorkSheet.Rows.Cast<DataRow>()
                          .Where(r => r[Common.layerNameIndex].ToString().Equals(duplicateRow.Key)).ToList()
                          .ForEach(l => { l.Delete(); });
                    }
                }

                DataTable newLayers = GetNewLayers(drawingLayersTable, tempWorkSheet);

                DataTable identicalToCurrentLayers = new DataTable();

                // identicalToCurrentLayers is replaced inside GetChangedLayers through the ref
                // argument.
                DataTable changedLayers = GetChangedLayers(drawingLayersTable, tempWorkSheet, ref identicalToCurrentLayers);

                // A partial comparison passes null for the missing, in-use and key-set tables,
                // although they were computed above.
                if (fullCompare)
                {
                    updateForm.ShowComparisonResults(drawingPath, refreshForm, drawingLayersTable, newLayers, duplicates,
                        changedLayers, missingLayersDataTable, identicalToCurrentLayers, inUseLayers, keySetLayers);
                }
                else
                {
                    updateForm.ShowComparisonResults(drawingPath, refreshForm, drawingLayersTable, newLayers, duplicates,
                        changedLayers, null, identicalToCurrentLayers, null, null);
                }
            }

            return cleanPass;
        }

        /// <summary>
        /// Splits layers into those IsLayerInUse reports as in use and the rest. The ref argument
        /// is replaced with a new table holding the rest, and the in-use rows are returned. Rows
        /// are copied into clones, so both tables keep the input schema.
        /// </summary>
        internal static DataTable GetAndRemoveInUseLayers(string drawingPath, ref DataTable layers)
        {
            DataTable inUseLayers = layers.Clone();
            DataTable remainingLayers = layers.Clone();

            Database db = AcApp.DocumentManager.MdiActiveDocument.Database;

            if (drawingPath.Equals(Common.CurrentDrawing))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                    foreach (DataRow row in layers.Rows)
                    {
                        string layerName = row[Common.layerNameIndex].ToString();
                        if (IsLayerInUse(db, layerTable, layerName))
                        {
                            inUseLayers.Rows.Add(row.ItemArray);
                        }
                        else
                        {
                            remainingLayers.Rows.Add(row.ItemArray);
                        }
                    }
                    layers = remainingLayers;
                    // Aborted because nothing was meant to change; only the Purge check was
                    // needed.
                    tr.Abort();
                }
            }
            else
            {
                // For a path, the layers are checked in a side database read from the file, which
                // is disposed when the check is done.
                db = new Database(false, true);

                using (db)
                {
                    try
                    {
                        db.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }

                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                        foreach (DataRow row in layers.Rows)
                        {
                            string layerName = row[Common.layerNameIndex].ToString();
                            if (IsLayerInUse(db, layerTable, layerName))
                            {
                                inUseLayers.Rows.Add(row.ItemArray);
                            }
                            else
                            {
                                remainingLayers.Rows.Add(row.ItemArray);
                            }
                        }
                        layers = remainingLayers;
                        tr.Abort();
                    }
                }
            }

            return inUseLayers;
        }

        /// <summary>
        /// Moves rows whose layer is used by a point description key from layers into the returned
        /// table. Each key moves at most the first row matching its layer name, so a layer used by
        /// several keys is moved by the first key that reaches it.
        /// </summary>
        internal static DataTable GetAndRemoveDescriptionKeyLayers(string drawingPath, ref DataTable layers)
        {
            DataTable keySetLayers = layers.Clone();

            if (drawingPath.Equals(Common.CurrentDrawing))
            {
                Database db = AcApp.DocumentManager.MdiActiveDocument.Database;
                List<DescriptionKeySet> keySets = GetDescriptionKeySetsFromDb(db);

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    foreach (DescriptionKeySet keySet in keySets)
                    {
                        foreach (DataRow row in layers.Rows)
                        {
                            if (keySet.Layer == row.ItemArray[Common.layerNameIndex].ToString())
                            {
                                keySetLayers.Rows.Add(row.ItemArray);
                                layers.Rows.Remove(row);
                                // Leaving the inner loop right after Remove keeps foreach from
                                // going on over the changed row collection.
                                break;
                            }
                        }
                    }
                    tr.Abort();
                }
            }
            else
            {
                Database sourceDwg = new Database(false, true);

                using (sourceDwg)
                {
                    try
                    {
                        sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }

                    using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                    {
                        // The key sets are read from the side database of the drawing being
                        // compared, not from the active one.
                        foreach (DescriptionKeySet keySet in GetDescriptionKeySetsFromDb(sourceDwg))
                        {
                            foreach (DataRow row in layers.Rows)
                            {
                                if (keySet.Layer == row.ItemArray[Common.layerNameIndex].ToString())
                                {
                                    keySetLayers.Rows.Add(row.ItemArray);
                                    layers.Rows.Remove(row);
                                    break;
                                }
                            }
                        }
                        tr.Abort();
                    }
                }
            }

            return keySetLayers;
        }

        /// <summary>
        /// Flattens every point description key set into one DescriptionKeySet per key, each
        /// carrying that key's layer name. A key whose layer cannot be opened gets an empty name.
        /// Its own transaction is aborted because nothing is written.
        /// </summary>
        public static List<DescriptionKeySet> GetDescriptionKeySetsFromDb(Database db)
        {
            List<DescriptionKeySet> keySets = new List<DescriptionKeySet>();

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId keySetId in Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection.GetPointDescriptionKeySets(db))
                {
                    Autodesk.Civil.DatabaseServices.PointDescriptionKeySet keySet =
                        tr.GetObject(keySetId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKeySet;

                    foreach (ObjectId keyId in keySet.GetPointDescriptionKeyIds())
                    {
                        Autodesk.Civil.DatabaseServices.PointDescriptionKey key =
                            tr.GetObject(keyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PointDescriptionKey;

                        string layerName = "";
                        try
                        {
                            layerName = ((LayerTableRecord)tr.GetObject(key.LayerId, OpenMode.ForRead)).Name;
                        }
                        catch
                        {
                        }

                        keySets.Add(new DescriptionKeySet(key, layerName, Strings.descriptionKey));
                    }
                }
                tr.Abort();
            }

            return keySets;
        }

        /// <summary>
        /// Uses Database.Purge as a reference test: Purge removes ids that are still referenced, so
        /// an emptied collection means the layer is in use. A name that is not in the table counts
        /// as not in use.
        /// </summary>
        private static bool IsLayerInUse(Database db, LayerTable layerTable, string layerName)
        {
            bool inUse = false;

            if (layerTable.Has(layerName))
            {
                ObjectIdCollection purgeIds = new ObjectIdCollection();
                purgeIds.Add(layerTable[layerName]);
                db.Purge(purgeIds);

                if (purgeIds.Count == 0)
                {
                    inUse = true;
                }
            }

            return inUse;
        }

        /// <summary>
        /// Returns every layer of the file as table rows, with no filter or veto exclusion. The
        /// plot style column is dropped for colour-dependent drawings, matching the current-drawing
        /// branch of CompareSpreadsheetToDrawing.
        /// </summary>
        private static DataTable GetDrawingLayerTable(string drawingPath)
        {
            DataTable returnTable = new DataTable();

            List<LayerTableRecord> layers = new List<LayerTableRecord>();

            Database sourceDwg = new Database(false, true);

            using (sourceDwg)
            {
                try
                {
                    // An unreadable file leaves an empty side database, whose layer table is still
                    // read below.
                    sourceDwg.ReadDwgFile(drawingPath, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = tr.GetObject(sourceDwg.LayerTableId, OpenMode.ForRead) as LayerTable;

                    foreach (ObjectId layerId in layerTable)
                    {
                        LayerTableRecord layer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                        layers.Add(layer);
                    }

                    // Converted inside the transaction, because the records and linetype lookups
                    // are only valid while it is open.
                    returnTable = LayerTableRecordsToDataTable(layers, tr, sourceDwg);
                }

                if (sourceDwg.PlotStyleMode)
                {
                    returnTable.Columns.RemoveAt(Common.plotStyleNameIndex);
                }
            }

            return returnTable;
        }

        /// <summary>
        /// Pairs sheet rows with drawing rows by exact, case-sensitive name. Cells are compared by
        /// position as text, ignoring case, so "yes" and "Yes" count as equal. A difference only in
        /// the plot style cell counts only when Common.IsPlotStyleIgnored is false. Sheet rows with
        /// no drawing match land in neither table, and identicalLayers is replaced through the ref
        /// argument.
        /// </summary>
        internal static DataTable GetChangedLayers(DataTable drawingLayers, DataTable importLayers, ref DataTable identicalLayers)
        {
            DataTable changedLayers = drawingLayers.Clone();
            identicalLayers = drawingLayers.Clone();

            foreach (DataRow row in importLayers.Rows)
            {
                DataRow drawingRow = drawingLayers.Rows.Cast<DataRow>()
                    .Where(r => r[Common.layerNameIndex].ToString().Equals(row[Common.layerNameIndex].ToString()))
                    .FirstOrDefault();

                bool sameLayer = true;

                if (drawingRow != null)
                {
                    object[] importValues = row.ItemArray;
                    object[] drawingValues = drawingRow.ItemArray;

                    // Positions follow the sheet's columns, so both tables must share one layout,
                    // as CompareSpreadsheetToDrawing arranges.
                    for (int i = 0; i < importValues.Length; i++)
                    {
                        if (!importValues[i].ToString().Equals(drawingValues[i].ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            if (i != Common.plotStyleNameIndex)
                            {
                                sameLayer = false;
                            }
                            else if (!Common.IsPlotStyleIgnored())
                            {
                                sameLayer = false;
                            }
                        }

                        // The first counted difference records the row as changed and stops
                        // checking its remaining cells.
                        if (!sameLayer)
                        {
                            DataRow changedRow = changedLayers.NewRow();
                            changedRow.ItemArray = row.ItemArray;
                            changedLayers.Rows.Add(changedRow);
                            break;
                        }
                    }

                    if (sameLayer)
                    {
                        DataRow identicalRow = identicalLayers.NewRow();
                        identicalRow.ItemArray = row.ItemArray;
                        identicalLayers.Rows.Add(identicalRow);
                    }
                }
            }

            return changedLayers;
        }

        /// <summary>
        /// Returns the sheet rows whose name, compared case-sensitively, matches no drawing layer.
        /// They are put in the drawing table's schema.
        /// </summary>
        internal static DataTable GetNewLayers(DataTable drawingLayers, DataTable importLayers)
        {
            DataTable newLayers = drawingLayers.Clone();

            foreach (DataRow row in importLayers.Rows)
            {
                if (drawingLayers.Rows.Cast<DataRow>()
                    .Where(r => r[Common.layerNameIndex].ToString().Equals(row[Common.layerNameIndex].ToString())).Count() == 0)
                {
                    DataRow newRow = newLayers.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    newLayers.Rows.Add(newRow);
                }
            }

            return newLayers;
        }

        /// <summary>
        /// Returns the drawing rows whose name matches no sheet row; these are the candidates for
        /// purging.
        /// </summary>
        private static DataTable GetMissingLayers(DataTable drawingLayers, DataTable importLayers)
        {
            DataTable missingLayers = drawingLayers.Clone();

            foreach (DataRow row in drawingLayers.Rows)
            {
                if (importLayers.Rows.Cast<DataRow>()
                    .Where(r => r[Common.layerNameIndex].ToString().Equals(row[Common.layerNameIndex].ToString())).Count() == 0)
                {
                    DataRow missingRow = missingLayers.NewRow();
                    missingRow.ItemArray = row.ItemArray;
                    missingLayers.Rows.Add(missingRow);
                }
            }

            return missingLayers;
        }

        /// <summary>
        /// Reads the edited workbook and the target's current object-layer settings. Without
        /// reportForm, a new modal report form is created, filled and shown; an existing form is
        /// only refilled.
        /// </summary>
        internal static void ShowSyncObjectLayerReport(string spreadsheetPath, string selectedFile, bool confirmBox,
            CreateSyncObjectLayerReportForm reportForm = null)
        {
            DataTable updatedFilterTable = SpreadsheetFunctions.ExcelToDataTable(spreadsheetPath);
            DataTable currentSettingsTable = getSetObjectLayersWorkbook(selectedFile);

            if (reportForm == null)
            {
                CreateSyncObjectLayerReportForm newReportForm = new CreateSyncObjectLayerReportForm(updatedFilterTable, spreadsheetPath, selectedFile, confirmBox);
                newReportForm.populateSetDataTable(updatedFilterTable, currentSettingsTable);
                newReportForm.ShowDialog();
                return;
            }

            reportForm.populateSetDataTable(updatedFilterTable, currentSettingsTable);
        }

        /// <summary>
        /// Adds a layer that has only a name and commits trans itself. When the layer already
        /// exists nothing is committed, and the caller's using block ends the transaction, which
        /// rolls back.
        /// </summary>
        private static void createLayerFromLayerName(Database db, Transaction trans, string layerName)
        {
            LayerTable layerTable = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

            if (!layerTable.Has(layerName))
            {
                using (LayerTableRecord layer = new LayerTableRecord())
                {
                    layer.Name = layerName;
                    layerTable.UpgradeOpen();
                    layerTable.Add(layer);
                    trans.AddNewlyCreatedDBObject(layer, true);
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Purges and erases one layer, then commits trans. Exceptions from Erase or Commit are
        /// swallowed, which leaves trans uncommitted so the caller's using block rolls it back.
        /// </summary>
        private static void PurgeLayer(Database db, Transaction trans, string layerName)
        {
            LayerTable layerTable = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

            if (layerTable.Has(layerName))
            {
                ObjectIdCollection purgeIds = new ObjectIdCollection();
                purgeIds.Add(layerTable[layerName]);
                db.Purge(purgeIds);

                LayerTableRecord layer = trans.GetObject(purgeIds[0], OpenMode.ForWrite) as LayerTableRecord;
                try
                {
                    layer.Erase();
                    trans.Commit();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies an edited object-layer table. For the current drawing this happens under a
        /// document lock in one transaction. For any other path it runs on a side database that is
        /// saved back to selectedFile. currentSettingsTable is read from the same target first, so
        /// rows whose layer name has not changed can be recognised.
        /// </summary>
        internal static void ImportObjectLayerSettings(DataTable updatedFilterTable, string selectedFile, bool confirmBox)
        {
            CivilDocument Doc = CivilApplication.ActiveDocument;
            Database acCurDb = AcApp.DocumentManager.MdiActiveDocument.Database;
            DataTable currentSettingsTable = getSetObjectLayersWorkbook(selectedFile);

            if (selectedFile.Equals(Common.CurrentDrawing))
            {
                using (AcApp.DocumentManager.MdiActiveDocument.LockDocument())
                using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                {
                    ApplyObjectLayerSettings(tr, acCurDb, Doc, updatedFilterTable, currentSettingsTable, confirmBox);
                    tr.Commit();
                    // Returning inside the using blocks still disposes the transaction and the
                    // document lock.
                    return;
                }
            }

            using (Database sourceDwg = new Database(false, true))
            {
                try
                {
                    sourceDwg.ReadDwgFile(selectedFile, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    // A file that cannot be read is left unchanged, and nothing is saved.
                    return;
                }

                using (Transaction tr = sourceDwg.TransactionManager.StartTransaction())
                {
                    CivilDocument sourceDoc = CivilDocument.GetCivilDocument(sourceDwg);
                    ApplyObjectLayerSettings(tr, sourceDwg, sourceDoc, updatedFilterTable, currentSettingsTable, confirmBox);
                    tr.Commit();
                }
                // The file is saved after the transaction commits.
                sourceDwg.SaveAs(selectedFile, DwgVersion.Current);
            }
        }

        /// <summary>
        /// Returns the names of every layer in the database, read through the caller's transaction.
        /// </summary>
        private static List<string> GetLayerNames(Transaction tr, Database db)
        {
            List<String> currentLayerList = new List<string>();

            foreach (ObjectId layerId in (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead))
            {
                LayerTableRecord layerRecord = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead);
                currentLayerList.Add(((SymbolTableRecord)layerRecord).Name);
            }

            return currentLayerList;
        }

        /// <summary>
        /// Applies each row of the edited table to the matching Civil object-layer setting. Column
        /// 0 is the display name from MyEnumToString, column 1 the layer name, 2 the modifier, 3
        /// the modifier value and 4 the locked flag. Empty cells in columns 2 to 4 leave that
        /// setting as it is.
        /// </summary>
        private static void ApplyObjectLayerSettings(Transaction tr, Database acCurDb, CivilDocument Doc,
            DataTable updatedFilterTable, DataTable currentSettingsTable, bool confirmBox)
        {
            List<String> currentLayerList = GetLayerNames(tr, acCurDb);

            foreach (DataRow modifieObjectlayerRow in updatedFilterTable.Rows)
            {
                DataRow findRow =
                    currentSettingsTable.AsEnumerable().FirstOrDefault
                    (t => t.Field<string>(Strings.objectType)
                    .Equals(modifieObjectlayerRow[0].ToString()));

                // Every Strings.trimChar is stripped from the display name before Enum.Parse. That
                // call is case-sensitive and throws if the result is not a member name.
                SettingsObjectLayerType o =
                    (SettingsObjectLayerType)Enum.Parse(typeof(SettingsObjectLayerType), modifieObjectlayerRow[0].ToString().Replace(Strings.trimChar, ""));

                // The layer is only touched when the name differs from the current setting. An
                // existing layer is assigned directly; a missing one is first created in a nested
                // transaction through createLayerFromLayerName.
                if(!findRow[1].ToString().Equals(modifieObjectlayerRow[1].ToString()))
                {
                    if (currentLayerList.Contains(modifieObjectlayerRow[1].ToString()))
                    {
                        Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o).LayerName =
                            modifieObjectlayerRow[1].ToString();
                    }
                    else
                    {
                        using (Transaction trans = acCurDb.TransactionManager.StartTransaction())
                        {
                            createLayerFromLayerName(acCurDb, trans, 
                                modifieObjectlayerRow[1].ToString());
                        }

                        Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o).LayerName =
                            modifieObjectlayerRow[1].ToString();

                        // With confirmBox false, the layer just created is handed to PurgeLayer
                        // straight after the setting points at it. With confirmBox true the cached
                        // name list is refreshed instead, so later rows see the new layer as
                        // existing.
                        if (confirmBox == false)
                        {
                            using (Transaction trans = acCurDb.TransactionManager.StartTransaction())
                            {
                                PurgeLayer(acCurDb, trans, 
                                    modifieObjectlayerRow[1].ToString());
                            }
                        }
                        else
                        {
                            currentLayerList = GetLayerNames(tr, acCurDb);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(modifieObjectlayerRow[2].ToString()))
                {
                    // Modifier text must match an ObjectLayerModifierType member name exactly;
                    // Enum.Parse is case-sensitive here.
                    Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o).Modifier =
                    (ObjectLayerModifierType)Enum.Parse(typeof(ObjectLayerModifierType) , modifieObjectlayerRow[2].ToString() );
                }

                if (!string.IsNullOrEmpty(modifieObjectlayerRow[3].ToString()))
                {
                    Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o).ModifierValue =
                        modifieObjectlayerRow[3].ToString();
                }

                if (!string.IsNullOrEmpty(modifieObjectlayerRow[4].ToString()))
                {
                    // Any value other than Strings.True, compared ignoring case, sets Locked to
                    // false.
                    Doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(o).Locked =
                string.Equals(modifieObjectlayerRow[4].ToString(), Strings.True, StringComparison.InvariantCultureIgnoreCase);
                }
            }
       }

        #endregion

        #region "Initialize/Terminate"

        /// <summary>
        /// Clears the static reference to the export-object form; the other form fields keep their
        /// references.
        /// </summary>
        private void ReleaseForms()
        {
            ExportObjectLayerForm = null;
        }

        /// <summary>
        /// Called by AutoCAD when the assembly loads; nothing is set up here, since each command
        /// prepares its own state.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Called by AutoCAD on unload or shutdown; only releases the form reference cleared by
        /// ReleaseForms.
        /// </summary>
        public void Terminate()
        {
            ReleaseForms();
        }
        #endregion"Initialize/Terminate"

    } //end class
} //end namespace

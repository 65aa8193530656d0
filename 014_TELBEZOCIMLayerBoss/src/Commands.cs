/*
 * Moves layer data between AutoCAD or Civil 3D drawings and Excel workbooks. It exports layer
 * properties and Civil 3D object-layer settings to .xlsx files, and reads edited sheets back to
 * create, update, swap or delete layers. Four commands open modal forms and share the static form
 * fields. The internal static methods do the work, and some of them take a form to fill, so they
 * depend on the mutable column indexes kept on Common, which is also reachable under the alias
 * ColumnHeader. Each operation runs either on the active document, under a document lock and
 * transaction, or on another DWG read into a side Database that is saved back to its own path
 * after its transaction commits. Imported rows are matched to drawing layers by name and sorted
 * into new, changed, unchanged, duplicate, deletable and undeletable sets before anything is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.Civil.Settings;
using Autodesk.Civil.ApplicationServices;
using SpreadsheetGear;


using ColumnHeader = TELBEZO.CIM.LayerBoss.Common ;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using Autodesk.AutoCAD.Internal;
using System.Diagnostics;
using TELBEZO.Util;

// This line is not mandatory, but improves loading performances
[assembly: CommandClass(typeof(TELBEZO.CIM.LayerBoss.Commands))]

namespace TELBEZO.CIM.LayerBoss
{
    public partial class Commands : IExtensionApplication
    {
        #region Constants
        /// <summary>
        /// Command names registered through the CommandMethod attributes below.
        /// CommandExportObjectLayer is also the follow-up command that RunSynchronousCommand queues
        /// after a synchronous command finishes.
        /// </summary>
        private const string CommandExportObjectLayer = "EXOBJLAY";
        private const string CommandSetObjectLayer = "SETOBJLAY";
        private const string CommandExportDrawingLayer = "EXDWGLAY";
        private const string CommandUpdateDrawingLayer = "UPDATEDWGLAY";
        #endregion

        #region Fields
        /// <summary>
        /// Static, so all commands and documents share one instance per form type. A command reuses
        /// the instance only while it exists, is not disposed and is visible; otherwise it builds a
        /// fresh one.
        /// </summary>
        static ExportObjectLayerForm expotObjectLayerForm;
        static SetObjectLayerForm setObjectLayerForm;
        /// <summary>
        /// Also read by the static docBecameCurrent handler, so it has to be assigned before that
        /// handler can fire; ExportDrawingLayer assigns it before subscribing.
        /// </summary>
        static ExportDrawingLayersForm expotDrawingLayerForm;
        static UpdateDrawingLayersForm updateDrawingLayersForm;
        #endregion

        #region CommandMethods
        /// <summary>
        /// UsePickSet lets the command see objects selected before it starts, and Redraw keeps that
        /// selection and its grips once the command ends.
        /// </summary>
        [CommandMethod(CommandSetObjectLayer, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void SetObjectLayer()
        {
            // Stops in plain AutoCAD, because the object layer settings the form works with come
            // from Civil 3D drawing settings.
            if (!Common.IsCivil)
            {
                MessageBox.Show("This command is only available in Civil 3D", "Command Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Environment problems are reported through Common.ShowException and end the
                // command before any form is created.
                Common.ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "validating the environment");
                return;
            }
            try
            {
                // ShowDialog is modal, so the BringToFront branch only runs if the command is
                // re-entered while the form is still showing. A closed form fails the Visible test
                // and is replaced by a new one.
                if (setObjectLayerForm == null || setObjectLayerForm.IsDisposed || !setObjectLayerForm.Visible)
                {
                    setObjectLayerForm = new SetObjectLayerForm();
                    setObjectLayerForm.ShowDialog();
                }
                else
                    setObjectLayerForm.BringToFront();
            }
            catch (System.Exception ex)
            {
                // Any exception while building or running the dialog is shown with the
                // application's display name instead of propagating into AutoCAD.
                MessageBox.Show(string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), ex.Message), "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region CommandMethods
        [CommandMethod(CommandExportObjectLayer, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void ExportObjectLayer()
        {
            // Same Civil 3D guard, environment check and form reuse as SETOBJLAY, applied to the
            // object layer export form.
            if (!Common.IsCivil)
            {
                MessageBox.Show("This command is only available in Civil 3D", "Command Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Common.ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "validating the environment");
                return;
            }
            try
            {
                if (expotObjectLayerForm == null || expotObjectLayerForm.IsDisposed || !expotObjectLayerForm.Visible)
                {
                    expotObjectLayerForm = new ExportObjectLayerForm();
                    expotObjectLayerForm.ShowDialog();

                }
                else
                    expotObjectLayerForm.BringToFront();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), ex.Message), "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region CommandMethods
        [CommandMethod(CommandExportDrawingLayer, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void ExportDrawingLayer()
        {
            // There is no Civil 3D check here, unlike the two object-layer commands, so this
            // export also runs in plain AutoCAD.
            try
            {
                Common.ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "validating the environment");
                return;
            }
            try
            {
                if (expotObjectLayerForm == null || expotObjectLayerForm.IsDisposed || !expotObjectLayerForm.Visible)
                {
                    expotDrawingLayerForm = new ExportDrawingLayersForm();
                    // Subscribed before the modal dialog opens, so switching drawings while the
                    // dialog is up refreshes it. RemoveEvent detaches the handler later; a freshly
                    // created delegate works for removal because delegates compare equal by target
                    // and method.
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentBecameCurrent += new DocumentCollectionEventHandler(docBecameCurrent);
                    expotDrawingLayerForm.ShowDialog();

                }
                else
                    expotDrawingLayerForm.BringToFront();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), ex.Message), "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on each DocumentBecameCurrent event while subscribed. An active document triggers a
        /// reselection through InitializeSelection(false); no document, or one that is not active,
        /// clears the form through ResetForNoDrawing. It dereferences expotDrawingLayerForm without
        /// a null check.
        /// </summary>
        public static void docBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {

            if (e.Document != null && e.Document.IsActive)
            {
                expotDrawingLayerForm.InitializeSelection(false);
            }
            else
            {
                expotDrawingLayerForm.ResetForNoDrawing();
            }
        }

        #endregion

        #region CommandMethods
        /// <summary>
        /// No Civil 3D check, so drawing layer updates also run in plain AutoCAD; otherwise the
        /// flow matches the other commands.
        /// </summary>
        [CommandMethod(CommandUpdateDrawingLayer, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void UpdateDrawingLayer()
        {
            try
            {
                Common.ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "validating the environment");
                return;
            }
            try
            {
                if (updateDrawingLayersForm == null || updateDrawingLayersForm.IsDisposed || !updateDrawingLayersForm.Visible)
                {
                    updateDrawingLayersForm = new UpdateDrawingLayersForm();
                    updateDrawingLayersForm.ShowDialog();

                }
                else
                    updateDrawingLayersForm.BringToFront();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("Unable to create the main dialog for '{0}' -- {1}", Common.GetApplicationDisplayName(), ex.Message), "Main Dialog Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Returns only the first level of filters under the root of the active drawing's layer
        /// filter tree, not filters nested inside them. With no active document the list is empty.
        /// </summary>
        internal static List<LayerFilter> GetLayerFilters()
        {
            DocumentCollection dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            Document curDoc = dm.MdiActiveDocument;
            List<LayerFilter> layerFilters = new List<LayerFilter>();
            if (curDoc != null)
            {
                LayerFilterTree layerFilterTree = curDoc.Database.LayerFilters;
                foreach (LayerFilter layerFilter in layerFilterTree.Root.NestedFilters)
                {

                    layerFilters.Add(layerFilter);
                }
            }
            return layerFilters;
        }

        /// <summary>
        /// Collects the file paths of xrefs reachable from the active drawing. The lock and
        /// transaction cover resolving xrefs and opening their block records. The transaction is
        /// never committed, so it is rolled back on dispose, and that is harmless because nothing
        /// is written.
        /// </summary>
        internal static List<string> GetXRefFileName()
        {
            List<string> xrefFiles = new List<string>();
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

            using (DocumentLock docLock = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {

                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // ResolveXrefs(false, false) resolves all xrefs rather than only new ones, so
                    // the graph built next reflects current statuses; GetHostDwgXrefGraph(true)
                    // includes ghost nodes.
                    db.ResolveXrefs(false, false);
                    FindXRefFileNames(db.GetHostDwgXrefGraph(true).RootNode, xrefFiles, transaction);
                }
            }

            return xrefFiles;
        }

        /// <summary>
        /// Depth-first walk of the xref graph. Every outgoing edge of root is followed. Unresolved
        /// nodes are skipped together with everything below them. A resolved node adds its database
        /// file name when its block record comes from an external reference, then its own children
        /// are walked. A drawing reachable through two parents is visited, and added, once per
        /// path.
        /// </summary>
        private static void FindXRefFileNames(GraphNode root, List<string> xrefFileNames, Transaction tr)
        {

            for (int i = 0; i < root.NumOut; ++i)
            {

                XrefGraphNode xRefNode = root.Out(i) as XrefGraphNode;
                if (xRefNode.XrefStatus == XrefStatus.Resolved)
                {

                    BlockTableRecord block = tr.GetObject(xRefNode.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord;

                    if (block.IsFromExternalReference)
                    {
                        xrefFileNames.Add(xRefNode.Database.Filename);
                    }

                    FindXRefFileNames(xRefNode, xrefFileNames, tr);
                }
            }
        }

        /// <summary>
        /// Returns the active drawing's layers as DrawingDetails.GetAllLayersNoXrefs supplies them,
        /// narrowed by the named top-level filter. Common.FilterNone returns the full list
        /// unfiltered. A name that matches no filter yields an empty list, and if several top-level
        /// filters share the name, each one adds its matches.
        /// </summary>
        internal static List<LayerTableRecord> CountFilterLayers(string selectedLayerFilter)
        {
            LayerFilterTree layerFilterTree = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.LayerFilters;



            List<LayerTableRecord> filteredLayerRecords = new List<LayerTableRecord>();

            LayerFilterCollection collection = layerFilterTree.Root.NestedFilters;

            List<LayerTableRecord> layerRecords = DrawingDetails.GetAllLayersNoXrefs();


            if (selectedLayerFilter.Equals(Common.FilterNone))
                return layerRecords;

            foreach (LayerFilter lf in collection)
            {
                if (lf.Name.Equals(selectedLayerFilter))
                {
                    foreach (LayerTableRecord record in layerRecords)
                    {
                        if (lf.Filter(record))
                        {
                            filteredLayerRecords.Add(record);
                        }

                    }
                }
            }
            return filteredLayerRecords;
        }

        internal static string GetCurrentDrawingName()
        {

            // Keeps only the file name part, so a document whose path ends in Site.dwg gives
            // Site.dwg.
            string currentDrawing = Path.GetFileName(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Name);
            return currentDrawing;
        }

        internal static string GetDrawingPath()
        {
            Document curDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // FindFile turns the document name into a full path using the host's search rules, and
            // the folder of that path is returned. Callers wrap this call in try/catch and ignore
            // failures.
            string path = Path.GetDirectoryName(HostApplicationServices.Current.FindFile(
                                 curDoc.Name,
                                 curDoc.Database,
                                 FindFileHint.Default)
                         );
            return path;
        }

        /// <summary>
        /// Detects a write lock by opening the file for writing and closing it at once. Only
        /// IOException counts as in use; other exceptions, such as UnauthorizedAccessException,
        /// reach the caller. A null or empty path throws ArgumentException before the file is
        /// touched.
        /// </summary>
        internal static bool IsFileInUse(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("'path' cannot be null or empty.", "path");
            }

            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Write))
                { }
            }
            catch (IOException)
            {
                return true; //File is locked for writing
            }

            return false;


        }

        /// <summary>
        /// Returns display names for every Civil 3D object type that has an object layer setting,
        /// one per SettingsObjectLayerType value in enum order. Each name is read from the active
        /// Civil document's settings and formatted with ToName.
        /// </summary>
        internal static List<string> GetObjectsList()
        {
            List<string> settingsObjectsList = new List<string>();

            var doc = CivilApplication.ActiveDocument;

            Document dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;


            using (var tr = dm.Database.TransactionManager.StartTransaction())
            {

                foreach (SettingsObjectLayerType s in Enum.GetValues(typeof(SettingsObjectLayerType)))
                {
                    SettingsObjectLayer value = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(s);
                    settingsObjectsList.Add(ToName(Enum.GetName(typeof(SettingsObjectLayerType), value.ObjectType)));
                }
            }
            return settingsObjectsList;
        }

        
        /// <summary>
        /// Inserts a space before every uppercase letter except the first character, so PointGroup
        /// becomes Point Group and ABC becomes A B C. UpdateDrawingObjectLayers reverses this by
        /// removing spaces before Enum.Parse, so the names have to round-trip.
        /// </summary>
        internal static string ToName(string Input)
        {
            return new string(Input.SelectMany((c, i) => i > 0 && char.IsUpper(c) ? new char[] { ' ', c } : new char[] { c }).ToArray());
        }

        /// <summary>
        /// Builds one workbook: first from the current drawing when currentDwg is set, then from
        /// each path in drawingPaths, passing the same workbook through every
        /// ExportSelectedDrawingLayers call. It then asks where to save. linFiles contribute line
        /// type names only when linFile is true; layerFilter and filterString narrow the layers;
        /// plotStyleCheck goes to DrawingDetails.GetPlotStyles.
        /// </summary>
        internal static void GetDrawingLayers(bool currentDwg, List<string> drawingPaths, List<string> linFiles, string layerFilter, string filterString, bool backgroundColor, bool linFile, bool plotStyleCheck)
        {
            IWorkbook workbook = null;
            if (currentDwg)
            {
                // If the current drawing yields no layers, workbook stays null and is handed as
                // null to the first selected drawing.
                workbook = ExportCurrentDrawingLayers(linFiles, layerFilter, filterString, backgroundColor, linFile, plotStyleCheck);
            }
            foreach (string filepath in drawingPaths)
            {
                workbook = ExportSelectedDrawingLayers(workbook, linFiles, filepath, Path.GetFileName(filepath), layerFilter, filterString, backgroundColor, linFile, plotStyleCheck);

            }
            // Makes the first sheet the active one in the saved file.
            if (workbook != null)
                workbook.Worksheets[0].Select();
            var sfd = new SaveFileDialog();
            try
            {
                // If the drawing's folder cannot be found, the dialog stays at its default
                // directory.
                sfd.InitialDirectory = GetDrawingPath();
            }
            catch
            {

            }
            // Nothing is offered for saving when no workbook was produced.
            if (workbook != null)
            {
                sfd.Filter = "Excel files (*.xlsx)|*.xlsx";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = false;
                sfd.FileName = "Layers Properties Manager.xlsx";

                if (sfd.ShowDialog() == DialogResult.OK)
                {

                    string outputLocation = sfd.FileName;

                    // An existing file locked by another process aborts the save with a message,
                    // rather than letting SaveAs fail.
                    if (File.Exists(outputLocation))
                    {
                        if (IsFileInUse(outputLocation))
                        {
                            MessageBox.Show(String.Format("{0} is being using by another process.", outputLocation), "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    workbook.SaveAs(outputLocation, FileFormat.OpenXMLWorkbook);

                    // Process.Start opens the saved file with whatever application is associated
                    // with .xlsx.
                    if (MessageBox.Show(String.Format("Civil 3D Drawing Layers exported to the location: {0} \n\n Do you want to open the file?", outputLocation), "Layer Boss", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        Process.Start(outputLocation);
                }
            }
        }

        /// <summary>
        /// Exports the layers of a DWG that is read into a side Database without being opened in
        /// the editor. The layer filter is found by name in the active drawing's filter tree and
        /// then applied to this file's layer records. Line types and plot styles come from this
        /// file; line weights come from DrawingDetails.GetAllLineWeights, which takes no database.
        /// </summary>
        private static IWorkbook ExportSelectedDrawingLayers(IWorkbook workbook, List<string> linFiles, string filepath, string filename, string layerFilter, string filterString, bool backgroundColor, bool linFile, bool plotStyleCheck)
        {
            Document dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            bool plotStyleMode = false;
            LayerFilter filterLayers = null;

            // With no active document, filterLayers stays null and every layer passes the filter
            // test below.
            if (dm != null)
            {
                LayerFilterTree layerFilterTree = dm.Database.LayerFilters;

                foreach (LayerFilter filter in layerFilterTree.Root.NestedFilters)
                {
                    if (filter.Name.Equals(layerFilter))
                    {
                        filterLayers = filter;
                    }
                }
            }
            List<string> lineTypes;
            string lineTypesStr = String.Empty;
            List<string> lineWeights = DrawingDetails.GetAllLineWeights();
            lineWeights.Sort();
            string lineWeightsStr = String.Join(",", lineWeights);
            List<string> plotStyles;

            string plotStylesStr = String.Empty;

            DataTable dt = null;
            // Database(false, true) creates an empty database with no document attached, into
            // which the DWG is read; the using block disposes it.
            using (Database tmpDb = new Database(false, true))
            {
                List<LayerTableRecord> filteredLayerRecords = new List<LayerTableRecord>();

                try
                {
                    // A read failure is caught here and not reported.
                    tmpDb.ReadDwgFile(filepath, FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                }
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = tmpDb.TransactionManager.StartTransaction())
                {
                    // PlotStyleMode true means the file uses color-dependent plot styles. The flag
                    // is passed to SpreadsheetFunctions.ExportDrawingLayers together with the
                    // table.
                    plotStyleMode = tmpDb.PlotStyleMode;
                    lineTypes = DrawingDetails.GetLineTypes(tr, tmpDb);
                    // Names from the .lin files are merged without duplicates. For example,
                    // drawing types CONTINUOUS and DASHED plus file types DASHED and HIDDEN give
                    // CONTINUOUS,DASHED,HIDDEN after sorting.
                    if (linFile)
                    {
                        foreach (string linFileType in GetLineTypesFromFiles(linFiles))
                        {
                            if (!lineTypes.Contains(linFileType))
                                lineTypes.Add(linFileType);
                        }
                    }
                    lineTypes.Sort();
                    lineTypesStr = String.Join(",", lineTypes);
                    plotStyles = DrawingDetails.GetPlotStyles(tr, tmpDb, plotStyleCheck);

                    plotStyles.Sort();
                    plotStylesStr = String.Join(",", plotStyles);
                    foreach (ObjectId id in (SymbolTable)tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                    {

                        LayerTableRecord record = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord;

                        // Each record must pass three tests in order: the named filter, if one was
                        // found; a case-insensitive substring match on filterString, skipped when
                        // it is empty; and having no | in its name, which marks layers that come
                        // from xrefs.
                        if (filterLayers == null || filterLayers.Filter(record))
                        {
                            if (String.IsNullOrEmpty(filterString) || record.Name.ToLower().Contains(filterString.ToLower()))
                            {
                                if (!record.Name.Contains("|"))
                                {
                                    filteredLayerRecords.Add(record);
                                }
                            }
                        }
                    }

                    // Sorting by name makes the sheet rows alphabetical. The table is built inside
                    // the transaction because records opened through tr are closed when it ends.
                    filteredLayerRecords = filteredLayerRecords.OrderBy(x => x.Name).ToList();
                    dt = ConvertLayerTabletoDataTable(filteredLayerRecords, tr, tmpDb);
                }

                // Hands over the incoming workbook with this drawing's file name; GetDrawingLayers
                // passes the returned workbook on to the next file.
                return SpreadsheetFunctions.ExportDrawingLayers(workbook, dt, filename, plotStyleMode, lineTypesStr, lineWeightsStr, plotStylesStr, backgroundColor);
            }
        }

        /// <summary>
        /// Exports the active drawing's layers after two narrowing steps: the named filter through
        /// CountFilterLayers, then a case-insensitive substring match on filterString. When no
        /// layer is left it tells the user and returns null. Otherwise the name-sorted layers go to
        /// SpreadsheetFunctions.ExportDrawingLayers with comma-joined line type, line weight and
        /// plot style lists.
        /// </summary>
        internal static IWorkbook ExportCurrentDrawingLayers(List<string> linFiles, string layerFilter, string filterString, bool backgroundColor, bool linFile, bool plotStyleCheck)
        {
            IWorkbook workbook = null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            List<LayerTableRecord> UnfilteredLayerRecords = null;

            List<LayerTableRecord> layerFilterRecords = CountFilterLayers(layerFilter);


            List<string> lineTypes = DrawingDetails.GetLineTypes();
            if (linFile)
            {
                foreach (string linFileType in GetLineTypesFromFiles(linFiles))
                {
                    if (!lineTypes.Contains(linFileType))
                        lineTypes.Add(linFileType);
                }
            }
            lineTypes.Sort();
            string lineTypesStr = String.Join(",", lineTypes);
            List<string> lineWeights = DrawingDetails.GetAllLineWeights();
            lineWeights.Sort();
            string lineWeightsStr = String.Join(",", lineWeights);
            List<string> plotStyles = DrawingDetails.GetPlotStyles(plotStyleCheck);
            plotStyles.Sort();
            string plotStylesStr = String.Join(",", plotStyles);

            // An empty filter result leaves UnfilteredLayerRecords null, which the checks below
            // treat the same as an empty list.
            if (layerFilterRecords.Count > 0)
            {
                if (!String.IsNullOrEmpty(filterString))
                {
                    UnfilteredLayerRecords = layerFilterRecords.Where(l => l.Name.ToLower().Contains(filterString.ToLower())).ToList();
                }
                else
                {
                    UnfilteredLayerRecords = layerFilterRecords;
                }
            }
            if (UnfilteredLayerRecords != null)
                UnfilteredLayerRecords = UnfilteredLayerRecords.OrderBy(x => x.Name).ToList();
            if (UnfilteredLayerRecords != null && UnfilteredLayerRecords.Count > 0)
            {
                workbook = SpreadsheetFunctions.ExportDrawingLayers(ConvertLayerTabletoDataTable(UnfilteredLayerRecords), db.PlotStyleMode, lineTypesStr, lineWeightsStr, plotStylesStr, backgroundColor);
            }
            else
            {
                MessageBox.Show("No layers to Export in the Current Document", "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return workbook;
        }

        /// <summary>
        /// Reads each existing .lin file and takes a name from every line that starts with *: the
        /// text before the first comma, without the asterisk. So *DASHED,Dashed __ __ gives DASHED,
        /// and a header with no comma keeps the whole line minus the asterisk. Missing files are
        /// skipped, and a name found in several files is returned several times; callers drop the
        /// duplicates.
        /// </summary>
        private static List<string> GetLineTypesFromFiles(List<string> linFiles)
        {
            List<string> lineTypeNames = new List<string>();
            foreach (string linFile in linFiles)
            {
                if (File.Exists(linFile))
                {
                    string currentLineTypeDescription = string.Empty;
                    string currentLineTypeName = string.Empty;

                    string[] lines = File.ReadAllLines(linFile);
                    foreach (string line in lines)
                    {
                        if (line.StartsWith("*"))
                        {
                            currentLineTypeDescription = line;
                            if (line.IndexOf(",") > 0)
                            {
                                currentLineTypeName = currentLineTypeDescription.Substring(0, line.IndexOf(","));
                            }
                            else
                            {
                                currentLineTypeName = currentLineTypeDescription;
                            }
                            currentLineTypeName = currentLineTypeName.TrimStart('*');
                            lineTypeNames.Add(currentLineTypeName);
                        }
                    }

                }
            }
            return lineTypeNames;
        }

        /// <summary>
        /// Converts layer records into a DataTable of strings. Its columns come from
        /// ColumnHeader.DrawingLayersColumnHeaders, and cells are written at the ColumnHeader index
        /// fields. When tr is given, linetype names are resolved through tr and db, which suits
        /// records read from a side database; without it, DrawingDetails.GetLineType resolves them
        /// on its own.
        /// </summary>
        private static DataTable ConvertLayerTabletoDataTable(List<LayerTableRecord> layerTable, Autodesk.AutoCAD.DatabaseServices.Transaction tr = null, Database db = null)
        {
            DataTable dt = new DataTable();
            foreach (string colName in ColumnHeader.DrawingLayersColumnHeaders)
            {
                DataColumn column = dt.Columns.Add(colName, Type.GetType("System.String"));
                column.Caption = colName;
            }

            foreach (LayerTableRecord record in layerTable)
            {
                DataRow row = dt.NewRow();
                row[ColumnHeader.LAYER_NAME] = record.Name;
                // The On column is the inverse of IsOff, so a layer that is on is written as the
                // yes value.
                row[ColumnHeader.LAYER_ON] = Utils.GetYesNoStatus(!record.IsOff);
                row[ColumnHeader.LAYER_FREEZE] = Utils.GetYesNoStatus(record.IsFrozen);
                row[ColumnHeader.LAYER_NEWVPFREEZE] = Utils.GetYesNoStatus(record.ViewportVisibilityDefault);
                row[ColumnHeader.LAYER_LOCK] = Utils.GetYesNoStatus(record.IsLocked);
                row[ColumnHeader.LAYER_PLOT] = Utils.GetYesNoStatus(record.IsPlottable);

                // Colors from a color book are written as name,book, which ColorFromString reads
                // back through its two-part branch. All other colors are written as their display
                // name.
                if (record.Color.HasBookName)
                    row[ColumnHeader.LAYER_COLOR] = record.Color.ColorNameForDisplay + "," + record.Color.BookName;
                else
                    row[ColumnHeader.LAYER_COLOR] = record.Color.ColorNameForDisplay;
                if (tr != null)
                    row[ColumnHeader.LAYER_LINETYPE] = DrawingDetails.GetLineType(tr, db, record.LinetypeObjectId);
                else
                    row[ColumnHeader.LAYER_LINETYPE] = DrawingDetails.GetLineType(record.LinetypeObjectId);
                row[ColumnHeader.LAYER_LINEWEIGHT] = DrawingDetails.GetLineWeight(record.LineWeight);
                // Transparency is stored as the string form of whatever
                // DrawingDetails.GetTransparency returns for the record.
                row[ColumnHeader.LAYER_TRANSPARENCY] = DrawingDetails.GetTransparency(record.Transparency).ToString();
                row[ColumnHeader.LAYER_PLOTSTYLE] = record.PlotStyleName;
                row[ColumnHeader.LAYER_DESCRIPTION] = record.Description;
                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Lists layer names from each given DWG that pass the named filter taken from the active
        /// drawing's filter tree. Every layer passes when the name is Common.FilterNone or when no
        /// filter has that name, and names containing | are skipped. A file that fails to read ends
        /// the whole call, so only names gathered from earlier files are returned. A name found in
        /// several files appears once per file.
        /// </summary>
        internal static List<String> FilteredListSelectedAndXref(string layerFilter, List<string> filesToExport)
        {
            List<string> allLayerNames = new List<string>();



            Autodesk.AutoCAD.LayerManager.LayerFilterTree layerFilterTree = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.LayerFilters;

            Autodesk.AutoCAD.LayerManager.LayerFilter filterLayers = null;

            foreach (LayerFilter filter in layerFilterTree.Root.NestedFilters)
            {
                if (filter.Name.Equals(layerFilter))
                {
                    filterLayers = filter;
                }
            }


            foreach (var xrefFile in filesToExport)
            {
                using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
                {
                    try
                    {
                        tmpDb.ReadDwgFile(xrefFile, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                        return allLayerNames;
                    }
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = tmpDb.TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId id in (SymbolTable)tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                        {

                            LayerTableRecord record = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                            if (filterLayers == null || filterLayers.Filter(record) || layerFilter.Equals(Common.FilterNone))
                            {
                                if (!record.Name.Contains("|"))
                                {
                                    allLayerNames.Add(record.Name);
                                }

                            }
                        }
                    }
                }
            }
            return allLayerNames;
        }

        /// <summary>
        /// Writes the object layer settings of drawingFilePath to a workbook; the current drawing
        /// is used when the path equals ColumnHeader.CurrentDrawing. It then follows the same save
        /// dialog, in-use check and open prompt as GetDrawingLayers. Cancelling the dialog discards
        /// the workbook.
        /// </summary>
        internal static void ExportObjectLayers(string drawingFilePath)
        {
            IWorkbook workbook = SpreadsheetFunctions.ExportObjectLayersToSpreadSheet(GetObjectLayers(drawingFilePath));

            var sfd = new SaveFileDialog();
            try
            {
                sfd.InitialDirectory = GetDrawingPath();
            }
            catch
            {

            }
            sfd.Filter = "Excel files (*.xlsx)|*.xlsx";
            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = false;
            sfd.FileName = "Civil 3D Object Layers.xlsx";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string outputLocation = sfd.FileName;

                if (File.Exists(outputLocation))
                {
                    if (IsFileInUse(outputLocation))
                    {
                        MessageBox.Show(String.Format("{0} is being using by another process.", outputLocation), "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                workbook.SaveAs(outputLocation, FileFormat.OpenXMLWorkbook);

                if (MessageBox.Show(String.Format("Civil 3D Object Layers exported to the location: {0} \n\n Do you want to open the file?", outputLocation), "Layer Boss", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    Process.Start(outputLocation);
            }
        }

        /// <summary>
        /// Returns one row per SettingsObjectLayerType with five string columns: readable object
        /// type, layer name, modifier, modifier value, and locked as yes or no.
        /// UpdateDrawingObjectLayers reads edited rows by these positions 0 to 4 and finds existing
        /// rows through the Object Type column.
        /// </summary>
        internal static DataTable GetObjectLayers(string drawingFilePath)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Object Type", Type.GetType("System.String"));
            dt.Columns["Object Type"].Caption = "Object Type";

            dt.Columns.Add("Layer", Type.GetType("System.String"));
            dt.Columns["Layer"].Caption = "Layer";

            dt.Columns.Add("Modifier", Type.GetType("System.String"));
            dt.Columns["Modifier"].Caption = "Modifier";

            dt.Columns.Add("Value", Type.GetType("System.String"));
            dt.Columns["Value"].Caption = "Value";

            dt.Columns.Add("Locked", Type.GetType("System.String"));
            dt.Columns["Locked"].Caption = "Locked";




            CivilDocument doc;

            Document dm;

            // Any other path is read into a side database. Its transaction only scopes the reads
            // and is not committed.
            if (!drawingFilePath.Equals(ColumnHeader.CurrentDrawing))
            {
                using (Database docDb = new Database(false, true))
                {
                    try
                    {
                        docDb.ReadDwgFile(drawingFilePath, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                    }
                    using (var tr = docDb.TransactionManager.StartTransaction())
                    {

                        // The CivilDocument is taken from the side database, so the settings come
                        // from that file and not from the active drawing.
                        doc = CivilDocument.GetCivilDocument(docDb);
                        foreach (SettingsObjectLayerType s in Enum.GetValues(typeof(SettingsObjectLayerType)))
                        {
                            SettingsObjectLayer value = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(s);
                            dt.Rows.Add(new object[] { ToName(Enum.GetName(typeof(SettingsObjectLayerType), value.ObjectType)), value.LayerName, value.Modifier, value.ModifierValue, Utils.GetYesNoStatus(value.Locked) });
                        }

                    }
                }
            }
            else
            {
                // For the current drawing, the active Civil document is used directly, with no
                // document lock because nothing is written.
                doc = CivilApplication.ActiveDocument;
                dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                using (var tr = dm.Database.TransactionManager.StartTransaction())
                {

                    foreach (SettingsObjectLayerType s in Enum.GetValues(typeof(SettingsObjectLayerType)))
                    {
                        SettingsObjectLayer value = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(s);
                        dt.Rows.Add(new object[] { ToName(Enum.GetName(typeof(SettingsObjectLayerType), value.ObjectType)), value.LayerName, value.Modifier, value.ModifierValue, Utils.GetYesNoStatus(value.Locked) });
                    }
                }
            }
            return dt;

        }

        internal static void RemoveEvent()
        {
            // Removing a handler that is not attached has no effect, so calling this more than
            // once is harmless.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentBecameCurrent -= new DocumentCollectionEventHandler(docBecameCurrent);
        }


        /// <summary>
        /// Lists layer names from each given DWG without any filter, leaving out only names
        /// containing |. Unlike FilteredListSelectedAndXref, a read failure is caught and does not
        /// end the loop.
        /// </summary>
        internal static List<string> SelectedAndXrefLayers(List<string> filesToExport)
        {
            List<string> allLayerNames = new List<string>();
            foreach (var xrefFile in filesToExport)
            {
                using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
                {
                    try
                    {
                        tmpDb.ReadDwgFile(xrefFile, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                    }
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = tmpDb.TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId id in (SymbolTable)tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                        {

                            LayerTableRecord record = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                            if (!record.Name.Contains("|"))
                            {
                                allLayerNames.Add(record.Name);
                            }
                        }
                    }
                }
            }
            return allLayerNames;
        }

        /// <summary>
        /// Called from Terminate when the extension unloads; it clears the static reference to the
        /// object layer export form.
        /// </summary>
        private void CleanUp()
        {
            expotObjectLayerForm = null;
        }

        /// <summary>
        /// Handles a swap table with the old layer name in column 0 and the new name in column 1.
        /// In Civil 3D, SwapCivilStyles repoints styles before deleting. In plain AutoCAD the old
        /// layers are only deleted from the current drawing, by the name found at
        /// ColumnHeader.LAYER_NAME.
        /// </summary>
        internal static void SwapLayers(string selectedDrawing, DataTable swapLayers)
        {
            if (Common.IsCivil)
            {
                SwapCivilStyles(selectedDrawing, swapLayers);
            }
            else
            {
                DeleteLayersinCurrentDrawing(swapLayers);
            }
        }

        /// <summary>
        /// Moves Civil 3D styles from each old layer to its new one, then removes the old layers.
        /// For the current drawing, the styles are gathered once, swapped under a lock and
        /// committed, and only then are the old layers deleted in a separate transaction, so the
        /// purge check no longer sees those styles using them. For another drawing, the swap and
        /// the deletions share one transaction on a side database, which is then saved over the
        /// same file.
        /// </summary>
        internal static void SwapCivilStyles(string selectedDrawing, DataTable swapLayers)
        {
            if (selectedDrawing.Equals(Common.CurrentDrawing))
            {
                var doc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                Document dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

                List<Civil3DStyle> civilStyles = TELBEZO.C3D.LayerStyles.Civil3DStyle.GetAllStyles(dm, doc);
                using (DocumentLock theLock = dm.LockDocument())
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = dm.TransactionManager.StartTransaction())
                    {
                        foreach (DataRow row in swapLayers.Rows)
                        {
                            string oldLayerName = row[0].ToString();
                            string newLayerName = row[1].ToString();
                            // Picks styles whose layer list contains the old name. The query is
                            // deferred, so GetLayers runs for every style when the foreach starts.
                            var residentCivilStyles = civilStyles.Where(s => s.GetLayers(tr).Contains(row[0].ToString()));
                            foreach (Civil3DStyle civil3DStyle in residentCivilStyles)
                            {
                                civil3DStyle.SwapLayer(dm, oldLayerName, newLayerName);
                            }

                        }
                        tr.Commit();
                    }
                }
                DeleteLayersinCurrentDrawing(swapLayers);
            }
            else
            {
                using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
                {
                    try
                    {
                        tmpDb.ReadDwgFile(selectedDrawing, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                        // An unreadable file ends the swap without any change.
                        return;
                    }

                    using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                    {

                        CivilDocument document = CivilDocument.GetCivilDocument(tmpDb);
                        List<Civil3DStyle> civilStyles = TELBEZO.C3D.LayerStyles.Civil3DStyle.GetAllStyles(tr, document);

                        // Opened for write and shared by every DeleteLayer call in the second
                        // pass.
                        LayerTable layerTable = tr.GetObject(tmpDb.LayerTableId, OpenMode.ForWrite) as LayerTable;
                        foreach (DataRow row in swapLayers.Rows)
                        {
                            string oldLayerName = row[0].ToString();
                            string newLayerName = row[1].ToString();

                            List<Civil3DStyle> residentCivilStyles = civilStyles.Where(s => s.GetLayers(tr).Contains(row[0].ToString())).ToList();
                            if (residentCivilStyles.Count > 0)
                            {
                                foreach (Civil3DStyle civil3DStyle in residentCivilStyles)
                                {
                                    civil3DStyle.SwapLayer(tr, oldLayerName, newLayerName);
                                }
                            }
                            
                        }
                        // Deletion runs as a second pass, after every style has been repointed, so
                        // no old layer is purged while a later row's styles still point at it.
                        foreach (DataRow row in swapLayers.Rows)
                        {
                            DataRow rowSwap = row;
                            
                            DeleteLayer(tr, tmpDb, layerTable, rowSwap[0].ToString());
                        }

                        tr.Commit();
                    }
                    // Overwrites the file it was read from, in DwgVersion.Newest format.
                    tmpDb.SaveAs(selectedDrawing, DwgVersion.Newest);
                }
            }
        }

        /// <summary>
        /// Sends a path equal to ColumnHeader.CurrentDrawing to the active-document routine and any
        /// other value to the file-on-disk routine. Both apply new, then updated, then deleted
        /// layers.
        /// </summary>
        internal static void UpdateDrawingLayers(string selectedDrawing, DataTable newLayers, DataTable updatedLayers, DataTable deletedLayers, DataTable duplicateLayers)
        {

            if (selectedDrawing.Equals(ColumnHeader.CurrentDrawing))
            {
                UpdateCurrentDrawing(newLayers, updatedLayers, deletedLayers, duplicateLayers);
            }
            else
            {
                UpdateSelectedDrawing(selectedDrawing, newLayers, updatedLayers, deletedLayers, duplicateLayers);

            }
        }

        /// <summary>
        /// For a file on disk, each step reads, edits and saves the drawing on its own, so one call
        /// can save the file up to three times. newLayers and updatedLayers must not be null;
        /// deletedLayers may be null, and an empty table skips its step.
        /// </summary>
        private static void UpdateSelectedDrawing(string selectedDrawing, DataTable newLayers, DataTable updatedLayers, DataTable deletedLayers, DataTable duplicateLayers)
        {

            if (newLayers.Rows.Count > 0)
            {

                CreateNewLayerInSelectedDrawing(selectedDrawing, newLayers);
            }
            if (updatedLayers.Rows.Count > 0)
            {

                UpdateSelectedDrawingLayers(selectedDrawing, updatedLayers);
            }
            if (deletedLayers != null && deletedLayers.Rows.Count > 0)
            {
                DeleteSelectedDrawingLayers(selectedDrawing, deletedLayers);
            }
        }

        /// <summary>
        /// Adds each row whose name the file does not have yet; rows for names that already exist
        /// are ignored rather than overwritten. A file that cannot be read ends this step without
        /// saving.
        /// </summary>
        private static void CreateNewLayerInSelectedDrawing(string selectedDrawing, DataTable newLayers)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
            {
                try
                {
                    tmpDb.ReadDwgFile(selectedDrawing, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                    return;
                }

                using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(tmpDb.LayerTableId, OpenMode.ForWrite) as LayerTable;
                    foreach (DataRow row in newLayers.Rows)
                    {
                        string layerName = row[ColumnHeader.LAYER_NAME].ToString();

                        if (!layerTable.Has(layerName))
                        {
                            CreateNewLayerTableRecord(tr, tmpDb, row, layerTable);
                        }
                    }

                    tr.Commit();
                }
                tmpDb.SaveAs(selectedDrawing, DwgVersion.Newest);
            }
        }

        /// <summary>
        /// Removes layers by name in one transaction. Names missing from the table are skipped, and
        /// DeleteLayer also skips any layer that the purge check finds still in use.
        /// </summary>
        private static void DeleteSelectedDrawingLayers(string selectedDrawing, DataTable deletedLayers)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
            {
                try
                {
                    tmpDb.ReadDwgFile(selectedDrawing, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                    return;
                }

                using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                    foreach (object row in deletedLayers.Rows)
                    {
                        string layerName = ((DataRow)row)[ColumnHeader.LAYER_NAME].ToString();
                        if (layerTable.Has(layerName))
                        {
                            DeleteLayer(tr, tmpDb, layerTable, layerName);
                        }
                    }

                    tr.Commit();
                }
                tmpDb.SaveAs(selectedDrawing, DwgVersion.Newest);
            }

        }

        /// <summary>
        /// Applies each row whose name already exists in the file; rows for unknown names are
        /// ignored.
        /// </summary>
        private static void UpdateSelectedDrawingLayers(string selectedDrawing, DataTable updatedLayers)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Database tmpDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
            {
                try
                {
                    tmpDb.ReadDwgFile(selectedDrawing, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                    return;
                }

                using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(tmpDb.LayerTableId, OpenMode.ForWrite) as LayerTable;
                    foreach (DataRow row in updatedLayers.Rows)
                    {
                        string layerName = row[ColumnHeader.LAYER_NAME].ToString();

                        if (layerTable.Has(layerName))
                        {
                            UpdateLayerTableRecord(tr, tmpDb, layerTable, row);
                        }


                    }
                    tr.Commit();
                }
                tmpDb.SaveAs(selectedDrawing, DwgVersion.Newest);
            }
        }

        private static void CreateNewLayerInCurrentDrawing(DataTable newLayers)
        {
            // Same add-if-missing rule as CreateNewLayerInSelectedDrawing, applied to the active
            // document under a document lock.
            var dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var db = dm.Database;
            using (DocumentLock theLock = dm.LockDocument())
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForWrite) as LayerTable;
                    foreach (DataRow row in newLayers.Rows)
                    {
                        string layerName = row[ColumnHeader.LAYER_NAME].ToString();

                        if (!layerTable.Has(layerName))
                        {
                            CreateNewLayerTableRecord(tr, db, row, layerTable);
                        }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a new layer from one sheet row. Yes/no cells go through Utils.GetTrueFalseStatus,
        /// with On inverted into IsOff. Color goes through ColorFromString, and linetype and
        /// lineweight through DrawingDetails. Transparency is a percent: blank or 0 means ByLayer,
        /// and any other n becomes alpha 255*(100-n)/100 with integer division, so 30 gives 178 and
        /// 100 gives 0.
        /// </summary>
        private static void CreateNewLayerTableRecord(Transaction tr, Database db, DataRow layerRow, LayerTable layerTable)
        {
            using (LayerTableRecord newLayerTableRecord = new LayerTableRecord())
            {

                newLayerTableRecord.Name = layerRow[ColumnHeader.LAYER_NAME].ToString();
                newLayerTableRecord.IsLocked = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_LOCK].ToString());
                newLayerTableRecord.IsOff = !Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_ON].ToString());
                newLayerTableRecord.IsFrozen = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_FREEZE].ToString());
                newLayerTableRecord.ViewportVisibilityDefault = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_NEWVPFREEZE].ToString());
                newLayerTableRecord.IsPlottable = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_PLOT].ToString());
                newLayerTableRecord.Color = ColorFromString(layerRow[ColumnHeader.LAYER_COLOR].ToString());
                newLayerTableRecord.LinetypeObjectId = DrawingDetails.GetLineTypeObjectId(tr, db, layerRow[ColumnHeader.LAYER_LINETYPE].ToString());
                newLayerTableRecord.LineWeight = DrawingDetails.GetLineWeightType(layerRow[ColumnHeader.LAYER_LINEWEIGHT].ToString());
                Transparency transparency;
                if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString()))
                {
                    if (layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString().Equals("0"))
                    {
                        transparency = new Transparency(TransparencyMethod.ByLayer);
                    }
                    else
                    {
                        int currentTransparency = int.Parse(layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString());
                        byte alphaVal = (byte)(255 * (100 - currentTransparency) / 100);
                        transparency = new Transparency(alphaVal);
                    }

                }
                else
                {
                    transparency = new Transparency(TransparencyMethod.ByLayer);
                }

                // The plot style cell is used only in named plot style drawings, where
                // PlotStyleMode is false, and only when the row still has all 12 columns;
                // AnalyzeDrawingLayers removes that column for color-dependent drawings.
                if (!db.PlotStyleMode && layerRow.ItemArray.Length == 12)
                {
                    if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_PLOTSTYLE].ToString()))
                    {
                        newLayerTableRecord.PlotStyleNameId = DrawingDetails.GetPlotStyleObjectId(tr, db, layerRow[ColumnHeader.LAYER_PLOTSTYLE].ToString());
                    }
                }


                // Add the new layer to the layer table and the transaction
                layerTable.Add(newLayerTableRecord);
                tr.AddNewlyCreatedDBObject(newLayerTableRecord, true);
                // Transparency and description are assigned after the record joins the table and
                // the transaction. The description is read by the column name Description, not by
                // the ColumnHeader index.
                newLayerTableRecord.Transparency = transparency;
                newLayerTableRecord.Description = layerRow["Description"].ToString();
            }
        }

        private static void UpdateCurrentDrawing(DataTable newLayers, DataTable updatedLayers, DataTable deletedLayers, DataTable duplicateLayers)
        {

            // Same step order as UpdateSelectedDrawing, but each step locks and edits the active
            // document in its own transaction.
            if (newLayers.Rows.Count > 0)
            {

                CreateNewLayerInCurrentDrawing(newLayers);
            }
            if (updatedLayers.Rows.Count > 0)
            {

                UpdateLayersInCurrentDrawing(updatedLayers);
            }
            if (deletedLayers != null && deletedLayers.Rows.Count > 0)
            {
                DeleteLayersinCurrentDrawing(deletedLayers);
            }
        }

        /// <summary>
        /// Parses a sheet color cell. A plain integer is an ACI index, and anything outside 0 to
        /// 256 becomes 256, which in ACI means ByLayer. Three comma-separated integers from 0 to
        /// 255, such as 255,128,0, become RGB. Two comma parts are a color name and a color book
        /// name. Anything else is matched case-insensitively against the Colors enum, whose value
        /// is used as an ACI index. Input that fits none of these, or an RGB triple with a bad
        /// part, gives black RGB 0,0,0.
        /// </summary>
        private static Autodesk.AutoCAD.Colors.Color ColorFromString(string colorString)
        {
            Autodesk.AutoCAD.Colors.Color result = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 0, 0);
            int parsedColorIndex = 256;
            if (Int32.TryParse(colorString, out parsedColorIndex))
            {
                if (parsedColorIndex < 0 || parsedColorIndex > 256)
                {
                    parsedColorIndex = 256;
                }

                result = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)parsedColorIndex);
            }
            else if (colorString.Contains(","))
            {
                var colorValues = colorString.Split(',').ToList();
                if (colorValues.Count == 3)
                {
                    List<int> values = new List<int>();
                    bool colorValuesIsCorrect = true;
                    foreach (var colorVal in colorValues)
                    {
                        // Stops at the first bad component. values holds only the valid leading
                        // parts and is read only when all three passed.
                        if (!colorValuesIsCorrect)
                            break;
                        int colorValue = -1;
                        if (!Int32.TryParse(colorVal, out colorValue))
                        {
                            colorValuesIsCorrect = false;
                        }
                        else if (colorValue > 255 || colorValue < 0)
                        {
                            colorValuesIsCorrect = false;
                        }
                        else
                        {
                            values.Add(colorValue);
                        }
                    }
                    if (colorValuesIsCorrect)
                    {
                        byte r = (byte)values[0];
                        byte g = (byte)values[1];
                        byte b = (byte)values[2];

                        result = Autodesk.AutoCAD.Colors.Color.FromRgb(r, g, b);
                    }

                }
                else if (colorValues.Count == 2)
                {
                    result = Autodesk.AutoCAD.Colors.Color.FromNames(colorValues[0], colorValues[1]);
                }
            }
            else
            {
                Colors enumColor;
                if (Enum.TryParse<Colors>(colorString, true, out enumColor))
                {
                    Colors color = (Colors)Enum.Parse(typeof(Colors), colorString, true);
                    // Keeps only values that are named members of Colors before they are used as
                    // an ACI index.
                    if (Enum.IsDefined(typeof(Colors), color))
                    {
                        parsedColorIndex = (int)color;
                        result = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)parsedColorIndex);
                    }
                }
            }
            return result;
        }

        private static void DeleteLayersinCurrentDrawing(DataTable deletedLayers)
        {
            // Deletes every listed layer from the active drawing in one locked transaction. The
            // table is opened for read because DeleteLayer opens each record for write itself.
            var dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var db = dm.Database;
            using (DocumentLock theLock = dm.LockDocument())
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                    foreach (object row in deletedLayers.Rows)
                    {
                        string layerName = ((DataRow)row)[ColumnHeader.LAYER_NAME].ToString();

                        DeleteLayer(tr, db, layerTable, layerName);
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Database.Purge takes out of the collection every id that is still in use, so a layer
        /// survives the check only when nothing uses it, and only then is it erased. Layers that
        /// are in use or missing are left alone with no message, while an AutoCAD error during
        /// Erase is shown in an alert.
        /// </summary>
        private static void DeleteLayer(Transaction tr, Database db, LayerTable layerTable, string sLayerName)
        {
            if (layerTable.Has(sLayerName))
            {
                ObjectIdCollection layersToPurge = new ObjectIdCollection();
                layersToPurge.Add(layerTable[sLayerName]);
                db.Purge(layersToPurge);
                if (layersToPurge.Count > 0)
                {
                    LayerTableRecord record = tr.GetObject(layersToPurge[0], OpenMode.ForWrite) as LayerTableRecord;
                    try
                    {
                        record.Erase(true);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        Autodesk.AutoCAD.ApplicationServices.Application.ShowAlertDialog("Error:\n" + ex.Message);
                    }
                }
            }
        }

        private static void UpdateLayersInCurrentDrawing(DataTable updatedLayers)
        {
            // Applies each row whose name exists in the active drawing, inside one locked
            // transaction.
            var dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var db = dm.Database;
            using (DocumentLock theLock = dm.LockDocument())
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {

                    LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForWrite) as LayerTable;
                    foreach (DataRow row in updatedLayers.Rows)
                    {
                        string layerName = row[ColumnHeader.LAYER_NAME].ToString();

                        if (layerTable.Has(layerName))
                        {
                            UpdateLayerTableRecord(tr, db, layerTable, row);
                        }


                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Applies one sheet row to the existing layer of the same name. A blank cell means keep
        /// the current value, so only filled cells are written. The record is looked up by the
        /// row's name before any check, so callers confirm the table has that name first.
        /// </summary>
        private static void UpdateLayerTableRecord(Transaction tr, Database db, LayerTable layerTable, DataRow layerRow)
        {
            LayerTableRecord updateLayerTableRecord = tr.GetObject(layerTable[layerRow[ColumnHeader.LAYER_NAME].ToString()], OpenMode.ForWrite) as LayerTableRecord;
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_NAME].ToString()))
            {
                updateLayerTableRecord.Name = layerRow[ColumnHeader.LAYER_NAME].ToString();
            }

            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_ON].ToString()))
            {
                updateLayerTableRecord.IsOff = !Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_ON].ToString());
            }

            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_FREEZE].ToString()))
            {

                // AutoCAD does not allow freezing the current layer, so the freeze cell is skipped
                // when the row names the layer that db.Clayer points to.
                if (db.Clayer != layerTable[layerRow[ColumnHeader.LAYER_NAME].ToString()])
                {
                    updateLayerTableRecord.IsFrozen = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_FREEZE].ToString());
                }


            }

            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_NEWVPFREEZE].ToString()))
            {
                updateLayerTableRecord.ViewportVisibilityDefault = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_NEWVPFREEZE].ToString());
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_LOCK].ToString()))
            {
                updateLayerTableRecord.IsLocked = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_LOCK].ToString());
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_PLOT].ToString()))
            {
                // An error while setting IsPlottable is swallowed so the remaining properties are
                // still applied.
                try
                {
                    updateLayerTableRecord.IsPlottable = Utils.GetTrueFalseStatus(layerRow[ColumnHeader.LAYER_PLOT].ToString());
                }
                catch
                {
                }

            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_COLOR].ToString()))
            {
                updateLayerTableRecord.Color = ColorFromString(layerRow[ColumnHeader.LAYER_COLOR].ToString());
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_LINETYPE].ToString()))
            {
                updateLayerTableRecord.LinetypeObjectId = DrawingDetails.GetLineTypeObjectId(tr, db, layerRow[ColumnHeader.LAYER_LINETYPE].ToString());
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_LINEWEIGHT].ToString()))
            {
                updateLayerTableRecord.LineWeight = DrawingDetails.GetLineWeightType(layerRow[ColumnHeader.LAYER_LINEWEIGHT].ToString());
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString()))
            {
                Transparency transparency;
                // Same percent-to-alpha rule as CreateNewLayerTableRecord: 0 means ByLayer and 30
                // gives alpha 178; a blank cell leaves the transparency unchanged.
                if (layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString().Equals("0"))
                {
                    transparency = new Transparency(TransparencyMethod.ByLayer);
                }
                else
                {
                    int currentTransparency = int.Parse(layerRow[ColumnHeader.LAYER_TRANSPARENCY].ToString());
                    byte alphaVal = (byte)(255 * (100 - currentTransparency) / 100);
                    transparency = new Transparency(alphaVal);
                }
                updateLayerTableRecord.Transparency = transparency;
            }
            // The plot style is applied only when the row still has its 12th column, the drawing
            // uses named plot styles, and Common.IgnorePlotStyle is off.
            if (layerRow.ItemArray.Length == 12)
            {
                if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_PLOTSTYLE].ToString()) && !db.PlotStyleMode && !Common.IgnorePlotStyle)
                {
                    bool shouldContinue = true;
                    try
                    {
                        updateLayerTableRecord.PlotStyleName = layerRow[ColumnHeader.LAYER_PLOTSTYLE].ToString();
                    }
                    catch (System.Exception)
                    {
                        shouldContinue = false;
                    }
                    try
                    {
                        //Colors may not have plot styles associated with them that can be automatically imported, so we need to
                        //check to see if a dictionary entry exists for the plotstyle from the layer, and then if it doesn't
                        //create a placeholder entry with that color's name for the imported layer to use.
                        if (!shouldContinue)
                        {
                            DictionaryWithDefaultDictionary plotStyleNameDict = null;

                            ObjectId id = db.PlotStyleNameDictionaryId;

                            // tr2 is nested in the caller's transaction, so its commit folds into
                            // the outer one; the placeholder is kept only if the outer transaction
                            // also commits.
                            using (Transaction tr2 = db.TransactionManager.StartTransaction())
                            {

                                string plotStyleCol = layerRow[ColumnHeader.LAYER_PLOTSTYLE].ToString();
                                plotStyleNameDict = (DictionaryWithDefaultDictionary)tr2.GetObject(id, OpenMode.ForRead, false);

                                if (!plotStyleNameDict.Contains(plotStyleCol))
                                {
                                    // Adds a PlaceHolder entry under the plot style name so that
                                    // the name can be assigned to the layer just below.
                                    plotStyleNameDict.UpgradeOpen();
                                    PlaceHolder ph = new PlaceHolder();
                                    plotStyleNameDict.SetAt(plotStyleCol, ph);
                                    tr2.AddNewlyCreatedDBObject(ph, true);
                                }

                                updateLayerTableRecord.PlotStyleName = plotStyleCol;

                                shouldContinue = true;
                                tr2.Commit();
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        shouldContinue = false;
                    }
                    //If the plotstyle still doesn't exist for some reason because of a custom nameing convention or something like that, revert to Normal.
                    if(!shouldContinue)
                    {
                        // Last fallback, used when both the direct assignment and the placeholder
                        // route failed.
                        updateLayerTableRecord.PlotStyleName = "Normal";
                    }

                }
            }
            if (!String.IsNullOrEmpty(layerRow[ColumnHeader.LAYER_DESCRIPTION].ToString()))
            {
                // A blank description cell keeps the existing description, so this route cannot
                // clear a description.
                updateLayerTableRecord.Description = layerRow[ColumnHeader.LAYER_DESCRIPTION].ToString();
            }



        }

        /// <summary>
        /// Builds an AutoLISP string. It starts synchronousCommand with the ._ prefix, which picks
        /// the built-in, English-named command. It keeps answering pause while cmdactive is above
        /// 0, so the user completes every prompt, and then issues nextCommand. With LAYER, no
        /// parameter and EXOBJLAY it gives (command "._LAYER"  )(while(&gt;(getvar
        /// "cmdactive")0)(command pause))(command "EXOBJLAY") followed by a newline.
        /// </summary>
        private string MakeSynchronousCommandStr(string synchronousCommand, string parameter, string nextCommand)
        {
            string commandParameter = parameter == null ? "" : parameter;
            return string.Format("(command \"._{0}\" {1} )(while(>(getvar \"cmdactive\")0)(command pause))(command \"{2}\")\n", synchronousCommand, commandParameter, nextCommand);
        }

        private void RunSynchronousCommand(string cmdName, string parameter = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            string command = MakeSynchronousCommandStr(cmdName, parameter, CommandExportObjectLayer);
            // The string is only queued on the active document's command line. It runs after the
            // current command returns, and the flags activate the document, skip wrapping up an
            // inactive one and do not echo the text.
            doc.SendStringToExecute(command, true, false, false);
        }

        /// <summary>
        /// Prompts for one entity and rejects anything that is not a FeatureLine, showing the
        /// reject message. On cancel the ObjectId is null and null is returned. Otherwise the
        /// feature line is opened for read through the caller's transaction, which must stay open
        /// while the feature line is used.
        /// </summary>
        private FeatureLine GetFeatureLine(Editor activeEditor, Transaction transaction)
        {
            FeatureLine featureLine = null;
            PromptEntityOptions options = new PromptEntityOptions("\nSelect Feature Line:");
            options.SetRejectMessage("\nObject must be a Feature Line:\n");
            options.AddAllowedClass(typeof(FeatureLine), false);
            ObjectId featureLineId = activeEditor.GetEntity(options).ObjectId;
            if (!featureLineId.IsNull)
            {
                featureLine = transaction.GetObject(featureLineId, OpenMode.ForRead) as FeatureLine;
            }
            return featureLine;
        }

        /// <summary>
        /// Loads a layer sheet, compares it with the target drawing and fills the report form. It
        /// returns false, after a message, for an invalid table or for a row with no name but other
        /// values; otherwise it returns true. Steps in order: align the plot style column between
        /// sheet and drawing, drop blank rows and trim names, split out duplicates, then derive the
        /// deleted, description-key, in-use, new, changed and unchanged sets.
        /// </summary>
        internal static bool AnalyzeDrawingLayers(string drawingSelected, string objectLayerFilePath, bool synChecked, UpdateDrawingLayersForm createSyncDrawingLayerReportForm, bool initialize = true)
        {
            bool isValid = false;
            DataTable importedLayers = SpreadsheetFunctions.ImportLayerSpreadsheet(objectLayerFilePath);
            // ImportLayerSpreadsheet flags a bad or duplicated header set by naming the table
            // Invalid Table.
            if (importedLayers.TableName == "Invalid Table")
            {
                MessageBox.Show("The selected Excel file contains invalid or duplicate column column headers. Please make sure all of the required columns are present and spelled correctly.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return isValid;
            }

            DataTable drawingLayers;
            if (drawingSelected.Equals(Common.CurrentDrawing))
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
                drawingLayers = ConvertLayerTabletoDataTable(DrawingDetails.GetAllLayersNoXrefs());
                // Color-dependent drawings, where PlotStyleMode is true, lose the plot style
                // column, matching what GetDrawingLayersForSelectedDwg does for files. This reads
                // Rows[0], so the layer list must not be empty.
                if (db.PlotStyleMode && drawingLayers.Rows[0].ItemArray.Count() == 12)
                {
                    drawingLayers.Columns.RemoveAt(Common.LAYER_PLOTSTYLE);
                }
            }
            else
            {
                drawingLayers = GetDrawingLayersForSelectedDwg(drawingSelected);
            }

            // The sheet has a plot style column that the drawing table lacks. The column is
            // removed and every shared index above LAYER_PLOTSTYLE moves down by one; for
            // instance, an index of 11 with LAYER_PLOTSTYLE at 10 becomes 10. These indexes are
            // static on Common, so every later reader of them sees the shifted positions.
            if (importedLayers.Columns.Count == 12 && importedLayers.Columns.Count > drawingLayers.Columns.Count)
            {
                importedLayers.Columns.RemoveAt(Common.LAYER_PLOTSTYLE);
                if (Common.LAYER_NAME > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_NAME--;
                if (Common.LAYER_ON > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_ON--;
                if (Common.LAYER_FREEZE > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_FREEZE--;
                if (Common.LAYER_NEWVPFREEZE > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_NEWVPFREEZE--;
                if (Common.LAYER_LOCK > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_LOCK--;
                if (Common.LAYER_PLOT > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_PLOT--;
                if (Common.LAYER_COLOR > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_COLOR--;
                if (Common.LAYER_LINETYPE > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_LINETYPE--;
                if (Common.LAYER_LINEWEIGHT > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_LINEWEIGHT--;
                if (Common.LAYER_TRANSPARENCY > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_TRANSPARENCY--;
                if (Common.LAYER_DESCRIPTION > Common.LAYER_PLOTSTYLE)
                    Common.LAYER_DESCRIPTION--;
            }

            // The sheet lacks a plot style column that the drawing has. A Plot Style column
            // defaulting to Normal is inserted at LAYER_PLOTSTYLE and filled from the drawing
            // layer of the same name, or Normal for names the drawing lacks, so existing layers
            // are not reported as changed only because of this column.
            if (importedLayers.Columns.Count == 11 && importedLayers.Columns.Count < drawingLayers.Columns.Count)
            {
                DataColumn plotStyleColumn = new DataColumn("Plot Style");
                plotStyleColumn.DataType = Type.GetType("System.String");
                plotStyleColumn.DefaultValue = "Normal";
                importedLayers.Columns.Add(plotStyleColumn);
                plotStyleColumn.SetOrdinal(Common.LAYER_PLOTSTYLE);
                foreach (DataRow row in importedLayers.Rows)
                {
                    DataRow existingRow = drawingLayers.Select().FirstOrDefault(r => r.ItemArray[Common.LAYER_NAME].ToString() == row.ItemArray[Common.LAYER_NAME].ToString());
                    if (existingRow != null)
                    {
                        row[Common.LAYER_PLOTSTYLE] = existingRow[Common.LAYER_PLOTSTYLE].ToString();
                    }
                    else
                    {
                        row[Common.LAYER_PLOTSTYLE] = "Normal";
                    }
                }
            }

            List<int> emptyRowIndexes = new List<int>();
            foreach (DataRow row in importedLayers.Rows)
            {
                if (String.IsNullOrEmpty(row.ItemArray[Common.LAYER_NAME].ToString()))
                {
                    bool hasValues = false;
                    foreach (object item in row.ItemArray)
                    {
                        if (!String.IsNullOrEmpty(item.ToString()))
                        {
                            hasValues = true;
                            break;
                        }
                    }
                    if (hasValues)
                    {
                        MessageBox.Show("A row's name column is empty. Please enter a valid name and reload the file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return isValid;
                    }
                    // Blank rows are only noted here and removed after the loop, because removing
                    // rows from the collection being enumerated would break the foreach.
                    emptyRowIndexes.Add(importedLayers.Rows.IndexOf(row));
                }
                string layerName = row.ItemArray[Common.LAYER_NAME].ToString();
                // Leading and trailing spaces are trimmed so the name compares equal to the
                // drawing's layer name.
                if (layerName.StartsWith(" ") || layerName.EndsWith(" "))
                {
                    layerName = layerName.Trim();
                    row[Common.LAYER_NAME] = layerName;
                }
            }

            if (emptyRowIndexes.Count > 0)
            {
                // Rows are removed from the highest index down so earlier indexes stay valid; with
                // indexes 2 and 5, row 5 goes first and then row 2.
                emptyRowIndexes.Sort();
                emptyRowIndexes.Reverse();
                foreach (int index in emptyRowIndexes)
                {
                    importedLayers.Rows.RemoveAt(index);
                }
            }
            isValid = true;

            // True when every name is distinct under exact string comparison.
            bool hasNoDuplicates = importedLayers.Rows.Cast<DataRow>().Select(r => r[Common.LAYER_NAME].ToString()).Distinct().ToList().Count() == importedLayers.Rows.Count;
            // The deleted set is the drawing layers missing from the sheet.
            // GetDescriptionKeyLayers and then GetCannotDeleteLayers each move rows out of it
            // through ref, which leaves only layers that can actually be removed.
            DataTable deletedLayers = GetDeletedKeys(drawingLayers, importedLayers);
            DataTable descriptionKeyLayers = GetDescriptionKeyLayers(drawingSelected, ref deletedLayers);
            DataTable cannotDeleteLayers = GetCannotDeleteLayers(drawingSelected, ref deletedLayers);
            DataTable duplicateLayers = drawingLayers.Clone();
            if (!hasNoDuplicates)
            {
                foreach (var duplicateRow in importedLayers.AsEnumerable().GroupBy(r => r[Common.LAYER_NAME].ToString()).Where(g => g.Count() > 1).ToList())
                {
                    foreach (DataRow row in duplicateRow)
                    {
                        // Every row of a duplicated name, not just the extra copies, is copied to
                        // duplicateLayers; Delete is then called on all of them in the import.
                        duplicateLayers.Rows.Add(row.ItemArray.ToArray());
                    }
                    importedLayers.Rows.Cast<DataRow>().Where(r => r[Common.LAYER_NAME].ToString().Equals(duplicateRow.Key)).ToList().ForEach(l => l.Delete());
                }
            }

            // New and changed sets are computed only after the duplicates have been taken out.
            DataTable newLayers = GetNewLayers(drawingLayers, importedLayers);
            DataTable unchangedLayers = new DataTable();
            DataTable changedLayers = GetChangedLayers(drawingLayers, importedLayers, ref unchangedLayers);
            // Without sync, the deletion-related tables are passed as null, so the report is
            // filled without any layers to delete.
            if (synChecked)
            {
                createSyncDrawingLayerReportForm.InitializeUltraGrid(drawingSelected, initialize, drawingLayers, newLayers, duplicateLayers, changedLayers, deletedLayers, unchangedLayers, cannotDeleteLayers, descriptionKeyLayers);
            }
            else
            {
                createSyncDrawingLayerReportForm.InitializeUltraGrid(drawingSelected, initialize, drawingLayers, newLayers, duplicateLayers, changedLayers, null, unchangedLayers, null, null);
            }
            return isValid;
        }

        /// <summary>
        /// Splits deletedLayers into layers still in use in the drawing, which are returned, and
        /// layers that can go, which are assigned back to deletedLayers. The transaction only opens
        /// the layer table and is aborted because nothing changes.
        /// </summary>
        internal static DataTable GetCannotDeleteLayers(string drawingSelected, ref DataTable deletedLayers)
        {
            DataTable cannotDeleteLayers = deletedLayers.Clone();
            DataTable deletableLayers = deletedLayers.Clone();
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            if (drawingSelected.Equals(Common.CurrentDrawing))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                    foreach (DataRow row in deletedLayers.Rows)
                    {
                        string layerName = row[Common.LAYER_NAME].ToString();
                        if (CheckLayerReferences(db, layerTable, layerName))
                        {
                            cannotDeleteLayers.Rows.Add(row.ItemArray);
                        }
                        else
                        {
                            deletableLayers.Rows.Add(row.ItemArray);
                        }
                    }
                    deletedLayers = deletableLayers;
                    tr.Abort();
                }
            }
            else
            {
                using (Database tmpDb = new Database(false, true))
                {
                    try
                    {
                        tmpDb.ReadDwgFile(drawingSelected, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                    }
                    using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                    {
                        LayerTable layerTable = tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                        foreach (DataRow row in deletedLayers.Rows)
                        {
                            string layerName = row[Common.LAYER_NAME].ToString();
                            if (CheckLayerReferences(tmpDb, layerTable, layerName))
                            {
                                cannotDeleteLayers.Rows.Add(row.ItemArray);
                            }
                            else
                            {
                                deletableLayers.Rows.Add(row.ItemArray);
                            }
                        }
                        deletedLayers = deletableLayers;
                        tr.Abort();
                    }
                }
            }
            return cannotDeleteLayers;
        }

        /// <summary>
        /// Moves each deletion candidate whose name is the layer of a Civil 3D point description
        /// key into the returned table, so those layers are not offered for deletion.
        /// </summary>
        internal static DataTable GetDescriptionKeyLayers(string drawingSelected, ref DataTable deletedLayers)
        {
            DataTable descriptionKeyLayers = deletedLayers.Clone();
            if (drawingSelected.Equals(Common.CurrentDrawing))
            {
                Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
                List<DescriptionKeySet> descriptionKeySets = GetDescriptionKeySetsFromDb(db);
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    foreach (DescriptionKeySet descriptionKeySet in descriptionKeySets)
                    {
                        foreach (DataRow row in deletedLayers.Rows)
                        {
                            if (descriptionKeySet.Layer == row.ItemArray[Common.LAYER_NAME].ToString())
                            {
                                descriptionKeyLayers.Rows.Add(row.ItemArray);
                                // Removing from the collection being enumerated works only because
                                // the loop breaks right afterwards; each key moves at most one
                                // row.
                                deletedLayers.Rows.Remove(row);
                                break;
                            }
                        }
                    }
                    tr.Abort();
                }
            }
            else
            {
                using (Database tmpDb = new Database(false, true))
                {
                    try
                    {
                        tmpDb.ReadDwgFile(drawingSelected, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                    }
                    using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                    {
                        foreach (DescriptionKeySet descriptionKeySet in GetDescriptionKeySetsFromDb(tmpDb))
                        {
                            foreach (DataRow row in deletedLayers.Rows)
                            {
                                if (descriptionKeySet.Layer == row.ItemArray[Common.LAYER_NAME].ToString())
                                {
                                    descriptionKeyLayers.Rows.Add(row.ItemArray);
                                    deletedLayers.Rows.Remove(row);
                                    break;
                                }
                            }
                        }
                        tr.Abort();
                    }
                }
            }
            return descriptionKeyLayers;
        }

        /// <summary>
        /// Flattens every point description key of every key set in db into DescriptionKeySet
        /// entries that carry the key's layer name. A key whose layer cannot be opened gets an
        /// empty name. Nothing is written, so the transaction is aborted.
        /// </summary>
        public static List<DescriptionKeySet> GetDescriptionKeySetsFromDb(Database db)
        {
            List<DescriptionKeySet> descriptionKeySets = new List<DescriptionKeySet>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId keySetId in PointDescriptionKeySetCollection.GetPointDescriptionKeySets(db))
                {
                    PointDescriptionKeySet keySet = tr.GetObject(keySetId, OpenMode.ForRead) as PointDescriptionKeySet;
                    foreach (ObjectId keyId in keySet.GetPointDescriptionKeyIds())
                    {
                        PointDescriptionKey descriptionKey = tr.GetObject(keyId, OpenMode.ForRead) as PointDescriptionKey;
                        string layerName = "";
                        try
                        {
                            LayerTableRecord layer = tr.GetObject(descriptionKey.LayerId, OpenMode.ForRead) as LayerTableRecord;
                            layerName = layer.Name;
                        }
                        catch
                        {
                        }
                        descriptionKeySets.Add(new DescriptionKeySet(descriptionKey, layerName, "Description Key Set"));
                    }
                }
                tr.Abort();
            }
            return descriptionKeySets;
        }

        /// <summary>
        /// True when the layer exists and Purge takes its id out, meaning something still uses it.
        /// A missing layer counts as not in use.
        /// </summary>
        private static bool CheckLayerReferences(Database db, LayerTable layerTable, string layerName)
        {
            bool isReferenced = false;
            if (layerTable.Has(layerName))
            {
                ObjectIdCollection layersToPurge = new ObjectIdCollection();
                layersToPurge.Add(layerTable[layerName]);
                db.Purge(layersToPurge);
                if (layersToPurge.Count == 0)
                {
                    isReferenced = true;
                }
            }
            return isReferenced;
        }

        /// <summary>
        /// Builds the comparison table for a DWG on disk from all its layer records; unlike the
        /// current-drawing path, there is no | filter here. The conversion uses the side database's
        /// transaction, and the plot style column is removed for color-dependent drawings so the
        /// layout matches the current-drawing path.
        /// </summary>
        private static DataTable GetDrawingLayersForSelectedDwg(string drawingSelected)
        {
            DataTable drawingLayers = new DataTable();
            List<LayerTableRecord> layerRecords = new List<LayerTableRecord>();
            using (Database tmpDb = new Database(false, true))
            {
                try
                {
                    tmpDb.ReadDwgFile(drawingSelected, System.IO.FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                }
                using (Transaction tr = tmpDb.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId id in (SymbolTable)tr.GetObject(tmpDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                    {
                        LayerTableRecord record = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                        layerRecords.Add(record);
                    }
                    drawingLayers = ConvertLayerTabletoDataTable(layerRecords, tr, tmpDb);
                }
                if (tmpDb.PlotStyleMode)
                {
                    drawingLayers.Columns.RemoveAt(Common.LAYER_PLOTSTYLE);
                }
            }
            return drawingLayers;
        }

        /// <summary>
        /// For each sheet row whose name exists in the drawing, cells are compared by position,
        /// ignoring case. The row is filed as changed at the first difference, or as unchanged
        /// otherwise; for example, Yes against yes counts as unchanged. A plot style difference
        /// counts only when Common.IgnorePlotStyle is off, and rows with no match are left to
        /// GetNewLayers. Both tables need the same column layout, which AnalyzeDrawingLayers sets
        /// up first.
        /// </summary>
        internal static DataTable GetChangedLayers(DataTable existingDrawingLayers, DataTable updatedDrawingLayers, ref DataTable unchangedLayers)
        {
            DataTable changedLayers = existingDrawingLayers.Clone();
            unchangedLayers = existingDrawingLayers.Clone();
            foreach (DataRow row in updatedDrawingLayers.Rows)
            {
                DataRow existingRow = existingDrawingLayers.Rows.Cast<DataRow>().Where(r => r[Common.LAYER_NAME].ToString().Equals(row[Common.LAYER_NAME].ToString())).FirstOrDefault();
                bool isUnchanged = true;
                if (existingRow != null)
                {
                    object[] updatedValues = row.ItemArray;
                    object[] existingValues = existingRow.ItemArray;
                    for (int i = 0; i < updatedValues.Length; i++)
                    {
                        if (!updatedValues[i].ToString().Equals(existingValues[i].ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            if (i != Common.LAYER_PLOTSTYLE)
                            {
                                isUnchanged = false;
                            }
                            else if (!Common.IgnorePlotStyle)
                            {
                                isUnchanged = false;
                            }
                        }
                        if (!isUnchanged)
                        {
                            DataRow changedRow = changedLayers.NewRow();
                            changedRow.ItemArray = row.ItemArray;
                            changedLayers.Rows.Add(changedRow);
                            break;
                        }
                    }
                    if (isUnchanged)
                    {
                        DataRow unchangedRow = unchangedLayers.NewRow();
                        unchangedRow.ItemArray = row.ItemArray;
                        unchangedLayers.Rows.Add(unchangedRow);
                    }
                }
            }
            return changedLayers;
        }

        internal static DataTable GetNewLayers(DataTable existingDrawingLayers, DataTable updatedDrawingLayers)
        {
            // Collects sheet rows whose name has no exact, case-sensitive match among the drawing
            // layers.
            DataTable newLayers = existingDrawingLayers.Clone();
            foreach (DataRow row in updatedDrawingLayers.Rows)
            {
                if (existingDrawingLayers.Rows.Cast<DataRow>().Where(r => r[Common.LAYER_NAME].ToString().Equals(row[Common.LAYER_NAME].ToString())).Count() == 0)
                {
                    DataRow newRow = newLayers.NewRow();
                    newRow.ItemArray = row.ItemArray;
                    newLayers.Rows.Add(newRow);
                }
            }
            return newLayers;
        }

        private static DataTable GetDeletedKeys(DataTable existingDrawingLayers, DataTable updatedDrawingLayers)
        {
            // Collects drawing rows whose name has no exact match in the sheet; these are the
            // candidates for deletion.
            DataTable deletedLayers = existingDrawingLayers.Clone();
            foreach (DataRow row in existingDrawingLayers.Rows)
            {
                if (updatedDrawingLayers.Rows.Cast<DataRow>().Where(r => r[Common.LAYER_NAME].ToString().Equals(row[Common.LAYER_NAME].ToString())).Count() == 0)
                {
                    DataRow deletedRow = deletedLayers.NewRow();
                    deletedRow.ItemArray = row.ItemArray;
                    deletedLayers.Rows.Add(deletedRow);
                }
            }
            return deletedLayers;
        }

        /// <summary>
        /// Nothing is set up at load; each command builds its own state when it runs.
        /// </summary>
        public void Initialize()
        {

        }

        /// <summary>
        /// Called when AutoCAD unloads the extension.
        /// </summary>
        public void Terminate()
        {
            CleanUp();
        }

        /// <summary>
        /// Reads the object layer sheet and the target drawing's current object layer settings and
        /// gives both to the report form. A new modal form is created when none is passed;
        /// otherwise the caller's form is rebound in place.
        /// </summary>
        internal static void SetObjectLayers(string objectLayerFilePath, string selectedDrawing, bool createNewLayer, CreateSyncObjectLayerReportForm form = null)
        {
            DataTable excelSpreadsheet = SpreadsheetFunctions.ImportLayerSpreadsheet(objectLayerFilePath);

            DataTable existingObjectLayers = GetObjectLayers(selectedDrawing);

            if (form == null)
            {
                CreateSyncObjectLayerReportForm reportForm = new CreateSyncObjectLayerReportForm(excelSpreadsheet, objectLayerFilePath, selectedDrawing, createNewLayer);
                reportForm.binddata(excelSpreadsheet, existingObjectLayers);
                reportForm.ShowDialog();
            }
            else
            {
                form.binddata(excelSpreadsheet, existingObjectLayers);
            }

        }

        /// <summary>
        /// Creates an empty layer named layerName if it is missing and commits tr, which this
        /// method owns. When the layer already exists, tr is left uncommitted and is rolled back
        /// when the caller disposes it.
        /// </summary>
        private static void CreateLayer(Database db, Transaction tr, string layerName)
        {
            LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (!layerTable.Has(layerName))
            {
                using (LayerTableRecord newLayerTableRecord = new LayerTableRecord())
                {
                    newLayerTableRecord.Name = layerName;
                    // Add the new layer to the layer table
                    layerTable.UpgradeOpen();
                    layerTable.Add(newLayerTableRecord);
                    tr.AddNewlyCreatedDBObject(newLayerTableRecord, true);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Runs the layer through Database.Purge, then erases the record at the first remaining id
        /// and commits tr. Errors from the erase or the commit are ignored.
        /// </summary>
        private static void DeleteLayer(Database db, Transaction tr, string layerName)
        {
            LayerTable layerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (layerTable.Has(layerName))
            {
                ObjectIdCollection layersToPurge = new ObjectIdCollection();
                layersToPurge.Add(layerTable[layerName]);
                db.Purge(layersToPurge);
                LayerTableRecord record = tr.GetObject(layersToPurge[0], OpenMode.ForWrite) as LayerTableRecord;
                try
                {
                    record.Erase();
                    tr.Commit();
                }
                catch
                {

                }

            }
        }


        /// <summary>
        /// Applies edited object layer rows either to the current drawing, under a lock, or to a
        /// drawing on disk that is read, updated and saved back; an unreadable file ends the call.
        /// The existing settings used for comparison are read beforehand through GetObjectLayers.
        /// </summary>
        internal static void UpdateObjectLayers(DataTable modifiedObjectLayers, string selectedDrawing, bool createLayer)
        {
            var doc = CivilApplication.ActiveDocument;
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

            DataTable existingObjectLayers = GetObjectLayers(selectedDrawing);

            if (selectedDrawing.Equals(Common.CurrentDrawing))
            {
                using (DocumentLock docLock = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {

                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        UpdateDrawingObjectLayers(tr, db, doc, modifiedObjectLayers, existingObjectLayers, createLayer);
                        tr.Commit();
                    }

                }


            }
            else
            {
                using (Database docDb = new Database(false, true))
                {
                    try
                    {
                        docDb.ReadDwgFile(selectedDrawing, System.IO.FileShare.ReadWrite, false, "");
                    }
                    catch (System.Exception)
                    {
                        return;
                    }

                    using (Transaction tr = docDb.TransactionManager.StartTransaction())
                    {
                        doc = CivilDocument.GetCivilDocument(docDb);
                        UpdateDrawingObjectLayers(tr, docDb, doc, modifiedObjectLayers, existingObjectLayers, createLayer);
                        tr.Commit();
                    }
                    // The file is saved after the transaction commits.
                    docDb.SaveAs(selectedDrawing, DwgVersion.Newest);
                }

            }
        }

        /// <summary>
        /// Returns the names of all layers in db, read through the caller's transaction.
        /// </summary>
        private static List<string> GetLayerNames(Autodesk.AutoCAD.DatabaseServices.Transaction tr, Database db)
        {
            List<string> drawingLayers = new List<string>();
            LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

            foreach (ObjectId id in lt)
            {
                LayerTableRecord record = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                drawingLayers.Add(record.Name);
            }
            return drawingLayers;
        }

        /// <summary>
        /// For each edited row: finds the existing row by object type, turns the spaced type name
        /// back into a SettingsObjectLayerType, and writes only what differs or is filled in. A
        /// layer name the drawing lacks is first created in its own nested transaction. When
        /// createLayer is false, that new layer is then passed to DeleteLayer; when it is true, the
        /// cached name list is refreshed so later rows see the new layer.
        /// </summary>
        private static void UpdateDrawingObjectLayers(Transaction tr, Database db, CivilDocument civilDoc, DataTable modifiedObjectLayers, DataTable existingObjectLayers, bool createLayer)
        {

            List<string> drawingLayers = GetLayerNames(tr, db);
            foreach (DataRow modifieObjectlayerRow in modifiedObjectLayers.Rows)
            {
                // objectrow is used without a null check, so every edited object type must be
                // present in the existing settings table.
                var objectrow = existingObjectLayers.AsEnumerable().FirstOrDefault(t => t.Field<string>("Object Type").Equals(modifieObjectlayerRow[0].ToString()));
                SettingsObjectLayerType objectEnum = (SettingsObjectLayerType)Enum.Parse(typeof(SettingsObjectLayerType), modifieObjectlayerRow[0].ToString().Replace(" ", ""));
                if (!objectrow[1].ToString().Equals(modifieObjectlayerRow[1].ToString()))
                {
                    if (drawingLayers.Contains(modifieObjectlayerRow[1].ToString()))
                    {
                        civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(objectEnum).LayerName = modifieObjectlayerRow[1].ToString();
                    }
                    else
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.Transaction tr2 = db.TransactionManager.StartTransaction())
                        {
                            CreateLayer(db, tr2, modifieObjectlayerRow[1].ToString());
                        }
                        civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(objectEnum).LayerName = modifieObjectlayerRow[1].ToString();
                        if (!createLayer)
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr2 = db.TransactionManager.StartTransaction())
                            {
                                DeleteLayer(db, tr2, modifieObjectlayerRow[1].ToString());
                            }
                        }
                        else
                        {
                            drawingLayers = GetLayerNames(tr, db);
                        }

                    }
                }
                if (!String.IsNullOrEmpty(modifieObjectlayerRow[2].ToString()))
                {

                    // The modifier text must name an ObjectLayerModifierType member; otherwise
                    // Enum.Parse throws.
                    civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(objectEnum).Modifier = (ObjectLayerModifierType)Enum.Parse(typeof(ObjectLayerModifierType), modifieObjectlayerRow[2].ToString());

                }
                if (!String.IsNullOrEmpty(modifieObjectlayerRow[3].ToString()))
                {

                    civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(objectEnum).ModifierValue = modifieObjectlayerRow[3].ToString();

                }
                if (!String.IsNullOrEmpty(modifieObjectlayerRow[4].ToString()))
                {

                    // Locked becomes true only for yes in any letter case; any other non-blank
                    // text unlocks the setting.
                    civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(objectEnum).Locked = String.Equals(modifieObjectlayerRow[4].ToString(), "yes", StringComparison.InvariantCultureIgnoreCase);

                }
            }

        }
        #endregion
    }
}

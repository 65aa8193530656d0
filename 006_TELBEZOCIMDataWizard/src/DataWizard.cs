/*
 * Collects drawing objects of the checked types from the current drawing, its chosen external
 * references and other drawing files, for the data wizard. The private settings-based GetObjects
 * builds the source list and calls the per-database GetObjects for the host, each matching xref
 * and each other drawing file, then reports progress and gathers read errors into one warning. The
 * per-database scan records Civil point UDPs and Map object data tables into the DatabaseInfo and
 * wraps the layers. It then scans model space or paper space together with point groups, or
 * selects through a layout filter in paper-space-only mode. Matches are appended to each
 * ObjectType's Objects list, which is shared state, so callers clear it before a rerun, as
 * GetObjectTypes does.
 */
using Acadm = Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Project;
using Autodesk.Gis.Map.ObjectData;
using TELBEZO.CAD;
using TELBEZO.CAD.AutoCAD;
using TELBEZO.Products.Data;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.DataWizard.TemplateClasses;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : ProgressReporter
    {
        #region Other

        /// <summary>
        /// Uses the xref's already loaded database when there is one; otherwise reads the file
        /// side-loaded from a path resolved against the host's OriginalFileName. Returns null when
        /// the file is missing or cannot be read, and throws InvalidOperationException for a block
        /// that is not an xref. A database read here is created in this method and not disposed, so
        /// the caller owns it.
        /// </summary>
        internal static Database GetDatabase(Database db, BlockTableRecord btr)
        {
            if (btr.IsFromExternalReference)
            {
                Database dbx = btr.GetXrefDatabase(false);

                if (dbx == null)
                {
                    try
                    {
                        string xrefPath = XrefPath(db.OriginalFileName, btr);
                        if (File.Exists(xrefPath))
                        {
                            // Creates an empty database with no default drawing and no document,
                            // which ReadDwgFile then fills.
                            dbx = new Database(false, true);
                            dbx.ReadDwgFile(xrefPath, FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
                        }
                    }
                    catch
                    {
                        // Every read failure becomes null rather than an exception, so callers
                        // must check the result.
                        dbx = null;
                    }
                }

                return dbx;
            }
            else
            {
                throw new InvalidOperationException("Not from external reference.");
            }
        }

        static string XrefPath(string dwgPath, BlockTableRecord xref)
        {
            // Path.Combine keeps an absolute PathName as it is; a relative one such as
            // "..\base\x.dwg" under a host in "D:\p" normalizes to "D:\base\x.dwg".
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(dwgPath), xref.PathName));
        }

        static string FilePath(string filePath, string sourceName, bool includeFileName = true)
        {
            // With includeFileName false, the extension is left off. For example, "D:\out" with
            // "Host|Site A" gives "D:\out\Site A" plus the dwg extension.
            return $@"{filePath}\{GetUnderlyingSourceInformation(sourceName)}{(includeFileName ? AutoCADHelpers.FileExtensions.dwg : string.Empty)}";
        }

        internal static string GetUnderlyingSourceInformation(string s)
        {
            // Keeps the segment after the last '|': "A|B|C" gives "C", and a string without '|' is
            // returned whole.
            return s.Split('|').Last();
        }

        /// <summary>
        /// The first ObjectType in list order that both matches an object and yields a valid
        /// DBObjectInfo receives it, so the order of objectTypes decides ties. Results are only
        /// appended, never cleared.
        /// </summary>
        internal static void GetObjects(Database database, DatabaseInfo databaseInfo, List<ObjectType> objectTypes,
            bool modelSpace = true, bool paperSpaceOnly = false, string layoutName = null)
        {
            List<ObjectId> objectIds = new List<ObjectId>();

            using (CivilDocument civilCurrent = CivilDocument.GetCivilDocument(database))
            {
                // A null civil document skips both the UDP and the point group collection.
                if (civilCurrent != null)
                {
                    // Errors while reading UDPs are swallowed so the rest of the drawing is still
                    // scanned.
                    try
                    {
                        foreach (UDP udp in civilCurrent.PointUDPs)
                        {
                            if (udp != null)
                            {
                                databaseInfo.UDPs.Add(udp);
                            }
                        }
                    }
                    catch
                    {
                        //do nothing
                    }
                }

                //try get objects data
                try
                {
                    // The Map project is looked up by file name only, for example "site.dwg". Any
                    // failure, including no project, is swallowed, which leaves ObjectsData
                    // unfilled for this database.
                    ProjectModel projectModel = HostMapApplicationServices.Application.Projects[Path.GetFileName(database.OriginalFileName)];
                    if (projectModel != null)
                    {
                        foreach (string odTableName in projectModel.ODTables.GetTableNames())
                        {
                            Autodesk.Gis.Map.ObjectData.Table odTable = projectModel.ODTables[odTableName];

                            databaseInfo.ObjectsData.Add(odTable);
                        }
                    }
                }
                catch
                {
                    //do nothing
                }

                if (civilCurrent != null)
                {
                    // Point group ids go into the same list as the space's entities, so they are
                    // matched in the same loop.
                    objectIds.AddRange(civilCurrent.PointGroups);
                }
            }
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Layer wrappers are built once per database and shared by every DBObjectInfo
                // created below.
                List<AutoCADLayer> autoCADLayers = new List<AutoCADLayer>();
                foreach (ObjectId layerId in transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    using (LayerTableRecord layerTableRecord = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
                    {
                        autoCADLayers.Add(new AutoCADLayer(databaseInfo, layerTableRecord));
                    }
                }

                if (!paperSpaceOnly)
                {
                    //use the database to get objects
                    using (BlockTableRecord blockTableRecord = modelSpace ? ModelSpace(transaction, database, OpenMode.ForRead) : PaperSpace(transaction, database, OpenMode.ForRead))
                    {
                        // An erased space record adds no entities, but any point groups already
                        // collected are still matched.
                        if (!blockTableRecord.IsErased)
                        {
                            objectIds.AddRange(blockTableRecord.OfType<ObjectId>());
                        }
                        foreach (ObjectId objectId in objectIds)
                        {
                            // ObjectId.GetObject opens through the top transaction, which is the
                            // one started above.
                            using (DBObject dbObject = objectId.GetObject(OpenMode.ForRead))
                            {
                                foreach (ObjectType objectType in objectTypes)
                                {
                                    // When the DBObjectInfo is not valid, the next ObjectType is
                                    // tried for the same object.
                                    if (objectType.IsMatch(dbObject))
                                    {
                                        DBObjectInfo dboi = new DBObjectInfo(databaseInfo, dbObject, objectType, autoCADLayers);
                                        if (dboi.IsValid)
                                        {
                                            objectType.Objects.Add(dboi);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else //if paper space only, then just use the plot method
                {
                    // Layout names come in tab order; a null or empty layoutName keeps every
                    // layout, otherwise only an exact name match survives.
                    List<string> plotLayoutNames = GetPlotLayoutNames(database).Where(pl => string.IsNullOrEmpty(layoutName) || pl.Equals(layoutName)).ToList();
                    List<TypedValue> typedValues = new List<TypedValue>();
                    // The top-level groups combine as (layout name is "@@" plus one of the kept
                    // names, or a bare "@@") and not a VIEWPORT entity.
                    typedValues.Add(new TypedValue((int) DxfCode.Operator, "<OR"));
                    for (int i = 0; i < plotLayoutNames.Count; i++)
                    {
                        typedValues.Add(new TypedValue((int) DxfCode.LayoutName, "@@" + plotLayoutNames[i]));
                    }
                    typedValues.Add(new TypedValue((int) DxfCode.LayoutName, "@@"));
                    typedValues.Add(new TypedValue((int) DxfCode.Operator, "OR>"));
                    typedValues.Add(new TypedValue((int) DxfCode.Operator, "<NOT"));
                    typedValues.Add(new TypedValue((int) DxfCode.Start, "VIEWPORT"));
                    typedValues.Add(new TypedValue((int) DxfCode.Operator, "NOT>"));
                    SelectionFilter selectionFilter = new SelectionFilter(typedValues.ToArray());
                    // Selection goes through the current drawing's editor, whichever database was
                    // passed in.
                    PromptSelectionResult promptSelectionResult = CivCurrentDrawing().Editor.SelectAll(selectionFilter);

                    // Any status other than OK adds nothing.
                    if (promptSelectionResult.Status == PromptStatus.OK)
                    {
                        foreach (ObjectId objectId in promptSelectionResult.Value.GetObjectIds())
                        {
                            using (DBObject dbObject = objectId.GetObject(OpenMode.ForRead))
                            {
                                foreach (ObjectType objectType in objectTypes)
                                {
                                    if (objectType.IsMatch(dbObject))
                                    {
                                        DBObjectInfo dboi = new DBObjectInfo(databaseInfo, dbObject, objectType, autoCADLayers);
                                        if (dboi.IsValid)
                                        {
                                            objectType.Objects.Add(dboi);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Committing ends the read-only transaction normally.
                transaction.Commit();
            }
        }

        /// <summary>
        /// The record is opened in the caller's transaction with the requested mode and stays owned
        /// by that transaction.
        /// </summary>
        internal static BlockTableRecord ModelSpace(Transaction transaction, Database database, OpenMode openMode)
        {
            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                return transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
            }
        }

        /// <summary>
        /// Same as ModelSpace, but for the block table's paper space entry.
        /// </summary>
        internal static BlockTableRecord PaperSpace(Transaction transaction, Database database, OpenMode openMode)
        {
            using (BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                return transaction.GetObject(blockTable[BlockTableRecord.PaperSpace], openMode) as BlockTableRecord;
            }
        }

        /// <summary>
        /// Returns every layout name except "Model", sorted by tab order; for example, Layout2 at
        /// tab 2 and Layout1 at tab 1 give [Layout1, Layout2].
        /// </summary>
        internal static List<string> GetPlotLayoutNames(Database db)
        {
            List<Tuple<int, string>> layoutOrderAndNames = new List<Tuple<int, string>>();
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry dbDictionaryEntry in GetLayoutDictionary(db, transaction))
                {
                    // The key comparison is exact and case-sensitive.
                    if (!dbDictionaryEntry.Key.Equals("Model"))
                    {
                        using (Layout layout = dbDictionaryEntry.Value.GetObject(OpenMode.ForRead) as Layout)
                        {
                            layoutOrderAndNames.Add(Tuple.Create(layout.TabOrder, dbDictionaryEntry.Key));
                        }
                    }
                }
                transaction.Commit();
            }
            return layoutOrderAndNames.OrderBy(laon => laon.Item1).Select(x => x.Item2).ToList();
        }

        private static DBDictionary GetLayoutDictionary(Database db, Transaction transaction)
        {
            return transaction.GetObject(db.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }

        /// <summary>
        /// Fills three name lists for template pickers by running a reduced source search over
        /// point groups, sites and table styles. No progress events are raised.
        /// </summary>
        internal static void GetSearchableNames(
            DataWizardSettings settings,
            out List<string> templateTableStyleNames,
            out List<string> templateSiteNames,
            out List<string> templatePointGroupNames)
        {
            ObjectType pgObjectType = new ObjectType("Point Group", typeof(PointGroup));
            // This type is labelled "Alignment" but matches Site objects, and the site name list
            // is built from it.
            ObjectType siteObjectType = new ObjectType("Alignment", typeof(Site));
            ObjectType tsObjectType = new ObjectType("Table Style", typeof(Autodesk.Civil.DatabaseServices.Styles.TableStyle));
            List<ObjectType> objectTypes = new List<ObjectType> { pgObjectType, siteObjectType, tsObjectType };

            //setup a setting minus the bells and whistles to spin through the objects
            DataWizardSourcesSettings sourcesSettings = new DataWizardSourcesSettings
            {
                IncludeCurrentDrawingDirectlyHostedObjects = settings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects,
                IncludeXRefs = settings.SourceSettings.IncludeXRefs,
                SearchMethod = SearchMethod.Normal,
                IncludePaperSpaceObjects = settings.SourceSettings.IncludePaperSpaceObjects
            };
            if (sourcesSettings.IncludeXRefs)
            {
                foreach (string xn in settings.SourceSettings.IncludedXRefNames)
                {
                    sourcesSettings.IncludedXRefNames.Add(xn);
                }
            }
            //get searchable objects
            GetObjects(sourcesSettings, objectTypes, null);

            //get results
            templateSiteNames = new List<string>();
            // The point group list always starts with the FORMAT_TYPE_ALIGNMENT entry; names found
            // in several sources are listed once, in sorted order.
            templatePointGroupNames = new List<string> { DataWizardConstants.FORMAT_TYPE_ALIGNMENT };
            foreach (DBObjectInfo dboi in pgObjectType.Objects.OrderBy(o => o.Name))
            {
                if (!templatePointGroupNames.Contains(dboi.Name))
                {
                    templatePointGroupNames.Add(dboi.Name);
                }
            }

            foreach (DBObjectInfo dboi in siteObjectType.Objects.OrderBy(o => o.Name))
            {
                if (!templateSiteNames.Contains(dboi.Name))
                {
                    templateSiteNames.Add(dboi.Name);
                }
            }
            //table style names of the current drawing, sorted
            templateTableStyleNames = GetTableStyleData().Keys.OrderBy(k => k).ToList();
        }
        /// <summary>
        /// Maps each table style name in the current drawing to its id. Dictionary keys are unique,
        /// so Add cannot collide.
        /// </summary>
        private static Dictionary<string, ObjectId> GetTableStyleData()
        {
            Dictionary<string, ObjectId> tableStyleData = new Dictionary<string, ObjectId>();

            using (Transaction transaction = CivCurrentDrawing().TransactionManager.StartTransaction())
            {
                using (DBDictionary dbd = transaction.GetObject(CivCurrentDrawing().Database.TableStyleDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    foreach (DBDictionaryEntry dbdEntry in dbd)
                    {
                        tableStyleData.Add(dbdEntry.Key, dbdEntry.Value);
                    }
                }

                transaction.Commit();
            }

            return tableStyleData;
        }

        /// <summary>
        /// Runs the search for the checked object type filters, then lets the user drop the
        /// BlockReference type when xrefs or other drawings yielded none of it.
        /// </summary>
        internal static List<ObjectType> GetObjectTypes(DataWizardSettings settings, ProgressEventArgs progressEventArgs)
        {
            List<ObjectType> objectTypes = settings.ObjectTypeFilters
                .Where(otf => otf.IsChecked == true)
                .Select(otf => otf.ObjectType)
                .ToList();
            // Earlier results are cleared because GetObjects only appends.
            objectTypes.ForEach(ot => ot.Objects.Clear());

            GetObjects(settings.SourceSettings, objectTypes, progressEventArgs);

            //verify we haven't searched all drawings with no parcel parent blocks
            SetParcelParentFacingSnapParameter(settings, false);
            // The prompt is only considered when xrefs or other drawings were actually chosen.
            if ((settings.SourceSettings.IncludeXRefs && settings.SourceSettings.IncludedXRefNames.Count > 0) || 
                (settings.SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings && settings.SourceSettings.IncludedOtherDrawings.Count > 0))
            {
                // The && short-circuit shows the message box only when a BlockReference type is
                // selected and found nothing. Answering No unchecks its filters and removes it;
                // answering Yes keeps it with no objects.
                if (objectTypes.Any(ot => ot.ObjectType == typeof(BlockReference) && !ot.Objects.Any()) &&
                    MessageBox.Show(DataWizardConstants.NO_PARCEL_PARENT_BLOCKS_FOUND_MESSAGE, DataWizardConstants.WARNING_TEXT, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    ObjectType parcelObjectType = objectTypes.First(ot => ot.ObjectType == typeof(BlockReference));

                    foreach (ObjectTypeFilter objectTypeFilter in settings.ObjectTypeFilters.Where(otf => otf.ObjectType == parcelObjectType))
                    {
                        objectTypeFilter.IsChecked = false;
                    }
                    objectTypes.Remove(parcelObjectType);
                }
            }
            return objectTypes;
        }

        internal static void SetParcelParentFacingSnapParameter(DataWizardSettings settings, bool parcelParentFacingSnaps)
        {
            foreach (ObjectTypeFilter objectTypeFilter in settings.ObjectTypeFilters)
            {
                objectTypeFilter.SetParcelParentFacingSnapParameter(settings, parcelParentFacingSnaps);
            }
        }

        /// <summary>
        /// Dispatches the search over every chosen source and appends matches to objectTypes. Any
        /// exception escaping from a source stops the remaining ones; results already appended
        /// stay.
        /// </summary>
        private static void GetObjects(DataWizardSourcesSettings sourceSettings, List<ObjectType> objectTypes, ProgressEventArgs e)
        {
            // Holds HOST_DRAWING and the chosen xref names; the xref names are compared with each
            // source's file name without extension.
            List<string> sourceNames = new List<string>();
            if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
            {
                sourceNames.Add(DataWizardConstants.HOST_DRAWING);
            }
            if (sourceSettings.IncludeXRefs)
            {
                foreach (string xsi in sourceSettings.IncludedXRefNames)
                {
                    sourceNames.Add(xsi);
                }
            }

            try
            {
                if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects || sourceSettings.IncludeXRefs)
                {
                    Database db = CivCurrentDrawing().Database;
                    DatabaseInfo hostDatabaseInfo = new DatabaseInfo(db);

                    if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
                    {
                        // Paper-space-only scanning happens only when the search is limited to a
                        // layout and paper space objects are included.
                        bool limitToPaperSpaceOnly = sourceSettings.SearchMethod == SearchMethod.LimitToLayout && sourceSettings.IncludePaperSpaceObjects;
                        GetObjects(db, hostDatabaseInfo, objectTypes, true, limitToPaperSpaceOnly, sourceSettings.LayoutName);
                    }
                    if (sourceSettings.IncludeXRefs)
                    {
                        // Only the databases whose PathName file name, without extension, is one
                        // of the chosen xref names are scanned.
                        foreach ((Database item1, DatabaseInfo item2) in SourceDatabases(db, hostDatabaseInfo).Where(t => sourceNames.Contains(Path.GetFileNameWithoutExtension(t.Item2.PathName))))
                        {
                            Database blockDB = item1;
                            DatabaseInfo blockDatabaseInfo = item2;
                            // Xrefs are always scanned in model space with no layout limit.
                            GetObjects(blockDB, blockDatabaseInfo, objectTypes, true);
                        }
                    }
                    // When the search is limited to a layout but paper space objects are excluded,
                    // the layout limit is handled by GetPlotLayoutObjects.
                    if (sourceSettings.SearchMethod == SearchMethod.LimitToLayout && !sourceSettings.IncludePaperSpaceObjects)
                    {
                        GetPlotLayoutObjects(sourceSettings, objectTypes);
                    }
                }
                if (sourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings)
                {
                    int cnt = 0;
                    List<string> errors = new List<string>();
                    foreach (string includeOtherDrawing in sourceSettings.IncludedOtherDrawings)
                    {
                        // Each file is read into a fresh side database that is disposed at the end
                        // of its iteration.
                        using (Database db = new Database(false, true))
                        {
                            if (File.Exists(includeOtherDrawing))
                            {
                                bool read = false;
                                try
                                {
                                    db.ReadDwgFile(includeOtherDrawing, FileOpenMode.OpenForReadAndAllShare, true, null);
                                    read = true;
                                }
                                catch (Exception ex)
                                {
                                    errors.Add("Drawing: " + includeOtherDrawing + " could not be read. Error: " + ex.Message);
                                }
                                if (read)
                                {
                                    try
                                    {
                                        GetObjects(db, new DatabaseInfo(db), objectTypes, true);
                                        // CloseInput(true) finishes loading the drawing and
                                        // releases the file before disposal.
                                        db.CloseInput(true);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure while scanning one drawing is recorded, and
                                        // the loop moves on to the next file.
                                        errors.Add("Drawing: " + includeOtherDrawing + " could not process all objects. Error: " + ex.Message);
                                    }
                                }
                            }
                            else
                            {
                                errors.Add("Drawing: " + includeOtherDrawing + " not found.");
                            }
                        }
                        // The progress count also includes missing or unreadable files. With
                        // integer maths, three drawings report 40, 70 and then 100.
                        if (e != null)
                        {
                            cnt++;
                            RaiseProgressEvent(e, "Locating Objects", includeOtherDrawing, 10 + 90 * cnt / sourceSettings.IncludedOtherDrawings.Count);
                        }
                    }

                    if (errors.Count > 0)
                    {
                        string message = "Some drawings could not be read: " + Environment.NewLine;
                        int i = 0;
                        foreach (string error in errors)
                        {
                            i++;
                            // Up to six errors are listed in full. With seven or more, the first
                            // five are listed, followed by a count of the rest; nine errors give
                            // five lines and "... and 4 more files."
                            if (i > 5 && errors.Count > 6)
                            {
                                message += Environment.NewLine + string.Format("... and {0} more files.", errors.Count - 5);
                                break;
                            }
                            message += Environment.NewLine + error;
                        }
                        MessageBox.Show(message, DataWizardConstants.WARNING_TEXT, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception escaping the search is shown through the add-in's exception
                // handler with the caption "Manage Template Data".
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Manage Template Data", null);
            }
        }

        #endregion
    }
}

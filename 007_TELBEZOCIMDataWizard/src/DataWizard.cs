/*
 * Holds the shared names and static helpers that the data wizard uses to find drawing content.
 * String constants name the object types, property columns, categories and placeholder display
 * values, and the static functions walk a drawing and its xrefs. GetAvailableDatabases and
 * GetNestedDatabaseInfo go depth-first through the host xref graph, pairing each loaded nested
 * Database with a DatabaseInfo whose nesting path and transform are built from its parent's.
 * GetObjects fills one DatabaseInfo with Civil point UDPs, Map object data tables and layer
 * records, then sorts entities from model space, paper space or one layout into the ObjectType
 * buckets passed in. GetSitesAndPointGroups hands its settings to the settings-driven GetObjects
 * and turns the collected objects into pick lists.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Gis.Map.ObjectData;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : ProgressReporter
    {
        #region Fields 

        #region Constants 

        internal const string AdditionalColumnTag = "addl";
        internal const string AllViewports = "<All Viewports>";
        /// <summary>
        /// Same character as NestingPathSeparator below, kept as a char because GetLocalName passes
        /// it to string.Split.
        /// </summary>
        internal const char AutoCADNestingPathSeparator = '|';
        internal const string ByLayer = "ByLayer";
        internal const string CurrentDrawing = "<Current Drawing>";
        internal const string DataWizardTableBlockOwnerTableKey = "TELBEZODataWizardBlockOwnerKey";
        internal const string DataWizardTableSettingsDataKey = "TELBEZODataWizardTableSettings";
        internal const string Default = "<Default>";
        /// <summary>
        /// Filter strings follow the file dialog convention of a description, a pipe, then the
        /// wildcard pattern.
        /// </summary>
        internal const string DrawingFileFilter = "AutoCAD Drawings (*.DWG)|*.dwg";
        internal const string ModelTabDisplayString = "Model";
        /// <summary>
        /// Appended after every xref name by GetNestingPath, so every nested path built there ends
        /// with this separator.
        /// </summary>
        internal const string NestingPathSeparator = "|";
        internal const string None = "<None>";
        internal const string NotApplicable = "<N/A>";
        internal const string ReadFromTable = "<Read From Table>";
        internal const string SpreadsheetFileFilter = "Spreadsheet Files (*.xlsx)|*.xlsx";
        internal const string TemplateFileFilter = "Data Wizard Templates (*.DWizTemplate)|*.DWizTemplate";

        internal const string Unknown = "<Unknown>";

        internal const string Varies = "<Varies>";
        #endregion Constants 
        #region Properties 

        internal const string _Prop_2D_Length = "2D Length";
        internal const string _Prop_3D_Length = "3D Length";
        internal const string _Prop_Additional_Data = "Additional Data";

        internal const string _Prop_Area = "Area";

        internal const string _Prop_Count = "Count";

        internal const string _Prop_Custom_Description = "Custom Description";

        internal const string _Prop_Full_Description = "Full Description";

        /// <summary>
        /// Indented entries below are the hatch-specific column names that sit alongside the
        /// general property names.
        /// </summary>
        internal const string _Prop_Graphic = "Graphic";
            internal const string _Prop_Hatch_Angle = "Hatch Pattern Angle";
            internal const string _Prop_Hatch_Island_Detection = "Hatch Pattern Island Detection Style";
            internal const string _Prop_Hatch_Pattern_Name = "Hatch Pattern";
            internal const string _Prop_Hatch_Pattern_Scale = "Hatch Pattern Scale";
            internal const string _Prop_Hatch_Pattern_Type = "Hatch Pattern Type";
        internal const string _Prop_Layer_Description = "Layer Description";
        internal const string _Prop_Layer_Name = "Layer";
        internal const string _Prop_Linetype_Color = "Line Color";
        internal const string _Prop_Linetype_Name = "Linetype";
        internal const string _Prop_Linetype_Scale = "Linetype Scale";
        internal const string _Prop_Linetype_Weight = "Line Weight";
        internal const string _Prop_Object = "Object";
        internal const string _Prop_Point_Group_Name = "Point Group";
        internal const string _Prop_Raw_Description = "Raw Description";

        internal const string _Prop_Site_Name = "Site Name";
        internal const string _Prop_Style_Description = "Style Description";
        internal const string _Prop_Style_Name = "Style Name";
        #endregion Properties 
        #region Graphic Properties 

        internal const string _Prop_Material = "Material";

        internal const string _Prop_Volume = "Volume";
        internal const string _Prop_Northing = "Northing";

        internal const string _Prop_Elevation = "Elevation";

        internal const string _Prop_Easting = "Easting";

        internal const string _Prop_Parcel_Number = "Parcel Number";

        internal const string _Prop_Perimeter = "Perimeter";
        internal const string _Prop_Rotation_Angle = "Rotation Angle";
        internal const string _Prop_Name = "Object Name";

        #endregion Graphic Properties 

        #region Object Types 

        internal const string _ObjectType_3DPolylines = "3D Polylines";

        internal const string _ObjectType_Alignments = "Alignments";

        internal const string _ObjectType_Blocks = "Blocks";

        internal const string _ObjectType_CogoPoints = "Cogo Points";

        internal const string _ObjectType_FeatureLines = "Feature Lines";

        internal const string _ObjectType_Hatches = "Hatches";

        internal const string _ObjectType_Lines = "Lines";

        internal const string _ObjectType_Multileaders = "Multileaders";

        internal const string _ObjectType_ParcelSegments = "Parcel Segments";

        internal const string _ObjectType_Parcels = "Parcels";

        internal const string _ObjectType_PipeNetwork_Pipes = "Pipe Network - Pipes";

        internal const string _ObjectType_PipeNetwork_Structures = "Pipe Network - Structures";

        internal const string _ObjectType_Polylines = "Polylines";

        internal const string _ObjectType_3dSolids = "3D Solids";

        internal const string _ObjectType_SurveyFigures = "Survey Figures";

        internal const string _ObjectType_SurveyPoints = "Survey Points";

        #endregion

        #region Categories

        internal const string _Category_General = "General";
        internal const string _Category_Geometry = "Geometry";
        internal const string _Category_Vizualization = "Visualization";


        #endregion

        #endregion Fields 
        #region Static Fields 
        /// <summary>
        /// Static, so one bag is shared by every use of the class in the session; this file neither
        /// assigns nor reads it.
        /// </summary>
        internal static TELBEZO.AutoCAD.Storage.Models.StorageBag DWAutoCadStorageBag;

        #endregion Static Fields 
        #region Static Functions 
        /// <summary>
        /// Always resolves at call time to whichever document is active, not the one the wizard
        /// started with.
        /// </summary>
        internal static Document Document
		{
            get
			{
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
			}
		}

        internal static CivilDocument CivilDocument
		{
            get
			{
                return CivilApplication.ActiveDocument;
			}
		}

        /// <summary>
        /// Builds a fresh list on each call, so callers may add collected objects to the returned
        /// ObjectType buckets without affecting later calls. The order matters: GetObjects tries
        /// the types in list order and stops at the first one that accepts an object and gives a
        /// valid result. Cogo Points and Survey Points both map to CogoPoint, so Cogo Points is
        /// offered each point first. Types given an empty property array, such as lines, polylines
        /// and solids, list no extra properties of their own.
        /// </summary>
        internal static List<ObjectType> GetSupportedTypes()
        {
            List<ObjectType> arrTypes = new List<ObjectType>();

            arrTypes.Add(new ObjectType(_ObjectType_Blocks, typeof(BlockReference),
                new string[] { _Prop_Name }));

            arrTypes.Add(new ObjectType(_ObjectType_CogoPoints, typeof(CogoPoint),
                new string[] { _Prop_Raw_Description, _Prop_Full_Description, _Prop_Point_Group_Name, _Prop_Style_Name, _Prop_Style_Description }));

            arrTypes.Add(new ObjectType(_ObjectType_SurveyPoints, typeof(CogoPoint),
                new string[] { _Prop_Raw_Description, _Prop_Full_Description, _Prop_Point_Group_Name, _Prop_Style_Name, _Prop_Style_Description }));

            arrTypes.Add(new ObjectType(_ObjectType_Multileaders, typeof(MLeader),
                new string[] { _Prop_Style_Name }));

            arrTypes.Add(new ObjectType(_ObjectType_Hatches, typeof(Hatch),
                new string[] { _Prop_Hatch_Pattern_Name }));

            arrTypes.Add(new ObjectType(_ObjectType_Lines, typeof(Line), new string[] { }));

            arrTypes.Add(new ObjectType(_ObjectType_Polylines, typeof(Polyline), new string[] { }));
           
            arrTypes.Add(new ObjectType(_ObjectType_3DPolylines, typeof(Polyline3d), new string[] { }));

            arrTypes.Add(new ObjectType(_ObjectType_SurveyFigures, typeof(SurveyFigure),
                new string[] { _Prop_Name,
                    _Prop_Raw_Description, _Prop_Full_Description,  _Prop_Site_Name, _Prop_Style_Name, _Prop_Style_Description}));

            arrTypes.Add(new ObjectType(_ObjectType_FeatureLines, typeof(FeatureLine),
                new string[] { _Prop_Name, 
                    _Prop_Raw_Description, _Prop_Full_Description,  _Prop_Site_Name,_Prop_Style_Name, _Prop_Style_Description }));

            arrTypes.Add(new ObjectType(_ObjectType_ParcelSegments, typeof(ParcelSegment),
                new string[] { 
                    _Prop_Raw_Description, _Prop_Full_Description, _Prop_Style_Name, _Prop_Style_Description }));

            arrTypes.Add(new ObjectType(_ObjectType_Alignments, typeof(Alignment),
                new string[] { _Prop_Name, _Prop_Raw_Description, 
                    _Prop_Full_Description,  _Prop_Site_Name, _Prop_Style_Name, _Prop_Style_Description }));

            arrTypes.Add(new ObjectType(_ObjectType_3dSolids, typeof(Solid3d), new string[] { }));

            arrTypes.Add(new ObjectType(_ObjectType_Parcels, typeof(Parcel),
                new string[] { _Prop_Site_Name,
                _Prop_Name, _Prop_Style_Name, _Prop_Style_Description }));

            return arrTypes;
        }

        /// <summary>
        /// Returns a new list of every column name the wizard can show, from Graphic through Custom
        /// Description. The list is independent of object type; GetSupportedTypes sets which extra
        /// properties each type supports.
        /// </summary>
        internal static List<DataColumn> GetSupportedDataColumns()
        {
            return new List<DataColumn>() { new DataColumn(_Prop_Graphic),
            new DataColumn(_Prop_Layer_Name), new DataColumn(_Prop_Layer_Description), new DataColumn(_Prop_Raw_Description), 
                new DataColumn(_Prop_Full_Description), new DataColumn(_Prop_Style_Name), new DataColumn(_Prop_Style_Description), 
                new DataColumn(_Prop_Area), new DataColumn(_Prop_Linetype_Name), new DataColumn(_Prop_2D_Length), new DataColumn(_Prop_3D_Length), 
                new DataColumn(_Prop_Hatch_Pattern_Name),new DataColumn(_Prop_Material), new DataColumn(_Prop_Volume), new DataColumn(_Prop_Northing), 
                new DataColumn(_Prop_Elevation), new DataColumn(_Prop_Easting), new DataColumn(_Prop_Perimeter), new DataColumn(_Prop_Parcel_Number), 
                new DataColumn(_Prop_Site_Name), new DataColumn(_Prop_Rotation_Angle), new DataColumn(_Prop_Name), new DataColumn(_Prop_Count),
                new DataColumn(_Prop_Additional_Data), new DataColumn(_Prop_Custom_Description) };
        }

        /// <summary>
        /// A null viewport object means no viewport was chosen, which is shown as the all-viewports
        /// label rather than treated as an error.
        /// </summary>
        internal static string GetViewportDisplayName(DWDBObject viewport)
        {
            if (viewport == null)
            {
                return AllViewports;
            }

            return GetViewportDisplayName(viewport.Id);
        }

        /// <summary>
        /// ObjectId.Null stands for no restriction. A real id is shown by its handle in hex, so a
        /// viewport with handle 2A3 is shown as "Viewport: 2A3".
        /// </summary>
        internal static string GetViewportDisplayName(ObjectId viewport)
        {
            if (viewport.IsNull)
            {
                return AllViewports;
            }

            return string.Format("Viewport: {0}", viewport.Handle);
        }

        /// <summary>
        /// The host drawing always comes first, followed by every loaded nested xref in depth-first
        /// order. The Database half of each pair is dropped, so callers get only the descriptive
        /// records.
        /// </summary>
        internal static List<DatabaseInfo> GetAvailableDatabases(Database database)
        {
            DatabaseInfo parentDatabaseInfo = new DatabaseInfo(database);

            List<DatabaseInfo> databases = new List<DatabaseInfo>() { parentDatabaseInfo };

            databases.AddRange(GetNestedDatabaseInfo(database, parentDatabaseInfo).Select(tpl =>
            {
                return tpl.Item2;
            }));

            return databases;
        }

        /// <summary>
        /// Convenience overload that builds a fresh DatabaseInfo for the host and uses it as the
        /// root of every nested path and transform.
        /// </summary>
        internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetNestedDatabaseInfo(Database db)
        {
            var parentDatabaseInfo = new DatabaseInfo(db);

            return GetNestedDatabaseInfo(db, parentDatabaseInfo);
        }

        /// <summary>
        /// Each nested entry inherits from its parent: the nesting path grows by one local block
        /// name plus a separator, and the transform is the parent's transform post-multiplied by
        /// the xref's insertion transform. For example, a host with an identity transform
        /// containing xref A inserted at (100,0,0), which holds xref B inserted at (0,50,0), gives
        /// B a combined transform that maps B's origin to (100,50,0) in host coordinates.
        /// </summary>
        internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetNestedDatabaseInfo(Database db, DatabaseInfo dbInfo)

        {
            // Pre-order recursion: a node's own pair is added before its children, so a parent
            // always precedes its nested xrefs in the result.
            IEnumerable<Tuple<Database, DatabaseInfo>> GetNestedDatabasesCore(Tuple<Database, DatabaseInfo> parentPair, XrefGraphNode node)
            {
                // A node without a Database is not loaded and cannot be read. Its whole subtree is
                // skipped, including any children that might be loaded.
                if (node.Database == null)
                {
                    return new List<Tuple<Database, DatabaseInfo>>();
                }

                var pair = GetDatabaseInfoForNode(parentPair, node);

                var ret = new List<Tuple<Database, DatabaseInfo>>() { pair };

                // Children are visited with this node's pair as parent, which is how paths and
                // transforms build up level by level.
                for (int i = 0; i < node.NumOut; i++)
                {
                    ret.AddRange(GetNestedDatabasesCore(pair, node.Out(i) as XrefGraphNode));
                }

                return ret;
            }

            // Reads the xref's block record name and insertion transform inside a short
            // transaction on the parent database, where that block record lives.
            Tuple<Database, DatabaseInfo> GetDatabaseInfoForNode(Tuple<Database, DatabaseInfo> parentPair, XrefGraphNode node)
            {
                var parentDatabase = parentPair.Item1;
                var parentDatabaseInfo = parentPair.Item2;
                var nestedXrefRef = node.Database;

                string blockTableRecordName;
                Matrix3d transform;
                // The transaction is never committed; it only reads objects, and disposing it ends
                // it.
                using (parentDatabase.TransactionManager.StartTransaction())
                {
                    using (var blockTableRecord = node.BlockTableRecordId.GetObject(OpenMode.ForRead) as BlockTableRecord)
                    {
                        blockTableRecordName = blockTableRecord.Name;

                        // Takes direct references only, without forcing validity. Only the first
                        // reference's BlockTransform is used, so an xref inserted several times is
                        // placed by the first insertion. FirstOrDefault on an empty sequence gives
                        // ObjectId.Null, which the check below detects.
                        var firstBlkRefId = blockTableRecord.GetBlockReferenceIds(true, false).Cast<ObjectId>().FirstOrDefault();

                        // When the xref block has no reference, the identity matrix is used in place
                        // of an insertion transform.
                        if (firstBlkRefId.IsNull)
                        {
                            transform = Matrix3d.Identity;
                        }
                        else
                        {
                            using (var firstBlkRef = firstBlkRefId.GetObject(OpenMode.ForRead) as BlockReference)
                            {
                                transform = firstBlkRef.BlockTransform;
                            }                           
                        }
                    }
                }

                // With parent path "Site|" and block name "Site|Utilities", GetLocalName gives
                // "Utilities" and the new path is "Site|Utilities|".
                var pathName = GetNestingPath(parentDatabaseInfo.NestingPath, blockTableRecordName);

                var nestedDBInfo = new DatabaseInfo(node.BlockTableRecordId, blockTableRecordName, nestedXrefRef, 
                   pathName, parentDatabaseInfo.Transform.PostMultiplyBy(transform));

                return Tuple.Create(nestedXrefRef, nestedDBInfo);
            }

            // The root node of the host xref graph is the host drawing itself, so only its
            // outgoing nodes are xrefs.
            var topLevelNode = db.GetHostDwgXrefGraph(false).RootNode as XrefGraphNode;

            var databases = new List<Tuple<Database, DatabaseInfo>>();

            for (int i = 0; i < topLevelNode.NumOut; i++)
            {
                databases.AddRange(GetNestedDatabasesCore(Tuple.Create(db, dbInfo), topLevelNode.Out(i) as XrefGraphNode));
            }

            return databases;
        }

        /// <summary>
        /// Returns the xref's loaded database when one exists. Otherwise it tries to open the file
        /// from disk relative to the owner drawing. It returns null when the file is missing or
        /// reading fails, and throws for a block record that is not an xref. A database created
        /// here by ReadDwgFile is not disposed in this method.
        /// </summary>
        internal static Database GetBlockTableRecordDatabase(Database ownerDatabase, BlockTableRecord xrefBlockTableRecord)
        {
            if (xrefBlockTableRecord.IsFromExternalReference)
            {
                var db = xrefBlockTableRecord.GetXrefDatabase(false);

                if (db == null)
                {
                    try
                    {
                        string fullPath = GetNestedDatabaseFullFilePath(ownerDatabase.OriginalFileName, xrefBlockTableRecord);

                        if (File.Exists(fullPath))
                        {
                            // Constructed without a default drawing and with no document, as
                            // needed for a database that ReadDwgFile will fill.
                            db = new Database(false, true);

                            // Opened for read with read sharing, so the file can stay open
                            // elsewhere; the empty string means no password.
                            db.ReadDwgFile(fullPath, FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
                        }
                    }
                    catch (Exception ex)
                    {
                        db = null;
                    }
                }

                return db;
            }
            else
            {
                throw new InvalidOperationException("The block reference is not from an external file.");
            }
        }

        /// <summary>
        /// Resolves the xref path against the owner drawing's folder. Path.Combine returns an
        /// absolute PathName unchanged, and GetFullPath normalises relative parts, so "..\Base.dwg"
        /// next to "C:\Jobs\A\Host.dwg" becomes "C:\Jobs\Base.dwg".
        /// </summary>
        private static string GetNestedDatabaseFullFilePath(string ownerDatabaseOriginalFileName, BlockTableRecord xrefBlockTableRecord)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ownerDatabaseOriginalFileName), xrefBlockTableRecord.PathName));
        }

        /// <summary>
        /// Appends the last segment of a possibly nested block name to the parent path; with
        /// appendSeparator false the result has no trailing separator.
        /// </summary>
        private static string GetNestingPath(string nestingPathWithSeparator, string blockName, bool appendSeparator = true)
        {
            return string.Format("{0}{1}{2}", nestingPathWithSeparator, GetLocalName(blockName), appendSeparator ? NestingPathSeparator : string.Empty);
        }

        /// <summary>
        /// Keeps the text after the last separator: "A|B|C" gives "C", a name without a separator
        /// comes back whole, and an empty string gives an empty string.
        /// </summary>
        internal static string GetLocalName(string fullName)
        {
            return fullName.Split(AutoCADNestingPathSeparator).Last();
        }

        /// <summary>
        /// Fills databaseInfo with point UDPs, object data tables and layer wrappers, then adds
        /// each matching entity to the Objects list of the first ObjectType that accepts it and
        /// yields a valid DBObjectInfo. Entities that match no type are dropped. With
        /// paperSpaceOnly false, modelSpace picks model or paper space; with paperSpaceOnly true,
        /// layoutName picks a single layout through a selection filter.
        /// </summary>
        internal static void GetObjects(Database database, DatabaseInfo databaseInfo, List<ObjectType> objectTypes, bool modelSpace = true, bool paperSpaceOnly = false, string layoutName = null)
        {
            List<ObjectId> objects = new List<ObjectId>();

            
            // Civil data is gathered first, in its own scope, before the transaction below is
            // started on the same database.
            using (var civilDoc = CivilDocument.GetCivilDocument(database))
            {
                if (civilDoc != null)
                {
                    try
                    {
                        // Null entries are skipped. Any exception while listing UDPs is swallowed,
                        // so a drawing without usable point UDPs still gets its other data
                        // collected.
                        foreach (UDP udp in civilDoc.PointUDPs)
                        {
                            if (udp != null)
                            {
                                databaseInfo.CogoPointUDPs.Add(udp);
                            }
                        }
                    }
                    catch(Exception ex)
                    {

                    }

                }

                try
                {
                    // Map projects are looked up by the drawing's file name without folder. When
                    // there is no matching project or Map access fails, no object data tables are
                    // added and collection goes on.
                    var project = Autodesk.Gis.Map.HostMapApplicationServices.Application.Projects[Path.GetFileName(database.OriginalFileName)];

                    if (project != null)
                    {
                        foreach (string tableName in project.ODTables.GetTableNames())
                        {
                            var ta = project.ODTables[tableName];

                            databaseInfo.ODTables.Add(ta);
                        }
                    }
                }
                catch (Exception ex)
                {

                }

                if (civilDoc != null)
                {
                    // Point group ids are put in the same list before the space's entities, so the
                    // first loop below also offers point groups to the requested types.
                    objects.AddRange(civilDoc.PointGroups);
                }
            }

            using (var  transaction = database.TransactionManager.StartTransaction())
            {
                // One wrapper per layer table record, built once and handed to every DBObjectInfo
                // so layer data does not have to be read per object.
                var civLayers = new List<AutoCADLayer>();

                foreach (ObjectId layerId in transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    using (var civLayerRecord = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
                    {
                        civLayers.Add(new AutoCADLayer(databaseInfo, civLayerRecord));
                    }
                }

                if (!paperSpaceOnly)
                {
                    using (var blkTableRec = modelSpace ? GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForRead)
                        : GetPaperSpaceBlockTableRecord(transaction, database, OpenMode.ForRead))
                    {
                        // An erased block record adds no entities, but point groups already in the
                        // list are still classified.
                        if(!blkTableRec.IsErased)
                        {
                            objects.AddRange(blkTableRec.OfType<ObjectId>());
                        }

                        foreach (var objectId in objects)
                        {
                            using (var dbObj = objectId.GetObject(OpenMode.ForRead))
                            {
                                foreach (var objType in objectTypes)
                                {
                                    if (objType.CanHaveObject(dbObj))
                                    {
                                        DBObjectInfo dbObjInfo = new DBObjectInfo(databaseInfo, dbObj, objType, civLayers);

                                        if (dbObjInfo.IsValid)
                                        {
                                            objType.Objects.Add(dbObjInfo);

                                            // Stops at the first accepted type so an object is
                                            // never counted under two types; for this reason the
                                            // order of objectTypes decides ties.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Every layout except the requested one is excluded. If layoutName matches no
                    // layout name, every layout is excluded and the selection finds nothing.
                    var filter = GetLayouts(database).Where(l => !l.Equals(layoutName)).ToList();

                    var args = new List<TypedValue>();

                    for(int i = 0; i < filter.Count; i++)
					{
                        // Group code 410 is the layout name. A leading tilde negates the wildcard,
                        // and filter entries are combined with AND, so each entry removes one
                        // other layout.
                        args.Add(new TypedValue(410, "~" + filter[i]));
                    }

                    // Model space objects are excluded the same way, leaving only entities on the
                    // requested layout.
                    args.Add(new TypedValue(410, "~" + ModelTabDisplayString));
                    // The NOT group wraps entity type code 0, so the layout's viewport entities
                    // themselves are excluded.
                    args.Add(new TypedValue(-4, "<NOT"));
                    args.Add(new TypedValue(0, "VIEWPORT"));
                    args.Add(new TypedValue(-4, "NOT>"));

                    var filterList = new SelectionFilter(args.ToArray());

                    // Runs through the active document's editor. A status other than OK, including
                    // an empty selection, leaves the buckets unchanged.
                    PromptSelectionResult pKey = Document.Editor.SelectAll(filterList);

                    if(pKey.Status == PromptStatus.OK)
					{
                        foreach(var objectId in pKey.Value.GetObjectIds())
						{
                            using (var dbObj = objectId.GetObject(OpenMode.ForRead))
                            {
                                foreach (var objType in objectTypes)
                                {
                                    if (objType.CanHaveObject(dbObj))
                                    {
                                        DBObjectInfo dbObjInfo = new DBObjectInfo(databaseInfo, dbObj, objType, civLayers);

                                        if (dbObjInfo.IsValid)
                                        {
                                            objType.Objects.Add(dbObjInfo);

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Committed even though nothing is changed; all objects were opened for read.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Opens model space in the mode requested by the caller. The block table itself is opened
        /// read-only and disposed once the record id is found.
        /// </summary>
        internal static BlockTableRecord GetModelSpaceBlockTableRecord(Transaction transaction, Database database, OpenMode openMode)
        {
            using (var blkTbl = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                return transaction.GetObject(blkTbl[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
            }
        }

        /// <summary>
        /// Same as the model space helper but for the paper space block record.
        /// </summary>
        internal static BlockTableRecord GetPaperSpaceBlockTableRecord(Transaction transaction, Database database, OpenMode openMode)
        {
            using (var blkTbl = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                return transaction.GetObject(blkTbl[BlockTableRecord.PaperSpace], openMode) as BlockTableRecord;
            }
        }

        /// <summary>
        /// Returns layout names other than Model, ordered by tab position. Tab orders 2, 1 and 3
        /// for "C", "A" and "B" give "A", "C", "B".
        /// </summary>
        internal static List<string> GetLayouts(Database database)
        {
            var layouts = new List<Tuple<int, string>>();

            using (var transaction = database.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry e in GetLayouts(database, transaction))
                {
                    // Compared by exact, case-sensitive match with the dictionary key.
                    if (!e.Key.Equals(ModelTabDisplayString))
                    {
                        using(var layout = e.Value.GetObject(OpenMode.ForRead) as Layout)
                        {
                            layouts.Add(Tuple.Create(layout.TabOrder, e.Key));
                        }
                    }
                }

                transaction.Commit();
            }

            return layouts.OrderBy(tpl => tpl.Item1).Select(tpl =>
            {
                return tpl.Item2;
            }).ToList();
        }

        /// <summary>
        /// Returns the layout dictionary opened for read inside the caller's transaction, so it
        /// must be used before that transaction ends.
        /// </summary>
        private static DBDictionary GetLayouts(Database database, Transaction transaction)
        {
            return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }

        /// <summary>
        /// Collects point groups, sites and table styles from the sources picked in settings and
        /// returns them as sorted, duplicate-free name lists.
        /// </summary>
        internal static void GetSitesAndPointGroups(DataWizardSettings settings, out List<string> tableStyles, out List<string> sites, out List<string> pointGroups)
        {
            ObjectType pointGroupsType = new ObjectType(_Prop_Point_Group_Name, typeof(PointGroup), new string[] { });
            ObjectType sitesType = new ObjectType("Site", typeof(Site), new string[] { });

            ObjectType tableStylesType = new ObjectType("Table Style", typeof(Autodesk.Civil.DatabaseServices.Styles.TableStyle), new string[] { });

            List<ObjectType> objTypes = new List<ObjectType>() { pointGroupsType, sitesType, tableStylesType };

            // Only the source options are copied, and the search method is always forced to
            // Normal, whatever the saved settings hold.
            var dataWizardSourcesSettings = new DataWizardSourcesSettings() { 
                IncludeCurrentDrawingDirectlyHostedObjects = settings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects,
                IncludeXRefs = settings.SourceSettings.IncludeXRefs, SearchMethod = SearchMethod.Normal,
                IncludePaperSpaceObjects = settings.SourceSettings.IncludePaperSpaceObjects
            };

            // XRef names are copied only when xrefs are included, so an xref list left over in the
            // settings has no effect otherwise.
            if(dataWizardSourcesSettings.IncludeXRefs)
			{
                foreach(var name in settings.SourceSettings.IncludedXRefNames)
				{
                    dataWizardSourcesSettings.IncludedXRefNames.Add(name);
				}
			}

            GetObjects(dataWizardSourcesSettings, objTypes, null);

            sites = new List<string>();
            // None is seeded as the first point group choice and keeps that place, since sorted
            // names are appended after it.
            pointGroups = new List<string>() { None};
            tableStyles = new List<string>();

            // Sorting happens before the duplicate check, so names that repeat across drawings or
            // xrefs appear once, in alphabetical order.
            foreach (DBObjectInfo objInfo in pointGroupsType.Objects.OrderBy(o => o.Name))
            {
                if (!pointGroups.Contains(objInfo.Name))
                {
                    pointGroups.Add(objInfo.Name);
                }
            }

            foreach (DBObjectInfo objInfo in sitesType.Objects.OrderBy(o => o.Name))
            {
                if (!sites.Contains(objInfo.Name))
                {
                    sites.Add(objInfo.Name);
                }
            }

            // Table style names come from GetTableStylesDictionary, not from tableStylesType, and
            // are sorted by their keys.
            tableStyles.AddRange(GetTableStylesDictionary().Keys.OrderBy(n => n).ToList());
        }
        #endregion Static Functions 
    }
}

/*
 * Turns a filtered user selection of gravity and pressure pipe-network parts into a de-duplicated
 * list of the networks that own them, and stores the sheet generator's own data inside the
 * drawing. Per-object records (entity data, site entity data, block reference links and viewport
 * geometry) are serialized to one text value and kept as a named Xrecord in the object's extension
 * dictionary. The matching getters read that value back and accept it only when its stored handle
 * equals the object's own. Drawing-wide general settings and plan groups are kept as serialized
 * strings in the summary info's custom property table. The Add methods write through the caller's
 * transaction, which must be committed for the records to last; the summary-info writers open and
 * commit their own.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.Classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class SheetGenerator
    {
        /// <summary>
        /// Prompts in the given document for network parts and returns the distinct networks that
        /// own them; if the prompt is cancelled or anything throws, the result is an empty list
        /// rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> SelectRootObjects(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            List<NamedDBObject> root_objects = new List<NamedDBObject>();
            try
            {
                // Empties the implied (pickfirst) selection so the prompt starts with nothing
                // preselected.
                document.Editor.SetImpliedSelection(new ObjectId[0]);

                // Create the options.
                PromptSelectionOptions pso = new PromptSelectionOptions();
                // The message built below reads the keyword list through GetDisplayString, so a
                // keyword added after that line would not appear in the prompt text.
                pso.Keywords.Add("Auto");

                // Typed input during selection goes to these two handlers: recognised keywords to
                // OnSelectKeywordInput, any other text to OnSelectUnknownInput.
                pso.UnknownInput +=
                    new SelectionTextInputEventHandler(OnSelectUnknownInput);
                pso.KeywordInput +=
                    new SelectionTextInputEventHandler(OnSelectKeywordInput);
                pso.MessageForAdding = "Select objects or " + pso.Keywords.GetDisplayString(true);

                // Define the filter.
                SelectionFilter filter =
                    new SelectionFilter(new[]
                    { new TypedValue(-4, "<OR"),
                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Structure)).DxfName),
                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Pipe)).DxfName),
                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureAppurtenance)).DxfName),
                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureFitting)).DxfName),
                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressurePipe)).DxfName),
                    new TypedValue(-4, "OR>") });

                // Request for objects to be selected in the drawing area.
                PromptSelectionResult acSSPrompt = document.Editor.GetSelection(pso, filter);
                // The -4 "<OR" / "OR>" pair makes the filter accept an entity whose DXF start name
                // matches any one of the five part classes, so only structures, pipes, pressure
                // appurtenances, pressure fittings and pressure pipes can be picked. Any status
                // other than OK, such as a cancel, leaves the list empty.
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    // Get the selected objects.
                    ObjectId[] ids = acSSPrompt.Value.GetObjectIds();
                    // The ids come from the given document's database, but GetSelectedRootObjects
                    // resolves them in the active document, so both must be the same drawing.
                    root_objects = GetSelectedRootObjects(ids);
                }
            }
            catch
            {
            }
            // Reached with an empty list on cancel or after any exception, because the catch
            // discards errors.
            return root_objects;
        }

        /// <summary>
        /// Collects each part's owning network id once, keeping gravity networks (from structures
        /// and pipes) apart from pressure networks (from appurtenances, fittings and pressure
        /// pipes), then opens each network to build a NamedDBObject carrying its name. Gravity
        /// networks come first, then pressure ones, each in the order its first part appeared.
        /// Example: pipe A and structure B in network N1 and pressure pipe C in network P1 give
        /// [N1, P1].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<NamedDBObject> GetSelectedRootObjects(ObjectId[] ids)
        {
            List<NamedDBObject> root_objects = new List<NamedDBObject>();

            //PASSED SELECTION IDS ARE FROM ACTIVE DOCUMENT
            List<ObjectId> processed_network_ids = new List<ObjectId>();
            List<ObjectId> processed_pnetwork_ids = new List<ObjectId>();

            // The ids are opened in the active document's database, so they must belong to it;
            // every NamedDBObject built below is tagged with this same database.
            Autodesk.AutoCAD.ApplicationServices.Document active_document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = active_document.Database.TransactionManager.StartTransaction())
            {
                // Each id enters at most one branch, and ids of any other class are skipped.
                // List.Contains makes each check a linear scan over the networks found so far.
                foreach (ObjectId id in ids)
                {
                    // IsDerivedFrom tests the class from the id alone, so only ids of a matching
                    // class are opened.
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Structure))))
                    {
                        // id.GetObject opens the part through the transaction started above; the
                        // as-cast with its null check skips anything that does not cast.
                        using (Structure st = id.GetObject(OpenMode.ForRead) as Structure)
                        {
                            if (st != null && !processed_network_ids.Contains(st.NetworkId))
                            {
                                processed_network_ids.Add(st.NetworkId);
                            }
                        }
                        
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe))))
                    {
                        using (Pipe rp = id.GetObject(OpenMode.ForRead) as Pipe)
                        {
                            if (rp != null && !processed_network_ids.Contains(rp.NetworkId))
                            {
                                processed_network_ids.Add(rp.NetworkId);
                            }
                        }
                        
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressureAppurtenance))))
                    {
                        // Appurtenances, fittings and pressure pipes feed the pressure list, whose
                        // ids are later opened as PressurePipeNetwork rather than Network.
                        using (PressureAppurtenance pa = id.GetObject(OpenMode.ForRead) as PressureAppurtenance)
                        {
                            if (pa != null && !processed_pnetwork_ids.Contains(pa.NetworkId))
                            {
                                processed_pnetwork_ids.Add(pa.NetworkId);
                            }
                        }
                        
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressureFitting))))
                    {
                        using (PressureFitting pf = id.GetObject(OpenMode.ForRead) as PressureFitting)
                        {
                            if (pf != null && !processed_pnetwork_ids.Contains(pf.NetworkId))
                            {
                                processed_pnetwork_ids.Add(pf.NetworkId);
                            }
                        }
                        
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePipe))))
                    {
                        using (PressurePipe rp = id.GetObject(OpenMode.ForRead) as PressurePipe)
                        {
                            if (rp != null && !processed_pnetwork_ids.Contains(rp.NetworkId))
                            {
                                processed_pnetwork_ids.Add(rp.NetworkId);
                            }
                        }
                    }
                }

                // Each gravity network is opened once to read its name, and each entry gets its
                // own DatabaseInfo for the active database.
                foreach (ObjectId network_id in processed_network_ids)
                {
                    using(Network n = tr.GetObject(network_id, OpenMode.ForRead) as Network)
                    {
                        root_objects.Add(new NamedDBObject(new DatabaseInfo(active_document.Database), network_id, n.Name));
                        n.Dispose();
                    }
                }

                foreach (ObjectId pnetwork_id in processed_pnetwork_ids)
                {
                    using(PressurePipeNetwork pn = tr.GetObject(pnetwork_id, OpenMode.ForRead) as PressurePipeNetwork)
                    {
                        root_objects.Add(new NamedDBObject(new DatabaseInfo(active_document.Database), pnetwork_id, pn.Name));
                        pn.Dispose();
                    }
                    
                }
                
                // Nothing was modified, so the commit only ends the read transaction.
                tr.Commit();

            }

            
            // An empty ids array, or one holding no network parts, yields an empty list.
            return root_objects;
        }

        /// <summary>
        /// Highlights or unhighlights the object only when it is an Entity, then refreshes the
        /// screen so the change shows at once; any other object, null included, is ignored without
        /// a redraw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightUnhilightEntity(Editor ed, object entity, bool highlight)
        {
            Entity ent = entity as Entity;
            if (ent != null)
            {
                if (highlight)
                {
                    ent.Highlight();
                }
                else
                {
                    ent.Unhighlight();
                }
                ed.UpdateScreen();
            }
        }

        #region OTHER
        /// <summary>
        /// Reduces each related ObjectId to its handle value and hands off to the handle-based
        /// overload, which builds and attaches the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorEntityData AddSheetGeneratorEntityData(Transaction trans, SheetGeneratorEntityType type, ObjectId entityId, ObjectId alignmentId, ObjectId profileViewId, ObjectId relatedEntityId)
        {
            return AddSheetGeneratorEntityData(trans, type, entityId, alignmentId.Handle.Value, profileViewId.Handle.Value, relatedEntityId.Handle.Value);
        }

        /// <summary>
        /// Builds a SheetGeneratorEntityData from the entity's own handle plus the three related
        /// handles and attaches it under SHEET_GENERATOR_ENTITY_DATA_NAME within trans; the record
        /// lasts only if the caller commits trans. The object returned is the one that was
        /// serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorEntityData AddSheetGeneratorEntityData(Transaction trans, SheetGeneratorEntityType type, ObjectId entityId, long alignmentHandle, long profileViewHandle, long relatedEntityHandle)
        {
            SheetGeneratorEntityData entity_data = new SheetGeneratorEntityData
            {
                AlignmentHandle = alignmentHandle,
                ProfileViewHandle = profileViewHandle,
                EntityHandle = entityId.Handle.Value,
                Type = type,
                RelatedEntityHandle = relatedEntityHandle
            };

            // Writing under a name that already exists replaces that entity's earlier record,
            // since DBDictionary.SetAt overwrites the entry with that key.
            AttachSheetGeneratorXData(trans, entityId, Constants.SHEET_GENERATOR_ENTITY_DATA_NAME, entity_data);

            return entity_data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorSiteEntityData AddSheetGeneratorSiteEntityData(Transaction trans, SheetGeneratorEntityType type, ObjectId entityId, ObjectId relatedEntityId, PlanGroup planGroup)
        {
            return AddSheetGeneratorSiteEntityData(trans, type, entityId, relatedEntityId.Handle.Value, planGroup);
        }

        /// <summary>
        /// Site variant: stores the plan group's name and id in place of alignment and profile view
        /// handles, so planGroup must not be null. It uses the same Xrecord name as the entity-data
        /// record, so an entity holds only one of the two kinds and the later write wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorSiteEntityData AddSheetGeneratorSiteEntityData(Transaction trans, SheetGeneratorEntityType type, ObjectId entityId, long relatedEntityHandle, PlanGroup planGroup)
        {
            SheetGeneratorSiteEntityData entity_data = new SheetGeneratorSiteEntityData
            {
                EntityHandle = entityId.Handle.Value,
                Type = type,
                RelatedEntityHandle = relatedEntityHandle,
                PlanGroupName = planGroup.PlanGroupName,
                PlanGroupId = planGroup.Id
            };
            AttachSheetGeneratorXData(trans, entityId, Constants.SHEET_GENERATOR_ENTITY_DATA_NAME, entity_data);

            return entity_data;
        }

        /// <summary>
        /// Records the handles of the block reference and of the four ids passed as up, right, down
        /// and left blocks under ASSET_BLOCK_REFERENCE_DATA, in the caller's transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BlockReferenceData AddBlockReferenceData(Transaction trans, ObjectId blockReferenceId, ObjectId upBlockId, ObjectId rightBlockId, ObjectId downBlockId, ObjectId leftBlockId)
        {
            BlockReferenceData block_ref_data = new BlockReferenceData
            {
                EntityHandle = blockReferenceId.Handle.Value,
                UpBlock = upBlockId.Handle.Value,
                RightBlock = rightBlockId.Handle.Value,
                DownBlock = downBlockId.Handle.Value,
                LeftBlock = leftBlockId.Handle.Value
            };

            AttachSheetGeneratorXData(trans, blockReferenceId, Constants.ASSET_BLOCK_REFERENCE_DATA, block_ref_data);
            return block_ref_data;
        }

        /// <summary>
        /// Stores a viewport's X and Y bounds and its station range under
        /// VIEWPORT_GEOMETRY_DATA_NAME; the values are kept as given, with no check that minimum is
        /// below maximum or start below end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ViewportGeometry AddViewportGeometry(Transaction trans, ObjectId viewportID, double minX, double maxX, double minY, double maxY, double stationStart, double stationEnd)
        {
            ViewportGeometry viewport_geom = new ViewportGeometry
            {
                EntityHandle = viewportID.Handle.Value,
                MinX = minX,
                MaxX = maxX,
                MinY = minY,
                MaxY = maxY,
                StationStart = stationStart,
                StationEnd = stationEnd
            };

            AttachSheetGeneratorXData(trans, viewportID, Constants.VIEWPORT_GEOMETRY_DATA_NAME, viewport_geom);
            return viewport_geom;
        }

        /// <summary>
        /// Every record is stored as exactly one DxfCode.Text value holding the object's
        /// Serialize() string; each getter depends on this layout when it reads AsArray()[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AttachSheetGeneratorXData(Transaction trans, ObjectId entityId, string xrecordName, ISheetGeneratorXData serializableSheetGeneratorObject)
        {
            ResultBuffer xdata_rb = new ResultBuffer
                (
                    new TypedValue((int)DxfCode.Text, serializableSheetGeneratorObject.Serialize())
                );

            AddXRecordToObjectExtensionDictionary(trans, entityId, xrecordName, xdata_rb);
        }

        /// <summary>
        /// Reads back the record written by AddSheetGeneratorEntityData using the caller's
        /// transaction. Returns null when the entity has no record, when deserialization yields
        /// null, or when the stored EntityHandle differs from this entity's handle, as when the
        /// dictionary came from another entity. An exception thrown while deserializing is not
        /// caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorEntityData GetSheetGeneratorEntityData(ObjectId entityId, Database db, Transaction trans)
        {
            ResultBuffer xdata_rb = GetXRecordFromObjectExtensionDictionary(trans, entityId, Constants.SHEET_GENERATOR_ENTITY_DATA_NAME);

            if (xdata_rb == null)
            {
                return null;
            }

            SheetGeneratorEntityData sg_ent_data = SheetGeneratorEntityData.Deserialize(xdata_rb.AsArray()[0].Value.ToString());

            if (sg_ent_data != null
                && sg_ent_data.EntityHandle == entityId.Handle.Value)
            {
                return sg_ent_data;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetSheetGeneratorEntityData, but reads the shared record as
        /// SheetGeneratorSiteEntityData and turns any exception during deserialization or
        /// comparison into null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SheetGeneratorSiteEntityData GetSheetGeneratorSiteEntityData(ObjectId entityId, Database db, Transaction trans)
        {
            ResultBuffer xdata_rb = GetXRecordFromObjectExtensionDictionary(trans, entityId, Constants.SHEET_GENERATOR_ENTITY_DATA_NAME);

            if (xdata_rb == null)
            {
                return null;
            }

            try
            {
                SheetGeneratorSiteEntityData sg_ent_data = SheetGeneratorSiteEntityData.Deserialize(xdata_rb.AsArray()[0].Value.ToString());

                if (sg_ent_data != null
                    && sg_ent_data.EntityHandle == entityId.Handle.Value)
                {
                    return sg_ent_data;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the stored viewport geometry only when its EntityHandle matches this viewport's
        /// handle; a missing record gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ViewportGeometry GetViewportGeometry(ObjectId entityId, Database db, Transaction trans)
        {
            ResultBuffer xdata_rb = GetXRecordFromObjectExtensionDictionary(trans, entityId, Constants.VIEWPORT_GEOMETRY_DATA_NAME);

            if (xdata_rb == null)
            {
                return null;
            }

            ViewportGeometry vg = ViewportGeometry.Deserialize(xdata_rb.AsArray()[0].Value.ToString());

            if (vg.EntityHandle == entityId.Handle.Value)
            {
                return vg;
            }

            return null;
        }

        /// <summary>
        /// Same pattern for the linked block handles: a missing record or a handle mismatch gives
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BlockReferenceData GetBlockReferenceData(ObjectId entityId, Database db, Transaction trans)
        {
            ResultBuffer xdata_rb = GetXRecordFromObjectExtensionDictionary(trans, entityId, Constants.ASSET_BLOCK_REFERENCE_DATA);

            if (xdata_rb == null)
            {
                return null;
            }

            BlockReferenceData brd = BlockReferenceData.Deserialize(xdata_rb.AsArray()[0].Value.ToString());

            if (brd.EntityHandle == entityId.Handle.Value)
            {
                return brd;
            }

            return null;
        }

        #endregion

        #region XDATA XRECORD METHODS ---<

        /// <summary>
        /// Opens the object for write in the caller's transaction, creates its extension dictionary
        /// if needed, and stores xdata_rb in a new Xrecord under xRecordName. If the id is not an
        /// Entity, nothing is written and no error is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddXRecordToObjectExtensionDictionary(Transaction trans, ObjectId objId, string xRecordName, ResultBuffer xdata_rb)
        {
            using (Entity ent = trans.GetObject(objId, OpenMode.ForWrite) as Entity)
            {
                if (ent != null)
                {
                    //create extension dictionary if it doesn't exist
                    if (ent.ExtensionDictionary == ObjectId.Null)
                    {
                        // Creating the dictionary sets ent.ExtensionDictionary, which the next
                        // step opens; without it that id would still be Null.
                        ent.CreateExtensionDictionary();
                    }

                    //open extension dictionary
                    using (DBDictionary extensionDict = (DBDictionary)trans.GetObject(ent.ExtensionDictionary, OpenMode.ForWrite))
                    {
                        //create new xrecord
                        using (Xrecord entity_xrecord = new Xrecord())
                        {
                            entity_xrecord.Data = xdata_rb;

                            //add xrecord to the entity's extension dictionary
                            extensionDict.SetAt(xRecordName, entity_xrecord);

                            // SetAt puts the Xrecord into the database through the dictionary;
                            // AddNewlyCreatedDBObject then hands it to the transaction so it is
                            // committed or undone together with trans.
                            trans.AddNewlyCreatedDBObject(entity_xrecord, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For callers without a transaction: wraps the read in its own short transaction and
        /// returns the buffer it found, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ResultBuffer GetXRecordFromObjectExtensionDictionary(Database db, ObjectId entityId, string xRecordName)
        {
            ResultBuffer xdata_rb = null;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                xdata_rb = GetXRecordFromObjectExtensionDictionary(tr, entityId, xRecordName);
                tr.Commit();
                return xdata_rb;
            }
        }

        /// <summary>
        /// Walks from entity to extension dictionary to named entry to Xrecord and returns the
        /// Xrecord's Data; a missing link at any step (not an Entity, no dictionary, no entry, null
        /// entry id) returns null. Every open passes openErased as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ResultBuffer GetXRecordFromObjectExtensionDictionary(Transaction trans, ObjectId entityId, string xRecordName)
        {
            ResultBuffer xdata_rb = null;

            Entity ent = trans.GetObject(entityId, OpenMode.ForRead, false) as Entity;
            if (ent != null)
            {
                if (ent.ExtensionDictionary != ObjectId.Null)
                {
                    using (DBDictionary extDict = (DBDictionary)trans.GetObject(ent.ExtensionDictionary, OpenMode.ForRead, false))
                    {
                        if (extDict.Contains(xRecordName) == true)
                        {
                            ObjectId xrecID = extDict.GetAt(xRecordName);

                            if (xrecID != ObjectId.Null)
                            {
                                using (Xrecord Xrec = (Xrecord)trans.GetObject(xrecID, OpenMode.ForRead, false))
                                {
                                    xdata_rb = Xrec.Data;

                                    return xdata_rb;
                                }
                            }
                        }
                    }
                }
            }

            return xdata_rb;
        }

        #endregion

        /// <summary>
        /// Replaces the GENERAL_SETTINGS_SERIALIZED custom property with the current settings'
        /// serialized string and writes the rebuilt summary info back to db.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteSummaryInfoGeneralSettings(Database db, GeneralSettings generalSettings)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder dbSummaryInfoBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);

                //Clean out previous versions of keys
                foreach (string key in dbSummaryInfoBuilder.CustomPropertyTable.Keys)
                {
                    if (string.Equals(key, Constants.GENERAL_SETTINGS_SERIALIZED))
                    {
                        // The old entry is removed first because Add on a key that already exists
                        // would throw.
                        dbSummaryInfoBuilder.CustomPropertyTable.Remove(key);
                        // Stops right after the table changes, so enumeration does not go on over
                        // a table it has just modified.
                        break;
                    }
                }

                dbSummaryInfoBuilder.CustomPropertyTable.Add(Constants.GENERAL_SETTINGS_SERIALIZED, generalSettings.Serialize());

                // Changes made on the builder reach the drawing only through this assignment.
                db.SummaryInfo = dbSummaryInfoBuilder.ToDatabaseSummaryInfo();

                tr.Commit();
            }
        }

        /// <summary>
        /// Returns the settings stored in the drawing, or the passed generalSettings unchanged if
        /// the lookup or deserialization throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GeneralSettings ReadSummaryInfoGeneralSettings(Database db, GeneralSettings generalSettings)
        {
            GeneralSettings general_settings = generalSettings;

            DatabaseSummaryInfoBuilder dbSummaryInfoBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);

            try
            {
                general_settings = GeneralSettings.Deserialize((string)dbSummaryInfoBuilder.CustomPropertyTable[Constants.GENERAL_SETTINGS_SERIALIZED]);
            }
            catch
            {

            }
            return general_settings;
        }

        /// <summary>
        /// Stores, as one compact JSON array under PLAN_GROUPS_SERIALIZED, only the plan groups
        /// whose Database is db, so groups that belong to other drawings are left out. An empty or
        /// fully filtered list still writes [], replacing any earlier value. Any exception is
        /// discarded; if it is thrown before the SummaryInfo assignment, the drawing keeps its
        /// previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteSummaryInfoPlanGroups(Database db, List<PlanGroup> planGroups)
        {
            try
            {
                List<PlanGroup> plan_groups = new List<PlanGroup>();
                foreach (PlanGroup pg in planGroups)
                {
                    if (pg.Database == db)
                    {
                        plan_groups.Add(pg);
                    }
                }

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DatabaseSummaryInfoBuilder dbSummaryInfoBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);

                    //Clean out previous versions of keys
                    foreach (string key in dbSummaryInfoBuilder.CustomPropertyTable.Keys)
                    {
                        if (string.Equals(key, Constants.PLAN_GROUPS_SERIALIZED))
                        {
                            dbSummaryInfoBuilder.CustomPropertyTable.Remove(key);
                            // As with the general settings, the old key is removed and the loop
                            // left before Add runs.
                            break;
                        }
                    }
                    // The whole filtered list is serialized into one string, so the stored value
                    // is always rewritten as a unit.
                    string PGsettings = JsonConvert.SerializeObject(plan_groups, Formatting.None);
                    dbSummaryInfoBuilder.CustomPropertyTable.Add(Constants.PLAN_GROUPS_SERIALIZED, PGsettings);

                    db.SummaryInfo = dbSummaryInfoBuilder.ToDatabaseSummaryInfo();

                    tr.Commit();
                }
            }
            catch
            {

            }
        }
    }
}

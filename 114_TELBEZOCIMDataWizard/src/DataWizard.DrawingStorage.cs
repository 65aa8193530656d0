/*
 * Stores add-in data inside AutoCAD drawings and builds wrapper blocks around existing block
 * definitions. Settings are compressed to a string and kept either in an Xrecord under an object's
 * extension dictionary or in a custom property of the drawing's summary info. Linked handles use
 * the same Xrecord path through SetXrecordData and GetXrecordData. AddAttributeDefinition does all
 * its work inside the caller's transaction: it defines a new block that holds a reference to a
 * source block with chosen attribute values, then places one reference to that new block in model
 * space. LoadLocation keeps side-loaded drawing databases in a caller-owned cache keyed by
 * filename.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.AppLicensingUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Products.Data;
using System.Windows;
using System.IO;
using Autodesk.AutoCAD.Windows;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Controls;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Acad = Autodesk.AutoCAD.Interop;
using System.Xml.Linq;
using Autodesk.AutoCAD.Interop.Common;
using File = System.IO.File;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.DataWizard
{
    partial class DataWizard : AddinHelper
    {
        #region Properties

        /// <summary>
        /// Looked up on every access rather than stored, so it always reflects whichever drawing is
        /// active when the getter runs.
        /// </summary>
        internal static Document CurrentDocument
        {
            // NoInlining keeps this getter from being inlined into callers; every member in this
            // file carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
            }
        }

        /// <summary>
        /// Returns the Civil 3D document of the active drawing, looked up on each access.
        /// </summary>
        internal static CivilDocument ActiveCivilDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CivilApplication.ActiveDocument;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Define the block in the Block table.
        /// Create a block reference to the source block inside the new block.
        /// Create a block reference using the new block.
        /// Assign the attribute definition to the block reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ObjectId AddAttributeDefinition(Transaction trans, Database db, DBObjectInfo dBObjectInfo, ObjectId srcBlockId, Scale3d? scale = null)
        {
            // Set only once the outer reference is added to model space; the caller gets that
            // outer reference's id, not the inner reference's id.
            ObjectId blockRefId;

            // Define the block in the Block table.
            using (BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable)
            {
                using (BlockTableRecord btr = new BlockTableRecord())
                {
                    // Each call defines a fresh block, so its name comes from GetUniqueBlockName
                    // rather than from the source block.
                    btr.Name = GetUniqueBlockName();
                    bt.Add(btr);
                    // The record must be in the database and registered with the transaction
                    // before entities are appended to it and before btr.Id is used for the outer
                    // reference below.
                    trans.AddNewlyCreatedDBObject(btr, true);  // Add the new block to the transaction

                    // Create a block reference to the source block inside the new block.
                    using (BlockReference btrRef = new BlockReference(Point3d.Origin, srcBlockId))
                    {
                        // The inner reference sits at the origin of the new block, so the new
                        // block's base point matches the source block's base point.
                        AddNewEntityToContainer(trans, btr, btrRef);
                        DuplicateVisibilityEqualsZeroForBlockReference(dBObjectInfo, btrRef, null);

                        using (BlockTableRecord srcBlock = trans.GetObject(srcBlockId, OpenMode.ForRead) as BlockTableRecord)
                        {
                            // The model-space annotation context is added to the inner reference
                            // only when the source block is annotative.
                            if (srcBlock.Annotative == AnnotativeStates.True)
                            {
                                // Annotative source blocks need a scale context on the reference
                                // or they would not display; the context comes from the drawing's
                                // current annotation scale.
                                btrRef.AddContext(GetCurrentDbScaleObjectContext(db));
                            }
                        }

                        if (scale != null)
                        {
                            // Scale3d multiplication is per axis: the reference starts at (1,1,1),
                            // so a scale of (2,2,2) gives (2,2,2). Scaling happens before
                            // attributes are created, so the BlockTransform used below already
                            // includes it.
                            btrRef.ScaleFactors *= scale.Value;
                        }



                        // Assign the attribute definition to the block reference.
                        if (dBObjectInfo.AdditionalAttributes.Count > 0)
                        {
                            // Attribute definitions in the source block are picked out by their
                            // runtime class rather than by casting every entity.
                            var attrDefClass = RXClass.GetClass(typeof(AttributeDefinition));
                            // The query is lazy, so it is re-run and the definitions are reopened
                            // for each attribute in the loop below.
                            var attributeDefinitionsIds = (srcBlockId.GetObject(OpenMode.ForRead) as BlockTableRecord)
                                                    .Cast<ObjectId>().Where(ids => ids.ObjectClass == attrDefClass).Select(s => s.GetObject(OpenMode.ForRead) as AttributeDefinition);
                            // Only visible entries are written. Tags match case-insensitively, so
                            // a tag of "elev" matches a definition tagged "ELEV". An entry with no
                            // matching definition is skipped without error.
                            foreach (var attrData in dBObjectInfo.AdditionalAttributes.Where(w => w.IsVisible))
                            {
                                var attrDef = attributeDefinitionsIds.FirstOrDefault(f => f != null && f.Tag.ToUpper() == attrData.Name.ToUpper());
                                if (attrDef != null)
                                {
                                    using (AttributeReference attRef = new AttributeReference())
                                    {
                                        // Copies the definition's text properties and places the
                                        // attribute using the reference's transform, including any
                                        // scale applied above.
                                        attRef.SetAttributeFromBlock(attrDef, btrRef.BlockTransform);
                                        // The value is cast with as, so a value that is not a
                                        // string gives a null text string.
                                        attRef.TextString = attrData.Value as string;
                                        attRef.Tag = attrDef.Tag;
                                        btrRef.AttributeCollection.AppendAttribute(attRef);
                                        trans.AddNewlyCreatedDBObject(attRef, true);
                                    }
                                }
                            }
                        }
                    }
                    // The outer reference is placed at the model-space origin, so the source
                    // geometry ends up where a direct reference at the origin would be, times any
                    // scale.
                    using (BlockTableRecord model = GetModelSpace(trans, db, OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Create a block reference using the new block.
                        using (BlockReference blockreference = new BlockReference(Point3d.Origin, btr.Id))
                        {
                            AddNewEntityToContainer(trans, model, blockreference);
                            blockRefId = blockreference.Id;
                        }
                    }
                }
            }

            // Return the new block reference.
            return blockRefId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Database LoadLocation(Dictionary<string, Database> dbList, DBObjectInfo dBObjectInfo)
        {
            // The cache is keyed by filename, so a second request for the same file returns the
            // Database that is already open instead of reading it again.
            if (dbList.ContainsKey(dBObjectInfo.DatabaseInfo.Filename))
            {
                return dbList[dBObjectInfo.DatabaseInfo.Filename];
            }

            try
            {
                // Creates an empty database with no default objects and no document, then fills it
                // from the file with read access shared with other processes.
                Database db = new Database(false, true);
                db.ReadDwgFile(dBObjectInfo.DatabaseInfo.Filename, FileOpenMode.OpenForReadAndAllShare, true, null);
                dbList.Add(dBObjectInfo.DatabaseInfo.Filename, db);
                return db;
            }
            catch
            {
                // Any read failure gives null and adds nothing to the cache, so a later call for
                // the same file tries again.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkedHandle(Transaction trans, ObjectId objectId, long handle)
        {
            // The handle is stored as a single typed value in an Xrecord under a fixed key, so
            // calling this again replaces the earlier handle.
            ResultBuffer data = new ResultBuffer(new TypedValue[] { new TypedValue(160, handle) });
            SetXrecordData(trans, objectId, "UNREADABLE_2368", data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetLinkedHandle(Transaction trans, ObjectId objectId)
        {
            ResultBuffer data = GetXrecordData(trans, objectId, "UNREADABLE_2368");
            if (data == null)
            {
                // With no stored Xrecord the method returns the null object id's handle value,
                // which callers can compare against.
                return ObjectId.Null.Handle.Value;
            }

            // Reads the first value only, matching the single value that SetLinkedHandle writes.
            return (long)data.AsArray()[0].Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettings(Transaction trans, ObjectId objectId, DataWizardSettings settings)
        {
            // The settings go in as one compressed text value; LoadSettings reverses this with
            // Decompress.
            ResultBuffer data = new ResultBuffer(new TypedValue[] { new TypedValue((int)DxfCode.Text, settings.Compress()) });
            SetXrecordData(trans, objectId, "UNREADABLE_2424", data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataWizardSettings LoadSettings(ObjectId objectId, Database db, Transaction trans)
        {
            // db is not used; the lookup runs entirely through the given transaction.
            ResultBuffer data = GetXrecordData(trans, objectId, "UNREADABLE_2424");
            if (data == null)
            {
                // Null here means no settings were ever stored on the object, or they could not be
                // read.
                return null;
            }

            return DataWizardSettings.Decompress(data.AsArray()[0].Value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetXrecordData(Transaction trans, ObjectId objectId, string key, ResultBuffer data)
        {
            // Opened for write because the extension dictionary may have to be created before the
            // Xrecord can be added.
            using (DBObject dbObject = trans.GetObject(objectId, OpenMode.ForWrite))
            {
                if (dbObject != null)
                {
                    if (dbObject.ExtensionDictionary == ObjectId.Null)
                    {
                        dbObject.CreateExtensionDictionary();
                    }

                    using (DBDictionary dictionary = (DBDictionary)trans.GetObject(dbObject.ExtensionDictionary, OpenMode.ForWrite))
                    {
                        using (Xrecord xrecord = new Xrecord())
                        {
                            xrecord.Data = data;
                            // SetAt replaces any entry already stored under the same key, so a
                            // repeated save overwrites the earlier data.
                            dictionary.SetAt(key, xrecord);
                            trans.AddNewlyCreatedDBObject(xrecord, true);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ResultBuffer GetXrecordData(Database db, ObjectId objectId, string key)
        {
            ResultBuffer data = null;
            // This overload runs its own transaction for callers that do not have one; it commits
            // after reading.
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                data = GetXrecordData(trans, objectId, key);
                trans.Commit();
            }

            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ResultBuffer GetXrecordData(Transaction trans, ObjectId objectId, string key)
        {
            ResultBuffer data = null;
            // The false argument means erased objects are not opened.
            using (DBObject dbObject = trans.GetObject(objectId, OpenMode.ForRead, false))
            {
                if (dbObject != null)
                {
                    // Any exception raised while reading the dictionary or Xrecord is ignored, so
                    // a failed lookup looks the same as missing data and returns null.
                    try
                    {
                        if (dbObject.ExtensionDictionary != ObjectId.Null)
                        {
                            using (DBDictionary dictionary = (DBDictionary)trans.GetObject(dbObject.ExtensionDictionary, OpenMode.ForRead, false))
                            {
                                ObjectId xrecordId = dictionary.GetAt(key);
                                if (xrecordId != ObjectId.Null)
                                {
                                    using (Xrecord xrecord = (Xrecord)trans.GetObject(xrecordId, OpenMode.ForRead, false))
                                    {
                                        // The ResultBuffer is kept after the Xrecord is disposed
                                        // and is returned to the caller.
                                        data = xrecord.Data;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettingsToSummaryInfo(Database db, DataWizardSettings settings)
        {
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
                // An existing entry is removed before Add, which would otherwise clash with the
                // key. The loop stops right after removing it, because changing the table
                // invalidates its enumerator.
                foreach (string key in builder.CustomPropertyTable.Keys)
                {
                    if (string.Equals(key, "UNREADABLE_2480"))
                    {
                        builder.CustomPropertyTable.Remove(key);
                        break;
                    }
                }

                builder.CustomPropertyTable.Add("UNREADABLE_2480", settings.Compress());
                // Edits to the builder reach the drawing only when the rebuilt summary info is
                // assigned back.
                db.SummaryInfo = builder.ToDatabaseSummaryInfo();
                trans.Commit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataWizardSettings LoadSettingsFromSummaryInfo(Database db, DataWizardSettings defaultSettings)
        {
            DataWizardSettings settings = defaultSettings;
            // If decompressing the stored property gives null, the caller's defaultSettings are
            // returned instead.
            DataWizardSettings storedSettings = DataWizardSettings.Decompress((string)new DatabaseSummaryInfoBuilder(db.SummaryInfo).CustomPropertyTable["UNREADABLE_2480"]);
            if (storedSettings != null)
            {
                settings = storedSettings;
            }

            return settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ObjectType> GetObjectTypes()
        {
            // Builds 14 entries, each pairing a display string with an entity type and a list of
            // string keys. Two entries share the CogoPoint type and the same key list, and the
            // Line, Polyline, Polyline3d and Solid3d entries have empty key lists.
            List<ObjectType> objectTypes = new List<ObjectType>();
            objectTypes.Add(new ObjectType("UNREADABLE_2532", typeof(BlockReference), new string[] { "UNREADABLE_448" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2548", typeof(Autodesk.Civil.DatabaseServices.CogoPoint), new string[] { "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_636", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2574", typeof(Autodesk.Civil.DatabaseServices.CogoPoint), new string[] { "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_636", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2604", typeof(MLeader), new string[] { "UNREADABLE_668" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2632", typeof(Hatch), new string[] { "UNREADABLE_726" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2650", typeof(Autodesk.AutoCAD.DatabaseServices.Line), Array.Empty<string>()));
            objectTypes.Add(new ObjectType("UNREADABLE_2664", typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), Array.Empty<string>()));
            objectTypes.Add(new ObjectType("UNREADABLE_2686", typeof(Polyline3d), Array.Empty<string>()));
            objectTypes.Add(new ObjectType("UNREADABLE_2714", typeof(Autodesk.Civil.DatabaseServices.SurveyFigure), new string[] { "UNREADABLE_448", "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_1022", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2746", typeof(Autodesk.Civil.DatabaseServices.FeatureLine), new string[] { "UNREADABLE_448", "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_1022", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2776", typeof(Autodesk.Civil.DatabaseServices.ParcelSegment), new string[] { "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2810", typeof(Autodesk.Civil.DatabaseServices.Alignment), new string[] { "UNREADABLE_448", "UNREADABLE_566", "UNREADABLE_600", "UNREADABLE_1022", "UNREADABLE_668", "UNREADABLE_1140" }));
            objectTypes.Add(new ObjectType("UNREADABLE_2834", typeof(Solid3d), Array.Empty<string>()));
            objectTypes.Add(new ObjectType("UNREADABLE_2856", typeof(Autodesk.Civil.DatabaseServices.Parcel), new string[] { "UNREADABLE_1022", "UNREADABLE_448", "UNREADABLE_668", "UNREADABLE_1140" }));
            return objectTypes;
        }

        #endregion


    }
}

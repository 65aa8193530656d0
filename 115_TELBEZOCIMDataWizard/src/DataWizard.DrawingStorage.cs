/*
 * Static helpers in this partial class do four jobs: pick and highlight drawing objects, keep
 * per-object values in extension-dictionary Xrecords, save settings through DbSummaryInfoManager,
 * and walk an xref graph into database/DatabaseInfo pairs. To select an item, SelectObject first
 * works out a pick point in the item's own database, maps it through DatabaseInfo.LocalTransform,
 * and hands it to the overload that does the selection. GetXrefDatabase builds each LocalTransform
 * by chaining the parent's transform with the xref's block transform, so nested xrefs resolve to
 * host coordinates. The settings store and the Xrecords are separate: settings may go to either,
 * under different keys.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static TELBEZO.CIM.DataWizard.Common;
using AutoCAD = Autodesk.AutoCAD;
using TELBEZO.AutoCAD.Storage.Daos;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : ProgressReporter
    {
        #region Static Methods
        #region SelectObject
        private static void SelectObject(Document doc, DWDBObject item, bool highlight = true)
        {
            // Only alignments change this default origin; other items keep it, and the overload
            // they reach ignores the point.
            Point3d pickPoint = new Point3d();

            using (var tr = doc.TransactionManager.StartTransaction())
            {
                var dbObject = tr.GetObject(item.ObjectID, OpenMode.ForRead) as Entity;

                if (item.IsAlignment())
                {
                    // Alignment
                    if (dbObject is Curve curve)
                    {
                        // Uses the point at the middle parameter, e.g. StartParam 0 and EndParam
                        // 100 give parameter 50. This is the midpoint in parameter space, not
                        // necessarily by length.
                        pickPoint = curve.GetPointAtParameter((curve.StartParam + curve.EndParam) / 2);
                    }
                    else
                    {
                        // Falls back to the centre of the extents: min (0,0,0) and max (10,4,0)
                        // give (5,2,0).
                        pickPoint = dbObject.GeometricExtents.MinPoint.Add(
                            dbObject.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
                    }
                }
            }

            // The point is in the item's own database, so it is mapped into host coordinates
            // before the nested pick.
            SelectObject(doc, item, pickPoint.TransformBy(item.DatabaseInfo.LocalTransform), highlight);
        }

        /// <summary>
        /// Alignments are picked as nested entities at the point, so they can be reached inside
        /// xrefs. Other items are opened by ObjectID and highlighted or unhighlighted directly.
        /// </summary>
        private static void SelectObject(Document doc, DWDBObject item, Point3d pickPoint, bool highlight = true)
        {
            using (var tr = doc.TransactionManager.StartTransaction())
            {
                if (item.IsAlignment())
                {
                    // Preselect Alignment
                    var per = GetPerEntity(doc, pickPoint);
                    SelectNestedEntity(doc, per, highlight);
                }
                else
                {
                    var dbObject = tr.GetObject(item.ObjectID, OpenMode.ForRead) as Entity;
                    SelectEntity(doc.Editor, dbObject, highlight);
                }
            }
        }

        private static PromptNestedEntityResult GetPerEntity(Document doc, Point3d pickPoint)
        {
            // The prompt text is empty because the pick is driven by NonInteractivePickPoint, not
            // by the user.
            var per = new PromptNestedEntityOptions("")
            {
                NonInteractivePickPoint = pickPoint,
                UseNonInteractivePickPoint = true
            };

            return doc.Editor.GetNestedEntity(per);
        }

        /// <summary>
        /// Finds an alignment near a point with a crossing window 0.02 units wide, with Z set to 0.
        /// A pick at (100,50) gives the window (99.99,49.99) to (100.01,50.01). Returns
        /// ObjectId.Null when nothing is selected.
        /// </summary>
        private static ObjectId SelectObject(Document doc, Point3d pickPoint)
        {
            var ret = ObjectId.Null;

            var p1 = new Point3d(pickPoint.X - 0.01, pickPoint.Y - 0.01, 0);
            var p2 = new Point3d(pickPoint.X + 0.01, pickPoint.Y + 0.01, 0);

            var sf = new SelectionFilter(
                new[] {new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Alignment)).DxfName)});

            var psr = doc.Editor.SelectCrossingWindow(p1, p2, sf);

            if (psr.Status != PromptStatus.OK || psr.Value.Count <= 0)
            {
                return ret;
            }

            using (var tr = doc.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in psr.Value)
                {
                    // Checked again against the alignment class; the first match wins and any
                    // others in the window are ignored.
                    if (id.ObjectClass.Equals(RXObject.GetClass(typeof(Alignment))))
                    {
                        ret = id;
                        break;
                    }
                }
            }

            return ret;
        }

        private static void SelectEntity(Editor ed, object obj, bool highlight)
        {
            // Non-entities, including a null from a failed cast, are skipped and the screen is not
            // updated.
            if (obj is Entity ent)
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
        #endregion

        #region XData
        /// <summary>
        /// Stores the id as one Int64 value in an Xrecord under AppNameDocumentId. The caller's
        /// transaction must be committed for it to persist.
        /// </summary>
        internal static void SetDocumentId(Transaction tr, ObjectId id, long documentId)
        {
            var data = new ResultBuffer(
                new TypedValue((int)DxfCode.Int64, documentId));

            SetXData(tr, id, DataWizardConstants.AppNameDocumentId, data);
        }

        internal static long GetDocumentId(Transaction tr, ObjectId id)
        {
            var data = GetXData(tr, id, DataWizardConstants.AppNameDocumentId);

            // Reads the first value as long; with no record it returns the handle value of
            // ObjectId.Null as the fallback.
            return data != null ? (long)data.AsArray()[0].Value : ObjectId.Null.Handle.Value;
        }

        internal static void SetSettingsXData(Transaction tr, ObjectId id, DataWizardSettings settings)
        {
            // Settings are kept as one text value holding the compressed form, which
            // GetSettingsXData reads back through Decompress.
            var data = new ResultBuffer(
                new TypedValue((int)DxfCode.Text, settings.GetCompressedData()));

            SetXData(tr, id, DataWizardConstants.AppNameSettings, data);
        }

        internal static DataWizardSettings GetSettingsXData(
            ObjectId id, Database db, Transaction tr)
        {
            var data = GetXData(tr, id, DataWizardConstants.AppNameSettings);

            return data != null ? DataWizardSettings.Decompress(data.AsArray()[0].Value.ToString()) : null;
        }

        /// <summary>
        /// Opens the object for write and creates its extension dictionary on first use. It then
        /// stores a new Xrecord under regAppName.
        /// </summary>
        private static void SetXData(
            Transaction tr, ObjectId id, string regAppName, ResultBuffer resultBuffer)
        {
            using (var dbo = tr.GetObject(id, OpenMode.ForWrite))
            {
                if (dbo != null)
                {
                    if (dbo.ExtensionDictionary == ObjectId.Null)
                    {
                        dbo.CreateExtensionDictionary();
                    }

                    using (var xDictionary = (DBDictionary)tr.GetObject(
                        dbo.ExtensionDictionary, OpenMode.ForWrite))
                    {
                        using (var xRecord = new Xrecord())
                        {
                            xRecord.Data = resultBuffer;

                            xDictionary.SetAt(regAppName, xRecord);
                            // The new Xrecord must be added to the transaction so the transaction
                            // takes ownership of it and commits it with the dictionary entry.
                            tr.AddNewlyCreatedDBObject(xRecord, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that runs the read in its own transaction on db and commits it.
        /// </summary>
        private static ResultBuffer GetXData(Database db, ObjectId id, string regAppName)
        {
            ResultBuffer ret = null;

            using (var tr = db.TransactionManager.StartTransaction())
            {
                ret = GetXData(tr, id, regAppName);

                tr.Commit();
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the object cannot be opened, has no extension dictionary, or has no
        /// entry for regAppName. GetAt throws for an absent key, and the catch turns that and any
        /// other failure into null.
        /// </summary>
        private static ResultBuffer GetXData(
            Transaction tr, ObjectId id, string regAppName)
        {
            ResultBuffer ret = null;

            using (var dbo = tr.GetObject(id, OpenMode.ForRead, false))
            {
                if (dbo != null)
                {
                    try
                    {
                        if (dbo.ExtensionDictionary != ObjectId.Null)
                        {
                            using (var xDictionary = (DBDictionary)tr.GetObject(
                                dbo.ExtensionDictionary, OpenMode.ForRead, false))
                            {
                                var xRecordId = xDictionary.GetAt(regAppName);

                                if (xRecordId != ObjectId.Null)
                                {
                                    using (var xRecord = (Xrecord)tr.GetObject(
                                        xRecordId, OpenMode.ForRead, false))
                                    {
                                        ret = xRecord.Data;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // ignore
                    }
                }
            }

            return ret;
        }
        #endregion

        #region DictionaryRecords
        /// <summary>
        /// Writes settings as XML under the CHHELLFPHLCEBGIBDGEKLLANJMMFAJPCKMDB key. The write
        /// happens inside a transaction on db that is committed afterwards.
        /// </summary>
        internal static void SaveSettingsToDictionary(Database db, DataWizardSettings settings)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var xDictionary = new DbSummaryInfoManager(GetStorageBag()))
                {
                    xDictionary.Write(CHHELLFPHLCEBGIBDGEKLLANJMMFAJPCKMDB.Key, settings, new XmlSerializer(typeof(DataWizardSettings)));
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Returns defaultValue unless the stored entry deserializes into a DataWizardSettings.
        /// </summary>
        internal static DataWizardSettings ReadSettingsFromDictionary(DataWizardSettings defaultValue)
        {
            var settings = defaultValue;

            using (var sis = new DbSummaryInfoManager(GetStorageBag()))
            {
                if (sis.Read(CHHELLFPHLCEBGIBDGEKLLANJMMFAJPCKMDB.Key, new XmlSerializer(typeof(DataWizardSettings))) is DataWizardSettings storedSettings)
                {
                    settings = storedSettings;
                }
            }
            return settings;
        }

        /// <summary>
        /// Reads by an arbitrary id without a serializer and returns null unless the result is
        /// already a DataWizardSettings.
        /// </summary>
        internal static DataWizardSettings LoadSettingsFromDictionary(string id)
        {
            using (var sis = new DbSummaryInfoManager(GetStorageBag()))
            {
                if (sis.Read(id, null) is DataWizardSettings storedSettings)
                {
                    return storedSettings;
                }
            }

            return null;
        }

        internal static void DeleteSettingsFromDictionary(string id)
        {
            try
            {
                // The active document is locked because the delete changes the drawing. Any
                // failure is swallowed, so a missing id leaves nothing to report.
                using (GetActiveDocument().LockDocument())
                {
                    using (var tr = GetActiveDocument().TransactionManager.StartTransaction())
                    {
                        using (var dbSummaryInfo = new DbSummaryInfoManager(GetStorageBag()))
                        {
                            dbSummaryInfo.Delete(id);
                        }
                        tr.Commit();
                    }
                }
            }
            catch
            {
                // ignore
            }
        }
        #endregion
        #endregion

        #region Constructors
        public DataWizard() : base()
        {
        }
        #endregion

        #region Static Methods
        #region GetXrefDatabases
        /// <summary>
        /// Walks the graph depth first: the node's own pair comes first, then those of its children
        /// in NumOut order. A node whose Database is null adds nothing, and its children are not
        /// visited.
        /// </summary>
        internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetXrefDatabases(
            Tuple<Database, DatabaseInfo> parent, XrefGraphNode node)
        {
            if (node.Database == null)
            {
                return new List<Tuple<Database, DatabaseInfo>>();
            }

            var child = GetXrefDatabase(parent, node);

            var ret = new List<Tuple<Database, DatabaseInfo>> { child };

            for (var n = 0; n < node.NumOut; n++)
            {
                // The child pair becomes the parent for the next level, so transforms build up
                // down the tree.
                ret.AddRange(GetXrefDatabases(child, node.Out(n) as XrefGraphNode));
            }

            return ret;
        }
        #endregion

        #region GetXrefDatabase
        internal static Tuple<Database, DatabaseInfo> GetXrefDatabase(
            Tuple<Database, DatabaseInfo> parent, XrefGraphNode node)
        {
            var parentDb = parent.Item1;
            var parentDbInfo = parent.Item2;

            var childDb = node.Database;

            Matrix3d xrefTransform;
            string xrefName;

            // The GetObject calls below rely on this being the top transaction of parentDb.
            using (parentDb.TransactionManager.StartTransaction())
            {
                using (var xrefBtr = node.BlockTableRecordId.GetObject(OpenMode.ForRead) as BlockTableRecord)
                {
                    xrefName = xrefBtr.Name;

                    // Only the first direct block reference is used. If the xref is inserted more
                    // than once, the other insertions are ignored.
                    var xrefBlockReferenceId = xrefBtr.GetBlockReferenceIds(true, false)
                        .Cast<ObjectId>().FirstOrDefault();

                    if (xrefBlockReferenceId.IsNull)
                    {
                        // With no reference, the identity matrix is used.
                        xrefTransform = Matrix3d.Identity;
                    }
                    else
                    {
                        using (var xrefBlockReference =
                            xrefBlockReferenceId.GetObject(OpenMode.ForRead) as BlockReference)
                        {
                            xrefTransform = xrefBlockReference.BlockTransform;
                        }
                    }
                }
            }

            // LocalTransform is parent times xref transform, so a child point goes through the
            // block transform first and then the parent's. An xref inserted at (10,0,0) under a
            // parent translated by (0,5,0) maps the child origin to (10,5,0).
            return Tuple.Create(childDb, new DatabaseInfo(
                node.BlockTableRecordId,
                xrefName,
                childDb,
                XrefParentClipConverter(parentDbInfo.ClipBoundary, xrefName, true),
                parentDbInfo.LocalTransform.PostMultiplyBy(xrefTransform)));
        }
        #endregion
        #endregion
    }
}

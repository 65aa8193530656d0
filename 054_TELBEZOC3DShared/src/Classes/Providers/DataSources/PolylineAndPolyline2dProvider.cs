/*
 * Supplies a data source that covers both lightweight polylines (Polyline) and legacy 2D polylines
 * (Polyline2d) in the drawing, keeping only those with a positive length. GetObjectIds scans model
 * space inside the caller's transaction, while GetManualObjectSelection narrows a user's handle
 * selection to the two types and opens each one in its own transaction on the current database.
 * GetFilterCriteria builds filter values from the entity's layer only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;

    using BlockTable = Autodesk.AutoCAD.DatabaseServices.BlockTable;
    using BlockTableRecord = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
    using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
    using LayerTableRecord = Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
    using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
    using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
    using Polyline2d = Autodesk.AutoCAD.DatabaseServices.Polyline2d;
    using RXClass = Autodesk.AutoCAD.Runtime.RXClass;
    using RXObject = Autodesk.AutoCAD.Runtime.RXObject;

    /// <summary>
    /// Each method picks between the two entity classes by the id's runtime class, so one provider
    /// serves both kinds of polyline.
    /// </summary>
    class PolylineAndPolyline2dProvider : DataSourceProvider
    {
        public override string Name => "Polylines";

        /// <summary>
        /// Only layer fields are offered because GetFilterCriteria fills FilterCriteria from
        /// nothing but the layer record.
        /// </summary>
        public override FilterFields FilterFields =>
            FilterFields.Layer
            | FilterFields.LayerDesc;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            // IsDerivedFrom sends Polyline and any subclass down this branch; every other id falls
            // through to the Polyline2d branch, so callers should pass only ids of these two
            // types.
            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                using (Polyline polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                using (LayerTableRecord layer = trans.GetObject(polyline.LayerId, OpenMode.ForRead) as LayerTableRecord)
                    return new FilterCriteria(layer);
            }

            using (Polyline2d polyline2d = trans.GetObject(id, OpenMode.ForRead) as Polyline2d)
            using (LayerTableRecord layer2d = trans.GetObject(polyline2d.LayerId, OpenMode.ForRead) as LayerTableRecord)
                return new FilterCriteria(layer2d);
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // The base class first cuts the handles down to the two entity types; each survivor is
            // then opened so its length can be tested.
            var filteredHandles = GetEntitiesSelection(selectedObjectHandles, typeof(Polyline), typeof(Polyline2d));
            var list = new List<Handle>();
            using (Transaction transaction = Common.GetCurrentDatabase().TransactionManager.StartTransaction())
            {
                foreach (Handle handle in filteredHandles)
                {
                    // The return value is ignored; a handle that does not resolve leaves objectId
                    // as ObjectId.Null, which the next check skips.
                    Common.GetCurrentDatabase().TryGetObjectId(handle, out ObjectId objectId);
                    if (objectId != ObjectId.Null)
                    {
                        if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                        {
                            // Zero-length polylines are dropped, e.g. one whose vertices all
                            // coincide has Length 0 and is left out of the result.
                            if ((transaction.GetObject(objectId, OpenMode.ForRead) as Polyline).Length > 0)
                            {
                                list.Add(handle);
                            }
                        }
                        else
                        {
                            Polyline2d polyline2d = transaction.GetObject(objectId, OpenMode.ForRead) as Polyline2d;
                            if (polyline2d != null && polyline2d.Length > 0)
                            {
                                list.Add(handle);
                            }
                        }
                    }
                }

                // Committing closes the transaction; only reads took place inside it.
                transaction.Commit();
            }

            return list;
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(Polyline), typeof(Polyline2d));
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord modelSpace = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                var allObjectIds = modelSpace.Cast<ObjectId>();
                var polyRxClass = RXObject.GetClass(typeof(Polyline));
                // Equals matches the exact Polyline class, unlike the IsDerivedFrom test in
                // GetFilterCriteria, so subclasses are not listed; each candidate is opened just
                // to read its Length.
                var polylineIds = allObjectIds.Where(id => id.ObjectClass.Equals(polyRxClass) && (id.GetObject(OpenMode.ForRead) as Polyline).Length > 0).ToList();
                var poly2dRxClass = RXObject.GetClass(typeof(Polyline2d));
                var polyline2dIds = allObjectIds.Where(id => id.ObjectClass.Equals(poly2dRxClass) && (id.GetObject(OpenMode.ForRead) as Polyline2d).Length > 0).ToList();

                // The result holds all Polyline ids first, then all Polyline2d ids, each group in
                // model-space order.
                return polylineIds.Concat(polyline2dIds).ToList();
            }
        }
    }
}

/*
 * Wraps a block reference whose position, bounds and transform are read from the drawing on first
 * use and then cached. The constructor only records the dynamic block definition record and looks
 * up the matching definition by its handle value. Each geometry property calls RetrieveGeometry,
 * which opens the reference once and fills all four cached values together. Polygon caches an
 * outline expanded by a fixed ratio, while GetPolygon computes a fresh one on every call.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorBlockReference : SheetGeneratorDBObject
    {
        /// <summary>
        /// Set once RetrieveGeometry has filled the cached values; they are not re-read if the
        /// reference changes afterwards.
        /// </summary>
        private bool _GeometryRetrieved;
        private Point3d _Position;
        private Point3d _MinPoint;
        private Point3d _MaxPoint;
        private Matrix3d _BlockTransform;
        private List<Point2d> _Polygon;
        internal ObjectId BlockTableRecordId { get; private set; }


        internal AutoCADBlockDefinition Definition { get; private set; }

        internal Point3d Position
        {
            get
            {
                RetrieveGeometry();
                return _Position;
            }
        }

        internal Point3d MinPoint
        {
            get
            {
                RetrieveGeometry();
                return _MinPoint;
            }
        }

        internal Point3d MaxPoint
        {
            get
            {
                RetrieveGeometry();
                return _MaxPoint;
            }
        }

        internal Matrix3d BlockTransform
        {
            get
            {
                RetrieveGeometry();
                return _BlockTransform;
            }
        }

        internal List<Point2d> Polygon
        {
            get
            {
                if (_Polygon == null)
                {
                    // The 1.01 ratio is fixed for the cached outline; callers wanting another
                    // ratio must call GetPolygon, which does not cache.
                    _Polygon = GetPolygon(1.01);
                }
                return _Polygon;
            }
        }
        private void RetrieveGeometry()
        {
            if (!_GeometryRetrieved)
            {
                // ObjectId.GetObject opens through the top transaction, so one must be active on
                // the first access to any geometry property.
                using (var blkRef = Id.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    _Position = blkRef.Position;
                    var bounds = blkRef.Bounds;
                    if (bounds.HasValue)
                    {
                        _MinPoint = bounds.Value.MinPoint;
                        _MaxPoint = bounds.Value.MaxPoint;
                    }
                    else
                    {
                        // When bounds are unavailable the box collapses to the insertion point, so
                        // MinPoint and MaxPoint still hold defined values.
                        _MinPoint = _Position;
                        _MaxPoint = _Position;
                    }
                    _BlockTransform = blkRef.BlockTransform;
                }
                _GeometryRetrieved = true;
            }
        }

        internal List<Point2d> GetPolygon(double expansionRatio)
        {

            return PolygonFunctions.GetBlockReferencePolygonInWCS(this, expansionRatio);
        }

        internal SheetGeneratorBlockReference(DatabaseInfo databaseInfo, BlockReference blockReference, List<AutoCADBlockDefinition> definitions)
            : base(databaseInfo, blockReference.Id, blockReference.Layer)
        {
            // DynamicBlockTableRecord gives the dynamic block's definition rather than an
            // anonymous copy, so every instance of one dynamic block resolves to the same
            // definition entry.
            BlockTableRecordId = blockReference.DynamicBlockTableRecord;
            Definition = SheetGenerator.GetBlockDefinition(definitions, BlockTableRecordId.Handle.Value);
            _GeometryRetrieved = false;
        }
    }
}

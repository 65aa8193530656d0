/*
 * Wraps a block reference in the drawing and reads its position, extents and block transform once,
 * on the first request for any of them, then serves the cached values on later calls. Its shrunken
 * bounding polygon is also built once, through PolygonFunctions, and kept for reuse.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace TELBEZO.CIM.SheetGenerator
{
    class SheetGeneratorSiteBlockReference : SheetGeneratorDBObject
    {
        private ObjectId _blockReferenceId;
        private AutoCADBlockDefinition _parentArea;
        private bool HasCalculatedBounds;
        private Point3d MinBounds;
        private Point3d MaxBounds;
        private Point3d Position;
        private Matrix3d _blockTransform;
        private List<Point2d> PolygonPoints;

        internal ObjectId BlockReferenceId { get => _blockReferenceId; private set => _blockReferenceId = value; }
        internal AutoCADBlockDefinition ParentArea { get => _parentArea; private set => _parentArea = value; }
        internal Point3d BlockMaxBounds { get { CalcBounds(); return MaxBounds; } }
        internal Point3d BlockMinBounds { get { CalcBounds(); return MinBounds; } }
        internal Point3d BlockPosition { get { CalcBounds(); return Position; } }
        internal Matrix3d BlockTransform { get { CalcBounds(); return _blockTransform; } }
        /// <summary>
        /// Builds the polygon with an offset of 1.01 on the first call only; later calls return the
        /// same list instance, so a change made by one caller is seen by every other caller.
        /// </summary>
        internal List<Point2d> BoundsPolylineCoords()
        {
            if (PolygonPoints == null)
            {
                PolygonPoints = SmallerBoundingPolygon(1.01);
            }
            return PolygonPoints;
        }

        #region Internal methods
        void CalcBounds()
        {
            // The flag is never cleared, so the values reflect the block reference as it was when
            // first read.
            if (!HasCalculatedBounds)
            {
                // Opens the object through its id, which relies on a transaction being active when
                // a bounds-related property is first read.
                using (BlockReference blockRef = Id.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    Position = blockRef.Position;
                    Extents3d? bounds = blockRef.Bounds;
                    if (bounds.HasValue)
                    {
                        Extents3d extents = bounds.GetValueOrDefault();
                        MinBounds = extents.MinPoint;
                        MaxBounds = extents.MaxPoint;
                    }
                    else
                    {
                        // With no extents, min and max both collapse to the insertion point and
                        // give a zero-size box.
                        MinBounds = Position;
                        MaxBounds = Position;
                    }
                    _blockTransform = blockRef.BlockTransform;
                }
                HasCalculatedBounds = true;
            }
        }
        internal List<Point2d> SmallerBoundingPolygon(double offsetDistance)
        {
            return PolygonFunctions.SmallerBoundingPolygon(this, offsetDistance);
        }
        #endregion
    }
}

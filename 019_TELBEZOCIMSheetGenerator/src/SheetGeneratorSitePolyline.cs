/*
 * Wraps a site viewshape polyline and links it to a related entity and to a print-area block. The
 * constructor turns the stored related-entity handle into an ObjectId in the polyline's database.
 * GetCorrespondingPrintAreaBlock reads the polyline's vertices through the database transform and
 * keeps only the candidate blocks whose polygon contains every vertex. From those, it picks the
 * block whose corners lie closest on average to the vertex centroid, using GetCenterPoint and
 * GetDistanceIndex, and it returns null when no candidate encloses the shape. IsUpdated is
 * excluded from XML.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;
using AdWindows = Autodesk.AutoCAD.Windows;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorSitePolyline : SheetGeneratorSiteEntity
    {

        #region Internal Constructors

        internal SheetGeneratorSitePolyline(DatabaseInfo databaseInfo, ObjectId objectId, string layer, SheetGeneratorSiteEntityData viewshapeData)
            : base(databaseInfo, objectId, layer, viewshapeData)
        {
            // The transaction is disposed without commit; nothing is written during the handle
            // lookup.
            using (databaseInfo.Database.TransactionManager.StartTransaction())
            {
                // A stored value equal to the null handle's value means no related entity was
                // recorded, so RelatedEntityId is left as the base constructor set it.
                if (viewshapeData.RelatedEntityHandle != ObjectId.Null.Handle.Value)
                {
                    Handle viewShapeHandle = new Handle(viewshapeData.RelatedEntityHandle);
                    // The false argument asks the database not to create an id for a handle it
                    // does not know.
                    ObjectId potentialviewShapeId = databaseInfo.Database.GetObjectId(false, viewShapeHandle, 0);

                    // RelatedEntityId is replaced only when the lookup returns a real id.
                    if (potentialviewShapeId != ObjectId.Null)
                    {
                        RelatedEntityId = potentialviewShapeId;
                    }
                }
            }
        }

        #endregion

        #region Fields and Properties
        private string _rangeDisplayString;
        public string RangeDisplayString
        {
            get { return _rangeDisplayString; }
            set { _rangeDisplayString = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool IsUpdated { get; set; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Averages the vertices. For example, (0,0), (4,0), (4,2) and (0,2) sum to (8,4), and
        /// dividing by 4 gives (2,1).
        /// </summary>
        private static Point2d GetCenterPoint(List<Point2d> vertices)
        {
            Point2d centerPoint = new Point2d();

            foreach (var vertex in vertices)
            {
                centerPoint = centerPoint.Add(vertex.GetAsVector());
            }
            return centerPoint.DivideBy(vertices.Count);
        }

        private SheetGeneratorBlockReference GetCorrespondingPrintAreaBlock(Database masterDatabase, Transaction transaction, List<SheetGeneratorBlockReference> blockReferenceCandidates)
        {
            SheetGeneratorBlockReference result = null;

            // The using block disposes the polyline object opened for reading once the search
            // ends.
            using (Polyline viewShape = transaction.GetObject(Id, OpenMode.ForRead) as Polyline)
            {
                List<Point2d> viewShapeVertices = PolygonFunctions.GetVertices(viewShape, DatabaseInfo.Transform);

                Point3d viewShapeCenterLocation = GetCenterPoint(viewShapeVertices).ToPoint3d();

                // The search starts at MaxValue, so the first enclosing candidate always wins.
                // Later candidates replace it only when strictly closer, so on a tie the earlier
                // one stays.
                double distanceIndex = double.MaxValue;

                foreach (SheetGeneratorBlockReference blockReferenceCandidate in blockReferenceCandidates)
                {
                    List<Point2d> otherBlockVertices = blockReferenceCandidate.Polygon;
                    bool allVerticesInside = true;

                    // One vertex outside the candidate polygon rules that candidate out, so the
                    // loop stops at the first one.
                    foreach (var viewShapeVertex in viewShapeVertices)
                    {
                        if (!PolygonFunctions.PolygonContains(otherBlockVertices, viewShapeVertex))
                        {
                            allVerticesInside = false;
                            break;
                        }
                    }

                    if (allVerticesInside)
                    {
                        double potentialDistanceIndex = GetDistanceIndex(viewShapeCenterLocation, otherBlockVertices);

                        if (potentialDistanceIndex < distanceIndex)
                        {
                            distanceIndex = potentialDistanceIndex;
                            result = blockReferenceCandidate;
                        }
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Mean distance from the point to each corner. From (2,1) to the corners (0,0), (4,0),
        /// (4,2) and (0,2), each distance is √5 ≈ 2.236, so the index is 2.236.
        /// </summary>
        private static double GetDistanceIndex(Point3d point, List<Point2d> otherPoints)
        {
            double result = 0;

            foreach (var p in otherPoints)
            {
                result += p.ToPoint3d().DistanceTo(point);
            }

            result /= otherPoints.Count;

            return result;
        }

        #endregion
    }
}

/*
 * Wraps a polyline site entity and links it to a host entity whose handle is stored in its site
 * data. It can also pick, from candidate area block references, the one that best encloses the
 * polyline. The constructor turns the stored handle into an object id and records it as the sheet
 * generator entity id. Area selection keeps only candidates whose bounds polygon contains every
 * polyline vertex. Among those it chooses the one with the smallest average distance from the
 * polyline's vertex average to the polygon's points.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.CIM.SheetGeneratorCommon;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using TELBEZO.Products.Common.Entity;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// This class encapsulates a site entity (an element read from a sheet generator site overlay file).
    /// </summary>
    internal class SheetGeneratorSitePolyline : SheetGeneratorSiteEntity
    {
        private string _customBlockName;
        private bool isPolygonPoly;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbInfo">Database info this object is part of</param>
        /// <param name="id">the object id of the db object</param>
        /// <param name="handle">the handle of the db object</param>
        /// <param name="siteEntityData">Related entity data.</param>
        internal SheetGeneratorSitePolyline( DatabaseInfo dbInfo, ObjectId id, string handle, SheetGeneratorSiteEntityData siteEntityData )
            : base( dbInfo, id, handle, siteEntityData )
        {
            using ( Transaction t = dbInfo.Database.TransactionManager.StartTransaction() )
            {
                // A handle equal to the null handle's value means no related entity, so the id set
                // in the base constructor stays ObjectId.Null.
                if ( ( siteEntityData.RelatedEntityHandle != ObjectId.Null.Handle.Value ) )
                {
                    Handle hostHandle = new Handle( siteEntityData.RelatedEntityHandle );
                    // Passing false asks the database not to create an id for a handle it does not
                    // hold. An unresolved handle gives a null id, which is skipped below.
                    ObjectId hostId = dbInfo.Database.GetObjectId( false, hostHandle, 0 );
                    if ( hostId != ObjectId.Null )
                    {
                        SetSheetGeneratorEntityId( hostId );
                    }
                }
            }
        }
        /// <summary>
        /// Name of the custom block of this polyline.
        /// </summary>
        public string CellName
        {
            get
            {
                return _customBlockName;
            }
            set
            {
                _customBlockName = value;
            }
        }

        [XmlIgnore]
        public bool IsPolygonPoly
        {
            get
            {
                return isPolygonPoly;
            }
            set
            {
                isPolygonPoly = value;
            }
        }
        #region Private Methods

        /// <summary>
        /// Averages the vertices rather than computing an area centroid. For example, (0,0), (2,0),
        /// (2,2) and (0,2) sum to (4,4), and dividing by 4 gives (1,1).
        /// </summary>
        private static Point2d GetPolygonCenter( List<Point2d> polygon )
        {
            Point2d totals = new Point2d();
            foreach( Point2d p in polygon )
            {
                totals = totals.Add( p.GetAsVector() );
            }
            return totals.DivideBy( polygon.Count );
        }

		/// <summary>
		/// Returns null when no candidate contains all vertices. On equal scores the earlier
		/// candidate in the list is kept, because the comparison is strict.
		/// </summary>
		private SheetGeneratorBlockReference IdentifyClosestAreaBlockReference( Database db, Transaction tr, List<SheetGeneratorBlockReference> candidateBlocks )
        {
            SheetGeneratorBlockReference result = null;
            using (Polyline pl = tr.GetObject( this.Id, OpenMode.ForRead ) as Polyline)
            {
                // Vertices are read in feet, so the candidates' bounds polygons are assumed to use
                // the same units.
                List< Point2d > polyVertices = PolygonFunctions.GetPolylineVertexes( pl, Units.Feet);
                Point3d polylinecenter = GetPolygonCenter( polyVertices ).ToPoint3d();
                double minDelta = double.MaxValue;
                foreach ( SheetGeneratorBlockReference candidate in candidateBlocks )
                {
                    List<Point2d> boundsPolygon = candidate.BoundsPolylineCoords();
                    bool hasInclusion = true;
                    foreach ( Point2d v in polyVertices )
                    {
                        // A single vertex outside the candidate's polygon disqualifies it, so
                        // later vertices are not tested.
                        if ( !boundsPolygon.XY_IsPointInPolygon( v ) ) { hasInclusion = false; break; }
                    }
                    if ( hasInclusion )
                    {
                        double currentDelta = GetCandidateDelta( polylinecenter, boundsPolygon );
                        if ( currentDelta < minDelta )
                        {
                            minDelta = currentDelta;
                            result = candidate;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Scores a candidate by the mean distance from the center to its polygon points. For
        /// points (0,0) and (4,0) with the center at (0,3), the distances are 3 and 5, giving a
        /// score of 4. Smaller values mean the polygon sits tighter around the polyline.
        /// </summary>
        private static double GetCandidateDelta( Point3d polylinecenter, List<Point2d> bounds )
        {
            double result = 0.0;
            foreach ( Point2d p in bounds )
            {
                result += p.ToPoint3d().DistanceTo( polylinecenter );
            }
            result /= bounds.Count;
            return result;
        }
        #endregion
    }
}

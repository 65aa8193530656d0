using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared2021;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents a polygon of interest in a drawing.
    /// </summary>
    internal class SheetGeneratorPolyline : SheetGeneratorEntity
    {
        /// <summary>
        /// The display bounds of the polygon in plan view.
        /// </summary>
        private ClosedRange planDisplayBounds;
        /// <summary>
        /// The display bounds of the polygon in profile view.
        /// </summary>
        private ClosedRange profileDisplayBounds;
        /// <summary>
        /// The profile view cut/fill region's plan start station.
        /// </summary>
        private AlignmentStation planCutFillStart;
        /// <summary>
        /// The profile view cut/fill region's plan end station.
        /// </summary>
        private AlignmentStation planCutFillEnd;
        /// <summary>
        /// The performed profile view cut/fill region string.
        /// </summary>
        private string cutFillString;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="databaseInfo">The database information.</param>
        /// <param name="objectId">The ObjectId of the polyline.</param>
        /// <param name="type">The entity type.</param>
        /// <param name="data">The entity data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SheetGeneratorPolyline(DatabaseInfo databaseInfo, ObjectId objectId,
            string type, SheetGeneratorEntityData data) :
            base(databaseInfo, objectId, type, data)
        {
        }
        /// <summary>
        /// The display bounds of the polygon in plan view.
        /// </summary>
        internal ClosedRange PlanBounds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Each getter throws while the entity is not valid, so read these only after a
                // successful calculation.
                if (IsValid == true)
                    return planDisplayBounds;
                else
                    throw new InvalidOperationException("Function call failed.");
            }
        }
        /// <summary>
        /// The display bounds of the polygon in profile view.
        /// </summary>
        internal ClosedRange ProfileBounds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (IsValid == true)
                    return profileDisplayBounds;
                else
                    throw new InvalidOperationException("Function call failed.");
            }
        }
        /// <summary>
        /// The profile view cut/fill region's plan start station.
        /// </summary>
        internal AlignmentStation PlanCutFillStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (IsValid == true)
                    return planCutFillStart;
                else
                    throw new InvalidOperationException("Function call failed.");
            }
        }
        /// <summary>
        /// The profile view cut/fill region's plan end station.
        /// </summary>
        internal AlignmentStation PlanCutFillEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (IsValid == true)
                    return planCutFillEnd;
                else
                    throw new InvalidOperationException("Function call failed.");
            }
        }
        /// <summary>
        /// The performed profile view cut/fill region string.
        /// </summary>
        internal string CutFillString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (IsValid == true)
                    return cutFillString;
                else
                    throw new InvalidOperationException("Function call failed.");
            }
        }
        /// <summary>
        /// Calculates and stores the display bounds for the polyline.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="alignment">The alignment of interest.</param>
        /// <param name="viewportList">The viewport list for the polyline.</param>
        /// <param name="cutFillBlockReferenceList">The cut/fill  view block list.</param>
        /// <returns>Success or failure of the opeartion.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool CalculateDisplayBounds(Database database,
            Civil3DAlignment alignment,
            List<SheetGeneratorBlockReference> viewportList,
            List<SheetGeneratorBlockReference> cutFillBlockReferenceList)
        {
            // Both plan and profile are allowed, with no profile view forced. Plan is tried first.
            return CalculateDisplayBounds(database, alignment,  ObjectId.Null, true, true,
                viewportList, cutFillBlockReferenceList);
        }
        /// <summary>
        /// Calculates and stores the plan view display bounds for the polyline.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="alignment">The alignment of interest.</param>
        /// <param name="viewportList">The viewport list for the polyline.</param>
        /// <returns>Success or failure of the opeartion.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool CalculateDisplayBoundsPlanView(Database database,
            Civil3DAlignment alignment,
            List<SheetGeneratorBlockReference> viewportList)
        {
            // Plan only. An empty cut/fill list means the profile branch is never reached.
            return CalculateDisplayBounds(database, alignment,  ObjectId.Null, true, false,
                viewportList, new List<SheetGeneratorBlockReference>());
        }
        /// <summary>
        /// Calculates and stores the profile view display bounds for the polyline.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="alignment">The alignment of interest.</param>
        /// <param name="profileViewId">The ObjectId of the profile view to be enforced.</param>
        /// <param name="cutFillBlockReferenceList">The cut/fill  view block list.</param>
        /// <returns>Success or failure of the opeartion.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool CalculateDisplayBoundsProfileView(Database database,
            Civil3DAlignment alignment, ObjectId profileViewId,
            List<SheetGeneratorBlockReference> cutFillBlockReferenceList)
        {
            // Profile only. The empty viewport list is never used because the plan step is
            // skipped.
            return CalculateDisplayBounds(database, alignment, profileViewId, false, true,
                new List<SheetGeneratorBlockReference>(), cutFillBlockReferenceList);
        }
        /// <summary>
        /// Calculates and stores the display bounds for the polyline.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="alignment">The alignment of interest.</param>
        /// <param name="profileViewIdEnforced">The ObjectId of the profile view
        /// to be enforced, or ObjectId.Null.</param>
        /// <param name="planViewRequired">Whether plan view bounds are considered.</param>
        /// <param name="profileViewRequired">Whether profile view bounds are considered.</param>
        /// <param name="viewportList">The viewport list for the polyline.</param>
        /// <param name="cutFillBlockReferenceList">The cut/fill  view block list.</param>
        /// <returns>Success or failure of the opeartion.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CalculateDisplayBounds(Database database,
            Civil3DAlignment alignment, ObjectId profileViewIdEnforced,
            bool planViewRequired, bool profileViewRequired,
            List<SheetGeneratorBlockReference> viewportList,
            List<SheetGeneratorBlockReference> cutFillBlockReferenceList)
        {
            if (IsValid == true)
            {
                // When this entity already holds valid results for the same alignment, and no
                // profile view is forced or the forced one is the stored one, the stored bounds
                // are kept and no recalculation is done.
                if (alignment.ObjectId.Equals(AlignmentId))
                {
                    if (profileViewIdEnforced.Equals(ObjectId.Null) ||
                        profileViewIdEnforced.Equals(ProfileViewId))
                    {
                        return true;
                    }
                }
            }
            if (IsDataEligibleForDisplayBoundsCalculation(alignment.ObjectId) == true)
            {
                bool success = false;
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    using (Alignment civilAlignment = transaction.GetObject(alignment.ObjectId,
                        OpenMode.ForRead) as Alignment)
                    {
                        if (civilAlignment != null)
                        {
                            // Plan bounds are only tried when the caller asks for them and the
                            // alignment passes IsPlanViewMask. Otherwise an empty range is used
                            // here, which sends the flow to the profile branch.
                            ClosedRange displayBounds = planViewRequired &&
                                IsPlanViewMask(alignment.ObjectId) ?
                                CalculatePlanViewDisplayBounds(transaction,
                                civilAlignment,
                                alignment.DatabaseInfo.UCSMatrix) : new ClosedRange();
                            if (displayBounds.IsValid)
                            {
                                SheetGeneratorBlockReference
                                    viewportMatchingPlanViewBounds = FindMatchingViewport(database,
                                    transaction, civilAlignment,  viewportList);
                                if (viewportMatchingPlanViewBounds != null)
                                {
                                    SetPlanViewBounds(civilAlignment, displayBounds);
                                    success = StorePlanViewInfo(
                                        SheetGeneratorEntityType.PlanViewshape,
                                        civilAlignment.Id, ObjectId.Null,
                                        viewportMatchingPlanViewBounds.ObjectId);
                                }
                            }
                            else if (profileViewRequired == true)
                            {
                                SheetGeneratorBaseDBObject profileView = CalculateProfileViewDisplayBounds(
                                    database, transaction, civilAlignment,
                                    profileViewIdEnforced, out ClosedRange stationDisplayBounds,
                                    out ClosedRange profileViewStationBounds);
                                if (profileView != null)
                                {
                                    SheetGeneratorBlockReference cutFillReference = 
                                        FindMatchingViewport(database, transaction,
                                        civilAlignment, cutFillBlockReferenceList);
                                    if (cutFillReference != null)
                                    {
                                        // Profile results come back in stations, so they are
                                        // converted with ConvertToReferenceBounds before they are
                                        // stored like plan bounds.
                                        SetPlanViewBounds(civilAlignment,
                                            alignment.ConvertToReferenceBounds(stationDisplayBounds));
                                        success = StorePlanViewInfo(
                                            SheetGeneratorEntityType.ProfileViewshape,
                                            civilAlignment.Id, profileView.ObjectId,
                                            cutFillReference.ObjectId);
                                    }
                                }
                            }
                            // Stations are built from planDisplayBounds, which SetPlanViewBounds
                            // has just written. That is why this step has to stay after the plan
                            // or profile branch.
                            if (success == true)
                            {
                                planCutFillStart = new AlignmentStation(alignment,
                                    civilAlignment, planDisplayBounds.Start);
                                planCutFillEnd = new AlignmentStation(alignment,
                                    civilAlignment, planDisplayBounds.End);
                            }
                        }
                    }
                    // Every object here is opened for read. Committing ends the transaction the
                    // same way in both the success and the failure case.
                    transaction.Commit();
                }
                if (success == true)
                {
                    // Type is read only after StorePlanViewInfo has run. Plan-view shapes get no
                    // "Sta. " prefix, while profile-view shapes get it on both stations.
                    cutFillString = String.Format("Cut/fill between {0}{1} and {0}{2}",
                        Type == SheetGeneratorEntityType.PlanViewshape ? "" : "Sta. ",
                        planCutFillStart.StationString, planCutFillEnd.StationString);
                }
                return success;
            }
            return false;
        }
        /// <summary>
        ///  Sets the display bounds for a  SheetGenerator alignment.
        /// </summary>
        /// <param name="civilAlignment">The alignment of interest.</param>
        /// <param name="displayBounds">The display bounds.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPlanViewBounds(Alignment civilAlignment,
            ClosedRange displayBounds)
        {
            planDisplayBounds = displayBounds;
            if (civilAlignment != null)
            {
                // The plan range is stored as given. The profile range is clamped to the
                // alignment, so -5 to 120 on a 100-long alignment becomes 0 to 100.
                profileDisplayBounds = new ClosedRange(
                    Math.Max(displayBounds.Start, 0.0),
                    Math.Min(displayBounds.End, civilAlignment.Length));
            }
            else
            {
                // Without an alignment, only the lower end is clamped to zero.
                profileDisplayBounds = new ClosedRange(
                    Math.Max(displayBounds.Start, 0.0),
                    displayBounds.End);
            }
        }
        /// <summary>
        /// Calculates the display bounds in stations for a  SheetGenerator
        /// alignment in profile view.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="civilAlignment">The  Civil 3D alignment of interest.</param>
        /// <param name="enforcedProfileViewId">The ObjectId of the
        /// profile view to be enforced, if applicable.</param>
        /// <param name="stationDisplayBounds">The display bounds in stations.</param>
        /// <param name="profileViewStationBounds">The station range of the profile view.</param>
        /// <returns>The profile view, or null if not found.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private SheetGeneratorBaseDBObject CalculateProfileViewDisplayBounds(Database database,
            Transaction transaction, Alignment civilAlignment,
            ObjectId enforcedProfileViewId,
            out ClosedRange stationDisplayBounds, out ClosedRange profileViewStationBounds)
        {
            SheetGeneratorBaseDBObject profileView = null;
            stationDisplayBounds = new ClosedRange();
            profileViewStationBounds = new ClosedRange();

            using (Polyline polyline = transaction.GetObject(ObjectId, OpenMode.ForRead)
                as Polyline)
            {
                List<Point2d> polygon = PolygonFunctions.GetPolygon(polyline, DatabaseInfo.UCSMatrix);
                double minArea = double.MaxValue;
                // Only eligible profile views are candidates, and only the forced one when an id
                // is given.
                foreach (SheetGeneratorBaseDBObject profileViewCandidate in
                    SheetGenerator.GetProfileViews(database, ObjectHostStatus.All)
                    .Where(pv => Eligible(pv.ObjectId) &&
                    (enforcedProfileViewId.Equals(ObjectId.Null) ||
                    enforcedProfileViewId.Equals(pv.ObjectId))))
                {
                    using (ProfileView profileViewCandidateObject =
                        transaction.GetObject(profileViewCandidate.ObjectId, OpenMode.ForRead)
                        as ProfileView)
                    {
                        // Profile views that belong to other alignments are skipped.
                        if (profileViewCandidateObject.AlignmentId.Equals(civilAlignment.Id))
                        {
                            ClosedRange xBounds = new ClosedRange();
                            ClosedRange yBounds = new ClosedRange();
                            // Polygon vertices are in the polyline's own UCS, so they are mapped
                            // back with the inverse of the candidate's UCS before they are
                            // compared with the profile view's extents.
                            Matrix3d ucsInverse = profileViewCandidate.DatabaseInfo.UCSMatrix.Inverse();
                            foreach (Point2d point2d in polygon)
                            {
                                Point3d point3d = point2d.ConvertToPoint3d().TransformBy(ucsInverse);
                                if (point3d.X > xBounds.End)
                                {
                                    xBounds.End = point3d.X;
                                }
                                if (point3d.X < xBounds.Start)
                                {
                                    xBounds.Start = point3d.X;
                                }
                                if (point3d.Y > yBounds.End)
                                {
                                    yBounds.End = point3d.Y;
                                }
                                if (point3d.Y < yBounds.Start)
                                {
                                    yBounds.Start = point3d.Y;
                                }
                            }
                            // Tick offsets depend on the database's current annotation scale, so
                            // the result can change with that scale.
                            SheetGenerator.GetProfileViewScale(profileViewCandidateObject,
                                database.Cannoscale.Scale, out double xInitialTickOffsetInInches,
                                out double yInitialTickOffsetInInches, 
                                out double xFinalTickOffsetInInches,
                                out double yFinalTickOffsetInInches,
                                out double yHeightInInches);
                            // The tick offsets shrink the profile view's extents to the part that
                            // carries stations. The polygon's X and Y ranges are tested against
                            // that part.
                            if (ScaledProfileViewContainsBounds(xBounds, yBounds,
                                profileViewCandidateObject,
                                xInitialTickOffsetInInches,
                                xFinalTickOffsetInInches,
                                out ClosedRange consideredInchesDisplayBounds,
                                out ClosedRange consideredStationDisplayBounds))
                            {
                                // Among the profile views that pass, the one with the smallest
                                // area from Area wins. The comparison is strict, so on a tie the
                                // view found first is kept.
                                double consideredArea = xBounds.Area(consideredInchesDisplayBounds);
                                if (minArea > consideredArea)
                                {
                                    stationDisplayBounds = consideredStationDisplayBounds;
                                    // The view's own station span is recorded together with the
                                    // chosen bounds.
                                    profileViewStationBounds = new ClosedRange(
                                        profileViewCandidateObject.StationStart,
                                        profileViewCandidateObject.StationEnd);
                                    profileView = profileViewCandidate;
                                    minArea = consideredArea;
                                }
                            }
                        }
                    }
                }
            }
            return profileView;
        }
        /// <summary>
        /// Checks if the centroid of a profile view's extents lies
        /// within a polygon.
        /// </summary>
        /// <param name="polygon">The polygon of interest.</param>
        /// <param name="profileView">The profile view.</param>
        /// <param name="ucsMatrix">The coordinate system transform.</param>
        /// <param name="inchesDisplayBounds">The station range of the profile view.</param>
        /// <returns>Whether or not the centroid is within the polygon.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PermittedByCentroidLocation(List<Point2d> polygon,
            ProfileView profileView,
            Matrix3d ucsMatrix,
            out ClosedRange inchesDisplayBounds)
        {
            Extents3d profileViewRegion = 
                profileView.Bounds.Value;
            // The centroid is the midpoint of the view's bounding box, mapped by the given UCS
            // matrix before the point-in-polygon test.
            Point3d centroid = profileViewRegion.MinPoint.Add(profileViewRegion.MaxPoint.GetAsVector()).DivideBy(2.0).TransformBy(ucsMatrix);
            inchesDisplayBounds = new ClosedRange();
            if (PolygonFunctions.ContainsPoint(polygon, centroid.ConvertToPoint2d()))
            {
                // On a hit, the view's full station range is returned, even though the parameter
                // is named for inches.
                inchesDisplayBounds = new ClosedRange(
                        profileView.StationStart,
                        profileView.StationEnd);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if a set of station/inches display bounds is contained
        /// within a profile view.
        /// </summary>
        /// <param name="xInchesDisplayBounds">The display bounds in 
        /// horizontal inches.</param>
        /// <param name="yInchesDisplayBounds">The display bounds in 
        /// vertical inches (elevation).</param>
        /// <param name="profileView">The profile view of interest.</param>
        /// <param name="startOffsetInInches">The offset of the scale
        /// representation at the start of the profile view.</param>
        /// <param name="endOffsetInInches">The offset of the scale
        /// representation at the end of the profile view.</param>
        /// <param name="consideredInchesDisplayBounds">The 
        /// horizontal display bounds in inches.</param>
        /// <param name="consideredStationDisplayBounds">The 
        /// horizontal display bounds in stations.</param>
        /// <returns>True or false.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ScaledProfileViewContainsBounds(ClosedRange xInchesDisplayBounds,
            ClosedRange yInchesDisplayBounds, ProfileView profileView,
            double startOffsetInInches, double endOffsetInInches, out ClosedRange consideredInchesDisplayBounds,
            out ClosedRange consideredStationDisplayBounds)
        {
            consideredStationDisplayBounds = new ClosedRange();
            Extents3d geometricExtents = 
                profileView.Bounds.Value;
            consideredInchesDisplayBounds = new ClosedRange(
                geometricExtents.MinPoint.X +
                startOffsetInInches, geometricExtents.MaxPoint.X -
                endOffsetInInches);
            // The polygon's X range must overlap the trimmed graph width. Its Y
            // range only has to overlap the view's vertical extents, not lie inside them.
            if (xInchesDisplayBounds.Start <=
                consideredInchesDisplayBounds.End &&
                xInchesDisplayBounds.End >=
                consideredInchesDisplayBounds.Start &&
                yInchesDisplayBounds.Start <=
                geometricExtents.MaxPoint.Y &&
                yInchesDisplayBounds.End >=
                geometricExtents.MinPoint.Y)
            {
                double stationSpan = profileView.StationEnd -
                    profileView.StationStart;
                double stationPerInch = 0.0;
                // A trimmed width of zero or less leaves stationPerInch at 0.0 and avoids a
                // division by zero. Any shifted end then falls back to the view's own start or end
                // station.
                if (consideredInchesDisplayBounds.Length > 0.0)
                {
                    stationPerInch = (stationSpan) /
                    (consideredInchesDisplayBounds.Length);
                }
                // Each end of the polygon that lies past the matching edge of the graph keeps the
                // view's station at that edge. Otherwise the end is moved inward by stationPerInch
                // per inch. For example, with extents 0 to 20, offsets 1 and 1, and stations 0 to
                // 900, the graph is 18 inches at 50 per inch. A polygon start at X=4 gives 0 + 50
                // × 3 = 150, and a polygon end at X=19.5 keeps 900.
                consideredStationDisplayBounds = new ClosedRange(
                    consideredInchesDisplayBounds.Start >=
                    xInchesDisplayBounds.Start ?
                    profileView.StationStart :
                    profileView.StationStart +
                    stationPerInch *
                    (xInchesDisplayBounds.Start -
                    consideredInchesDisplayBounds.Start),
                    consideredInchesDisplayBounds.End <=
                    xInchesDisplayBounds.End ?
                    profileView.StationEnd :
                    profileView.StationEnd -
                    stationPerInch * (consideredInchesDisplayBounds.End -
                    xInchesDisplayBounds.End));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Calculates the centroid of a polygon.
        /// </summary>
        /// <param name="polygon">The list of points
        /// representing the polygon edges.</param>
        /// <returns>The centroid.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Point2d CalculateCentroid(List<Point2d> polygon)
        {
            // This is the mean of the vertices, not an area-weighted centroid. Repeated vertices
            // pull it toward themselves.
            Point2d centroid = new Point2d();
            foreach (Point2d pv in polygon)
            {
                centroid = centroid.Add(pv.GetAsVector());
            }
            return centroid.DivideBy(polygon.Count);
        }
        /// <summary>
        /// Finds a matching viewport that matches the polygon.
        /// The viewport chosen has a centroid closest to the polygon centroid.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="civilAlignment">The alignment of interest.</param>
        /// <param name="viewportList">The viewport list of interest.</param>
        /// <returns>The viewport, or null if not found.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SheetGeneratorBlockReference FindMatchingViewport(Database database,
            Transaction transaction, Alignment civilAlignment,
            List<SheetGeneratorBlockReference> viewportList)
        {
            SheetGeneratorBlockReference viewportMatch = null;
            using (Polyline polyline = transaction.GetObject(ObjectId, OpenMode.ForRead) as Polyline)
            {
                List<Point2d> polygon = PolygonFunctions.GetPolygon(polyline, DatabaseInfo.UCSMatrix);
                Point3d polygonCentroid = CalculateCentroid(polygon).ConvertToPoint3d();
                double minDistance = double.MaxValue;
                foreach (SheetGeneratorBlockReference viewport in viewportList)
                {
                    // A viewport qualifies only if every polygon vertex lies inside it. Edges
                    // between vertices are not tested.
                    List<Point2d> viewportPolygon = viewport.GetPolygon();
                    bool matches = true;
                    foreach (Point2d point in polygon)
                    {
                        if (!PolygonFunctions.ContainsPoint(viewportPolygon, point))
                        {
                            matches = false;
                            break;
                        }
                    }
                    if (matches == true)
                    {
                        // Among qualifying viewports, the one whose corners lie on average closest
                        // to the polygon's vertex mean is chosen. Strict less-than keeps the
                        // earlier one on a tie.
                        double currentDistance = CalculateAverageDistanceToCentroid(
                            polygonCentroid, viewportPolygon);
                        if (currentDistance < minDistance)
                        {
                            minDistance = currentDistance;
                            viewportMatch = viewport;
                        }
                    }
                }
            }
            // This is null when the list is empty or no viewport holds all the vertices.
            return viewportMatch;
        }
        /// <summary>
        /// Calculate the average distance from the provided 
        /// 3D centroid to points of a polygon.
        /// </summary>
        /// <param name="centroid">The 3D centroid.</param>
        /// <param name="points">The polygon points.</param>
        /// <returns>The average distance.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double CalculateAverageDistanceToCentroid(Point3d centroid, List<Point2d> points)
        {
            double averageDistance = 0.0;
            foreach (Point2d pv in points)
            {
                // Each 2D point is lifted into 3D before measuring, so the distance also depends
                // on the centroid's Z.
                averageDistance += pv.ConvertToPoint3d().DistanceTo(centroid);
            }
            averageDistance /= points.Count;
            return averageDistance;
        }
        /// <summary>
        /// Calculates the plan view display bounds of a polygon.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="civilAlignment">The alignment of interest.</param>
        /// <param name="currentViewport">The viewport of interest.</param>
        /// <returns>The station range of the intersections.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ClosedRange CalculatePlanViewDisplayBounds(Transaction
            transaction, Alignment civilAlignment,
            Matrix3d currentViewport)
        {
            ClosedRange planViewDisplayBounds = new ClosedRange();
            Point3dCollection commonPoints = new Point3dCollection();
            using (Polyline originalPolyline = transaction.GetObject(
                ObjectId, OpenMode.ForRead) as Polyline)
            {
                using (Polyline polyline = originalPolyline.Clone() as Polyline)
                {
                    // The polyline is cloned so that the transform never changes the drawing
                    // object. The clone is taken into the frame that the viewport matrix defines.
                    polyline.TransformBy(DatabaseInfo.UCSMatrix.PreMultiplyBy(
                        currentViewport.Inverse()));
                    // ExtendThis extends the alignment, not the polyline, when intersections are
                    // searched.
                    civilAlignment.IntersectWith(polyline, Intersect.ExtendThis,
                        commonPoints, System.IntPtr.Zero, System.IntPtr.Zero);
                    // At least two intersections are needed to make a station range. With one or
                    // none, the range stays as it was first created.
                    if (commonPoints.Count > 1)
                    {
                        foreach (Point3d point in commonPoints)
                        {
                            // Each intersection is turned into a station. The range then spans the
                            // lowest and the highest station found.
                            double intersectionPoint = SheetGenerator.
                                CalculateAlignmentStationAtPoint(
                                civilAlignment, point, true);
                            if (intersectionPoint <
                                planViewDisplayBounds.Start)
                            {
                                planViewDisplayBounds.Start =
                                    intersectionPoint;
                            }
                            if (intersectionPoint >
                                planViewDisplayBounds.End)
                            {
                                planViewDisplayBounds.End =
                                    intersectionPoint;
                            }
                        }
                    }
                }
            }
            return planViewDisplayBounds;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ClosedRange CalculateProfileViewDisplayBounds(Transaction
            transaction, Alignment civilAlignment,
            Matrix3d currentViewport)
        {
            ClosedRange planViewDisplayBounds = new ClosedRange();
            Point3dCollection commonPoints = new Point3dCollection();
            using (Polyline originalPolyline = transaction.GetObject(
                ObjectId, OpenMode.ForRead) as Polyline)
            {
                using (Polyline polyline = originalPolyline.Clone() as Polyline)
                {
                    polyline.TransformBy(DatabaseInfo.UCSMatrix.PreMultiplyBy(
                        currentViewport.Inverse()));
                    if (commonPoints.Count > 1)
                    {
                        foreach (Point3d point in commonPoints)
                        {
                            double intersectionPoint = SheetGenerator.
                                CalculateAlignmentStationAtPoint(
                                civilAlignment, point, true);
                            if (intersectionPoint <
                                planViewDisplayBounds.Start)
                            {
                                planViewDisplayBounds.Start =
                                    intersectionPoint;
                            }
                            if (intersectionPoint >
                                planViewDisplayBounds.End)
                            {
                                planViewDisplayBounds.End =
                                    intersectionPoint;
                            }
                        }
                    }
                }
            }
            return planViewDisplayBounds;
        }
    }
}

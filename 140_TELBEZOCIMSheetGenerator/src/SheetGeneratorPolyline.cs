/*
 * Converts a polyline in a Civil 3D drawing into a sheet-generator viewshape bound to an
 * alignment, either as a plan viewshape or as a profile viewshape, and keeps the resulting station
 * scopes. The three internal entry points all call one private CreateViewShape, with flags that
 * choose plan, profile or both and the lists of candidate border block references for each. The
 * plan path intersects the polyline with the alignment to get a station range. The profile path
 * picks the nearest overlapping profile view of that alignment and maps the polyline's extent onto
 * its stations. Either path also needs a border whose polygon holds every polyline vertex, and the
 * stored results are readable only after HasConversionSucceeded reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorPolyline : SheetGeneratorEntity
    {
        /// <summary>
        /// Station range set by AdjustPathExtend; in the plan path it comes from intersections with
        /// the extended alignment, so it may run before station 0 or past the alignment length.
        /// </summary>
        private ClosedRange m_planScope;
        /// <summary>
        /// The same range as m_planScope, clipped to zero and the alignment length.
        /// </summary>
        private ClosedRange m_profileScope;
        /// <summary>
        /// Built from m_planScope.Start once a conversion succeeds, so it uses the unclipped range.
        /// </summary>
        private AlignmentStation m_alignmentStationStart;
        private AlignmentStation m_alignmentStationEnd;
        /// <summary>
        /// Message formatted after a successful conversion from the entity type and the two
        /// formatted stations.
        /// </summary>
        private string m_errorLog;

        internal ClosedRange PlanScope
        {
            // This getter and the four that follow share one rule: the field is returned only
            // while HasConversionSucceeded is true; otherwise an InvalidOperationException is
            // thrown.
            get
            {
                if (HasConversionSucceeded())
                {

                    return m_planScope;
                }
                throw new InvalidOperationException(SheetGenerator.Str(4888));
            }
        }

        internal ClosedRange ProfileScope
        {
            get
            {
                if (HasConversionSucceeded())
                {

                    return m_profileScope;
                }
                throw new InvalidOperationException(SheetGenerator.Str(4888));
            }
        }

        internal AlignmentStation AlignmentStationStart
        {
            get
            {
                if (HasConversionSucceeded())
                {

                    return m_alignmentStationStart;
                }
                throw new InvalidOperationException(SheetGenerator.Str(4888));
            }
        }

        internal AlignmentStation AlignmentStationEnd
        {
            get
            {
                if (HasConversionSucceeded())
                {

                    return m_alignmentStationEnd;
                }
                throw new InvalidOperationException(SheetGenerator.Str(4888));
            }
        }

        internal string ErrorLog
        {
            get
            {
                if (HasConversionSucceeded())
                {

                    return m_errorLog;
                }
                throw new InvalidOperationException(SheetGenerator.Str(4888));
            }
        }

        internal SheetGeneratorPolyline(DatabaseInfo databaseInfo, ObjectId objectId, string objectName, SheetGeneratorEntityData entityData) : base(databaseInfo, objectId, objectName, entityData) { }

        /// <summary>
        /// Tries plan first, then profile, against any profile view; plan borders come from
        /// sgBlockReferences and profile borders from borderReferences.
        /// </summary>
        internal bool CreateViewShape(Database db, Civil3DAlignment alignment, List<SheetGeneratorBlockReference> sgBlockReferences, List<SheetGeneratorBlockReference> borderReferences)
        {
            return CreateViewShape(db, alignment, ObjectId.Null, true, true, sgBlockReferences, borderReferences);
        }

        /// <summary>
        /// Plan only; the empty border list is never read because the profile flag is false.
        /// </summary>
        internal bool CreateProjectedXRef_ForAlignmentLabeling(Database db, Civil3DAlignment alignment, List<SheetGeneratorBlockReference> sgBlockReferences)
        {
            return CreateViewShape(db, alignment, ObjectId.Null, true, false, sgBlockReferences, new List<SheetGeneratorBlockReference>());
        }

        internal bool CreateProjectedXRef_ForProfileLabeling(Database db, Civil3DAlignment alignment, ObjectId enforcedProfileViewId, List<SheetGeneratorBlockReference> borderReferences)
        {
            return CreateViewShape(db, alignment, enforcedProfileViewId, false, true, new List<SheetGeneratorBlockReference>(), borderReferences);
        }

        private bool CreateViewShape(Database db, Civil3DAlignment alignment, ObjectId enforcedProfileViewId, bool createPlanViewshape, bool createProfileViewshape, List<SheetGeneratorBlockReference> sgBlockReferences, List<SheetGeneratorBlockReference> borderReferences)
        {
            // Skips the work and returns true when an earlier conversion used the same alignment
            // and the enforced view is either absent or is the view already stored; a different
            // alignment or view falls through and converts again.
            if (this.HasConversionSucceeded())
            {
                if (AlignmentId.Equals(alignment.ObjectId))
                {
                    if (enforcedProfileViewId.Equals(ObjectId.Null) || enforcedProfileViewId.Equals(ProfileViewId))
                    {
                        return true;
                    }
                }
            }
            // An unsupported alignment returns false without opening a transaction.
            if (IsAlignmentSupported(alignment.ObjectId))
            {
                bool conversionSucceeded = false;

                // The transaction is committed whether or not a conversion happened; every object
                // is opened read-only.
                using (var transaction = db.TransactionManager.StartTransaction())
                {
                    using (var civilAlignment = transaction.GetObject(alignment.ObjectId, OpenMode.ForRead) as Alignment)
                    {
                        if (civilAlignment != null)
                        {
                            // A plan range is computed only when plan output is wanted and a
                            // camera has been set for this alignment; the alignment's own database
                            // transform is passed so the polyline can be moved into the
                            // alignment's space.
                            ClosedRange xrefStationRange = createPlanViewshape && Camera_HasBeenSet(alignment.ObjectId) ? AdjustToCameraVisibilityRange(transaction, civilAlignment, alignment.DatabaseInfo.Transform) : new ClosedRange();

                            // A valid plan range decides the branch: if no border then holds the
                            // polyline, the profile path is not tried, because it sits in the else
                            // branch.
                            if (xrefStationRange.HasValidRange())
                            {
                                // Alignment visible from the camera viewpoint.
                                SheetGeneratorBlockReference sgbr = GetViewportBorder(db, transaction, civilAlignment, sgBlockReferences);
                                if (sgbr != null)
                                {
                                    AdjustPathExtend(civilAlignment, xrefStationRange);
                                    conversionSucceeded = CreateSheetGeneratorEntity(SheetGeneratorEntityType.PlanViewshape, civilAlignment.Id, ObjectId.Null, sgbr.ObjectId);
                                }
                            }
                            else if (createProfileViewshape)
                            {
                                var profileView = GetViewAlignmentIsPlottedIn(db, transaction, civilAlignment, enforcedProfileViewId, out ClosedRange scopeOnProfileView, out ClosedRange scopeOnAlignment);
                                if (profileView != null)
                                {
                                    var sgbr = GetViewportBorder(db, transaction, civilAlignment, borderReferences);
                                    if (sgbr != null)
                                    {
                                        // The stations found on the profile view are mapped onto
                                        // the alignment before they become the plan and profile
                                        // scopes.
                                        AdjustPathExtend(civilAlignment, alignment.MapOntoAlignment(scopeOnProfileView));
                                        conversionSucceeded = CreateSheetGeneratorEntity(SheetGeneratorEntityType.ProfileViewshape, civilAlignment.Id, profileView.ObjectId, sgbr.ObjectId);
                                    }
                                }
                            }
                            // Station objects are built inside the transaction because they need
                            // the open Civil alignment.
                            if (conversionSucceeded)
                            {
                                m_alignmentStationStart = new AlignmentStation(alignment, civilAlignment, m_planScope.Start);
                                m_alignmentStationEnd = new AlignmentStation(alignment, civilAlignment, m_planScope.End);
                            }
                        }
                    }
                    transaction.Commit();
                }
                if (conversionSucceeded)
                {
                    m_errorLog = string.Format(SheetGenerator.Str(4946), EntityType == SheetGeneratorEntityType.PlanViewshape ? SheetGenerator.Str(5002) : SheetGenerator.Str(4984), m_alignmentStationStart.FormattedStation, m_alignmentStationEnd.FormattedStation);

                }
                return conversionSucceeded;
            }
            return false;
        }

        /// <summary>
        /// Example: for a range of 120 to 560 on an alignment 500 long, the plan scope stays 120 to
        /// 560 and the profile scope becomes 120 to 500; for -30 to 80 the profile scope becomes 0
        /// to 80.
        /// </summary>
        private void AdjustPathExtend(Alignment alignment, ClosedRange xrefStationRange)
        {
            m_planScope = xrefStationRange;
            m_profileScope = new ClosedRange(Math.Max(xrefStationRange.Start, 0), Math.Min(xrefStationRange.End, alignment.Length));
        }

        /// <summary>
        /// Among the profile views of this alignment, finds the one the polyline overlaps whose
        /// trimmed horizontal extent is nearest to the polyline's X extent. It returns that view
        /// and its stations covered by the polyline, or null when none overlaps. Because the
        /// comparison is strict, the first view wins a tie.
        /// </summary>
        private SheetGeneratorBaseDBObject GetViewAlignmentIsPlottedIn(Database db, Transaction trans, Alignment align, ObjectId enforcedProfileViewId, out ClosedRange scopeOnProfileView, out ClosedRange scopeOnAlignment)
        {
            SheetGeneratorBaseDBObject targetProfileView = null;
            scopeOnProfileView = new ClosedRange();
            scopeOnAlignment = new ClosedRange();
            using (Polyline polyline = trans.GetObject(ObjectId, OpenMode.ForRead) as Polyline)
            {
                List<Point2d> polygon = PolygonFunctions.GetPolygonVertices(polyline, DatabaseInfo.Transform);
                double minDistance = double.MaxValue;
                // Only views with a usable object id are taken, and when an enforced view is
                // given, only that view.
                foreach (var profileViewRef in SheetGenerator.GetProfileViews(db, ObjectHostStatus.All).Where(pv => ObjectId_IsNotNullNorNullSheetGeneratorCustom(pv.ObjectId) && (enforcedProfileViewId.Equals(ObjectId.Null) || enforcedProfileViewId.Equals(pv.ObjectId))))
                {
                    using (ProfileView profileView = trans.GetObject(profileViewRef.ObjectId, OpenMode.ForRead) as ProfileView)
                    {
                        if (profileView.AlignmentId.Equals(align.Id))
                        {
                            ClosedRange mapOnProfileView = new ClosedRange();
                            ClosedRange projectedPolyScopeOnAlignment = new ClosedRange();

                            // The inverse of the view's database transform carries the polyline
                            // vertices, already in world space, into the profile view's own
                            // coordinates.
                            Matrix3d inverseWCS = profileViewRef.DatabaseInfo.Transform.Inverse();
                            foreach (Point2d vertex in polygon)
                            {
                                Point3d vertexTransformedToProfileViewWCS = vertex.ToPoint3d().TransformBy(inverseWCS);

                                // The X extent of the vertices is taken as the along-station
                                // extent and the Y extent as the height on the view.
                                if (vertexTransformedToProfileViewWCS.X > projectedPolyScopeOnAlignment.End)
                                {
                                    projectedPolyScopeOnAlignment.End = vertexTransformedToProfileViewWCS.X;
                                }
                                if (vertexTransformedToProfileViewWCS.X < projectedPolyScopeOnAlignment.Start)
                                {
                                    projectedPolyScopeOnAlignment.Start = vertexTransformedToProfileViewWCS.X;
                                }
                                if (vertexTransformedToProfileViewWCS.Y > mapOnProfileView.End)
                                {
                                    mapOnProfileView.End = vertexTransformedToProfileViewWCS.Y;
                                }
                                if (vertexTransformedToProfileViewWCS.Y < mapOnProfileView.Start)
                                {
                                    mapOnProfileView.Start = vertexTransformedToProfileViewWCS.Y;
                                }
                            }

                            // The left and right offsets depend on the current annotation scale
                            // and are trimmed from the view bounds before overlap is tested.
                            SheetGenerator.GetProfileViewOffsets(profileView, db.Cannoscale.Scale, out double leftOffsetInModelSpace, out double rightOffsetInModelSpace, out _, out _, out _);

                            if (GetOverlappingRange(projectedPolyScopeOnAlignment, mapOnProfileView, profileView, leftOffsetInModelSpace, rightOffsetInModelSpace, out ClosedRange alignmentOverlap, out ClosedRange overlappingAlignmentSpace))
                            {
                                // Distance is measured from the polyline's X extent to the trimmed
                                // bounds, so when two views overlap, the one nearer in X is kept.
                                double distance = projectedPolyScopeOnAlignment.DistanceTo(alignmentOverlap);
                                if (minDistance > distance)
                                {
                                    scopeOnProfileView = overlappingAlignmentSpace;
                                    scopeOnAlignment = new ClosedRange(profileView.StationStart, profileView.StationEnd);
                                    targetProfileView = profileViewRef;
                                    minDistance = distance;
                                }
                            }
                        }
                    }
                }
            }
            return targetProfileView;
        }

        /// <summary>
        /// Returns the view's full station range only when the centre of the view's bounds, moved
        /// by the given matrix, lies inside the polygon.
        /// </summary>
        private static bool CalculatePlanAreaProjectionBasedOnProfileAreaCoordinates(List<Point2d> polygon, ProfileView profileView, Matrix3d profileViewWorldCoordinates, out ClosedRange projectedRange)
        {
            var profileViewBounds = profileView.Bounds.Value;
            // The midpoint is (Min + Max) / 2, with Max added as a vector so that point arithmetic
            // is allowed.
            Point3d profileViewMidPointInProfileViewWCS = (profileView.Bounds.Value.MinPoint + profileView.Bounds.Value.MaxPoint.GetAsVector()) / 2;
            Point3d profileViewMidPointInAlignmentIncrementalStationsWCS = profileViewMidPointInProfileViewWCS.TransformBy(profileViewWorldCoordinates);
            projectedRange = new ClosedRange();
            if (polygon.IsPointWithin(profileViewMidPointInAlignmentIncrementalStationsWCS.ToPoint2d()))
            {
                projectedRange = new ClosedRange(profileView.StationStart, profileView.StationEnd);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether the polyline's extents overlap the view's bounds, trimmed left and right
        /// by the offsets. On overlap, it converts the trimmed X range into stations by linear
        /// proportion.
        /// </summary>
        private static bool GetOverlappingRange(ClosedRange polyScopeOnAlignment, ClosedRange polyScopeOnProfileView, ProfileView profileView, double leftOffsetInModelSpace, double rightOffsetInModelSpace, out ClosedRange alignmentOverlap, out ClosedRange profileViewOverlap)
        {
            profileViewOverlap = new ClosedRange();
            Autodesk.AutoCAD.DatabaseServices.Extents3d bounds = profileView.Bounds.Value;
            alignmentOverlap = new ClosedRange(
                bounds.MinPoint.X + leftOffsetInModelSpace,
                bounds.MaxPoint.X - rightOffsetInModelSpace);
            // Both tests are needed: the X ranges must overlap and the Y extent must touch the
            // untrimmed bounds vertically; the edges count as touching.
            bool overlaps = polyScopeOnAlignment.HasOverlap(alignmentOverlap) && polyScopeOnProfileView.Start <= bounds.MaxPoint.Y && polyScopeOnProfileView.End >= bounds.MinPoint.Y;
            if (overlaps)
            {
                // Convert from the projected range (which is based on profile area coordinates) to profile coordinates range.
                // This is achieved by matching the range with the similarly proportional stationing range.
                double stationingRangeInProfile = profileView.StationEnd - profileView.StationStart;
                double plotRatio = 0;
                // A trimmed width of zero or less leaves the ratio at 0, so any partial end
                // collapses to the view's start or end station.
                if (alignmentOverlap.AggregatedScope() > 0)
                {
                    // Divide the full stationing range in profile by the range length that requires projection (overlapping area).
                    plotRatio = stationingRangeInProfile / alignmentOverlap.AggregatedScope();
                }

                // Example: bounds X 1000 to 1400 with offsets 20 and 30 give 1020 to 1370; taking
                // AggregatedScope as the width, 350, and stations 0 to 700, the ratio is 2. A
                // polyline spanning 1100 to 1500 then gives 0 + 2 × 80 = 160 to 700.
                profileViewOverlap = new ClosedRange(
                    (alignmentOverlap.Start >= polyScopeOnAlignment.Start ? profileView.StationStart : profileView.StationStart + plotRatio * (polyScopeOnAlignment.Start - alignmentOverlap.Start)),
                    (alignmentOverlap.End <= polyScopeOnAlignment.End ? profileView.StationEnd : profileView.StationEnd - plotRatio * (alignmentOverlap.End - polyScopeOnAlignment.End)));
            }
            return overlaps;
        }

        /// <summary>
        /// Averages the vertices rather than computing an area centroid; for the square (0,0),
        /// (2,0), (2,2), (0,2) it gives (1,1), and a repeated closing vertex would count twice.
        /// </summary>
        private static Point2d ComputePolygonCentroid(List<Point2d> polygon)
        {
            Point2d polygonCentroid = new Point2d();
            foreach (Point2d point in polygon)
            {
                polygonCentroid = polygonCentroid.Add(point.GetAsVector());
            }
            return polygonCentroid.DivideBy(polygon.Count);
        }

        /// <summary>
        /// Returns the candidate border whose polygon contains every polyline vertex and whose
        /// vertices lie closest, on average, to the polyline's centroid; null when no border
        /// contains the polyline, and the first one wins a tie.
        /// </summary>
        private SheetGeneratorBlockReference GetViewportBorder(Database db, Transaction trans, Alignment align, List<SheetGeneratorBlockReference> sgBlockReferences)
        {
            SheetGeneratorBlockReference result = null;
            using (Polyline polyline = trans.GetObject(ObjectId, OpenMode.ForRead) as Polyline)
            {
                List<Point2d> pathPlanar = PolygonFunctions.GetPolygonVertices(polyline, DatabaseInfo.Transform);
                Point3d pathInWCS = ComputePolygonCentroid(pathPlanar).ToPoint3d();
                double minDistance = double.MaxValue;
                foreach (SheetGeneratorBlockReference sgBlockReference in sgBlockReferences)
                {
                    List<Point2d> path = sgBlockReference.GetBorderPolygon();
                    bool isWithin = true;
                    foreach (Point2d point in pathPlanar)
                    {

                        // A single vertex outside rejects the border, so a polyline must fit
                        // wholly inside it.
                        if (!path.IsPointWithin(point))
                        {
                            isWithin = false;
                            break;
                        }
                    }

                    if (isWithin)
                    {
                        double distance = DistanceFromPolyCenter(pathInWCS, path);
                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            result = sgBlockReference;
                        }
                    }
                }
            }
            return result;
        }

        private static double DistanceFromPolyCenter(Point3d point, List<Point2d> poly)
        {
            double distance = 0;
            foreach (Point2d vertex in poly)
            {
                distance += vertex.ToPoint3d().DistanceTo(point);
            }
            distance /= poly.Count;
            return distance;
        }

        /// <summary>
        /// Computes the station range where the polyline cuts the alignment. The polyline is cloned
        /// so the transform does not touch the database object. The default range is returned
        /// unless there are at least two intersections.
        /// </summary>
        private ClosedRange AdjustToCameraVisibilityRange(Transaction transaction, Alignment pathInModelSpace, Matrix3d baseInModelSpace)
        {
            ClosedRange cameraVisibilityRange = new ClosedRange();
            Point3dCollection intersections = new Point3dCollection();
            using (Polyline viewTruncationRegionAligned = transaction.GetObject(ObjectId, OpenMode.ForRead) as Polyline)
            {
                using (Polyline alignedViewTruncationRegion = viewTruncationRegionAligned.Clone() as Polyline)
                {
                    // PreMultiplyBy applies the polyline's database transform first and then the
                    // inverse of the alignment's base transform, bringing the clone into the
                    // alignment's model space.
                    alignedViewTruncationRegion.TransformBy(DatabaseInfo.Transform.PreMultiplyBy(baseInModelSpace.Inverse()));
                    // ExtendThis lets the alignment be extended past its ends, which is why the
                    // stations found here can fall outside zero to the alignment length.
                    pathInModelSpace.IntersectWith(alignedViewTruncationRegion, Intersect.ExtendThis, intersections, IntPtr.Zero, IntPtr.Zero);
                    if (intersections.Count > 1)
                    {
                        foreach (Point3d inters in intersections)
                        {
                            double stationOnAlignment = SheetGenerator.GetStationAtPoint(pathInModelSpace, inters, true);
                            if (stationOnAlignment < cameraVisibilityRange.Start)
                            {
                                cameraVisibilityRange.Start = stationOnAlignment;
                            }
                            if (stationOnAlignment > cameraVisibilityRange.End)
                            {
                                cameraVisibilityRange.End = stationOnAlignment;
                            }
                        }
                    }
                }
            }
            return cameraVisibilityRange;
        }
    }
}

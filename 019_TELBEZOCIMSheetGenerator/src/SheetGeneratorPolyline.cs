/*
 * Links a polyline viewshape to a Civil 3D alignment, either in plan or in a profile view, and
 * records the alignment distance and station range it covers. In plan, the polyline is moved into
 * the alignment's coordinate space and intersected with the alignment, and the smallest and
 * largest distances at the intersections give the range. In a profile view, the polyline's
 * horizontal extent is mapped linearly onto stations. Either way, a print area block that holds
 * every vertex must be found before Authorize is called. Only then are the start and end stations
 * and the display string built; the range getters throw while IsValid is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using ProfileView = Autodesk.Civil.DatabaseServices.ProfileView;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class SheetGeneratorPolyline : SheetGeneratorEntity
  {
    internal SheetGeneratorPolyline(DatabaseInfo databaseInfo, ObjectId objectId, string layer, SheetGeneratorEntityData viewshapeData) : base(databaseInfo, objectId, layer, viewshapeData)
    {
    }

    /// <summary>
    /// Raw distance range from plan intersection or profile mapping; it is not clamped, so it can
    /// lie before the alignment start or past its end.
    /// </summary>
    private ClosedRange _DistanceRange;
    internal ClosedRange DistanceRange
    {
      get
      {
        if (IsValid)
          return _DistanceRange;
        throw new InvalidOperationException("The viewshape is not valid.");
      }
    }

    /// <summary>
    /// The same range clamped to 0..alignment length, e.g. raw -20..530 on a 500-long alignment
    /// gives 0..500.
    /// </summary>
    private ClosedRange _AlignmentDistanceRange;
    internal ClosedRange AlignmentDistanceRange
    {
      get
      {
        if (IsValid)
          return _AlignmentDistanceRange;
        throw new InvalidOperationException("The viewshape is not valid.");
      }
    }

    private AlignmentStation _StartStation;
    internal AlignmentStation StartStation
    {
      get
      {
        if (IsValid)
          return _StartStation;
        throw new InvalidOperationException("The viewshape is not valid.");
      }
    }

    private AlignmentStation _EndStation;
    internal AlignmentStation EndStation
    {
      get
      {
        if (IsValid)
          return _EndStation;
        throw new InvalidOperationException("The viewshape is not valid.");
      }
    }

    private string _RangeDisplayString;
    internal string RangeDisplayString
    {
      get
      {
        if (IsValid)
          return _RangeDisplayString;
        throw new InvalidOperationException("The viewshape is not valid.");
      }
    }

    /// <summary>
    /// Tries plan first and falls back to profile only when no plan range is found, with no profile
    /// view enforced.
    /// </summary>
    internal bool TrySetAlignment(Database masterDatabase, Civil3DAlignment civil3DAlignment, List<SheetGeneratorBlockReference> planBlockReferenceCandidates, List<SheetGeneratorBlockReference> profileBlockReferenceCandidates) => TrySetAlignment(masterDatabase, civil3DAlignment, ObjectId.Null, true, true, planBlockReferenceCandidates, profileBlockReferenceCandidates);

    /// <summary>
    /// Passing an empty profile candidate list keeps the profile path from ever yielding a print
    /// area block.
    /// </summary>
    internal bool TrySetAlignmentInPlan(Database masterDatabase, Civil3DAlignment civil3DAlignment, List<SheetGeneratorBlockReference> planBlockReferenceCandidates) => TrySetAlignment(masterDatabase, civil3DAlignment, ObjectId.Null, true, false, planBlockReferenceCandidates, new List<SheetGeneratorBlockReference>());

    /// <summary>
    /// The plan path is switched off, and only the given profile view may be chosen.
    /// </summary>
    internal bool TrySetAlignmentInProfile(Database masterDatabase, Civil3DAlignment civil3DAlignment, ObjectId profileViewId, List<SheetGeneratorBlockReference> profileBlockReferenceCandidates) => TrySetAlignment(masterDatabase, civil3DAlignment, profileViewId, false, true, new List<SheetGeneratorBlockReference>(), profileBlockReferenceCandidates);

    private bool TrySetAlignment(Database masterDatabase, Civil3DAlignment civil3DAlignment, ObjectId profileViewIdEnforced, bool plan, bool profile, List<SheetGeneratorBlockReference> planBlockReferenceCandidates, List<SheetGeneratorBlockReference> profileBlockReferenceCandidates)
    {
      // Returns early when the entity is already valid for this alignment and, if a profile view
      // is enforced, is bound to that same view.
      if (IsValid && AlignmentId.Equals((object)civil3DAlignment.Id) && (profileViewIdEnforced.Equals((object)ObjectId.Null) || profileViewIdEnforced.Equals((object)ProfileViewId)))
        return true;
      if (!CanBeAssociatedToAlignment(civil3DAlignment.Id))
        return false;
      bool success = false;
      using (Transaction transaction = masterDatabase.TransactionManager.StartTransaction())
      {
        using (Alignment alignment = transaction.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Alignment)
        {
          if (alignment != null)
          {
            // With plan off or no direct association, a default ClosedRange is used, and the
            // profile branch is then tried instead.
            ClosedRange planDistanceRange = plan && CanBeDirectlyAssociatedToAlignment(civil3DAlignment.Id) ? this.GetIntersectingDistanceRangeInPlan(transaction, alignment, civil3DAlignment.DatabaseInfo.Transform) : new ClosedRange();
            if (planDistanceRange.IsValid)
            {
              SheetGeneratorBlockReference printAreaBlock = this.GetCorrespondingPrintAreaBlock(masterDatabase, transaction, alignment, planBlockReferenceCandidates);
              if (printAreaBlock != null)
              {
                // Ranges are written only after a print area block is found, so a failed lookup
                // leaves the earlier values in place.
                this.UpdateDistanceRanges(alignment, planDistanceRange);
                success = this.Authorize(SheetGeneratorEntityType.PlanViewshape, alignment.Id, ObjectId.Null, printAreaBlock.Id);
              }
            }
            else if (profile)
            {
              ClosedRange polylineRawStationRange;
              ClosedRange profileViewRawStationRange;
              SheetGeneratorBaseDBObject profileView;
              if ((profileView = this.GetCorrespondingProfileView(masterDatabase, transaction, alignment, profileViewIdEnforced, out polylineRawStationRange, out profileViewRawStationRange)) != null)
              {
                SheetGeneratorBlockReference printAreaBlock = this.GetCorrespondingPrintAreaBlock(masterDatabase, transaction, alignment, profileBlockReferenceCandidates);
                if (printAreaBlock != null)
                {
                  // The raw station range is turned into a distance range through civil3DAlignment
                  // before it is stored.
                  this.UpdateDistanceRanges(alignment, civil3DAlignment.GetDistanceRange(polylineRawStationRange));
                  success = this.Authorize(SheetGeneratorEntityType.ProfileViewshape, alignment.Id, profileView.Id, printAreaBlock.Id);
                }
              }
            }
            if (success)
            {
              // Stations come from the unclamped _DistanceRange, so they follow the viewshape even
              // beyond the alignment ends.
              this._StartStation = new AlignmentStation(civil3DAlignment, alignment, this._DistanceRange.Min);
              this._EndStation = new AlignmentStation(civil3DAlignment, alignment, this._DistanceRange.Max);
            }
          }
        }
        // The transaction only reads objects and is committed whether or not an association was
        // made.
        transaction.Commit();
      }
      if (success)
        this._RangeDisplayString = string.Format("{0}:  {1}  -  {2}", (Type == SheetGeneratorEntityType.PlanViewshape ? "Plan" : "Profile"), _StartStation.Label, _EndStation.Label);
      return success;
    }

    /// <summary>
    /// Keeps the raw range and a copy clamped at zero and at the alignment length; with no
    /// alignment, only the lower bound is clamped.
    /// </summary>
    private void UpdateDistanceRanges(Alignment alignment, ClosedRange distanceRange)
    {
      _DistanceRange = distanceRange;
      if (alignment != null)
      {
        _AlignmentDistanceRange = new ClosedRange(Math.Max(distanceRange.Min, 0.0), Math.Min(distanceRange.Max, alignment.Length));
      }
      else
      {
        _AlignmentDistanceRange = new ClosedRange(Math.Max(distanceRange.Min, 0.0), distanceRange.Max);
      }
    }

    /// <summary>
    /// Picks the profile view on the same alignment whose area overlaps the polyline and whose x
    /// range gives the smallest EndpointDistance. It also returns the polyline's station range and
    /// that view's full station range, or null with default ranges when no view qualifies.
    /// </summary>
    private SheetGeneratorBaseDBObject GetCorrespondingProfileView(Database masterDatabase, Transaction transaction, Alignment alignment, ObjectId profileViewIdEnforced, out ClosedRange polylineRawStationRange, out ClosedRange profileViewRawStationRange)
    {
      SheetGeneratorBaseDBObject profileViewCandidateOwner = null;
      polylineRawStationRange = new ClosedRange();
      profileViewRawStationRange = new ClosedRange();
      double bestDistanceIndex = double.MaxValue;
      using (Polyline polyline = transaction.GetObject(Id, OpenMode.ForRead) as Polyline)
      {
        List<Point2d> vertices = PolygonFunctions.GetVertices(polyline, this.DatabaseInfo.Transform);
        // Candidates must pass the ownership check, and when a profile view id is enforced, only
        // that view is kept.
        foreach (SheetGeneratorBaseDBObject profileViewCandidate in SheetGenerator.GetProfileViews(masterDatabase, ObjectHostStatus.All).Where<SheetGeneratorBaseDBObject>(pv =>
          this.CanBeAssociatedToProfileView(pv.Id) && (profileViewIdEnforced.Equals((object)ObjectId.Null) || profileViewIdEnforced.Equals((object)pv.Id))))
        {
          using (ProfileView profileView = transaction.GetObject(profileViewCandidate.Id, OpenMode.ForRead) as ProfileView)
          {
            if (profileView.AlignmentId.Equals((object)alignment.Id))
            {
              ClosedRange xPolygonRangeInPvcs = new ClosedRange();
              ClosedRange yPolygonRangeInPvcs = new ClosedRange();
              // The inverse of the view's database transform brings the master-space vertices into
              // the view's own coordinate space, where its Bounds are compared.
              Matrix3d matrix3d = profileViewCandidate.DatabaseInfo.Transform.Inverse();
              foreach (Point2d point2d in vertices)
              {
                Point3d wcs = point2d.ToPoint3d().TransformBy(matrix3d);
                if (wcs.X > xPolygonRangeInPvcs.Max)
                  xPolygonRangeInPvcs.Max = wcs.X;
                if (wcs.X < xPolygonRangeInPvcs.Min)
                  xPolygonRangeInPvcs.Min = wcs.X;
                if (wcs.Y > yPolygonRangeInPvcs.Max)
                  yPolygonRangeInPvcs.Max = wcs.Y;
                if (wcs.Y < yPolygonRangeInPvcs.Min)
                  yPolygonRangeInPvcs.Min = wcs.Y;
              }
              double leftOffset;
              double rightOffset;
              double styleProperty3;
              double styleProperty4;
              double styleProperty5;
              // Left and right offsets come from the view style at the master database's
              // annotation scale and trim the graph area at both ends.
              SheetGenerator.GetProfileViewStyleProperties(profileView, masterDatabase.Cannoscale.Scale, out leftOffset, out rightOffset, out styleProperty3, out styleProperty4, out styleProperty5);
              ClosedRange profileViewXRangeInPvcs;
              ClosedRange rawStationRange;
              if (DoProfileViewAndPolygonOverlap(xPolygonRangeInPvcs, yPolygonRangeInPvcs, profileView, leftOffset, rightOffset, out profileViewXRangeInPvcs, out rawStationRange))
              {
                double distanceIndex = xPolygonRangeInPvcs.EndpointDistance(profileViewXRangeInPvcs);
                // The comparison is strict, so with equal EndpointDistance values the first view
                // found is kept.
                if (bestDistanceIndex > distanceIndex)
                {
                  polylineRawStationRange = rawStationRange;
                  profileViewRawStationRange = new ClosedRange(profileView.StationStart, profileView.StationEnd);
                  profileViewCandidateOwner = profileViewCandidate;
                  bestDistanceIndex = distanceIndex;
                }
              }
            }
          }
        }
      }
      return profileViewCandidateOwner;
    }
    /// <summary>
    /// Tests whether the centre of the profile view's bounds, after the given transform, lies
    /// inside the polygon; if so, it returns the view's whole station range.
    /// </summary>
    private static bool IsProfileViewCenterPointContainedInPolyline(List<Point2d> polylinePolygonInWCS, ProfileView profileView, Matrix3d profileViewTransform, out ClosedRange rawStationRange)
    {
      Extents3d extents3d = profileView.Bounds.Value;
      Point3d centerPoint = extents3d.MinPoint;
      centerPoint = centerPoint.Add(extents3d.MaxPoint.GetAsVector());
      centerPoint = centerPoint.DivideBy(2.0);
      Point3d pointPvcs = centerPoint.TransformBy(profileViewTransform);
      rawStationRange = new ClosedRange();
      if (!PolygonFunctions.PolygonContains(polylinePolygonInWCS, pointPvcs.ToPoint2d()))
        return false;
      rawStationRange = new ClosedRange(profileView.StationStart, profileView.StationEnd);
      return true;
    }
    /// <summary>
    /// Overlap needs the x ranges to meet within the offset-trimmed view and the y ranges to meet
    /// within the full bounds. Stations are then mapped linearly: view x 100..600 over stations
    /// 1000..2000 is 2 per unit, so polygon x 200..450 gives 1200..1700.
    /// </summary>
    private static bool DoProfileViewAndPolygonOverlap(ClosedRange xPolygonRangeInPVCS, ClosedRange yPolygonRangeInPVCS, ProfileView profileView, double leftOffset, double rightOffset, out ClosedRange profileViewXRangeInPVCS, out ClosedRange rawStationRange)
    {
      rawStationRange = new ClosedRange();
      Extents3d extents3d = profileView.Bounds.Value;
      profileViewXRangeInPVCS = new ClosedRange(extents3d.MinPoint.X + leftOffset, extents3d.MaxPoint.X - rightOffset);
      if (!xPolygonRangeInPVCS.Overlaps(profileViewXRangeInPVCS) || yPolygonRangeInPVCS.Min > extents3d.MaxPoint.Y || yPolygonRangeInPVCS.Max < extents3d.MinPoint.Y)
        return false;
      double stationLength = profileView.StationEnd - profileView.StationStart;
      double stationsPerUnit = 0.0;
      // A view that is zero or negative in width leaves stationsPerUnit at zero, so both ends
      // collapse to StationStart and StationEnd.
      if (profileViewXRangeInPVCS.Length > 0.0)
        stationsPerUnit = stationLength / profileViewXRangeInPVCS.Length;
      // Each end uses the view's own start or end station when the polygon reaches past that edge
      // of the view.
      rawStationRange = new ClosedRange(profileViewXRangeInPVCS.Min >= xPolygonRangeInPVCS.Min ? profileView.StationStart : profileView.StationStart + stationsPerUnit * (xPolygonRangeInPVCS.Min - profileViewXRangeInPVCS.Min), profileViewXRangeInPVCS.Max <= xPolygonRangeInPVCS.Max ? profileView.StationEnd : profileView.StationEnd - stationsPerUnit * (profileViewXRangeInPVCS.Max - xPolygonRangeInPVCS.Max));
      return true;
    }

    /// <summary>
    /// Arithmetic mean of the vertices; an empty list divides by zero and gives NaN coordinates.
    /// </summary>
    private static Point2d GetCenterPoint(List<Point2d> vertices)
    {
      Point2d sum = new Point2d();
      foreach (Point2d vertex in vertices)
        sum = sum.Add(vertex.GetAsVector());
      return sum.DivideBy((double)vertices.Count);
    }

    /// <summary>
    /// Chooses, from the candidates whose polygon holds every polyline vertex, the one whose
    /// polygon vertices are on average closest to the polyline's centre. This favours the tighter
    /// of two nested frames; null is returned when none contains the polyline.
    /// </summary>
    internal SheetGeneratorBlockReference GetCorrespondingPrintAreaBlock(Database masterDatabase, Transaction transaction, Alignment alignment, List<SheetGeneratorBlockReference> blockReferenceCandidates)
    {
      SheetGeneratorBlockReference printAreaOwner = null;
      using (Polyline polyline = transaction.GetObject(Id, OpenMode.ForRead) as Polyline)
      {
        List<Point2d> vertices = PolygonFunctions.GetVertices(polyline, this.DatabaseInfo.Transform);
        Point3d point3D = SheetGeneratorPolyline.GetCenterPoint(vertices).ToPoint3d();
        double bestDistanceIndex = double.MaxValue;
        foreach (SheetGeneratorBlockReference blockReferenceCandidate in blockReferenceCandidates)
        {
          List<Point2d> polygon = blockReferenceCandidate.Polygon;
          bool containsAll = true;
          foreach (Point2d point2d in vertices)
          {
            if (!PolygonFunctions.PolygonContains(polygon, point2d))
            {
              containsAll = false;
              break;
            }
          }
          if (containsAll)
          {
            double distanceIndex = SheetGeneratorPolyline.GetDisntanceIndex(point3D, polygon);
            // A NaN index from an empty polygon never compares less, so such a candidate is never
            // picked.
            if (distanceIndex < bestDistanceIndex)
            {
              bestDistanceIndex = distanceIndex;
              printAreaOwner = blockReferenceCandidate;
            }
          }
        }
      }
      return printAreaOwner;
    }

    /// <summary>
    /// Mean distance from the point to each polygon vertex; an empty list gives NaN.
    /// </summary>
    private static double GetDisntanceIndex(Point3d point, List<Point2d> otherPoints)
    {
      double total = 0.0;
      foreach (Point2d otherPoint in otherPoints)
        total += otherPoint.ToPoint3d().DistanceTo(point);
      return total / (double)otherPoints.Count;
    }

    /// <summary>
    /// Returns the smallest and largest alignment distances at the points where the polyline
    /// crosses the alignment. With fewer than two crossings, the default range is returned
    /// unchanged.
    /// </summary>
    private ClosedRange GetIntersectingDistanceRangeInPlan(Transaction transaction, Alignment alignment, Matrix3d curveTransform)
    {
      ClosedRange dist = new ClosedRange();
      Point3dCollection intersectionPoints = new Point3dCollection();
      using (Polyline objectRead = transaction.GetObject(Id, OpenMode.ForRead) as Polyline)
      {
        // The clone takes the transform, so the stored polyline is never changed.
        using (Polyline polygon = objectRead.Clone() as Polyline)
        {
          // The polyline's own database transform runs first, then the inverse of the alignment's
          // transform, which brings it into the alignment's database space.
          polygon.TransformBy(DatabaseInfo.Transform.PreMultiplyBy(curveTransform.Inverse()));
          // ExtendThis extends the alignment, so crossings past its ends still count and can give
          // distances outside 0..length.
          alignment.IntersectWith(polygon, Intersect.ExtendThis, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
          if (intersectionPoints.Count <= 1)
            return dist;
          foreach (Point3d point3d in intersectionPoints)
          {
            double distanceAtPoint = SheetGenerator.GetDistanceAtPoint(alignment, point3d, true);
            if (distanceAtPoint < dist.Min)
              dist.Min = distanceAtPoint;
            if (distanceAtPoint > dist.Max)
              dist.Max = distanceAtPoint;
          }
        }
      }
      return dist;
    }

    private ClosedRange GetIntersectingDistanceRangeInPlanGrid(Transaction transaction, Alignment alignment, Matrix3d curveTransform)
    {
      var dist = new ClosedRange();
      var intersectionPoints = new Point3dCollection();
      using (var polyline = transaction.GetObject(this.Id, OpenMode.ForRead) as Polyline)
      {
        // The transform into the alignment's space is applied to a clone, so the stored polyline
        // stays as it is.
        using (var newPolyline = polyline.Clone() as Polyline)
        {
          newPolyline.TransformBy(this.DatabaseInfo.Transform.PreMultiplyBy(curveTransform.Inverse()));
          if (intersectionPoints.Count > 1)
          {
            foreach (Point3d point in intersectionPoints)
            {
              var dist2 = SheetGenerator.GetDistanceAtPoint(alignment, point, true);
              if (dist2 < dist.Min)
                dist.Min = dist2;
              if (dist2 > dist.Max)
                dist.Max = dist2;
            }
          }
        }
      }

      return dist;
    }
  }
}

/*
 * Finds label anchor points along the contours of Civil 3D TIN and grid surfaces. GetLocations
 * takes each surface from the required provider's filtered and manually selected ids and opens a
 * nested transaction on it. It extracts the minor and major contours, plus the user contours for
 * TIN surfaces, and turns each contour polyline into LinearLocation entries according to
 * per-contour-type flags in SurfaceContourSettings. The transaction is then aborted.
 * GetGridIntersections adds the points where a contour crosses a rotated, offset grid of parallel
 * lines.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

/// <summary>
/// Acts as a data source for TIN and grid surfaces; it yields no objects of its own, and every
/// location comes from surfaces supplied by the required provider in GetLocations.
/// </summary>
internal class SurfaceContourDataProvider : DataSourceProvider
{
    #region Overrides of DataSourceProvider

    public override string Name => "Surface: Contours";
    public override AnchorPoint AnchorPoints => AnchorPoint.Vertices;
    public override FilterFields FilterFields => FilterFields.None;
    /// <summary>
    /// A new list is built on each read, so a caller changing it does not affect later reads.
    /// </summary>
    public override List<Type> ObjectTypes => new() { typeof(TinSurface), typeof(GridSurface) };

    // Handles both Grid and Tin surfaces, no more required providers needed.
    public override bool HandlesRequiredProviders => true;

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
    {
        // Returns criteria with nothing set, matching FilterFields.None.
        return new FilterCriteria();
    }

    public override ObjectId GetSelection()
    {
        throw new NotImplementedException();
    }

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
    {
        throw new NotImplementedException();
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
    {
        // Always empty; surfaces reach this provider through processInfo.RequiredProvider in
        // GetLocations instead.
        return new List<ObjectId>();
    }

    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        // Each surface below is read in its own nested transaction, so this top transaction serves
        // only the required provider's lookups.
        var trans = db.TransactionManager.TopTransaction;
        var contourSettings = processInfo.LabelSettings.SurfaceContourSettings;
        var locInfo = new List<LinearLocation>();

        //Get the Required filtered ids
        var requiredFilteredIds = processInfo.RequiredProvider.GetFilteredIds(db, trans, processInfo.LabelSettings.RequiredFilter);

        //Get the manually selected ids from required provider if manual selection was specified at the required provider.
        var finalRequiredIds = processInfo.RequiredProvider.AddManualSelectionIds(db, trans, requiredFilteredIds, processInfo.LabelSettings.RequiredFilter.ManuallySelectedObjects);

        // Any start location other than Centroid anchors the grid at the drawing origin.
        var useCentroid = SurfaceContourLabelProvider.UseCentroidDef.Parse(processInfo.LabelSettings) == GridStartLocation.Centroid;

        // The stored angle is converted with ToRadians and turns both grid directions about the
        // anchor.
        var rotation = SurfaceContourLabelProvider.RotationDef.Parse(processInfo.LabelSettings).ToRadians();

        var offset = new Vector2d(SurfaceContourLabelProvider.HorizOffsetDef.Parse(processInfo.LabelSettings), SurfaceContourLabelProvider.VertOffsetDef.Parse(processInfo.LabelSettings));

        foreach (var reqId in finalRequiredIds)
        {
            // Extracted and inserted contours are written through this transaction, which is
            // aborted at the end of the iteration so they do not stay in the drawing; on the
            // continue path, disposing the uncommitted transaction rolls it back.
            using var t = db.TransactionManager.StartTransaction();
            using var surface = t.Get<Surface>(reqId);
            // Builds locations for one contour type by testing each settings flag against that
            // type, using t, surface and the grid values from the enclosing scope. Each location
            // stores its point, the polyline parameter there and a rotation equal to the negated
            // angle from the tangent (first derivative) to the X axis, measured about Z.
            IEnumerable<LinearLocation> GetLocationsForContourType(IEnumerable<ObjectId> contourIds, ContourTypes type)
            {
                var locations = new List<LinearLocation>();
                foreach (var x in contourIds)
                {
                    using var polyline = t.Get<Polyline>(x);

                    if (contourSettings.IntervalEnabled.HasFlag(type)) // Okay if value is zero, HasFlag() == false.
                    {
                        var interval = contourSettings.GetInterval(type);
                        // When the interval is not shorter than the contour, stepping would yield
                        // no point, so one label goes at half the length instead.
                        if (interval >= polyline.Length)
                        {
                            // just place a single "midpoint" vertex...
                            var p = polyline.GetPointAtDist(polyline.Length / 2);
                            locations.Add(new LinearLocation(ObjectId.Null, p, 0, polyline.GetParameterAtPoint(p), VertexOptions.Interval, -polyline.GetFirstDerivative(p).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                        }
                        else
                        {
                            // Stepping starts one interval in and stops before the end: length 25
                            // with interval 10 places labels at distances 10 and 20, none at 0 or
                            // 25.
                            var n = interval; // Skip 0
                            while (n < polyline.Length)
                            {
                                var p = polyline.GetPointAtDist(n);
                                locations.Add(new LinearLocation(ObjectId.Null, p, 0, polyline.GetParameterAtDistance(n), VertexOptions.Interval, -polyline.GetFirstDerivative(p).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                                n += interval;
                            }
                        }

                    }

                    if (contourSettings.MidpointEnabled.HasFlag(type))
                    {
                        // Midpoint labels reuse the Interval vertex option, so that field does not
                        // tell them apart from interval labels.
                        var p = polyline.GetPointAtDist(polyline.Length / 2);
                        locations.Add(new LinearLocation(ObjectId.Null, p, 0, polyline.GetParameterAtPoint(p), VertexOptions.Interval, -polyline.GetFirstDerivative(p).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                    }

                    if (contourSettings.StartEnabled.HasFlag(type))
                    {
                        locations.Add(new LinearLocation(ObjectId.Null, polyline.StartPoint, 0, polyline.StartParam, VertexOptions.BeginOfObject, -polyline.GetFirstDerivative(polyline.StartPoint).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                    }

                    if (contourSettings.EndEnabled.HasFlag(type))
                    {
                        locations.Add(new LinearLocation(ObjectId.Null, polyline.EndPoint, 0, polyline.EndParam, VertexOptions.EndOfObject, -polyline.GetFirstDerivative(polyline.EndPoint).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                    }

                    if (contourSettings.PoiEnabled.HasFlag(type))
                    {
                        // Integer parameters of a polyline fall on its vertices, so this walks the
                        // interior vertices: an open polyline with four vertices (parameters 0 to
                        // 3) gets labels at 1 and 2.
                        var n = polyline.StartParam + 1; // Skip 0
                        while (n < polyline.EndParam)
                        {
                            var point = polyline.GetPointAtParameter(n);
                            locations.Add(new LinearLocation(ObjectId.Null, point, 0, n, VertexOptions.PointOfIntersection, -polyline.GetFirstDerivative(point).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis)));
                            n++;
                        }
                    }

                    // The grid anchor is the surface extents' centroid or the origin, shifted by
                    // the offset; it is the same for every contour of this surface.
                    var centerPoint = useCentroid ? ((Entity)surface).GeometricExtents.GetCentroid().ToPoint2d() : Point2d.Origin;
                    centerPoint += offset;

                    // Horizontal grid crossings are tagged HighPoints and vertical ones LowPoints,
                    // so the two sets can be told apart downstream.
                    if (contourSettings.HorizontalGridEnabled.HasFlag(type))
                    {
                        // Pad horizontal chunk:
                        locations.AddRange(GetGridIntersections(polyline, centerPoint, Vector2d.XAxis.RotateBy(rotation), contourSettings.GetHorizontalDistance(type)).Select(@in => new LinearLocation(ObjectId.Null, @in, 0, polyline.GetParameterAtPoint(@in), VertexOptions.HighPoints, -polyline.GetFirstDerivative(@in).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis))));
                    }

                    if (contourSettings.VerticalGridEnabled.HasFlag(type))
                    {
                        // Pad vertical chunk:
                        locations.AddRange(GetGridIntersections(polyline, centerPoint, Vector2d.YAxis.RotateBy(rotation), contourSettings.GetVerticalDistance(type)).Select(@is => new LinearLocation(ObjectId.Null, @is, 0, polyline.GetParameterAtPoint(@is), VertexOptions.LowPoints, -polyline.GetFirstDerivative(@is).GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis))));
                    }
                }

                foreach (var l in locations)
                {
                    // Stamping happens after all polylines are processed, so every location
                    // carries its source surface and contour type.
                    l.RequiredId = surface.Id;
                    l.ContourType = type;
                }

                return locations;
            }

            if (surface is TinSurface tinSurface)
            {
                // Minor TIN contours are smoothed by adding vertices (factor 10), which also adds
                // interior vertices that POI labels will use; major contours and all grid surface
                // contours are extracted without smoothing.
                var minorContours = tinSurface.ExtractMinorContours(SurfaceExtractionSettingsType.Plan, ContourSmoothingType.AddVertices, 10).Cast<ObjectId>();
                var majorContours = tinSurface.ExtractMajorContours(SurfaceExtractionSettingsType.Plan).Cast<ObjectId>();

                locInfo.AddRange(GetLocationsForContourType(minorContours, ContourTypes.Minor));
                locInfo.AddRange(GetLocationsForContourType(majorContours, ContourTypes.Major));

                var newIds = new List<ObjectId>();
                // Each user contour definition is inserted on its own; one whose insertion throws
                // is skipped and the rest still run.
                for (var i = 0; i < tinSurface.ContoursDefinition.Count; i++)
                {
                    try
                    {
                        newIds.AddRange(tinSurface.ContoursDefinition[i].InsertIntoDrawing().Cast<ObjectId>());
                    }
                    catch
                    {

                    }

                }
                locInfo.AddRange(GetLocationsForContourType(newIds, ContourTypes.User));

            }
            else if (surface is GridSurface gridSurface)
            {
                var minorContours = gridSurface.ExtractMinorContours(SurfaceExtractionSettingsType.Plan).Cast<ObjectId>();
                var majorContours = gridSurface.ExtractMajorContours(SurfaceExtractionSettingsType.Plan).Cast<ObjectId>();

                locInfo.AddRange(GetLocationsForContourType(minorContours, ContourTypes.Minor));
                locInfo.AddRange(GetLocationsForContourType(majorContours, ContourTypes.Major));
            }
            else
            {
                // Surfaces of any other type produce no locations.
                continue;
            }

            t.Abort();
        }

        return new LocationsInfo(locInfo);
    }

    /// <summary>
    /// Returns the crossings of the polyline with parallel lines that run along direction and are
    /// spaced interval apart across it, aligned so that one line passes through centerPoint. Each
    /// point takes the polyline's elevation as Z.
    /// </summary>
    public static IEnumerable<Point3d> GetGridIntersections(Polyline polyline, Point2d centerPoint, Vector2d direction, double interval)
    {
        direction = direction.GetNormal();
        var perpendicular = direction.GetPerpendicularVector();

        var polylinePoint = polyline.StartPoint.ToPoint2d();

        Point2d centerPointOnTask;
        using (var l = new Line2d(centerPoint, perpendicular))
        {
            // Projects the polyline start onto the line through centerPoint across the grid, which
            // gives the start's offset from centerPoint in that direction.
            centerPointOnTask = l.GetClosestPointTo(polylinePoint).Point;
        }

        var distanceTo = centerPointOnTask - centerPoint;
        var remainder = distanceTo.Length % interval;
        // Padding shifts the projected point onto a grid line: interval 10 and distance 23 give
        // remainder 3 and padding 7, so with the start on the positive side the candidates lie 16
        // and 30 from centerPoint.
        var padding = perpendicular * (interval - remainder);
        var intersections = new List<Point3d>();

        var test1 = centerPointOnTask - padding;
        var test2 = centerPointOnTask + padding;
        var startPoint = Point2d.Origin;

        // Reads startPoint from the enclosing scope, so it is only called after startPoint is set
        // below; the polyline is copied into a new Aec Polyline2d on each call.
        List<Point3d> GetIntersectionsAtDistance(double distance)
        {
            var offset = perpendicular * distance;
            using var line = new Line2d(startPoint + offset, direction);
            var poly = new Autodesk.Aec.Geometry.Polyline2d();
            poly.AddSegmentsFrom(polyline, true);
            Point2dCollection points;

            if (poly.IntersectWith(line, out points))
            {
                return points.Cast<Point2d>().Select(p => new Point3d(p.X, p.Y, polyline.Elevation)).ToList();
            }
            else
            {
                return new List<Point3d>();
            }
        }

        // The farther candidate is the one on a multiple of interval (30 in the example, or
        // distance plus interval when the remainder is 0), so it becomes the origin of the sweep.
        if (centerPoint.GetDistanceTo(test1) > centerPoint.GetDistanceTo(test2))
        {
            startPoint = test1;
        }
        else
        {
            startPoint = test2;
        }

        // One way.
        var a = interval;
        // Walks outward on the positive side one line at a time and stops at the first line with
        // no crossing, so lines past a gap the contour does not span are not tested.
        while (true)
        {
            var points = GetIntersectionsAtDistance(a);

            if (points.Count == 0) break;

            intersections.AddRange(points);
            a += interval;
        }

        // Other way.
        var b = -interval;
        // The same sweep on the negative side.
        while (true)
        {
            var points = GetIntersectionsAtDistance(b);

            if (points.Count == 0) break;

            intersections.AddRange(points);
            b -= interval;
        }

        // The line through startPoint itself is added last, after both sweeps.
        intersections.AddRange(GetIntersectionsAtDistance(0));
        return intersections;
    }

    public override ObjectId GetNestedSelection()
    {
        throw new NotImplementedException();
    }

    #endregion
}

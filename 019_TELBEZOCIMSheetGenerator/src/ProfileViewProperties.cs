/*
 * A snapshot of one profile view's graph area in world coordinates, used to map raw station and
 * elevation to drawing points and back. TryGetObjectHandle turns an object's extents that overlap
 * the graph into an anchor point given as station and elevation. TryGetTranslation, called on
 * another snapshot of the same alignment, then yields the displacement that puts that anchor at
 * the same station and elevation in its own graph. All mapping pairs the X and Y extents with
 * RawStationRange and ElevationRange.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class ProfileViewProperties
    {
        internal ObjectId Id;
        internal ObjectId AlignmentId;
        internal Point3d LocationInWCS;
        /// <summary>
        /// Widths of the left and right axis areas, taken from the view style at the master
        /// database's annotation scale; the graph lies between them.
        /// </summary>
        internal double LeftAxisOffset;
        internal double RightAxisOffset;
        internal double VerticalExaggeration;
        internal double HorizontalScale;
        internal double Interval;
        internal Point3d GraphLocalMinPoint;
        internal Point3d GraphLocalMaxPoint;
        /// <summary>
        /// Graph corners after the database transform, so objects from a nested database are
        /// compared in the host's world coordinates.
        /// </summary>
        internal ClosedRange ExtentsXRangeInWCS;
        internal ClosedRange ExtentsYRangeInWCS;
        internal ClosedRange ElevationRange;
        internal ClosedRange RawStationRange;

        internal ProfileViewProperties(Transaction transaction, double masterDatabaseCannoscale, SheetGeneratorBaseDBObject profileViewObject)
        {
            // The view is opened for read by Id and disposed after extraction; only the copied
            // values are kept.
            using (ProfileView profileView = profileViewObject.Id.GetObject(OpenMode.ForRead) as ProfileView)
            {
                ExtractProfileViewProperties(profileView, masterDatabaseCannoscale, profileViewObject.DatabaseInfo.Transform);
            }
        }

        internal ProfileViewProperties(ProfileView profileView, double masterDatabaseCannoscale, Matrix3d databaseTransform)
        {
            ExtractProfileViewProperties(profileView, masterDatabaseCannoscale, databaseTransform);
        }

        private void ExtractProfileViewProperties(ProfileView profileView, double masterDatabaseCannoscale, Matrix3d databaseTransform)
        {
            Id = profileView.Id;
            LocationInWCS = profileView.Location.TransformBy(databaseTransform);
            AlignmentId = profileView.AlignmentId;
            SheetGenerator.GetProfileViewStyleProperties(profileView, masterDatabaseCannoscale,
                out LeftAxisOffset, out RightAxisOffset, out VerticalExaggeration, out HorizontalScale, out Interval);
            ElevationRange = profileView.GetElevationRange();
            RawStationRange = new ClosedRange(profileView.StationStart, profileView.StationEnd);
            // The graph starts to the right of the view's insertion point by the left axis width.
            GraphLocalMinPoint = profileView.Location.Add(Vector3d.XAxis.MultiplyBy(LeftAxisOffset));
            // The graph end sits to the left of the max corner by the right axis width.
            GraphLocalMaxPoint = profileView.GeometricExtents.MaxPoint.Subtract(Vector3d.XAxis.MultiplyBy(RightAxisOffset));

            Point3d min = GraphLocalMinPoint.TransformBy(databaseTransform);
            Point3d max = GraphLocalMaxPoint.TransformBy(databaseTransform);
            ExtentsXRangeInWCS = new ClosedRange(min.X, max.X);
            ExtentsYRangeInWCS = new ClosedRange(min.Y, max.Y);
        }

        /// <summary>
        /// When any range is invalid, neither a handle nor a translation is produced.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                return ExtentsXRangeInWCS.IsValid
                    && ExtentsYRangeInWCS.IsValid
                    && RawStationRange.IsValid
                    && ElevationRange.IsValid;
            }
        }

        #region Basic Calculations Methods
        /// <summary>
        /// Station maps to X and elevation maps to Y, using the same range pairs that GetRawStation
        /// and GetElevation use in reverse.
        /// </summary>
        internal Point3d GetPoint(double rawStation, double elevation)
        {
            return new Point3d(RawStationRange.Map(rawStation, ExtentsXRangeInWCS), ElevationRange.Map(elevation, ExtentsYRangeInWCS), 0);
        }
        internal double GetRawStation(double x)
        {
            return ExtentsXRangeInWCS.Map(x, RawStationRange);
        }
        internal double GetElevation(double y)
        {
            return ExtentsYRangeInWCS.Map(y, ElevationRange);
        }
        #endregion
        #region Zoom And Translate Methods
        /// <summary>
        /// Returns null unless the view is valid and the extents overlap the graph on both axes. On
        /// each axis, the anchor is the object's edge that stays inside the graph, or its middle
        /// with both flags set when it fits entirely. Example: graph X 0-500 and object X 450-550
        /// give x 450 and Left. An object sticking out past both ends takes its min edge.
        /// </summary>
        internal ObjectHandle TryGetObjectHandle(Extents3d extents)
        {
            if (IsValid)
            {
                ClosedRange xRange, yRange;
                GetXAndYRanges(extents, out xRange, out yRange);
                if (ExtentsXRangeInWCS.Overlaps(xRange) && ExtentsYRangeInWCS.Overlaps(yRange))
                {
                    ObjectHandleLocation xLoc; double x;
                    if (!ExtentsXRangeInWCS.Contains(xRange.Max))
                    {
                        x = xRange.Min;
                        xLoc = ObjectHandleLocation.Left;
                    }
                    else if (!ExtentsXRangeInWCS.Contains(xRange.Min))
                    {
                        x = xRange.Max;
                        xLoc = ObjectHandleLocation.Right;
                    }
                    else
                    {
                        x = xRange.Mid;
                        xLoc = ObjectHandleLocation.Left | ObjectHandleLocation.Right;
                    }

                    ObjectHandleLocation yLoc; double y;
                    if (!ExtentsYRangeInWCS.Contains(yRange.Max))
                    {
                        y = yRange.Min;
                        yLoc = ObjectHandleLocation.Bottom;
                    }
                    else if (!ExtentsYRangeInWCS.Contains(yRange.Min))
                    {
                        y = yRange.Max;
                        yLoc = ObjectHandleLocation.Top;
                    }
                    else
                    {
                        y = yRange.Mid;
                        yLoc = ObjectHandleLocation.Top | ObjectHandleLocation.Bottom;
                    }

                    double matchedStation = ExtentsXRangeInWCS.Map(x, RawStationRange);
                    double matchedElevation = ExtentsYRangeInWCS.Map(y, ElevationRange);

                    return new ObjectHandle(extents, matchedStation, matchedElevation, xLoc | yLoc, this);
                }
            }
            return null;
        }

        private static void GetXAndYRanges(Extents3d extents, out ClosedRange xRange, out ClosedRange yRange)
        {
            xRange = new ClosedRange(extents.MinPoint.X, extents.MaxPoint.X);
            yRange = new ClosedRange(extents.MinPoint.Y, extents.MaxPoint.Y);
        }


        /// <summary>
        /// Succeeds only for the same alignment as the handle's source view, with the handle's
        /// station inside this view. When enforceElevationRange is set, its elevation must be
        /// inside too. The anchor is rebuilt from the original extents with the same flag rules
        /// used to make the handle. The transform then moves the anchor onto this view's point for
        /// that station and elevation.
        /// </summary>
        internal bool TryGetTranslation(ObjectHandle translatedObjectHandle, bool enforceElevationRange, out Matrix3d transform, out double proximityIndex)
        {
            if (IsValid && AlignmentId.Equals(translatedObjectHandle.OriginalProfileViewProperties.AlignmentId) &&
                RawStationRange.Contains(translatedObjectHandle.Station))
            {
                if (!enforceElevationRange || ElevationRange.Contains(translatedObjectHandle.Elevation))
                {
                    double x;
                    if (translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Left) && translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Right))
                    {
                        x = (translatedObjectHandle.OriginalExtents.MinPoint.X + translatedObjectHandle.OriginalExtents.MaxPoint.X) / 2;
                    }
                    else if (translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Left))
                    {
                        x = translatedObjectHandle.OriginalExtents.MinPoint.X;
                    }
                    else
                    {
                        x = translatedObjectHandle.OriginalExtents.MaxPoint.X;
                    }

                    double y;
                    if (translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Bottom) && translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Top))
                    {
                        y = (translatedObjectHandle.OriginalExtents.MinPoint.Y + translatedObjectHandle.OriginalExtents.MaxPoint.Y) / 2;
                    }
                    else if (translatedObjectHandle.Location.HasFlag(ObjectHandleLocation.Bottom))
                    {
                        y = translatedObjectHandle.OriginalExtents.MinPoint.Y;
                    }
                    else
                    {
                        y = translatedObjectHandle.OriginalExtents.MaxPoint.Y;
                    }

                    Point3d center = GetPoint(translatedObjectHandle.Station, translatedObjectHandle.Elevation);
                    // A smaller value means the anchor lies nearer the middle of this view,
                    // measured in station plus elevation units.
                    proximityIndex = GetProximityIndex(translatedObjectHandle.Station, translatedObjectHandle.Elevation);
                    transform = Matrix3d.Displacement(new Point3d(x, y, 0).GetVectorTo(center));
                    return true;
                }
            }

            // On failure, the index is double.MaxValue and the transform is the identity, so a
            // failed view ranks below any successful one when indexes are compared.
            proximityIndex = double.MaxValue;
            transform = Matrix3d.Identity;
            return false;
        }

        /// <summary>
        /// Sum of the station and elevation offsets from the range midpoints. Example: stations
        /// 1000-2000 and elevations 90-110, with a point at 1700 and 95, give 200 + 5 = 205.
        /// </summary>
        internal double GetProximityIndex(double station, double elevation)
        {
            return Math.Abs(RawStationRange.Mid - station) + Math.Abs(ElevationRange.Mid - elevation);
        }

        /// <summary>
        /// One overload tests station and elevation; the other tests a world point against the
        /// graph extents.
        /// </summary>
        internal bool Contains(double station, double elevation)
        {
            return RawStationRange.Contains(station) && ElevationRange.Contains(elevation);
        }
        internal bool Contains(Point3d point)
        {
            return ExtentsXRangeInWCS.Contains(point.X) && ExtentsYRangeInWCS.Contains(point.Y);
        }
        #endregion
    }
}

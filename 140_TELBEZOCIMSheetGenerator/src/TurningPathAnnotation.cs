/*
 * Links a profile view's station and elevation to points on a sheet, and keeps the identity and
 * ownership checks for objects that sheet generation works on. ProfileViewProperties reads a view
 * once. It stores four ranges: the sheet X and Y of the view's data area, and the view's station
 * and elevation. Every conversion is a call to MapValueInto between a pair of these ranges.
 * GetnObjectHandle turns a sheet extents box into an ObjectHandle, which records a station, an
 * elevation and the edges it is tied to. GetTranslationFrom, called on a target view, builds the
 * displacement that moves that box so the handle's point lands at the same station and elevation
 * in the target view. SheetGeneratorBaseDBObject keys a profile view by id and database, and keeps
 * the handle so the view can be found again in a database. SheetGeneratorBaseEntity gates object
 * ids against per-category records.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.Util.DebugTools;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class ProfileViewProperties
    {
        internal ObjectId profileViewId;
        internal ObjectId alignmentId;
        internal Point3d profileViewLocation;
        internal double profileViewLeft;
        internal double profileViewBottom;
        internal double profileViewRight;
        internal double profileViewTop;
        internal double profileViewWidth;
        internal Point3d dataBoundsLocation;
        internal Point3d dataBoundsMaxPoint;
        /// <summary>
        /// The first two ranges are in sheet coordinates, after the model-to-sheet matrix is
        /// applied. The last two are in profile units. All conversions pair X with station and Y
        /// with elevation.
        /// </summary>
        internal ClosedRange range_ProfileViewLocationX;
        internal ClosedRange range_ProfileViewLocationY;
        internal ClosedRange range_Station;
        internal ClosedRange range_Elevation;
        /// <summary>
        /// viewGenData.profileViewId is opened through ObjectId.GetObject, which works through the
        /// active top transaction, so a transaction must be open when this runs.
        /// </summary>
        internal ProfileViewProperties(Transaction tr, double mapFactor, SheetGeneratorBaseDBObject viewGenData)
        {
            // The view is opened for read only to read its properties. The using block disposes
            // it before the constructor returns.
            using(ProfileView profileView = viewGenData.profileViewId.GetObject(OpenMode.ForRead) as ProfileView)
            {
                PopulateProfileViewData(profileView, mapFactor, viewGenData.databaseInfo.matrix3DModelToSheet_Estimate);
            }
        }
        internal ProfileViewProperties(ProfileView profileView, double mapFactor, Matrix3d matrix3DModelToSheet)
        {
            PopulateProfileViewData(profileView, mapFactor, matrix3DModelToSheet);
        }
        private void PopulateProfileViewData(ProfileView profileView, double mapFactor, Matrix3d matrix3DModelToSheet)
        {
            profileViewId = profileView.Id;
            // profileViewLocation is the raw view location moved to sheet space. The data-area
            // ranges below are built from different, offset points.
            profileViewLocation = profileView.Location.TransformBy(matrix3DModelToSheet);
            alignmentId = profileView.AlignmentId;
            // This fills the five offset fields through out parameters. The data-bounds points
            // computed next depend on these values, so this call must come first.
            SheetGenerator.ModelToProfileViewCoordinates(profileView, mapFactor, out profileViewLeft, out profileViewBottom, out profileViewRight, out profileViewTop, out profileViewWidth);
            range_Elevation = profileView.ConvertViewToElevationRange();
            range_Station = new ClosedRange(profileView.StationStart, profileView.StationEnd);
            // The data bounds start at the view location shifted by profileViewLeft and
            // profileViewBottom. The maximum point is the geometric extents maximum shifted back
            // by profileViewRight and profileViewTop.
            dataBoundsLocation = profileView.Location.Add(new Vector3d(profileViewLeft, profileViewBottom, 0));
            dataBoundsMaxPoint = profileView.GeometricExtents.MaxPoint.Subtract(new Vector3d(profileViewRight, profileViewTop, 0));
            Point3d location = dataBoundsLocation.TransformBy(matrix3DModelToSheet);
            Point3d maxPt = dataBoundsMaxPoint.TransformBy(matrix3DModelToSheet);
            // The model points are moved to sheet space only after they are offset, so the offsets
            // are applied in model units.
            range_ProfileViewLocationX = new ClosedRange(location.X, maxPt.X);
            range_ProfileViewLocationY = new ClosedRange(location.Y, maxPt.Y);
        }

        /// <summary>
        /// This is false if any one of the four ranges reports invalid. The mapping and handle
        /// methods below then return nothing useful.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                return range_ProfileViewLocationX.IsValid
                    && range_ProfileViewLocationY.IsValid
                    && range_Station.IsValid
                    && range_Elevation.IsValid;
            }
        }

        internal Point3d StationElevationToSheet(double station, double elevation)
        {
            // The station is carried from the station range into the sheet X range, and the
            // elevation from the elevation range into the sheet Y range. Z is always 0.
            return new Point3d(range_Station.MapValueInto(station, range_ProfileViewLocationX), range_Elevation.MapValueInto(elevation, range_ProfileViewLocationY), 0);
        }

        internal double SheetToStation(double x)
        {
            return range_ProfileViewLocationX.MapValueInto(x, range_Station);
        }

        internal double SheetToElevation(double y)
        {
            return range_ProfileViewLocationY.MapValueInto(y, range_Elevation);
        }

        /// <summary>
        /// This returns null when the view is invalid or the limits miss the data area on either
        /// axis. The box is anchored by the edge that lies inside the view. For example, with a
        /// view X range of 100..200 and limits of 180..220, the right edge 220 is outside, so x =
        /// 180 and the Left flag is set. If both edges are inside, the midpoint is used and both
        /// flags are set.
        /// </summary>
        internal ObjectHandle GetnObjectHandle(Extents3d limits)
        {
            if (IsValid)
            {
                GetExtents(limits, out ClosedRange range_SourceX, out ClosedRange range_SourceY);
                if(range_ProfileViewLocationX.Overlaps(range_SourceX) && range_ProfileViewLocationY.Overlaps(range_SourceY))
                {
                    ObjectHandleLocation locX;
                    double x;
                    // The right edge is tested first. If both edges are outside, as when the box
                    // spans the whole view, the left edge and the Left flag win.
                    if (!range_ProfileViewLocationX.Includes(range_SourceX.Right))
                    {
                        x = range_SourceX.Left;
                        locX = ObjectHandleLocation.Left;
                    }
                    else if (!range_ProfileViewLocationX.Includes(range_SourceX.Left))
                    {
                        x = range_SourceX.Right;
                        locX = ObjectHandleLocation.Right;
                    }
                    else
                    {
                        x = range_SourceX.Mid();
                        locX = ObjectHandleLocation.Left | ObjectHandleLocation.Right;
                    }
                    ObjectHandleLocation locY;
                    double y;
                    // Sheet Y is handled like X, with Left and Right of the range standing for
                    // Bottom and Top.
                    if (!range_ProfileViewLocationY.Includes(range_SourceY.Right))
                    {
                        y = range_SourceY.Left;
                        locY = ObjectHandleLocation.Bottom;
                    }
                    else if (!range_ProfileViewLocationY.Includes(range_SourceY.Left))
                    {
                        y = range_SourceY.Right;
                        locY = ObjectHandleLocation.Top;
                    }
                    else
                    {
                        y = range_SourceY.Mid();
                        locY = ObjectHandleLocation.Top | ObjectHandleLocation.Bottom;
                    }
                    // The chosen sheet point becomes the handle's station and elevation, so the
                    // point can be found again in another view.
                    double station = range_ProfileViewLocationX.MapValueInto(x, range_Station);
                    double elevation = range_ProfileViewLocationY.MapValueInto(y, range_Elevation);
                    return new ObjectHandle(limits, station, elevation, locX | locY, this);
                }
            }
            return null;
        }
        private static void GetExtents(Extents3d source, out ClosedRange rangeX, out ClosedRange rangeY)
        {
            rangeX = new ClosedRange(source.MinPoint.X, source.MaxPoint.X);
            rangeY = new ClosedRange(source.MinPoint.Y, source.MaxPoint.Y);
        }

        /// <summary>
        /// This succeeds only when the handle's view shares this view's alignment and the handle's
        /// station lies in this station range. The elevation must also lie in range only when
        /// isolateToProfileView is true. On failure, error is double.MaxValue and transform is
        /// identity.
        /// </summary>
        internal bool GetTranslationFrom(ObjectHandle objectHandle, bool isolateToProfileView, out Matrix3d transform, out double error)
        {
            if (IsValid)
            {
                if (alignmentId.Equals(objectHandle.profileViewProperties.alignmentId) && range_Station.Includes(objectHandle.station))
                {
                    if (!isolateToProfileView || range_Elevation.Includes(objectHandle.elevation))
                    {
                        double x;
                        // The flags choose the same edge or midpoint of the box that
                        // GetnObjectHandle used. A handle with neither X flag falls to MaxPoint.X.
                        if (objectHandle.locations.HasFlag(ObjectHandleLocation.Left) && objectHandle.locations.HasFlag(ObjectHandleLocation.Right))
                        {
                            x = (objectHandle.limits.MinPoint.X + objectHandle.limits.MaxPoint.X) / 2;
                        }
                        else if (objectHandle.locations.HasFlag(ObjectHandleLocation.Left))
                        {
                            x = objectHandle.limits.MinPoint.X;
                        }
                        else
                        {
                            x = objectHandle.limits.MaxPoint.X;
                        }
                        double y;
                        if (objectHandle.locations.HasFlag(ObjectHandleLocation.Bottom) && objectHandle.locations.HasFlag(ObjectHandleLocation.Top))
                        {
                            y = (objectHandle.limits.MinPoint.Y + objectHandle.limits.MaxPoint.Y) / 2;
                        }
                        else if (objectHandle.locations.HasFlag(ObjectHandleLocation.Bottom))
                        {
                            y = objectHandle.limits.MinPoint.Y;
                        }
                        else
                        {
                            y = objectHandle.limits.MaxPoint.Y;
                        }
                        Point3d from = new Point3d(x, y, 0);
                        Point3d to = StationElevationToSheet(objectHandle.station, objectHandle.elevation);
                        // error measures how far the anchor lies from the centre of this view, not
                        // how far the box moves.
                        error = WeightedDistanceFromTargetBounds(objectHandle.station, objectHandle.elevation);
                        transform = Matrix3d.Displacement(from.GetVectorTo(to));
                        return true;
                    }
                }
            }
            error = double.MaxValue;
            transform = Matrix3d.Identity;
            return false;
        }

        /// <summary>
        /// Station and elevation differences are added unscaled. With station range 0..1000,
        /// elevation range 90..110, station 700 and elevation 95, the result is |500-700| +
        /// |100-95| = 205.
        /// </summary>
        internal double WeightedDistanceFromTargetBounds(double station, double elevation)
        {
            return Math.Abs(range_Station.Mid() - station) + Math.Abs(range_Elevation.Mid() - elevation);
        }

        internal bool Includes(double station, double elevation)
        {
            return range_Station.Includes(station) && range_Elevation.Includes(elevation);
        }

        /// <summary>
        /// This tests a sheet-space point against the data area, while the overload above tests
        /// profile values.
        /// </summary>
        internal bool Includes(Point3d pt)
        {
            return range_ProfileViewLocationX.Includes(pt.X) && range_ProfileViewLocationY.Includes(pt.Y);
        }
    }

    /// <summary>
    /// The stored handle lets FindInDatabase find the profile view again by handle in whatever
    /// database it is given.
    /// </summary>
    internal class SheetGeneratorBaseDBObject
    {
        internal ObjectId profileViewId;
        internal Handle profileViewHandle;
        internal DatabaseInfo databaseInfo;

        internal SheetGeneratorBaseDBObject(DatabaseInfo databaseInfo, ObjectId profileViewId)
        {
            this.databaseInfo = databaseInfo;
            this.profileViewId = profileViewId;
            this.profileViewHandle = profileViewId.Handle;
        }
        /// <summary>
        /// If the handle is not found, id is left as the null id, so callers must check for
        /// ObjectId.Null.
        /// </summary>
        internal ObjectId FindInDatabase(Database database)
        {
            ObjectId id = ObjectId.Null;
            database.TryGetObjectId(profileViewHandle, out id);
            return id;
        }
        internal bool DatabaseHasBeenSaved
        {
            get
            {
                return databaseInfo.DatabaseHasBeenSaved;
            }
        }
        public override bool Equals(object obj)
        {
            if (obj is SheetGeneratorBaseDBObject)
            {
                SheetGeneratorBaseDBObject other = (SheetGeneratorBaseDBObject)obj;
                // Two objects are equal only when both the profile view id and the database match.
                // GetHashCode combines the same two values, so equal objects hash alike.
                return this.profileViewId.Equals(other.profileViewId) && this.databaseInfo.database.Equals(other.databaseInfo.database);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return this.profileViewId.GetHashCode() + this.databaseInfo.database.GetHashCode();
        }
    }

    internal class SheetGeneratorBaseEntity : SheetGeneratorDBObject
    {
        private readonly SheetGeneratorEntityData sheetGeneratorDB;

        internal SheetGeneratorBaseEntity(DatabaseInfo databaseInfo, ObjectId profileViewId, string handleValue, SheetGeneratorEntityData sheetGeneratorDB) : base(databaseInfo, profileViewId, handleValue)
        {
            this.sheetGeneratorDB = sheetGeneratorDB;
        }
        /// <summary>
        /// When enforcement is off, this returns true for any id. Otherwise the id must have a
        /// preview record in sheetGeneratorDB. The source, unmatched and offset checks below follow
        /// the same rule.
        /// </summary>
        internal bool ObjectOwnershipValidForPreview(ObjectId id)
        {
            return DisableOwnershipEnforcement || sheetGeneratorDB.GetPreviewRecord(id);
        }
        internal bool ObjectOwnershipValidForSource(ObjectId id)
        {
            return DisableOwnershipEnforcement || sheetGeneratorDB.GetSourceRecord(id);
        }
        internal bool ObjectOwnershipValidForUnmatched(ObjectId id)
        {
            return DisableOwnershipEnforcement || sheetGeneratorDB.GetUnmatchedRecord(id);
        }

        internal bool ObjectOwnershipValidForOffset(ObjectId id)
        {
            return DisableOwnershipEnforcement || sheetGeneratorDB.GetOffsetRecord(id);
        }

        /// <summary>
        /// Unlike the checks above, this ignores the user setting. It is false whenever there is no
        /// record store, and otherwise needs a source record. ObjectOwnershipValidRT does the same
        /// with an offset record.
        /// </summary>
        internal bool ObjectOwnershipValidForRT(Autodesk.AutoCAD.DatabaseServices.ObjectId id)
        {
            return sheetGeneratorDB != null && sheetGeneratorDB.GetSourceRecord(id);
        }

        internal bool ObjectOwnershipValidRT(Autodesk.AutoCAD.DatabaseServices.ObjectId id)
        {
            return sheetGeneratorDB != null && sheetGeneratorDB.GetOffsetRecord(id);
        }

        private bool DisableOwnershipEnforcement
        {
            get
            {
                // Enforcement is off when the user setting turns it off or when no record store
                // was given. A missing store therefore lets every id pass the four checks above.
                return UserSettings.GetSingleton().EnforceSheetGeneratorObjectsOwnership == false || sheetGeneratorDB == null;
            }
        }
    }
}

/*
 * A plain record of one label's placement: its object, the profile view and projection source it
 * relates to, its style, and the station, elevation and point where it sits. The constructor only
 * copies its arguments and reads nothing from the drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class LabelProperties
    {
        internal double Station;
        internal double Elevation;
        internal ObjectId Id;
        internal ObjectId ProfileViewId;
        internal ObjectId ProjectionSourceId;
        internal ObjectId StyleId;
        internal Point3d Location;

        internal LabelProperties(ObjectId id, ObjectId profileViewId, ObjectId projectionSourceId, ObjectId styleId, Point3d location, double station, double elevation)
        {
            Station = station;
            Elevation = elevation;
            Id = id;
            ProfileViewId = profileViewId;
            ProjectionSourceId = projectionSourceId;
            StyleId = styleId;
            Location = location;
        }
    }
}

/*
 * Records how an object drawn over a profile view is anchored to that view: the station and
 * elevation of its anchor point, its original extents, which edge or centre the anchor sits on,
 * and the view it was taken from.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    internal enum ObjectHandleLocation
    {
        /// <summary>
        /// Horizontal (0x3) and Vertical (0x30) combine both sides of an axis; both flags set on
        /// one axis mean the anchor is at that axis's centre.
        /// </summary>
        Horizontal = Left | Right,
        Vertical = Top | Bottom,
        Left = 0x1,
        Right = 0x2,
        Top = 0x10,
        Bottom = 0x20
    };

    internal class ObjectHandle
    {
        internal double Station;
        internal double Elevation;
        internal Extents3d OriginalExtents;
        internal ObjectHandleLocation Location;
        internal ProfileViewProperties OriginalProfileViewProperties;

        internal ObjectHandle(Extents3d originalExtents, double station, double elevation, ObjectHandleLocation location, ProfileViewProperties profileViewProperties)
        {
            OriginalExtents = originalExtents;
            Station = station;
            Elevation = elevation;
            Location = location;
            OriginalProfileViewProperties = profileViewProperties;
        }
    }
}

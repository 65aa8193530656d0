/*
 * Pairs a 3D point with an offset value, both set by the constructor and reachable only within
 * this assembly.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper
{
    internal class PointAtDistance
    {
        internal Point3d pointFromStation;
        internal double offset;

        /// <summary>
        /// The argument d is stored as pointFromStation and m as offset; neither field is readonly,
        /// so either can change after construction.
        /// </summary>
        internal PointAtDistance( Point3d d, double m )
        {
            pointFromStation = d;
            offset = m;
        }
    }
}

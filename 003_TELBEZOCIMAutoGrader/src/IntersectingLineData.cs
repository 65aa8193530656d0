/*
 * Holds a site name, a list of 3D points, the object id of a parent line and a station value on
 * that line, all set through the constructor and writable afterwards.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.AutoGrader
{
    public class IntersectingLineData
    {
        public string SiteName { get; set; }
        public List<Point3d> Points { get; set; }
        public ObjectId ParentLineId { get; set; }
        public double ParentLineStation { get; set; }

        public IntersectingLineData(string siteName, List<Point3d> points, ObjectId parentLineId, double parentLineStation)
        {
            SiteName = siteName;
            Points = points;
            ParentLineId = parentLineId;
            ParentLineStation = parentLineStation;
        }
    }
}

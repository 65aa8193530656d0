/*
 * Groups a site name, a list of points, and the object id and station of a parent line; the
 * constructor only stores the four values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace TELBEZO.CIM.AutoGrader
{
    public class IntersectingLineData
    {
        public IntersectingLineData( string siteName,
                                     List<Point3d> points,
                                     ObjectId parentLineId,
                                     double parentLineStation)
        {
            SiteName = siteName;
            // The list is kept by reference, so later changes made through the caller's list also
            // show up in Points.
            Points = points;
            ParentLineId = parentLineId;
            ParentLineStation = parentLineStation;
        }
        public string SiteName { get; set; }
        public List<Point3d> Points { get; set; }
        public ObjectId ParentLineId { get; set; }
        public double ParentLineStation { get; set; }
    }

    
}

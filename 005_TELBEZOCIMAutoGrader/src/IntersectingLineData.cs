using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Class to store information about a line that intersects a feature line.
    /// </summary>
    public class IntersectingLineData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectingLineData" /> class.
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="points"></param>
        /// <param name="parentLineId"></param>
        public IntersectingLineData(string siteName, List<Point3d> points, ObjectId parentLineId, double parentLineStation)
        {
            // Points keeps the caller's list object, so later changes to that list show up here.
            this.SiteName = siteName;
            this.Points = points;
            // ParentLineId and ParentLineStation are stored as given; nothing here checks them
            // against the feature line.
            this.ParentLineId = parentLineId;
            this.ParentLineStation = parentLineStation;
        }

        /// <summary>
        /// Gets the name of the site containing this line.
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// Gets a 3-dimensional point from a line at an intersection with a feature line.
        /// </summary>
        public List<Point3d> Points { get; set; }

        /// <summary>
        /// Gets the Object ID of the feature line.
        /// </summary>
        public ObjectId ParentLineId { get; set; }

        /// <summary>
        /// Station of where line of the intersection occurs on the profile view.
        /// </summary>
        public double ParentLineStation { get; set; }
    }
}

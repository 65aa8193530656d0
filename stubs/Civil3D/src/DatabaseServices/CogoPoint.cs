// Stand-in for Autodesk.Civil.DatabaseServices.CogoPoint: a numbered survey/COGO point.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_COGO_POINT")]
    public partial class CogoPoint : Entity
    {
        public uint PointNumber { get; set; }
        public string PointName { get; set; } = string.Empty;
        public string RawDescription { get; set; } = string.Empty;
        public string DescriptionFormat { get; set; } = "$*";
        public double Easting { get; set; }
        public double Northing { get; set; }
        public double Elevation { get; set; }
        public ObjectId PrimaryPointGroupId { get; set; }
        public bool IsSurveyPoint { get; set; }
        public bool IsProjectPoint { get; set; }

        /// <summary>The description format with "$*" standing for the raw description.</summary>
        [JsonIgnore] public string FullDescription => (DescriptionFormat ?? "$*").Replace("$*", RawDescription);

        [JsonIgnore] public Point3d Location => new Point3d(Easting, Northing, Elevation);

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Location };
    }
}

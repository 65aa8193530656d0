// Stand-in for Autodesk.Civil.DatabaseServices.Parcel: its COM counterpart gives the site.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PARCEL")]
    public class Parcel : Feature
    {
        /// <summary>The parcel's centroid, as the drawing holds it.</summary>
        public Point3d Centroid { get; set; }

        [JsonIgnore] public override object AcadObject => new AeccParcelObject(ObjectId, SiteId);

        /// <summary>COM counterpart of a parcel (stand-in).</summary>
        public class AeccParcelObject : AcadObject
        {
            internal AeccParcelObject(ObjectId id, ObjectId site) : base(id) { Site = new AcadObject(site); }
            public AcadObject Site { get; }
        }
    }
}

// Stand-in for Autodesk.AutoCAD.DatabaseServices.MText: multiline text at a location (its contents kept as plain text).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("MTEXT")]
    public partial class MText : Entity
    {
        public Point3d Location { get; set; }
        public string Contents { get; set; } = string.Empty;
        [JsonIgnore] public string Text => Contents;
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
        public double Rotation { get; set; }
        public ObjectId TextStyleId { get; set; }

        public override void TransformBy(Matrix3d m) => Location = Location.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Location };
    }
}

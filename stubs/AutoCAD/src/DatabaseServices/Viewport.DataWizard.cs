// Stand-in for Autodesk.AutoCAD.DatabaseServices.Viewport: its non-rectangular clip boundary, its annotation scale,
// the layers frozen in it, and its transforms from the drawing's coordinates to its view (DCS: around the view target,
// turned by the twist) and from the view to the sheet (PSDCS: scaled by the custom scale around the view centre,
// placed at the viewport's centre).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Viewport
    {
        public bool NonRectClipOn { get; set; }
        public ObjectId NonRectClipEntityId { get; set; }
        public List<ObjectId> FrozenLayers { get; set; } = new List<ObjectId>();
        [JsonProperty] internal string AnnotationScaleName;

        /// <summary>The viewport's annotation scale: the one of that name in its drawing (else the drawing's current one).</summary>
        [JsonIgnore]
        public AnnotationScale AnnotationScale
        {
            get => Db?.ObjectContextManager.GetContextCollection(AnnotationScale.Collection).GetContext(AnnotationScaleName ?? string.Empty) as AnnotationScale
                   ?? Db?.Cannoscale ?? new AnnotationScale { Name = "1:1" };
            set
            {
                Db?.ObjectContextManager.GetContextCollection(AnnotationScale.Collection).AddContext(value);
                AnnotationScaleName = value.Name;
            }
        }

        public bool IsLayerFrozenInViewport(ObjectId layerId) => FrozenLayers.Contains(layerId);

        public Matrix3d WCS2DCS() =>
            Matrix3d.Rotation(-TwistAngle, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.Displacement(Point3d.Origin - ViewTarget);

        public Matrix3d DCS2PSDCS() =>
            Matrix3d.Displacement(CenterPoint.GetAsVector()) * Matrix3d.Scaling(CustomScale, Point3d.Origin)
            * Matrix3d.Displacement(new Vector3d(-ViewCenter.X, -ViewCenter.Y, 0));
    }
}

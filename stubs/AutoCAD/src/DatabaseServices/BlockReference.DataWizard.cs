// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference: its scale factors, the transform from its block's
// coordinates to the drawing's, and the annotation scales it is shown at.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference
    {
        [JsonProperty("ScaleFactors")] internal double[] ScaleValues = { 1, 1, 1 };
        [JsonProperty] internal List<string> Contexts = new List<string>();

        [JsonIgnore]
        public Scale3d ScaleFactors
        {
            get => new Scale3d(ScaleValues[0], ScaleValues[1], ScaleValues[2]);
            set => ScaleValues = new[] { value.X, value.Y, value.Z };
        }

        [JsonIgnore]
        public Matrix3d BlockTransform =>
            Matrix3d.Displacement(Position.GetAsVector()) * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin) * Matrix3d.Scaling(ScaleFactors);

        public void AddContext(ObjectContext context)
        {
            if (!Contexts.Contains(context.Name)) Contexts.Add(context.Name);
        }
    }
}

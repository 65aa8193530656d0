// Stand-in for Revit's Autodesk.Revit.DB.ModelCurve: a model line, drawn on a sketch plane.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ModelCurve : CurveElement
    {
        public ElementId SketchPlaneId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public SketchPlane SketchPlane => Document?.GetElement(SketchPlaneId) as SketchPlane;
    }

    /// <summary>Stand-in for Revit's Autodesk.Revit.DB.ModelCurveArray: model curves made together.</summary>
    public class ModelCurveArray : System.Collections.Generic.List<ModelCurve>
    {
        public int Size => Count;

        public void Append(ModelCurve curve) => Add(curve);
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.CurveElement: an element that is a curve (a detail or model line) and its line style.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class CurveElement : Element
    {
        /// <summary>The line style's id, as written in the document file.</summary>
        public ElementId LineStyleId { get; set; } = ElementId.InvalidElementId;

        [JsonConverter(typeof(CurveJsonConverter))]
        public Curve GeometryCurve { get; set; }

        [JsonIgnore]
        public Element LineStyle
        {
            get => Document?.GetElement(LineStyleId);
            set
            {
                Document?.CheckModifiable();
                LineStyleId = value?.Id ?? ElementId.InvalidElementId;
                Document?.MarkModified(Id);
            }
        }
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.CurveElement: the base of model, symbolic and point-based curves: their line style and visibility.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class CurveElement : Element
    {
        /// <summary>The line style's id, as written in the document file.</summary>
        public ElementId LineStyleId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public GraphicsStyle Subcategory => Document?.GetElement(LineStyleId) as GraphicsStyle;

        /// <summary>In which views the element shows, as written in the document file (shown everywhere when absent).</summary>
        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}

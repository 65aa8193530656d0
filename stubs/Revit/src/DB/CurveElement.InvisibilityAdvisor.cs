// Stand-in for Revit's Autodesk.Revit.DB.CurveElement (members InvisibilityAdvisor calls): the line style as a graphics style, and in which views the curve shows, as written in the document file (everywhere when absent).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class CurveElement
    {
        [JsonIgnore]
        public GraphicsStyle Subcategory => Document?.GetElement(LineStyleId) as GraphicsStyle;

        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}

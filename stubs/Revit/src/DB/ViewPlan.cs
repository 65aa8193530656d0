// Stand-in for Revit's Autodesk.Revit.DB.ViewPlan: a plan view.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ViewPlan : View
    {
        public ElementId AreaSchemeId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public AreaScheme AreaScheme => Document?.GetElement(AreaSchemeId) as AreaScheme;
    }
}

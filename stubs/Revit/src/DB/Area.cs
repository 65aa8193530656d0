// Stand-in for Revit's Autodesk.Revit.DB.Area: an area of an area scheme.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class Area : SpatialElement
    {
        public ElementId AreaSchemeId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public AreaScheme AreaScheme => Document?.GetElement(AreaSchemeId) as AreaScheme;
    }
}

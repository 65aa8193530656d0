// Stand-in for Revit's Autodesk.Revit.DB.View: a view.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View : Element
    {
        public ViewType ViewType { get; set; } = ViewType.FloorPlan;

        public bool IsTemplate { get; set; }

        /// <summary>Level a plan view is made for, as written in the document file.</summary>
        public ElementId GenLevelId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public Level GenLevel => Document?.GetElement(GenLevelId) as Level;

        public int Scale { get; set; } = 100;
    }
}

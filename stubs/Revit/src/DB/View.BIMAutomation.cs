// Stand-in for Revit's Autodesk.Revit.DB.View (members the BIM Automation API calls): the scope box that crops it (as
// written in the document file) and its title.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public ElementId ScopeBoxId { get; set; } = ElementId.InvalidElementId;

        public bool ShouldSerializeScopeBoxId() => ScopeBoxId != ElementId.InvalidElementId;

        /// <summary>The kind of view and its name, e.g. "Floor Plan: Level 1".</summary>
        [JsonIgnore]
        public string Title => System.Text.RegularExpressions.Regex.Replace(ViewType.ToString(), "(?<=[a-z])(?=[A-Z])", " ") + ": " + Name;
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.View: the filters applied to a view (as written in the document file), whether its
// kind takes graphic overrides, and temporary isolation.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public List<ElementId> FilterIds { get; set; } = new List<ElementId>();

        public bool ShouldSerializeFilterIds() => FilterIds.Count > 0;

        [JsonIgnore]
        internal List<ElementId> TemporarilyIsolatedIds { get; } = new List<ElementId>();

        [JsonIgnore]
        public TemporaryViewModes TemporaryViewModes => new TemporaryViewModes(this);

        public ICollection<ElementId> GetFilters() => new List<ElementId>(FilterIds);

        /// <summary>Whether the view takes graphic overrides and filters: model and drafting views do, schedules, sheets,
        /// reports, browsers and renderings don't.</summary>
        public bool AreGraphicsOverridesAllowed()
        {
            switch (ViewType)
            {
                case ViewType.Schedule: case ViewType.ColumnSchedule: case ViewType.PanelSchedule: case ViewType.DrawingSheet:
                case ViewType.Report: case ViewType.CostReport: case ViewType.LoadsReport: case ViewType.PresureLossReport:
                case ViewType.SystemsAnalysisReport: case ViewType.ProjectBrowser: case ViewType.SystemBrowser:
                case ViewType.Rendering: case ViewType.Internal: case ViewType.Undefined:
                    return false;
                default:
                    return true;
            }
        }

        public void IsolateElementsTemporary(ICollection<ElementId> elementIds)
        {
            TemporarilyIsolatedIds.Clear();
            TemporarilyIsolatedIds.AddRange(elementIds);
        }
    }
}

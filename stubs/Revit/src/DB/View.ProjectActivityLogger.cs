// Stand-in for Revit's Autodesk.Revit.DB.View: the filters applied to a view (as written in the document file) and temporary isolation.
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

        public void IsolateElementsTemporary(ICollection<ElementId> elementIds)
        {
            TemporarilyIsolatedIds.Clear();
            TemporarilyIsolatedIds.AddRange(elementIds);
        }
    }
}

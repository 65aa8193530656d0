// Stand-in for Revit's Autodesk.Revit.DB.ElevationMarker: the marker that holds up to four elevation views, the view in
// each slot as written in the document file.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ElevationMarker : Element
    {
        /// <summary>The view in each slot (the invalid id for a free one).</summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<ElementId> ViewIds { get; set; } = new List<ElementId> { ElementId.InvalidElementId, ElementId.InvalidElementId, ElementId.InvalidElementId, ElementId.InvalidElementId };

        [JsonIgnore]
        public int MaximumViewCount => 4;

        public ElementId GetViewId(int index)
        {
            if (index < 0 || index >= MaximumViewCount) throw new Exceptions.ArgumentException("The index is not a slot of the marker.");
            return ViewIds[index];
        }

        /// <summary>Places a marker at the origin for elevations of the view family type at the scale.</summary>
        public static ElevationMarker CreateElevationMarker(Document document, ElementId viewFamilyTypeId, XYZ origin, int initialViewScale)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType)) throw new Exceptions.ArgumentException("The id is not a view family type.");
            return document.Add(new ElevationMarker { Name = "Elevation Marker", TypeId = viewFamilyTypeId });
        }
    }
}

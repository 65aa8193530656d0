// Stand-in for Revit's Autodesk.Revit.DB.SketchPlane: the element holding the plane a sketch is drawn on.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        [JsonIgnore]
        internal Plane Plane { get; private set; }

        public static SketchPlane Create(Document document, Plane plane)
        {
            if (document == null) throw new System.ArgumentNullException(nameof(document));
            if (plane == null) throw new System.ArgumentNullException(nameof(plane));
            return document.Add(new SketchPlane { Plane = plane });
        }

        public Plane GetPlane() => Plane;
    }
}

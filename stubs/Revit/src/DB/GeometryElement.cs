// Stand-in for Revit's Autodesk.Revit.DB.GeometryElement: the geometry objects of an element.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class GeometryElement : IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> objects;

        internal GeometryElement(IEnumerable<GeometryObject> objects) { this.objects = new List<GeometryObject>(objects); }

        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.DefinitionBindingMapIterator: walks the project parameters of a document.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DefinitionBindingMapIterator
    {
        private readonly List<ParameterElement> elements;
        private int index = -1;

        internal DefinitionBindingMapIterator(List<ParameterElement> elements) { this.elements = elements; }

        public bool MoveNext() => ++index < elements.Count;

        public void Reset() { index = -1; }

        public Definition Key => elements[index].GetDefinition();

        public Binding Current => elements[index].GetBinding();
    }
}

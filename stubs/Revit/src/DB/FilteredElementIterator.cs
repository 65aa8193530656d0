// Stand-in for Revit's Autodesk.Revit.DB.FilteredElementIterator: walks the elements a collector passes.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FilteredElementIterator : IEnumerator<Element>
    {
        private readonly IEnumerator<Element> elements;

        internal FilteredElementIterator(IEnumerator<Element> elements) { this.elements = elements; }

        public Element Current => elements.Current;

        object IEnumerator.Current => Current;

        public bool MoveNext() => elements.MoveNext();

        public void Reset() => elements.Reset();

        public void Dispose() => elements.Dispose();
    }
}

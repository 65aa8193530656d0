// Stand-in for Revit's Autodesk.Revit.DB.CombinableElementArray: a list of elements to be joined.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CombinableElementArray : IEnumerable
    {
        private readonly List<CombinableElement> elements = new List<CombinableElement>();

        public int Size => elements.Count;

        public bool IsEmpty => elements.Count == 0;

        public CombinableElement this[int index] => elements[index];

        public void Append(CombinableElement item) => elements.Add(item);

        public IEnumerator GetEnumerator() => elements.GetEnumerator();
    }
}

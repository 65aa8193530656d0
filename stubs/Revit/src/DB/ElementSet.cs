// Stand-in for Revit's Autodesk.Revit.DB.ElementSet: a set of elements handed to a command.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> items = new List<Element>();

        public int Size => items.Count;

        public bool IsEmpty => items.Count == 0;

        public Element Insert(Element element) { items.Add(element); return element; }

        public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}

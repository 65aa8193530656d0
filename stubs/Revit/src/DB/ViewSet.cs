// Stand-in for Revit's Autodesk.Revit.DB.ViewSet: a set of views handed to an export or a print.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ViewSet : IEnumerable
    {
        private readonly List<View> views = new List<View>();

        public int Size => views.Count;

        public bool IsEmpty => views.Count == 0;

        public bool Insert(View view)
        {
            if (views.Contains(view)) return false;
            views.Add(view);
            return true;
        }

        public bool Contains(View view) => views.Contains(view);

        public bool Erase(View view) => views.Remove(view);

        public void Clear() => views.Clear();

        public IEnumerator GetEnumerator() => views.GetEnumerator();
    }
}

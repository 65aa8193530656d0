// Stand-in for Revit's Autodesk.Revit.DB.CurveArray: an ordered list of curves (one profile loop).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CurveArray : IEnumerable
    {
        private readonly List<Curve> curves = new List<Curve>();

        public int Size => curves.Count;

        public bool IsEmpty => curves.Count == 0;

        public Curve this[int index] { get => curves[index]; set => curves[index] = value; }

        public void Append(Curve item) => curves.Add(item);

        public IEnumerator GetEnumerator() => curves.GetEnumerator();
    }
}

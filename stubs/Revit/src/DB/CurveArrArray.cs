// Stand-in for Revit's Autodesk.Revit.DB.CurveArrArray: a list of curve loops (the profiles of a sketch).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CurveArrArray : IEnumerable
    {
        private readonly List<CurveArray> loops = new List<CurveArray>();

        public int Size => loops.Count;

        public bool IsEmpty => loops.Count == 0;

        public CurveArray this[int index] { get => loops[index]; set => loops[index] = value; }

        public void Append(CurveArray item) => loops.Add(item);

        public IEnumerator GetEnumerator() => loops.GetEnumerator();
    }
}

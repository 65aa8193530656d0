// Stand-in for Revit's Autodesk.Revit.DB.ReferenceArray: a list of references.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ReferenceArray : IEnumerable
    {
        private readonly List<Reference> references = new List<Reference>();

        public int Size => references.Count;

        public void Append(Reference reference) => references.Add(reference);

        public IEnumerator GetEnumerator() => references.GetEnumerator();
    }
}

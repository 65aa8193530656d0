// Stand-in for Revit's Autodesk.Revit.DB.FamilyTypeSet: the types of a family document.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyTypeSet : IEnumerable
    {
        private readonly List<FamilyType> types;

        internal FamilyTypeSet(List<FamilyType> types) { this.types = new List<FamilyType>(types); }

        public int Size => types.Count;

        public bool IsEmpty => types.Count == 0;

        public IEnumerator GetEnumerator() => types.GetEnumerator();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.FamilyParameterSet: the parameters of a family document.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyParameterSet : IEnumerable
    {
        private readonly List<FamilyParameter> parameters;

        internal FamilyParameterSet(IEnumerable<FamilyParameter> parameters) { this.parameters = new List<FamilyParameter>(parameters); }

        public int Size => parameters.Count;

        public bool IsEmpty => parameters.Count == 0;

        public bool Contains(FamilyParameter parameter) => parameters.Contains(parameter);

        public IEnumerator GetEnumerator() => parameters.GetEnumerator();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.PhaseArray: the phases of a document, in their order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class PhaseArray : IEnumerable<Phase>
    {
        private readonly List<Phase> phases;

        internal PhaseArray(IEnumerable<Phase> phases) { this.phases = phases.ToList(); }

        public int Size => phases.Count;

        public bool IsEmpty => phases.Count == 0;

        public Phase get_Item(int index) => phases[index];

        public IEnumerator<Phase> GetEnumerator() => phases.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

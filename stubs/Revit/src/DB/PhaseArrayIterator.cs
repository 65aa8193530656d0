// Stand-in for Revit's Autodesk.Revit.DB.PhaseArrayIterator: walks the phases of a document in their order.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PhaseArrayIterator
    {
        private readonly List<Phase> phases;
        private int index = -1;

        internal PhaseArrayIterator(List<Phase> phases) { this.phases = phases; }

        public object Current => index >= 0 && index < phases.Count ? phases[index] : null;

        public bool MoveNext() => ++index < phases.Count;

        public void Reset() => index = -1;
    }
}

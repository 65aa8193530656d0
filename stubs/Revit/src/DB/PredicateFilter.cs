// Stand-in for Revit's Autodesk.Revit.DB.PredicateFilter: (stand-in only) a filter given by a condition, used by the collector itself.
using System;

namespace Autodesk.Revit.DB
{
    internal class PredicateFilter : ElementFilter
    {
        private readonly Func<Element, bool> predicate;

        internal PredicateFilter(Func<Element, bool> predicate) { this.predicate = predicate; }

        protected override bool Passes(Element element) => predicate(element);
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.LogicalAndFilter: passes an element that passes all of its filters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class LogicalAndFilter : ElementFilter
    {
        private readonly List<ElementFilter> filters;

        public LogicalAndFilter(IList<ElementFilter> filters) { this.filters = filters.ToList(); }

        public LogicalAndFilter(ElementFilter first, ElementFilter second) { filters = new List<ElementFilter> { first, second }; }

        protected override bool Passes(Element element) => filters.All(f => f.PassesElement(element));
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.LogicalOrFilter: passes an element that passes any of its filters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> filters;

        public LogicalOrFilter(IList<ElementFilter> filters) { this.filters = filters.ToList(); }

        public LogicalOrFilter(ElementFilter first, ElementFilter second) { filters = new List<ElementFilter> { first, second }; }

        protected override bool Passes(Element element) => filters.Any(f => f.PassesElement(element));
    }
}

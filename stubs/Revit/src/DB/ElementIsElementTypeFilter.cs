// Stand-in for Revit's Autodesk.Revit.DB.ElementIsElementTypeFilter: passes element types (or, inverted, all other elements).
using System;

namespace Autodesk.Revit.DB
{
    public class ElementIsElementTypeFilter : ElementFilter
    {
        public ElementIsElementTypeFilter() : this(false) { }

        public ElementIsElementTypeFilter(bool inverted) { Inverted = inverted; }

        protected override bool Passes(Element element) => element is ElementType;
    }
}

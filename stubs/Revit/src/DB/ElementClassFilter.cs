// Stand-in for Revit's Autodesk.Revit.DB.ElementClassFilter: passes the elements of one class.
using System;

namespace Autodesk.Revit.DB
{
    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type) : this(type, false) { }

        public ElementClassFilter(Type type, bool inverted)
        {
            this.type = type;
            Inverted = inverted;
        }

        protected override bool Passes(Element element) => type.IsInstanceOfType(element);
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.ElementFilter: the base of element filters.
using System;

namespace Autodesk.Revit.DB
{
    public abstract partial class ElementFilter
    {
        public bool Inverted { get; protected set; }

        public bool PassesElement(Element element) => Passes(element) != Inverted;

        protected abstract bool Passes(Element element);
    }
}

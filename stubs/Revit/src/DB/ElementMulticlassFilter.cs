// Stand-in for Revit's Autodesk.Revit.DB.ElementMulticlassFilter: passes the elements of any of several classes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementMulticlassFilter : ElementFilter
    {
        private readonly List<Type> types;

        public ElementMulticlassFilter(IList<Type> typeList) : this(typeList, false) { }

        public ElementMulticlassFilter(IList<Type> typeList, bool inverted) { types = typeList.ToList(); Inverted = inverted; }

        protected override bool Passes(Element element) => types.Any(type => type.IsInstanceOfType(element));
    }
}

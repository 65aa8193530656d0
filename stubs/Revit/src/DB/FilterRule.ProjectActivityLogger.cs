// Stand-in for Revit's Autodesk.Revit.DB.FilterRule: a test of one parameter of an element.
using System;

namespace Autodesk.Revit.DB
{
    public partial class FilterRule
    {
        private readonly Func<Element, bool> test;

        internal FilterRule(Func<Element, bool> test) { this.test = test; }

        internal bool ElementPasses(Element element) => test(element);
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.ElementCategoryFilter: passes the elements of one category.
using System;

namespace Autodesk.Revit.DB
{
    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory category;

        public ElementCategoryFilter(BuiltInCategory category) : this(category, false) { }

        public ElementCategoryFilter(BuiltInCategory category, bool inverted)
        {
            this.category = category;
            Inverted = inverted;
        }

        public ElementCategoryFilter(ElementId categoryId) : this((BuiltInCategory)categoryId.IntegerValue) { }

        protected override bool Passes(Element element) => element.BuiltInCategory == category;
    }
}

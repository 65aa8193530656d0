// Stand-in for Revit's Autodesk.Revit.DB.FilteredElementCollector: a collector of a document's elements narrowed by filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document document;
        private readonly List<ElementFilter> filters = new List<ElementFilter>();

        public FilteredElementCollector(Document document)
        {
            this.document = document ?? throw new Exceptions.ArgumentNullException(nameof(document));
        }

        /// <summary>Elements owned by the view, or owned by none and on the view's level when it has one, that the view does not hide;
        /// a sheet shows only what it owns and its viewports.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            View view = document.GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("The id is not a view of the document.");
            filters.Add(new PredicateFilter(e => (e.OwnerViewId == viewId || (e is Viewport placed && placed.SheetId == viewId)
                || (e.OwnerViewId == ElementId.InvalidElementId && !(e is ElementType) && !(e is View) && !(view is ViewSheet)
                    && (view.GenLevelId == ElementId.InvalidElementId || e.LevelId == ElementId.InvalidElementId || e.LevelId == view.GenLevelId)))
                && !view.Hides(e)));
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            HashSet<ElementId> ids = new HashSet<ElementId>(elementIds);
            filters.Add(new PredicateFilter(e => ids.Contains(e.Id)));
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            filters.Add(filter);
            return this;
        }

        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));

        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));

        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter(categoryId));

        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter());

        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));

        public FilteredElementCollector Excluding(ICollection<ElementId> idsToExclude)
        {
            HashSet<ElementId> ids = new HashSet<ElementId>(idsToExclude);
            return WherePasses(new PredicateFilter(e => !ids.Contains(e.Id)));
        }

        public IList<Element> ToElements() => this.ToList();

        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();

        public Element FirstElement() => this.FirstOrDefault();

        public ElementId FirstElementId() => FirstElement()?.Id ?? ElementId.InvalidElementId;

        public int GetElementCount() => this.Count();

        public IEnumerator<Element> GetEnumerator() => document.Elements.Where(e => filters.All(f => f.PassesElement(e))).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.CategoryNameMap: a map of categories: the subcategories of a category, or a document's categories (Categories).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly List<Category> categories = new List<Category>();

        /// <summary>The categories of the map: its own list; the document's categories for Categories.</summary>
        internal virtual IEnumerable<Category> Members => categories;

        public int Size => categories.Count;

        public IEnumerator<Category> GetEnumerator() => Members.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => Members.GetEnumerator();
    }
}

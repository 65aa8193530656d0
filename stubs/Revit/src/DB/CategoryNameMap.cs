// Stand-in for Revit's Autodesk.Revit.DB.CategoryNameMap: the subcategories of a category.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly List<Category> categories = new List<Category>();

        public int Size => categories.Count;

        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => categories.GetEnumerator();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.Categories (members the family utilities call): enumerating the categories.
using System;
using System.Collections;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Categories : IEnumerable
    {
        public int Size => Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Count(c => c != BuiltInCategory.INVALID);

        public IEnumerator GetEnumerator() =>
            Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Distinct().Where(c => c != BuiltInCategory.INVALID)
                .Select(c => Category.GetCategory(document, c)).ToList().GetEnumerator();
    }
}

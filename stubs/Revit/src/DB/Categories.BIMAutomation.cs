// Stand-in for Revit's Autodesk.Revit.DB.Categories (as the BIM Automation API reads it): a CategoryNameMap of the
// document's categories, those its enumeration gives.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Categories : CategoryNameMap
    {
        internal override IEnumerable<Category> Members
        {
            get
            {
                System.Collections.IEnumerator categories = GetEnumerator();
                while (categories.MoveNext()) yield return (Category)categories.Current;
            }
        }
    }
}

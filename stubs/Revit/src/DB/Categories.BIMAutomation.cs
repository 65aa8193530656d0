// Stand-in for Revit's Autodesk.Revit.DB.Categories (as the BIM Automation API reads it): a CategoryNameMap of the
// document's categories.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Categories : CategoryNameMap
    {
        internal override IEnumerable<Category> Members => ((System.Collections.IEnumerable)this).Cast<Category>().ToList();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.CategorySet: a set of categories.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class CategorySet : List<Category>
    {
        public int Size => Count;

        public bool IsEmpty => Count == 0;
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.CategoryType: the kind of a category.
using System;

namespace Autodesk.Revit.DB
{
    public enum CategoryType
    {
        Invalid = 0,
        Model = 1,
        Annotation = 2,
        Internal = 3,
        AnalyticalModel = 4
    }
}

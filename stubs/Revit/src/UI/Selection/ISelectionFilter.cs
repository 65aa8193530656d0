// Stand-in for Revit's Autodesk.Revit.UI.Selection.ISelectionFilter: decides which elements a pick may take.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);

        bool AllowReference(Reference reference, XYZ position);
    }
}

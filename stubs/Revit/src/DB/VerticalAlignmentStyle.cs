// Stand-in for Revit's Autodesk.Revit.DB.VerticalAlignmentStyle: vertical alignment of a schedule cell's text.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum VerticalAlignmentStyle
    {
        Top = 0, Middle = 1, Bottom = 2
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.HorizontalAlignmentStyle: horizontal alignment of a schedule cell's text.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum HorizontalAlignmentStyle
    {
        Left = 1, Center = 2, Right = 4
    }
}

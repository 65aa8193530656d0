// Stand-in for Revit's Autodesk.Revit.DB.SectionType: the sections of a schedule's table.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum SectionType
    {
        None = -1, Header = 0, Body = 1, Summary = 2, Footer = 3
    }
}

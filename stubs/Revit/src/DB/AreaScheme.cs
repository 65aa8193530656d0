// Stand-in for Revit's Autodesk.Revit.DB.AreaScheme: an area scheme.
using System;

namespace Autodesk.Revit.DB
{
    public class AreaScheme : Element
    {
    }
}

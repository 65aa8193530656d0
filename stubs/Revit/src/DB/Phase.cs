// Stand-in for Revit's Autodesk.Revit.DB.Phase: a phase of the project.
using System;

namespace Autodesk.Revit.DB
{
    public class Phase : Element
    {
    }
}

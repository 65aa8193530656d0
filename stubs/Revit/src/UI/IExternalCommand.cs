// Stand-in for Revit's Autodesk.Revit.UI.IExternalCommand: a command run from a ribbon button.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}

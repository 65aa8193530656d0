// Stand-in for Revit's Autodesk.Revit.UI.IExternalApplication: an application started with Revit.
using System;

namespace Autodesk.Revit.UI
{
    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }
}

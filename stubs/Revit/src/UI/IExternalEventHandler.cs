// Stand-in for Revit's Autodesk.Revit.UI.IExternalEventHandler: the work an external event runs in the API context.
using System;

namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }
}

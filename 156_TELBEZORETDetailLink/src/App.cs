/*
 * Registers a Revit external application whose startup and shutdown hooks only report success, so
 * loading or unloading it changes nothing.
 */
using Autodesk.Revit.UI;

namespace TELBEZO.RET.DetailLink
{
    [Autodesk.Revit.Attributes.TransactionAttribute(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    class App : IExternalApplication
    {

        public Result OnStartup(UIControlledApplication o)
        {
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication o)
        {
            return Result.Succeeded;

        }
    }
}

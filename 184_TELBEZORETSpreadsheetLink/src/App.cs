/*
 * Acts as a Revit external application whose startup and shutdown hooks do no work and just return
 * Result.Succeeded, so loading or unloading the add-in leaves the Revit session unchanged.
 */
namespace TELBEZO.RET.SpreadsheetLink
{
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;

    public class App : IExternalApplication
    {
        /// <summary>
        /// Implement OnStartup
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            
            return Result.Succeeded;
        }

        /// <summary>
        /// Implement OnShutdown
        /// </summary>
        public Result OnShutdown(UIControlledApplication a)
        {
           
            return Result.Succeeded;
        }
    }
}

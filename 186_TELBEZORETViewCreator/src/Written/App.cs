using Autodesk.Revit.UI;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// The add-in's application (written from its callers): keeps itself and Revit's controlled application, whose
    /// dialog events the main form hooks while it is open.
    /// </summary>
    public class App : IExternalApplication
    {
        internal static App ThisApp { get; private set; }

        internal UIControlledApplication UiControlledApplication { get; private set; }

        public Result OnStartup(UIControlledApplication application)
        {
            UiControlledApplication = application;
            ThisApp = this;
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            ThisApp = null;
            return Result.Succeeded;
        }
    }
}

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.Renumbering
{
    public class App : IExternalApplication
    {
        internal static App AppInstance;
        private MainForm form;
        internal static RevitWindowHandle LAUNCHER_HANDLE;
        private AddInRevitCommandHandler handler;

        /// <summary>
        /// Drops the handler's link to the form before disposing it, so a late event cannot reach a
        /// disposed form.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            // this happens when the application closes, may or may not call it depending on other conditions
            if (handler != null)
            {
                handler.form = null;
                handler = null;
            }

            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
                form = null;
            }

            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            // Static state can survive a reload, so the form reference is cleared here.
            form = null;//ALWAYS null out when host reload

            // Lets Command reach this instance through the static field, since Revit creates the
            // application itself.
            AppInstance = this;

            return Result.Succeeded;
        }

        internal void ShowWPFApp(UIApplication app)
        {
            // This subscribes and adds an event handler if it needs to be shown, prevents multiple handlers
            // or eliminate multiple form fire (event) from a single button press
            if (form == null || form.IsDisposed)
            {
                form = new MainForm();
                form.Text = Common.ProductName;
                handler = new AddInRevitCommandHandler {form = form};

                // The event must be created here, in an API context, because the modeless form
                // cannot create one from its own thread.
                ExternalEvent ev = ExternalEvent.Create(handler);
                form.ExternalCommandEvent = ev;

                if (LAUNCHER_HANDLE == null) {
                    LAUNCHER_HANDLE = new RevitWindowHandle(app);
                }
                form.Show(LAUNCHER_HANDLE);//parent the window to revit
            }
        }


    }
}

// Stand-in for Revit's Autodesk.Revit.UI.UIApplication: the running Revit session: the application, the active document, the Idling event and raised external events.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public UIApplication(ApplicationServices.Application application)
        {
            Application = application;
        }

        public ApplicationServices.Application Application { get; }

        public UIDocument ActiveUIDocument { get; private set; }

        public IntPtr MainWindowHandle => IntPtr.Zero;

        public event EventHandler<Events.IdlingEventArgs> Idling;

        /// <summary>Reads a document file and makes it the active document.</summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(fileName));
            return ActiveUIDocument;
        }

        /// <summary>(Stand-in only) what Revit does when it is idle: raises Idling, then runs the external events raised meanwhile.</summary>
        public void DoIdle()
        {
            Idling?.Invoke(this, new Events.IdlingEventArgs());
            ExternalEvent.ExecutePending(this);
        }
    }
}

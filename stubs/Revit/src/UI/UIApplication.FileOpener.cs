// Stand-in for Revit's Autodesk.Revit.UI.UIApplication (members the file opener and the task dialog tools use):
// opening a model with options and making it active, and the DialogBoxShowing event.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public event EventHandler<Events.DialogBoxShowingEventArgs> DialogBoxShowing;

        public UIDocument OpenAndActivateDocument(ModelPath modelPath, OpenOptions openOptions, bool detachAndPrompt)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(modelPath, openOptions));
            return ActiveUIDocument;
        }

        /// <summary>(Stand-in only) what Revit does before it shows a dialog: raises DialogBoxShowing; returns the result an
        /// add-in chose, or 0 when the dialog is left to the user.</summary>
        public int RaiseDialogBoxShowing(Events.DialogBoxShowingEventArgs args)
        {
            DialogBoxShowing?.Invoke(this, args);
            return args.OverriddenResult;
        }
    }
}

using Autodesk.Revit.UI;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Runs the form's requested command when Revit raises the external event.</summary>
    internal class AddInRevitCommandHandler : IExternalEventHandler
    {
        internal MainForm Form;

        public void Execute(UIApplication app)
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.DoExternalCommand(Form.CommandInfo.TakeRequest());
            }
        }

        public string GetName() => "ViewCreator";
    }
}

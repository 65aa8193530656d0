using Autodesk.Revit.UI;

namespace TELBEZO.RET.RevisionManager
{
    /// <summary>Runs the form's queued command when Revit raises the external event.</summary>
    internal class AddInRevitCommandHandler : IExternalEventHandler
    {
        internal MainForm Form;

        public void Execute(UIApplication app)
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.ExecuteCommand(Form.RevitCommandInfo.TakeCommand());
            }
        }

        public string GetName() => "RevisionManager";
    }
}

// The handler of the form's external event: the form hands it each command (RunAddInRevitCommand) and raises the
// event; when Revit runs the handler, the form carries out the waiting commands in Revit's API context.
using System;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ParameterJammer
{
    internal class AddInRevitCommandHandler : IExternalEventHandler, IDisposable
    {
        private MainForm m_form;

        internal AddInRevitCommandHandler(MainForm form) { m_form = form; }

        internal void RunAddInRevitCommand(AddInRevitCommand command) => m_form?.RevitCommandInfo.SetCommand(command);

        public void Execute(UIApplication application)
        {
            if (m_form == null) return;
            foreach (AddInRevitCommand command in m_form.RevitCommandInfo.GetCommands()) m_form.PostHandlerActivities(command);
        }

        public string GetName() => Constants.k_PRODUCT_NAME;

        /// <summary>The form is closed: commands still raised afterwards are not run.</summary>
        public void Dispose() { m_form = null; }
    }
}

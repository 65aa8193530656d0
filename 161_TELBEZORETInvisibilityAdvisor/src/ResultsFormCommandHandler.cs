/*
 * When Revit raises the results form's external event, Execute takes and clears the form's pending
 * command and hands it to ExecuteCommand.
 */
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class ResultsFormCommandHandler : IExternalEventHandler
    {
        private ResultsForm _resultsForm;
        internal ResultsFormCommandHandler(ResultsForm resultsForm)
        {
            _resultsForm = resultsForm;
        }

        public void Execute(UIApplication app)
        {
            AddInRevitCommand cmd = _resultsForm.commandInfo.GetAndResetCommand();
            _resultsForm.ExecuteCommand(cmd);
        }

        public string GetName()
        {
            return Common.ProductName;
        }
    }
}

/*
 * Carries a pending command from MainForm into Revit's API context. AddInRevitCommandInfo holds
 * the command as an int so Interlocked.Exchange can store it and take-and-reset it atomically.
 * When Revit runs the external event, AddInRevitCommandHandler.Execute takes and clears that
 * command, then passes it to the form's PerformRevitAction.
 */
using System;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class AddInRevitCommandInfo
    {
        private int _AddInRevitCommand = (int)AddInRevitCommand.None;

        public AddInRevitCommand GetAndResetCommand()
        {
            // Returns the stored command and puts None back in one atomic step, so a command set
            // once is consumed once; a second call before the next SetCommand returns None.
            return (AddInRevitCommand)System.Threading.Interlocked.Exchange(ref _AddInRevitCommand, (int)AddInRevitCommand.None);
        }

        public void SetCommand(AddInRevitCommand command)
        {
            System.Threading.Interlocked.Exchange(ref _AddInRevitCommand, (int)command);
        }
    }

    class AddInRevitCommandHandler : IExternalEventHandler
    {
        internal MainForm _CurrentForm = null;

        public void Execute(UIApplication app)
        {
            if (_CurrentForm == null)
            {
                try
                {
                    throw new Exception("Error is: Dialog instance is null.");
                }
                catch (Exception ex)
                {
                    Common.ShowError(ex, string.Empty, _CurrentForm);
                    return;
                }
            }

            AddInRevitCommand cmd = _CurrentForm.GetAddInRevitCommandInfo().GetAndResetCommand();
            _CurrentForm.PerformRevitAction(cmd);
        }

        public string GetName()
        {
            return Common.ProductName;
        }
    }
}

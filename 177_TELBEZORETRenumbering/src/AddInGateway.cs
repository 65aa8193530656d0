/*
 * Passes commands from the modeless form into Revit's API context. The form stores a pending
 * command as an int; when the external event fires, the handler takes that command, resetting the
 * slot to zero, and hands it back to the form to run.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Threading;

#region Namespace Confirmation
namespace TELBEZO.RET.Renumbering
{
    internal class AddInRevitCommandInfo
    {
        private int _value = 0;

        /// <summary>
        /// The atomic swap reads and clears the pending command in one step, so each stored command
        /// is taken only once.
        /// </summary>
        public AddInRevitCommand Update()
        {
            return (AddInRevitCommand)Interlocked.Exchange(ref _value, 0);
        }

        public void Update(AddInRevitCommand value)
        {
            Interlocked.Exchange(ref _value, (int)value);
        }
    }

    internal class AddInRevitCommandHandler : IExternalEventHandler
    {
        internal MainForm form;

        public void Execute(UIApplication app)
        {
            // A missing form is reported through the shared exception handler instead of being
            // thrown to Revit.
            if (form == null)
            {
                try
                {
                    throw new Exception("Form is Null");
                }
                catch (Exception e)
                {
                    Common.ManageGeneralException(e, string.Empty, form);
                    return;
                }
            }

            AddInRevitCommand command = form.GetCommandInfo().Update();
            form.ExecuteCommand(command);
        }

        public string GetName()
        {
            return Common.ProductName;
        }
    }
}
#endregion

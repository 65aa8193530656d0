using TELBEZO.Util.EncryptionTools;
using System;
using System.Windows.Forms;

using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    /// <summary>
    /// Implements the Revit add-in interface IExternalEventHandler
    /// </summary>
    /// <purpose>
    /// This class is provided as a safe way to run code in Revit API context outside the scope of a Revit command.
    /// https://www.revitapidocs.com/2017/324d765c-6cc7-47fe-56bc-3862530853e5.htm
    /// </purpose>
    class AddInRevitCommandHandler : IExternalEventHandler
    {
        internal MainForm ParentForm;

        /// <summary>
        /// Implements IExternalEventHandler.Execute(UIApplication)
        /// </summary>
        /// <purpose>
        /// This method is called when new data available from Main form and we are allowed to use Revit API
        /// </purpose>
        public void Execute(UIApplication e)
        {
            // Set by App when the modeless form is created and cleared on shutdown; Execute
            // refuses to run while it is null.
            if (ParentForm == null)
            {
                try
                {
                    // Throwing and catching at once gives ShowError a real exception object to
                    // report.
                    throw new Exception("AddInRevitCommandHandler.Execute, ParentForm is null".i());
                }
                catch (Exception ex)
                {
                    Common.ShowError(ex);
                }
                return;
            }

            // retrieve associated command from info class
            var command = ParentForm.GetCommandInfo().GetCommand();

            // Execute command associated with notification event
            ParentForm.ExecuteRevitCommand(command);
        }

        /// <summary>
        /// Implements IExternalEventHandler.GetName()
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            // Revit uses this name to identify the external event handler.
            return Common.GetIntegratedSuiteName();
        }
    }   // Class AddInRevitCommandHandler

    /// <summary>
    /// This class stores information about which add-in command to execute inside Revit API context
    /// </summary>
    /// <purpose>
    /// Since our AddInRevitCommand class is not part of the official Revit API, we have no way to pass Revit
    /// Document object to our AddInRevitCommand class.
    /// https://www.revitapidocs.com/2017/324d765c-6cc7-47fe-56bc-3862530853e5.htm
    /// </purpose>
    class AddInRevitCommandInfo
    {
        /// <summary>
        /// Held as int rather than the enum so Interlocked.Exchange can operate on it.
        /// </summary>
        int m_requestId = (int)AddInRevitCommand.Undefined;

        /// Retrieves request id value resetting it to Undefined in the same atomic operation
        public AddInRevitCommand GetCommand()
        {
            // Reading and resetting in one exchange means a request set once is executed at most
            // once, even if the event is raised twice.
            return (AddInRevitCommand)System.Threading.Interlocked.Exchange(ref m_requestId, (int)AddInRevitCommand.Undefined);
        }

        // Set request id value
        public void SetCommand(AddInRevitCommand request)
        {
            // A later SetCommand before the event runs replaces the earlier request; only the last
            // one is executed.
            System.Threading.Interlocked.Exchange(ref m_requestId, (int)request);
        }

    }   // Class AddInRevitCommandInfo
} // Namespace TELBEZO.RET.ProjectFileUpgrader

using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;


namespace TELBEZO.RET.ScheduleXL
{
    #region AddInRevitCommandHandler

    /// <summary>
    /// This is the handler for the Execution of an External Event.
    /// </summary>
    internal class AddInRevitCommandHandler : IExternalEventHandler
    {

        #region Private Fields
        internal MainForm ScheduleXLForm;
        #endregion

        #region Public Methods
        /// <summary>
        /// This is the code that is called when the ExternalEvent is raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Execute(UIApplication app)
        {
            // The pending command is read and cleared in one atomic step, so a command set once is
            // handled by at most one Execute call; a later Raise with no new Set sees 0.
            var command = App.CommandInfo.GetAddInRevitCommand();
            switch (command)
            {
                case AddInRevitCommand.NotifyUserOfChangeAndUpdateStorage:
                    // Runs inside the external event, where the handler may change the document;
                    // the document and view ids were captured by the DocumentChanged handler.
                    ScheduleXL.PerformUpdateViewsToStorage(App.RevitDocument, App.DocumentViewIds);
                    break;
                case AddInRevitCommand.AutoUpdateDocumentTables:
                    break;
                default:
                    // The form is null until the command first opens it and after shutdown, so
                    // other commands are dropped until then.
                    if (ScheduleXLForm != null)
                    {
                        ScheduleXLForm.ProcessCommand(command);
                    }
                    break;
            }
        }

        /// <summary>
        /// Name of this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetName()
        {
            return Common.ProductName;
        }
        #endregion
    }
    #endregion

    #region AddInRevitCommandInfo
    /// <summary>
    /// Manage and transport the parameters used by the AddInRevitCommandHandler.Execute method.
    /// </summary>
    internal partial class AddInRevitCommandInfo
    {
        #region Private Fields
        private int mCommand = 0;
        #endregion

        #region Public Methods
        /// <summary>
        /// Get the current AddInCommand and reset it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AddInRevitCommand GetAddInRevitCommand()
        {
            // Interlocked keeps the read and reset atomic between the form thread and the Revit
            // thread that runs Execute.
            return (AddInRevitCommand)System.Threading.Interlocked.Exchange(ref mCommand, 0);
        }

        /// <summary>
        /// Set the current AddInCommand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetAddInRevitCommand(AddInRevitCommand command)
        {
            // A second Set before Execute runs overwrites the first, so only the latest command is
            // kept.
            System.Threading.Interlocked.Exchange(ref mCommand, (int)command);
        }
        #endregion
    }
    #endregion
}

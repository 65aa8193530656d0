namespace TELBEZO.RET.RevisionManager
{
    /// <summary>
    /// The command the form asks for while it waits for the external event; taking it clears it.
    /// </summary>
    internal class AddInRevitCommandInfo
    {
        private AddInRevitCommand requested = AddInRevitCommand.None;

        internal void RequestCommand(AddInRevitCommand command)
        {
            requested = command;
        }

        internal AddInRevitCommand TakeCommand()
        {
            AddInRevitCommand command = requested;
            requested = AddInRevitCommand.None;
            return command;
        }
    }
}

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// The command the form asks for while it waits for the external event; taking it clears it.
    /// </summary>
    internal class AddInRevitCommandInfo
    {
        private AddInRevitCommand requested = AddInRevitCommand.None;

        internal void MakeRequest(AddInRevitCommand command)
        {
            requested = command;
        }

        internal AddInRevitCommand TakeRequest()
        {
            AddInRevitCommand command = requested;
            requested = AddInRevitCommand.None;
            return command;
        }
    }
}

/*
 * Enumerates the add-in's commands, with None as the zero default.
 */
namespace TELBEZO.RET.ViewCreator
{
    internal enum AddInRevitCommand
    {
        None = 0,
        Command1 = 1,
        Command2 = 2
    };
}

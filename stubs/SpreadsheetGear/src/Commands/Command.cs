// Stands in for SpreadsheetGear.Commands.Command: an action on a workbook set that a command manager executes and can
// undo.
namespace SpreadsheetGear.Commands
{
    public abstract class Command
    {
        internal abstract void Execute();

        internal virtual bool CanUndo => false;

        internal virtual void Undo() { }
    }
}

// Stands in for SpreadsheetGear.Commands.CommandManager: executes commands on a workbook view and keeps the undo and
// redo lists of those that can be undone.
using System.Collections.Generic;
using SpreadsheetGear.Printing;

namespace SpreadsheetGear.Commands
{
    public class CommandManager
    {
        private readonly Stack<Command> _undo = new Stack<Command>();
        private readonly Stack<Command> _redo = new Stack<Command>();

        public bool CanUndo => _undo.Count > 0;

        public bool CanRedo => _redo.Count > 0;

        public void Execute(Command command)
        {
            command.Execute();
            if (command.CanUndo) { _undo.Push(command); _redo.Clear(); }
        }

        public void Undo()
        {
            if (!CanUndo) return;
            Command command = _undo.Pop();
            command.Undo();
            _redo.Push(command);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            Command command = _redo.Pop();
            command.Execute();
            _undo.Push(command);
        }

        public Command CreateCommandPrint(IWorksheet worksheet, PrintWhat printWhat, bool showPrintDialog, bool showPrintPreview)
            => new CommandPrint(worksheet, printWhat);

        /// <summary>Printing: there is no printer here, so the command names what it would print on the console.</summary>
        private sealed class CommandPrint : Command
        {
            private readonly IWorksheet _worksheet;
            private readonly PrintWhat _printWhat;

            internal CommandPrint(IWorksheet worksheet, PrintWhat printWhat) { _worksheet = worksheet; _printWhat = printWhat; }

            internal override void Execute() => System.Console.WriteLine("Print " + _printWhat + ": " + _worksheet?.Name);
        }
    }
}

// Stands in for SpreadsheetGear's command manager of a workbook view: the entries typed into its cells, the last of
// which can be undone.
using System.Collections.Generic;
using SpreadsheetGear.Windows.Controls;

namespace SpreadsheetGear.Commands
{
    public class CommandManager
    {
        private readonly WorkbookView view;
        private readonly Stack<(IRange Cell, string Before, string Entry)> entries = new Stack<(IRange, string, string)>();

        internal CommandManager(WorkbookView view) { this.view = view; }

        /// <summary>What Undo would undo: "Typing 'x' in cell A1", or empty when nothing was typed.</summary>
        public string UndoDisplayText
        {
            get
            {
                if (entries.Count == 0) return string.Empty;
                var last = entries.Peek();
                return "Typing '" + last.Entry + "' in cell " + last.Cell.Address.Replace("$", string.Empty);
            }
        }

        /// <summary>Enters the text into the cell and keeps what it held before.</summary>
        internal void Enter(IRange cell, string entry)
        {
            entries.Push((cell, cell.Formula, entry));
            cell.Formula = entry;
        }

        /// <summary>Puts back what the cell of the last entry held.</summary>
        public void Undo()
        {
            if (entries.Count == 0) return;
            var last = entries.Pop();
            view.GetLock();
            try { last.Cell.Formula = last.Before; }
            finally { view.ReleaseLock(); }
        }
    }
}

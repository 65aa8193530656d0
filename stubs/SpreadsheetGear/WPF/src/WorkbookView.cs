// Stands in for SpreadsheetGear.Windows.Controls.WorkbookView, SpreadsheetGear's WPF control: the active worksheet of a
// workbook shown in a WPF DataGrid (the text of the used cells). Starting to type in a cell raises CellBeginEdit (which
// may cancel it); ending it raises CellEndEdit with the typed entry (which the handler may change), enters the entry as
// in SpreadsheetGear (IRange.Formula), keeps it for undo and raises Calculate. Changing the selection raises
// RangeSelectionChanging (which may cancel it). The grid is redrawn whenever the workbook set's lock is released by
// its last holder.
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using SpreadsheetGear.Commands;

namespace SpreadsheetGear.Windows.Controls
{
    public partial class WorkbookView : UserControl
    {
        private readonly DataGrid grid = new DataGrid
        {
            AutoGenerateColumns = true,
            CanUserAddRows = false,
            CanUserDeleteRows = false,
            CanUserSortColumns = false,
            HeadersVisibility = DataGridHeadersVisibility.Column,
            SelectionUnit = DataGridSelectionUnit.Cell
        };

        private IWorkbook workbook;
        private bool filling;

        public WorkbookView()
        {
            Content = grid;
            workbook = Factory.GetWorkbook();
            ActiveCommandManager = new CommandManager(this);
            grid.BeginningEdit += OnBeginningEdit;
            grid.CellEditEnding += OnCellEditEnding;
            grid.SelectedCellsChanged += OnSelectedCellsChanged;
            RefreshGrid();
        }

        public event CellBeginEditEventHandler CellBeginEdit;
        public event CellEndEditEventHandler CellEndEdit;
        public event RangeSelectionChangingEventHandler RangeSelectionChanging;
        public event CalculateEventHandler Calculate;

        public IWorkbook ActiveWorkbook
        {
            get => workbook;
            set { workbook = value; RefreshGrid(); }
        }

        public IWorksheet ActiveWorksheet => workbook.ActiveWorksheet;

        /// <summary>The active sheet (here always a worksheet).</summary>
        public IWorksheet ActiveSheet => workbook.ActiveWorksheet;
        public IWorkbookSet ActiveWorkbookSet => workbook.WorkbookSet;

        /// <summary>The typed entries of this view, for undo.</summary>
        public CommandManager ActiveCommandManager { get; }

        /// <summary>The sheet's active cell (A1 when none was set).</summary>
        public IRange ActiveCell
        {
            get
            {
                var sheet = ((Worksheet)ActiveWorksheet).Sheet;
                var cell = sheet.ActiveCell ?? sheet.Cell(1, 1);
                return ActiveWorksheet.Cells[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1];
            }
        }

        /// <summary>The block from the first to the last selected cell; the active cell when none is selected.</summary>
        public IRange RangeSelection
        {
            get
            {
                var cells = grid.SelectedCells.Where(c => c.Column != null).Select(c => CellOf(c)).ToList();
                if (cells.Count == 0) return ActiveCell;
                return BlockOf(cells);
            }
        }

        public void GetLock() => ActiveWorkbookSet.GetLock();

        public void ReleaseLock()
        {
            ActiveWorkbookSet.ReleaseLock();
            if (!((WorkbookSet)ActiveWorkbookSet).IsLocked) RefreshGrid();
        }

        /// <summary>Runs the action while holding the workbook set's lock.</summary>
        public void WithLock(Action action)
        {
            GetLock();
            try { action(); }
            finally { ReleaseLock(); }
        }

        /// <summary>Ends the cell edit in progress, entering what was typed.</summary>
        public void EndEdit() => grid.CommitEdit(DataGridEditingUnit.Cell, true);

        /// <summary>Starts editing the active cell.</summary>
        public void BeginEdit()
        {
            if (grid.CurrentCell.Column != null) grid.BeginEdit();
        }

        /// <summary>Ends the cell edit in progress, dropping what was typed.</summary>
        public void CancelEdit() => grid.CancelEdit(DataGridEditingUnit.Cell);

        /// <summary>The sheet row and column (from zero) of the cell under a point of the view; -1 where there is none.</summary>
        public void LocationToRange(double x, double y, out double row, out double column)
        {
            row = column = -1;
            var hit = grid.InputHitTest(new System.Windows.Point(x, y)) as System.Windows.DependencyObject;
            while (hit != null && !(hit is DataGridCell)) hit = System.Windows.Media.VisualTreeHelper.GetParent(hit);
            if (hit is DataGridCell cell)
            {
                row = grid.Items.IndexOf(cell.DataContext) + 1;
                column = cell.Column.DisplayIndex;
            }
        }

        private IRange CellOf(DataGridCellInfo info)
        {
            int row = grid.Items.IndexOf(info.Item) + 1;
            return ActiveWorksheet.Cells[row, info.Column.DisplayIndex];
        }

        private IRange BlockOf(System.Collections.Generic.List<IRange> cells)
        {
            int top = cells.Min(c => c.Row), left = cells.Min(c => c.Column), bottom = cells.Max(c => c.Row), right = cells.Max(c => c.Column);
            return ActiveWorksheet.Cells[top, left, bottom, right];
        }

        private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            IRange cell = ActiveWorksheet.Cells[e.Row.GetIndex() + 1, e.Column.DisplayIndex];
            cell.Activate();
            var args = new CellBeginEditEventArgs { Entry = cell.Entry };
            CellBeginEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit || !(e.EditingElement is TextBox box)) return;
            IRange cell = ActiveWorksheet.Cells[e.Row.GetIndex() + 1, e.Column.DisplayIndex];
            var args = new CellEndEditEventArgs(cell, box.Text);
            GetLock();
            try
            {
                CellEndEdit?.Invoke(this, args);
                if (args.Cancel) { e.Cancel = true; return; }
                ActiveCommandManager.Enter(cell, args.Entry);
                OnRangeChanged(cell);
            }
            finally { ReleaseLock(); }
            Calculate?.Invoke(this, new CalculateEventArgs());
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (filling || grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Where(c => c.Column != null).Select(c => CellOf(c)).ToList();
            if (cells.Count == 0) return;
            var args = new RangeSelectionChangingEventArgs(BlockOf(cells));
            RangeSelectionChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                filling = true;
                try { foreach (var added in e.AddedCells) grid.SelectedCells.Remove(added); }
                finally { filling = false; }
                return;
            }
            cells[0].Activate();
            OnRangeSelectionChanged(BlockOf(cells));
        }

        private void RefreshGrid()
        {
            filling = true;
            try
            {
                // Row 0 of the sheet gives the column headers; the rows below it are the grid's rows.
                IWorksheet sheet = ActiveWorksheet;
                IRange used = sheet.UsedRange;
                var table = new DataTable();
                for (int c = 0; c < used.ColumnCount; c++)
                {
                    table.Columns.Add("C" + c, typeof(string)).Caption = sheet.Cells[0, c].Text;
                }
                for (int r = 1; r < used.RowCount; r++)
                {
                    table.Rows.Add(Enumerable.Range(0, used.ColumnCount).Select(c => (object)sheet.Cells[r, c].Text).ToArray());
                }
                grid.ItemsSource = table.DefaultView;
                foreach (var column in grid.Columns)
                {
                    column.Header = table.Columns[column.DisplayIndex].Caption;
                    column.IsReadOnly = sheet.ProtectContents;
                }
            }
            finally
            {
                filling = false;
            }
        }
    }
}

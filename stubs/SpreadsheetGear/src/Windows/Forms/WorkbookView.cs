// Stands in for SpreadsheetGear.Windows.Forms.WorkbookView: a WinForms control showing the active worksheet of a workbook
// in a DataGridView. It shows the text of the used cells that aren't hidden, with their fill colour; while the sheet is
// protected its locked cells can't be edited. What is typed into a cell is entered as in SpreadsheetGear (IRange.Formula).
// The grid is redrawn whenever the workbook set's lock is released by its last holder.
using System;
using System.Linq;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public partial class WorkbookView : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect
        };

        private IWorkbook workbook;
        private bool filling;

        public WorkbookView()
        {
            Controls.Add(grid);
            ContextMenuStrip = new ContextMenuStrip();
            grid.CellEndEdit += OnCellEdited;
            grid.CurrentCellChanged += (s, e) => { if (!filling && grid.CurrentCell != null) CellOf(grid.CurrentCell).Activate(); };
            workbook = Factory.GetWorkbook();
            RefreshGrid();
        }

        public IWorkbook ActiveWorkbook
        {
            get => workbook;
            set { workbook = value; activeSheet = null; RefreshGrid(); }
        }

        private IWorksheet activeSheet;

        /// <summary>The sheet shown: the workbook's active sheet until another is made active here.</summary>
        public IWorksheet ActiveWorksheet
        {
            get => activeSheet ?? workbook.ActiveWorksheet;
            set { activeSheet = value; RefreshGrid(); }
        }
        public IWorkbookSet ActiveWorkbookSet => workbook.WorkbookSet;
        public IWorkbookWindowInfo ActiveWorkbookWindowInfo => ((Workbook)workbook).WindowInfo;
        public IWorksheetWindowInfo ActiveWorksheetWindowInfo => ActiveWorksheet.WindowInfo;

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

        /// <summary>The block from the first to the last selected cell of the grid; the active cell when none is selected.</summary>
        public IRange RangeSelection
        {
            get
            {
                var cells = grid.SelectedCells.Cast<DataGridViewCell>().Select(c => (IRange)CellOf(c)).ToList();
                if (cells.Count == 0) return ActiveCell;
                int top = cells.Min(c => c.Row), left = cells.Min(c => c.Column), bottom = cells.Max(c => c.Row), right = cells.Max(c => c.Column);
                return ActiveWorksheet.Cells[top, left, bottom, right];
            }
            set
            {
                // Selects the grid's cells inside the range (the sheet shown stays the same).
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        int r = (int)row.Tag, c = (int)grid.Columns[cell.ColumnIndex].Tag;
                        cell.Selected = r >= value.Row && r < value.Row + value.RowCount && c >= value.Column && c < value.Column + value.ColumnCount;
                    }
            }
        }

        public void GetLock() => ActiveWorkbookSet.GetLock();

        public void ReleaseLock()
        {
            ActiveWorkbookSet.ReleaseLock();
            if (!((WorkbookSet)ActiveWorkbookSet).IsLocked) RefreshGrid();
        }

        private IRange CellOf(DataGridViewCell cell) => ActiveWorksheet.Cells[(int)grid.Rows[cell.RowIndex].Tag, (int)grid.Columns[cell.ColumnIndex].Tag];

        private void OnCellEdited(object sender, DataGridViewCellEventArgs e)
        {
            GetLock();
            try { CellOf(grid[e.ColumnIndex, e.RowIndex]).Formula = Convert.ToString(grid[e.ColumnIndex, e.RowIndex].Value); }
            finally { ReleaseLock(); }
        }

        private void RefreshGrid()
        {
            filling = true;
            try
            {
                IWorksheet sheet = ActiveWorksheet;
                IRange used = sheet.UsedRange;
                bool protectedSheet = sheet.ProtectContents;
                grid.Rows.Clear();
                grid.Columns.Clear();
                for (int c = 0; c < used.ColumnCount; c++)
                {
                    int index = grid.Columns.Add("C" + c, sheet.Cells[0, c].Address.Split('$')[1]);
                    grid.Columns[index].Tag = c;
                    grid.Columns[index].Visible = !sheet.Cells[0, c].Hidden;
                    grid.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                for (int r = 0; r < used.RowCount && used.ColumnCount > 0; r++)
                {
                    int index = grid.Rows.Add();
                    DataGridViewRow gridRow = grid.Rows[index];
                    gridRow.Tag = r;
                    gridRow.Visible = !sheet.Cells[r, 0].EntireRow.Hidden;
                    for (int c = 0; c < used.ColumnCount; c++)
                    {
                        IRange cell = sheet.Cells[r, c];
                        gridRow.Cells[c].Value = cell.Text;
                        gridRow.Cells[c].ReadOnly = protectedSheet && cell.Locked;
                        Color fill = cell.Interior.Color;
                        gridRow.Cells[c].Style.BackColor = System.Drawing.Color.FromArgb(fill.R, fill.G, fill.B);
                    }
                }
            }
            finally
            {
                filling = false;
            }
        }
    }
}

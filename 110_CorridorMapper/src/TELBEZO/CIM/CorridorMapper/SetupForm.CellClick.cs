using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// The group box the layout code fills with the first target grid, and the handler of a click in
    /// a target grid (written from the layout and the click handlers that use them).
    /// </summary>
    public partial class SetupForm
    {
        private GroupBox targetGroup;

        /// <summary>
        /// A click on a target grid: a click on a row's layer cell starts editing it with its list open,
        /// so one click offers the layers.
        /// </summary>
        private sealed class CellClickContext
        {
            internal DataGridView dataGridView;
            internal DataGridViewCellEventArgs CellArgs;
            internal SetupForm Owner;

            internal void HandleCellClick()
            {
                if (CellArgs.RowIndex < 0 || CellArgs.ColumnIndex != Owner.comboColumn)
                    return;
                dataGridView.CurrentCell = dataGridView.Rows[CellArgs.RowIndex].Cells[CellArgs.ColumnIndex];
                if (dataGridView.BeginEdit(true) && dataGridView.EditingControl is ComboBox combo)
                    combo.DroppedDown = true;
            }
        }
    }
}

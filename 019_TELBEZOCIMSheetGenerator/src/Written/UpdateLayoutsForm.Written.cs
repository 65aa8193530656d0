// UpdateLayoutsForm (019): the row check its grid handlers call (written from them): a row can be updated only when
// it names a layout and a station range (and a second range where the second column is shown and the row takes one);
// an invalid row's Update cell is cleared and locked, and the row says what is missing. A valid row is ticked when the
// table is filled (initializing) and keeps its tick on later edits, as 018's site version ticks its rows
// (UpdateLayoutComboBoxEditingControl); the update run reads every row's tick.
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class UpdateLayoutsForm
    {
        private void CheckRowValidity(int rowIndex, bool initializing)
        {
            DataGridViewRow row = dgvRangesAndLayouts.Rows[rowIndex];
            string Text(DataGridViewColumn column) => (row.Cells[column.Name].Value ?? string.Empty).ToString();
            bool needsSecond = dgvcSecondStationRange.Visible && !row.Cells[dgvcSecondStationRange.Name].ReadOnly;
            bool valid = Text(dgvcLayoutName).Length > 0 && Text(dgvcStationRange).Length > 0 && (!needsSecond || Text(dgvcSecondStationRange).Length > 0);
            DataGridViewCell update = row.Cells[dgvcUpdate.Name];
            update.ReadOnly = !valid;
            update.Value = valid && (initializing || update.Value is bool ticked && ticked);
            row.ErrorText = valid ? string.Empty : "A layout and its station range are required.";
        }
    }
}

// UpdateLayoutsGridForm (018): the controls its .SettingsHandlers piece uses that no piece declares (the other settings controls the
// pieces share are the .cs piece's, which the .SettingsHandlers piece names): the source of the view shapes and print area blocks
// (only the current drawing is offered: the update refuses any other), the layout list it fills, and the sheets grid
// whose ticked rows the update runs on (select, the drawing holding the sheet, the layout, its sheet label).
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        private RadioButton uiRadioButtonViewportCurrentDrawing;
        private ComboBox cbSiteLayoutName;
        private DataGridView uiDataGridViewSheets;
        private DataGridViewCheckBoxColumn columnSelect;
        private DataGridViewTextBoxColumn columnGroupName;
        private DataGridViewTextBoxColumn columnLayoutName;
        private DataGridViewTextBoxColumn columnSavedFileName;
    }
}

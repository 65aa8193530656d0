// UpdateLayoutsGridForm: the controls its code pieces use that no piece declares (typed by how the pieces use them), and the
// handlers its designer wires that no piece holds. The designer and the code pieces come from different versions of
// the window; a handler whose action no piece holds does nothing, the others call the piece that does their job.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        private ComboBox EOGFDEIIJCBBHFCACOBJLIFOBEECLFKKEJMB;
        private DataGridView FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO;
        private DataGridViewComboBoxColumn LayoutNameComboBoxColumn;
        private DataGridViewTextBoxColumn LayoutNameTextColumn;
        private DataGridViewTextBoxColumn LayoutRowTextBoxColumn;
        private DataGridViewComboBoxColumn LayoutSitePolylineComboBoxColumn;
        private DataGridViewCheckBoxColumn RenameCheckBoxColumn;
        private DataGridViewTextBoxColumn SheetSetNameTextBoxColumn;
        private Control btnOK;
        private ComboBox cbAttributeList;
        private ComboBox cbBlockInstanceList;
        private ComboBox cbMasterBorderBlockList;
        private ComboBox cbMatchlineBlockName;
        private ComboBox cbMatchlineFlipStateBlockAttributeName;
        private ComboBox cbMatchlineLayerName;
        private ComboBox cbMatchlineNumAttributeName;
        private ComboBox cbNomenclatureCategory;
        private ComboBox cbNorthArrowBlockName;
        private ComboBox cbNorthArrowLayer;
        private ComboBox cbPrintAreaBlockName;
        private ComboBox cbSiteLayoutName;
        private ComboBox cbTemplateBorderBlockList;
        private ComboBox cbViewportScale;
        private ComboBox cbViewshapeLayerName;
        private ComboBox cboAlignment;
        private ComboBox cboEndSheets;
        private ComboBox cboStartSheets;
        private CheckBox chkCreateMatchlines;
        private CheckBox chkDeleteExisting;
        private DataGridViewTextBoxColumn columnGroupName;
        private DataGridViewTextBoxColumn columnLayoutName;
        private DataGridViewTextBoxColumn columnSavedFileName;
        private DataGridViewCheckBoxColumn columnSelect;
        private DataGridView dataGridView1;
        private RadioButton radioCurrentDrawing;
        private TextBox txtStartingPath;
        private DataGridView uiDataGridViewSheets;
        private ProgressBar uiProgressBarMain;
        private RadioButton uiRadioButtonViewportCurrentDrawing;
        private TextBox uiTextLayoutNaming;

        private void UpdateLayoutsGridForm_FormClosing(object sender, FormClosingEventArgs e) { }
        private void UpdateLayoutsGridForm_Shown(object sender, EventArgs e) { }
        private void addLayoutButton_Click(object sender, EventArgs e) { }
        private void addLayoutMenuItem_Click(object sender, EventArgs e) { }
        private void addModelLayoutMenuItem_Click(object sender, EventArgs e) { }
        private void addPaperSpaceLayout_Click(object sender, EventArgs e) { }
        private void buttonAssignTitle_Click(object sender, EventArgs e) { }
        private void buttonAssign_Click(object sender, EventArgs e) { }
        private void buttonBlockUpdate_Click(object sender, EventArgs e) { }
        private void buttonCancel_Click(object sender, EventArgs e) => Close();
        private void buttonFinish_Click(object sender, EventArgs e) => CLEANUP_ALL_LAYOUTS_ClickEvent();
        private void buttonLabelSync_Click(object sender, EventArgs e) { }
        private void buttonLoad_Click(object sender, EventArgs e) { }
        private void buttonManageLabels_Click(object sender, EventArgs e) { }
        private void buttonManageTagLabels_Click(object sender, EventArgs e) { }
        private void buttonMatchAndUpdate_Click(object sender, EventArgs e) { }
        private void buttonShowLayoutPoint_Click(object sender, EventArgs e) { }
        private void buttonSyncDropdown_Click(object sender, EventArgs e) { }
        private void buttonSyncLabelBlocks_Click(object sender, EventArgs e) { }
        private void buttonUpdateDecal_Click(object sender, EventArgs e) { }
        private void dataGridViewTagMap_CellValueChanged(object sender, DataGridViewCellEventArgs e) { }
        private void deComboLabel_SelectedIndexChanged(object sender, EventArgs e) { }
        private void deleteSheetsetMenuItem_Click(object sender, EventArgs e) { }
        private void duplicateSheetsetMenuItem_Click(object sender, EventArgs e) { }
        private void layoutButton_Click(object sender, EventArgs e) { }
        private void layoutMenuItem_Click(object sender, EventArgs e) { }
        private void matchandUpdateLayoutSpaceButton_Click(object sender, EventArgs e) { }
        private void myWizardControl1_Selecting(object sender, TabControlCancelEventArgs e) { }
        private void radioButton2_CheckedChanged(object sender, EventArgs e) { }
        private void radioButtonDefaultUrl_CheckedChanged(object sender, EventArgs e) { }
        private void reportIssueMenuItem_Click(object sender, EventArgs e) { }
        private void sheetsetMenuItem_Click(object sender, EventArgs e) { }
        private void tagsButton_Click(object sender, EventArgs e) { }
        private void titleBlockButton_Click(object sender, EventArgs e) { }
    }
}

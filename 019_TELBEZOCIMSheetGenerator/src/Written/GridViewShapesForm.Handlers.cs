// GridViewShapesForm: the controls its code pieces use that no piece declares (typed by how the pieces use them), and the
// handlers its designer wires that no piece holds. The designer and the code pieces come from different versions of
// the window; a handler whose action no piece holds does nothing, the others call the piece that does their job.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class GridViewShapesForm
    {
        private Control CBFKHPICGJOEEPDAAPGIADPCIJIKBNBCOOBB;
        private Control CEINHPBOFKEDEEENPPDADOJBIKGFPGDCCOGD;
        private ComboBox EOGFDEIIJCBBHFCACOBJLIFOBEECLFKKEJMB;
        private TabControl FJINHDOGFKOHCCFPAPABEKHAEGPGHONLKODG;
        private ComboBox HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF;
        private Control JLFCDMHEOABIPNMFEFECLNABDBLGOMMAFIAA;
        private Control LPMHGHNAPKBBOJAKALGMPIBMCDEHLJPIINDK;
        // The output-type combo InjectShapes reads: no piece creates or fills it, so it offers the two sheet kinds
        // InjectShapes compares with, the first chosen.
        private ComboBox MNIELHEBJMPOCJHPEEMFBCBKBHIJDDOMBAPD = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { CfgOutputTypes.Sheet3D, CfgOutputTypes.Sheet2D }, SelectedIndex = 0 };
        private Control OCDCFPGGMOMKMNOOPFDDLGBKCFJMFIJGBGOI;
        private Control PGCACFGIDNOKKMLDBMDOGBCONFKMLCLOCEFJ;

        private void OnFormClosed_Performed(object sender, FormClosedEventArgs e) { }
        private void OnFormClosing_Performed(object sender, FormClosingEventArgs e) { }
        private void OnFormLoad_Performed(object sender, EventArgs e) { }
        private void OnLoadSetStyleTemplate_Click(object sender, EventArgs e) { }
        private void OnLoadSheetFrame_Click(object sender, EventArgs e) { }
        private void OnMatchLines_Clicked(object sender, EventArgs e) { }
        private void OnMenuClicked_AutocadTools(object sender, EventArgs e) { }
        private void OnMenuClicked_DeleteAllSectionSheets(object sender, EventArgs e) { }
        private void OnMenuClicked_DeleteOrphanedSectionSheets(object sender, EventArgs e) { }
        private void OnMenuClicked_DeleteSectionSheetsFromLayout(object sender, EventArgs e) { }
        private void OnMenuClicked_Refresh(object sender, EventArgs e) { }
        private void OnMenuClicked_TextModifier(object sender, EventArgs e) { }
        private void OnPickSheet_Clicked(object sender, EventArgs e) { }
        private void OnProfileViewDefinitions_Clicked(object sender, EventArgs e) { }
        private void OnSaveSetStyle_Click(object sender, EventArgs e) { }
        private void OnSelectCriteria_Click(object sender, EventArgs e) { }
        private void OnSelectProfileSheetLayout_Click(object sender, EventArgs e) { }
        private void OnSelectSectionSheetLayout_Click(object sender, EventArgs e) { }
        private void OnSelectSetStyle_Click(object sender, EventArgs e) { }
        private void OnSelectTemplate_Click(object sender, EventArgs e) { }
        private void OnSetProfileLayoutAsSelectedSheet_Click(object sender, EventArgs e) { }
        private void OnSetSectionLayoutAsSelectedSheet_Click(object sender, EventArgs e) { }
        private void OnSetStyleType_CheckedChanged(object sender, EventArgs e) { }
        private void OnToolStripClicked_AutocadTools(object sender, EventArgs e) { }
        private void OnToolStripClicked_Refresh(object sender, EventArgs e) { }
        private void OnToolStripClicked_TextModifier(object sender, EventArgs e) { }
        private void buttonCancel_Click(object sender, EventArgs e) => Close();
        private void buttonGenerateSheets_Click(object sender, EventArgs e) => InjectShapes();
        private void buttonSelectStyles_Click(object sender, EventArgs e) { }
        private void cmbCfgFilter_SelectedValueChanged(object sender, EventArgs e) { }
    }
}

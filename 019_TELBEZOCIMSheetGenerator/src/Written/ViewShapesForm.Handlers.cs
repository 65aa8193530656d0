// ViewShapesForm: the controls its code pieces use that no piece declares (typed by how the pieces use them), and the
// handlers its designer wires that no piece holds. The designer and the code pieces come from different versions of
// the window; a handler whose action no piece holds does nothing, the others call the piece that does their job.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ViewShapesForm
    {
        private Control BKGEPFNMAGBJIFHJCNPKKJJMONOLAKLNOMOM;
        private Control MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL;
        private Control btnGetStation;
        private Control btnPickFromMap;
        private CheckBox chkAlignAvoid;
        private CheckBox chkAutoDistCalc;
        private CheckBox chkAvoidVert;
        private CheckBox chkBlockAvoid;
        private CheckBox chkCreateTickMarks;
        private CheckBox chkEndStt;
        private CheckBox chkNFGAvoid;
        private CheckBox chkPipeAvoid;
        private CheckBox chkStartSta;
        private CheckBox chkStructAvoid;
        private ComboBox comboBoxAlignment;
        private ComboBox comboBoxPlanPrintAreaBlockLayer;
        private ComboBox comboBoxPlanPrintAreaBlockName;
        private ComboBox comboBoxTickMarkLayer;
        private ComboBox comboBoxViewshapeLayer;
        private RadioButton rbClippMatchLine;
        private RadioButton rbClippMatchLineOffset;
        private RadioButton rbOffsetAdj;
        private RadioButton rbOffsetCntr;
        private TextBox txtAlignAvoidVertBuffer;
        private TextBox txtBlockAvoidVertexBuffer;
        private TextBox txtDistBwMatchLines;
        private TextBox txtEndSta;
        private TextBox txtNFGAvoidVertBuffer;
        private TextBox txtPipeAvoidVertBuffer;
        private TextBox txtPositionOffset;
        private TextBox txtRoundSttNrst;
        private TextBox txtStartSta;
        private TextBox txtStructAvoidVertBuffer;
        private TextBox txtVertexBuffer;
        private TextBox txtViewPortScale;

        private void browseViewBorderDeviceFileButton_Click(object sender, EventArgs e) { }
        private void cancelButton_Click(object sender, EventArgs e) => Close();
        private void customCodeButton_Click(object sender, EventArgs e) { }
        private void editButton2_Click(object sender, EventArgs e) { }
        private void editButton3_Click(object sender, EventArgs e) { }
        private void editButton4_Click(object sender, EventArgs e) { }
        private void editButton5_Click(object sender, EventArgs e) { }
        private void editButton6_Click(object sender, EventArgs e) { }
        private void exportBrowseButton_Click(object sender, EventArgs e) { }
        private void exportCommandButton_Click(object sender, EventArgs e) { }
        private void extraCommandToolStripButton_Click(object sender, EventArgs e) { }
        private void fileCommand1ToolStripButton_Click(object sender, EventArgs e) { }
        private void fileCommand1ToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void fileCommand2ToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void fileCommand3ToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void fileCommand4ToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void nextButton_Click(object sender, EventArgs e) => RunViewShapes();
        private void optionControl_CheckedChanged(object sender, EventArgs e) { }
        private void parameterEnableCheckBox2_CheckedChanged(object sender, EventArgs e) { }
        private void parameterEnableCheckBox3_CheckedChanged(object sender, EventArgs e) { }
        private void parameterEnableCheckBox4_CheckedChanged(object sender, EventArgs e) { }
        private void parameterEnableCheckBox5_CheckedChanged(object sender, EventArgs e) { }
        private void parameterEnableCheckBox6_CheckedChanged(object sender, EventArgs e) { }
        private void saveCurrentToFiles_Click(object sender, EventArgs e) { }
        private void saveDefaultToFileToolStripButton_Click(object sender, EventArgs e) { }
        private void saveDefaultToFileToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void saveSelectedToFileToolStripButton_Click(object sender, EventArgs e) { }
        private void saveSelectedToFileToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void shapeBrowseButton_Click(object sender, EventArgs e) { }
        private void shapeCodeButton_Click(object sender, EventArgs e) { }
        private void shapeCommandButton_Click(object sender, EventArgs e) { }
        private void styleBrowseButton_Click(object sender, EventArgs e) { }
        private void styleCommandButton_Click(object sender, EventArgs e) { }
        private void viewBorderDeviceFileTextBox_Leave(object sender, EventArgs e) { }
        private void viewBorderNameButton_Click(object sender, EventArgs e) { }
        private void viewBorderNameComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        private void viewPlansheetPathButton_Click(object sender, EventArgs e) { }
        private void viewPlansheetPathTextBox_Leave(object sender, EventArgs e) { }
    }
}

// ProfileViewShapesForm: the controls its code pieces use that no piece declares (typed by how the pieces use them), and the
// handlers its designer wires that no piece holds. The designer and the code pieces come from different versions of
// the window; a handler whose action no piece holds does nothing, the others call the piece that does their job.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ProfileViewShapesForm
    {
        private ComboBox DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME;
        private Control DJKFEDINPBPJOMCBGAOGLLMJFNOFANFFMBIA;
        private ComboBox DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ;
        private ComboBox EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK;
        private ComboBox GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB;
        private ComboBox HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF;
        private Control HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM;
        private ComboBox KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO;
        private ComboBox MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL;
        private ComboBox PGHCIFDKGAOAJEBJEOGNFBNOHGIMPIJEMNEK;

        private void CheckPreferences(object sender, FormClosingEventArgs e) { }
        private void ProfileViewShapesForm_Shown(object sender, EventArgs e) { }
        private void btnAccountRefresh_Click(object sender, EventArgs e) { }
        private void btnEditBorder_Click(object sender, EventArgs e) { }
        private void btnEditModel_Click(object sender, EventArgs e) { }
        private void btnEditSettings_Click(object sender, EventArgs e) { }
        private void btnFileSelect_Click(object sender, EventArgs e) { }
        private void btnModelSelection_Click(object sender, EventArgs e) { }
        private void btnRefreshAccounts_Click(object sender, EventArgs e) { }
        private void btnRefreshCadInstances_Click(object sender, EventArgs e) { }
        private void btnRefreshDomains_Click(object sender, EventArgs e) { }
        private void btnSelectBorder_Click(object sender, EventArgs e) { }
        private void btnServerInstance_Click(object sender, EventArgs e) { }
        private void btnSettingsInfo_Click(object sender, EventArgs e) { }
        private void btnSettingsOpen_Click(object sender, EventArgs e) { }
        private void btnTinCopy_Click(object sender, EventArgs e) { }
        private void buttonCancel_Click(object sender, EventArgs e) => Close();
        private void buttonNext_Click(object sender, EventArgs e) => CreateProfileViewShapes();
        private void mnuAddDownProfile_Click(object sender, EventArgs e) { }
        private void mnuAddEndProfile_Click(object sender, EventArgs e) { }
        private void mnuAddLeftProfile_Click(object sender, EventArgs e) { }
        private void mnuAddRightProfile_Click(object sender, EventArgs e) { }
        private void mnuAddStartProfile_Click(object sender, EventArgs e) { }
        private void mnuAddText_Click(object sender, EventArgs e) { }
        private void mnuAddUpProfile_Click(object sender, EventArgs e) { }
        private void mnuLabelTextBelow_Click(object sender, EventArgs e) { }
        private void option_CheckedChanged(object sender, EventArgs e) { }
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e) { }
        private void toolStripButtonLeftProfile_Click(object sender, EventArgs e) { }
        private void toolStripButtonRightProfile_Click(object sender, EventArgs e) { }
        private void toolStripButtonText_Click(object sender, EventArgs e) { }
        private void toolStripButtonUpProfile_Click(object sender, EventArgs e) { }
    }
}

// ProfileViewShapesForm (140's .Wizard piece): its controls. The piece's own (named by the obfuscator) are typed by how it
// uses them: the alignment, block and layer lists it fills (PopulateComboBoxes: the alignments; the blocks of every
// host, then two lists of the drawing's own blocks; the layers of every host, then three lists of the drawing's own
// layers; the four layer lists are the ones its new-layer button adds a layer to), the viewport scale box and its copy
// (filled with the drawing's annotation scale when the wizard leaves its first page), and the wizard. Beside them the
// controls of the settings the window loads and writes back (ProfileViewShapesSettings' positioning and masking),
// their labels, buttons and menu.
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ProfileViewShapesForm
    {
        // The piece's lists and boxes.
        private ComboBox MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL;   // alignment to match (all hosts)
        private ComboBox cmbPlanPrintAreaBlockName;   // plan print area block (all hosts)
        private ComboBox EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK;   // profile print area block (this drawing)
        private ComboBox HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF;   // masking block (this drawing)
        private ComboBox cmbPlanViewshapeLayer;   // plan viewshape layer (all hosts)
        private ComboBox KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO;   // profile viewshape layer (this drawing)
        private ComboBox cmbProfilePrintAreaBlockLayer;   // profile print area block layer (this drawing)
        private ComboBox cmbMaskingBlockLayer;   // masking block layer (this drawing)
        private Control HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM;    // viewport scale
        private Control lblAnnotationScale;    // the drawing's annotation scale, shown beside it
        private WizardControl tabControl;

        // The settings' other controls.
        private RadioButton rdiAlignWithPlanMatchline;
        private RadioButton rdiCentered;
        private RadioButton rdiOffsetFromInsertionPoint;
        private TextBox tbxDistanceToAlign;
        private TextBox tbxXOffset;
        private TextBox tbxYOffset;
        private CheckBox cbxMaskingOverBufferArea;
        private TextBox tbxMaskingHorizontalOffset;

        private ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripDropDownButtonMenu;
        private TabPage tabSettings;
        private TabPage tabScale;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;
    }
}

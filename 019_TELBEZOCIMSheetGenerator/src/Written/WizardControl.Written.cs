// WizardControl (019): the buttons the 018 designers hand it besides Back and Forward (finish, cancel and a spacer);
// they are kept for the form, which wires their clicks itself.
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator;

partial class WizardControl
{
    public Button FinishButton { get; set; }
    public Button CancelButton { get; set; }
    public Button PaddingButton { get; set; }
}

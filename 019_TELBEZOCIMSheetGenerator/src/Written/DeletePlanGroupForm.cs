// DeletePlanGroupForm: the confirmation GridViewShapesForm asks before it deletes a plan group and its drawing
// objects (written from its caller, in the manner of PlanGroupNameForm beside it): OK deletes, Cancel keeps it.
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public class DeletePlanGroupForm : Form
    {
        public DeletePlanGroupForm()
        {
            Text = "Delete Plan Group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(390, 120);
            var message = new Label { Text = "Delete the selected plan group and the objects it created?", Location = new Point(12, 20), Size = new Size(366, 40) };
            var ok = new Button { Text = "Delete", DialogResult = DialogResult.OK, Location = new Point(210, 80), Size = new Size(81, 29) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 80), Size = new Size(81, 29) };
            Controls.Add(message);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

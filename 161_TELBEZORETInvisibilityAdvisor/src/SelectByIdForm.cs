using System;
using System.Windows.Forms;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Asks for the id of the element to find; OK is enabled only for a whole number.
    /// </summary>
    internal class SelectByIdForm : Form
    {
        private readonly TextBox _idTextBox = new TextBox();
        private readonly Button _okButton = new Button();

        internal SelectByIdForm()
        {
            Text = "Select by ID";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(260, 74);
            Label label = new Label { Text = "Element ID:", AutoSize = true, Left = 10, Top = 14 };
            _idTextBox.SetBounds(90, 10, 160, 22);
            _idTextBox.TextChanged += (s, e) => _okButton.Enabled = long.TryParse(_idTextBox.Text.Trim(), out _);
            _okButton.SetBounds(94, 42, 75, 24);
            _okButton.Text = "OK";
            _okButton.Enabled = false;
            _okButton.DialogResult = DialogResult.OK;
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(175, 42, 75, 24);
            Controls.AddRange(new Control[] { label, _idTextBox, _okButton, cancelButton });
            AcceptButton = _okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The id typed in the box.</summary>
        internal long ElementId => long.Parse(_idTextBox.Text.Trim());
    }
}

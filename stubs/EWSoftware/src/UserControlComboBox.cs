// Replacement for EWSoftware.ListControls.UserControlComboBox: a WinForms combo box whose drop-down shows a control of
// the type it is given, made when the list drops down, in place of the list.
using System;
using System.Windows.Forms;

namespace EWSoftware.ListControls
{
    public class UserControlComboBox : ComboBox
    {
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown { AutoClose = true };

        /// <summary>The type of the control shown as the drop-down.</summary>
        public Type DropDownControl { get; set; }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (DropDownControl == null) return;
            DroppedDown = false;
            var control = (Control)Activator.CreateInstance(DropDownControl, true);
            control.Width = Width;
            dropDown.Items.Clear();
            dropDown.Items.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size });
            dropDown.Show(this, 0, Height);
        }
    }
}

/*
 * Shows a fixed-size dialog listing the given Civil3DStyle objects under a message that they are
 * in use and could not be purged.
 */
#region Usings

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.C3D.LayerStyles;

#endregion

namespace TELBEZO.CIM.LayerTrace
{
    internal class frmPurgeMessage : Form
    {
        #region Fields

        private IContainer components;
        private Label lblMessage;
        private ListBox listBox;
        private Button btnOK;

        #endregion

        #region Constructors

        /// <summary>
        /// Items are added after InitializeComponent because listBox is created there; the list box
        /// is sorted, so it orders them by their text rather than by list order.
        /// </summary>
        internal frmPurgeMessage(List<Civil3DStyle> styles)
        {
            InitializeComponent();
            // Add each of the used styles to the overview list.
            foreach (Civil3DStyle style in styles)
                listBox.Items.Add(style);
        }

        #endregion

        #region Windows Form Designer generated code

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK serves as both AcceptButton and CancelButton and returns Cancel, so Enter, Escape
        /// and the button all close the dialog the same way.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPurgeMessage));
            this.lblMessage = new Label();
            this.listBox = new ListBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Location = new Point(19, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(206, 44);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "The following styles are in use and could not be purged.";
            // 
            // listBox
            // 
            this.listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new Point(12, 76);
            this.listBox.Name = "listBox";
            this.listBox.Size = new Size(222, 238);
            this.listBox.Sorted = true;
            this.listBox.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new Point(153, 324);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(81, 29);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmPurgeMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(246, 361);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurgeMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Template Tracker";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

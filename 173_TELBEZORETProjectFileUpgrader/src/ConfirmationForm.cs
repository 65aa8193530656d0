/*
 * Shows a dialog with a caller-supplied message and an icon taken from an image list, and reports
 * the choice through the OK and Cancel buttons' DialogResult values. Only the OK click writes
 * anything: it stores the checkbox state, inverted, as the DisplayConfirmation user setting and
 * saves it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    public class ConfirmationForm : Form
    {
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private CheckBox showWindowCheckbox;
        private Label footnoteLabel;
        private Label promptLabel;
        private ImageList imageList1;
        private Panel privacyPanel;
        private PictureBox messagePictureBox;
        private Label messageLabel;

        public ConfirmationForm(string message, MessageType messageType)
        {
            InitializeComponent();
            this.messageLabel.Text = message;
            // The enum value, cast to int, indexes imageList1 directly; the designer names indices
            // 0 to 2.
            this.messagePictureBox.Image = imageList1.Images[(int)messageType];
        }

        private void Form1_Layout(object sender, EventArgs e)
        {
            try
            {
                this.privacyPanel.Visible = !string.IsNullOrWhiteSpace(messageLabel.Text);
                this.Height = this.messageLabel.Visible ? 300 : 200;
            }
            catch { }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A checked box stores false. Any failure getting or saving settings is swallowed,
                // and the button's DialogResult still applies.
                UserSettings.Instance().DisplayConfirmation = !this.showWindowCheckbox.Checked;
                UserSettings.Instance().Save();
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // imageList1 was created with components as its container, so this also releases
                // the images.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmationForm));
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.showWindowCheckbox = new CheckBox();
            this.footnoteLabel = new Label();
            this.promptLabel = new Label();
            this.imageList1 = new ImageList(this.components);
            this.privacyPanel = new Panel();
            this.messagePictureBox = new PictureBox();
            this.messageLabel = new Label();
            this.privacyPanel.SuspendLayout();
            ((ISupportInitialize)this.messagePictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(326, 273);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(105, 26);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(437, 273);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(105, 26);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // showWindowCheckbox
            // 
            this.showWindowCheckbox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.showWindowCheckbox.AutoSize = true;
            this.showWindowCheckbox.Location = new Point(12, 279);
            this.showWindowCheckbox.Name = "showWindowCheckbox";
            this.showWindowCheckbox.Size = new Size(179, 17);
            this.showWindowCheckbox.TabIndex = 7;
            this.showWindowCheckbox.Text = "";
            this.showWindowCheckbox.UseVisualStyleBackColor = true;
            // 
            // footnoteLabel
            // 
            this.footnoteLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.footnoteLabel.AutoSize = true;
            this.footnoteLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.footnoteLabel.Location = new Point(12, 178);
            this.footnoteLabel.Name = "footnoteLabel";
            this.footnoteLabel.Size = new Size(522, 16);
            this.footnoteLabel.TabIndex = 9;
            this.footnoteLabel.Text = "";
            // 
            // promptLabel
            // 
            this.promptLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.promptLabel.AutoSize = true;
            this.promptLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.promptLabel.Location = new Point(12, 210);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new Size(254, 20);
            this.promptLabel.TabIndex = 9;
            this.promptLabel.Text = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // privacyPanel
            // 
            this.privacyPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.privacyPanel.Controls.Add(this.messagePictureBox);
            this.privacyPanel.Controls.Add(this.messageLabel);
            this.privacyPanel.Location = new Point(3, 9);
            this.privacyPanel.Name = "privacyPanel";
            this.privacyPanel.Size = new Size(548, 150);
            this.privacyPanel.TabIndex = 11;
            // 
            // messagePictureBox
            // 
            this.messagePictureBox.Location = new Point(13, 51);
            this.messagePictureBox.Name = "messagePictureBox";
            this.messagePictureBox.Size = new Size(48, 48);
            this.messagePictureBox.TabIndex = 12;
            this.messagePictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.messageLabel.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.messageLabel.Location = new Point(94, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(437, 150);
            this.messageLabel.TabIndex = 11;
            this.messageLabel.Text = "";
            this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ConfirmationForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(554, 311);
            this.Controls.Add(this.privacyPanel);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.footnoteLabel);
            this.Controls.Add(this.showWindowCheckbox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationForm";
            this.Text = "";
            this.privacyPanel.ResumeLayout(false);
            ((ISupportInitialize)this.messagePictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

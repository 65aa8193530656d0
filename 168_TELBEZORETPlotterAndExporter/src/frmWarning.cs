/*
 * Shows a modal warning: read-only scrolling text, OK and Cancel buttons and a "don't show again"
 * checkbox. After the dialog closes, the caller reads the public checkbox and the form's
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmWarning : Form
    {
        // Dispose container components
        private IContainer components;

        // OK button
        public Button buttonOK;

        // CheckBox for never show again
        public CheckBox checkBoxNeverShowAgain;

        // Cancel button
        private Button buttonCancel;

        // TextBox for warning message
        public TextBox textBoxWarning;

        // Constructor
        public frmWarning()
        {
            InitializeComponent();
            // Starts as Cancel, so the result is OK only when the OK handler runs.
            DialogResult = DialogResult.Cancel;
        }

        // OK button clicked
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Sets the result before closing, so the caller's ShowDialog returns OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        // Cancel button clicked
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            // The components container is created only by designer-added components and can be
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Initialize components
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmWarning));
            this.SuspendLayout();

            // buttonOK initialization
            buttonOK = new Button
            {
                Anchor = AnchorStyles.Bottom,
                Location = new Point(174, 137),
                Name = "buttonOK",
                Size = new Size(75, 23),
                TabIndex = 2,
                Text = "OK",
                UseVisualStyleBackColor = true
            };
            buttonOK.Click += new EventHandler(ButtonOK_Click);

            // checkBoxNeverShowAgain initialization
            checkBoxNeverShowAgain = new CheckBox
            {
                Anchor = AnchorStyles.Bottom,
                AutoSize = true,
                Location = new Point(182, 108),
                Name = "checkBoxNeverShowAgain",
                Size = new Size(144, 17),
                TabIndex = 1,
                Text = "&Don't show this message again in the future.",
                UseVisualStyleBackColor = true
            };

            // buttonCancel initialization
            buttonCancel = new Button
            {
                Anchor = AnchorStyles.Bottom,
                Location = new Point(255, 137),
                Name = "buttonCancel",
                Size = new Size(75, 23),
                TabIndex = 3,
                Text = "Cancel",
                UseVisualStyleBackColor = true
            };
            buttonCancel.Click += new EventHandler(ButtonCancel_Click);

            // textBoxWarning initialization
            textBoxWarning = new TextBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(12, 12),
                Multiline = true,
                Name = "textBoxWarning",
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Size = new Size(481, 83),
                TabIndex = 4
            };

            // Form properties
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(505, 172);
            this.Controls.Add(textBoxWarning);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(checkBoxNeverShowAgain);
            this.Controls.Add(buttonOK);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(521, 211);
            this.Name = "frmWarning";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

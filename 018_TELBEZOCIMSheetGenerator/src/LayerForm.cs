/*
 * A fixed-size dialog asks for a new layer name under a caller-supplied message. OK stays disabled
 * until the text box holds a non-blank value, and callers read the trimmed name afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    public class LayerForm : Form
    {
        private IContainer components;
        private Label PromptLabel;
        private TextBox NewLayerNameTextBox;
        private Button OkButton;
        private Button CancelFormButton;
        private Label MessageLabel;

        /// <summary>
        /// Surrounding whitespace is removed, so "  Roads " becomes "Roads".
        /// </summary>
        internal string NewLayerName => NewLayerNameTextBox.Text.Trim();

        public LayerForm(string extendedMessage)
        {
            InitializeComponent();
            MessageLabel.Text = extendedMessage;
        }

        private void NewLayerNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // OK starts disabled, so neither the button nor Enter can accept an empty or blank
            // name.
            OkButton.Enabled = !string.IsNullOrWhiteSpace(NewLayerNameTextBox.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so it stays null and only the base disposal runs.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LayerForm));
            PromptLabel = new Label();
            NewLayerNameTextBox = new TextBox();
            OkButton = new Button();
            CancelFormButton = new Button();
            MessageLabel = new Label();
            SuspendLayout();

            PromptLabel.AutoSize = true;
            PromptLabel.Location = new Point(21, 39);
            PromptLabel.Name = "PromptLabel";
            PromptLabel.Size = new Size(104, 13);
            PromptLabel.TabIndex = 0;
            PromptLabel.Text = "";

            NewLayerNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            NewLayerNameTextBox.Location = new Point(24, 67);
            NewLayerNameTextBox.Name = "NewLayerNameTextBox";
            NewLayerNameTextBox.Size = new Size(367, 20);
            NewLayerNameTextBox.TabIndex = 1;
            NewLayerNameTextBox.TextChanged += new EventHandler(NewLayerNameTextBox_TextChanged);

            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.DialogResult = DialogResult.OK;
            OkButton.Enabled = false;
            OkButton.Location = new Point(223, 124);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(81, 29);
            OkButton.TabIndex = 2;
            OkButton.Text = "";
            OkButton.UseVisualStyleBackColor = true;

            CancelFormButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelFormButton.DialogResult = DialogResult.Cancel;
            CancelFormButton.Location = new Point(310, 124);
            CancelFormButton.Name = "CancelFormButton";
            CancelFormButton.Size = new Size(81, 29);
            CancelFormButton.TabIndex = 3;
            CancelFormButton.Text = "";
            CancelFormButton.UseVisualStyleBackColor = true;

            MessageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MessageLabel.Location = new Point(21, 99);
            MessageLabel.Name = "MessageLabel";
            MessageLabel.Size = new Size(190, 56);
            MessageLabel.TabIndex = 4;

            AcceptButton = OkButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CancelFormButton;
            ClientSize = new Size(412, 165);
            Controls.Add(MessageLabel);
            Controls.Add(CancelFormButton);
            Controls.Add(OkButton);
            Controls.Add(NewLayerNameTextBox);
            Controls.Add(PromptLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(400, 200);
            Name = "LayerForm";
            Text = "";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

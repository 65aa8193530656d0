/*
 * Shows a fixed-size modal dialog whose drop-down lists the given layer names, with the first one
 * preselected. OK copies the chosen name into Common.swapLayer and closes with DialogResult.OK.
 * Cancel closes without touching that field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerBoss
{
    public class SwapLayersForm : Form
    {
        private IContainer components;

        private Button cancelButton;

        private Button okButton;

        private ComboBox layerComboBox;

        private Label newLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SwapLayersForm(List<string> swapLayerNames)
        {
            // InitializeComponent must run first so that layerComboBox exists before items are
            // added.
            InitializeComponent();
            CenterToScreen();
            foreach (string current in swapLayerNames)
            {
                layerComboBox.Items.Add((object)current);
            }
            // With an empty list nothing is selected, so SelectedItem stays null.
            if (layerComboBox.Items.Count > 0)
            {
                layerComboBox.SelectedIndex = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object c, EventArgs e)
        {
            try
            {
                // With no selection, SelectedItem is null and ToString throws. The catch then
                // reports it, and the dialog stays open with swapLayer unchanged.
                Common.swapLayer = layerComboBox.SelectedItem.ToString();
                // Setting DialogResult before Close makes ShowDialog return OK.
                base.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15466), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object c, EventArgs e)
        {
            try
            {
                // cancelButton.DialogResult is Cancel, so closing here returns Cancel.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12590), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList style limits input to the listed names. AcceptButton and CancelButton bind
        /// Enter and Escape to the two buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            cancelButton = new Button();
            okButton = new Button();
            layerComboBox = new ComboBox();
            newLabel = new Label();
            SuspendLayout();
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(112, 75);
            cancelButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8656);
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8678);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(CancelButton_Click);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new System.Drawing.Point(31, 75);
            okButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12850);
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12864);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(OkButton_Click);
            layerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            layerComboBox.FormattingEnabled = true;
            layerComboBox.Location = new System.Drawing.Point(12, 37);
            layerComboBox.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15500);
            layerComboBox.Size = new System.Drawing.Size(175, 21);
            layerComboBox.TabIndex = 5;
            newLabel.AutoSize = true;
            newLabel.Location = new System.Drawing.Point(9, 9);
            newLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9666);
            newLabel.Size = new System.Drawing.Size(99, 13);
            newLabel.TabIndex = 6;
            newLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15528);
            AcceptButton = okButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(200, 110);
            Controls.Add(newLabel);
            Controls.Add(layerComboBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            base.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15568);
            Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15600);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

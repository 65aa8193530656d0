/*
 * Edits two user settings in a fixed dialog: the constructor loads their current values into check
 * boxes, OK writes them back and saves them to XML before closing, and Cancel closes without
 * saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.Util;

namespace TELBEZO.RET.QuickSelect;

internal class OptionsForm : Form
{
    private IContainer components;
    private CheckBox rememberWindowCheckBox;
    private Button okButton;
    private Button cancelButton;
    private CheckBox zoomToFitCheckBox;
    private Label zoomNoteLabel;

    internal OptionsForm()
    {
        InitializeComponent();
        // If reading the settings fails, the error is swallowed and the designer defaults stay:
        // remember checked, zoom unchecked.
        try
        {
            rememberWindowCheckBox.Checked = UserSettings.Settings.RememberLastWindowSizeAndPosition;
            zoomToFitCheckBox.Checked = UserSettings.Settings.ZoomToFitSelectedElements;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Escape also runs this, because the form's CancelButton is this button.
    /// </summary>
    private void cancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            Close();
        }
        catch (Exception x)
        {
            Common.HandleException(x, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17288), this);
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        try
        {
            UserSettings.Settings.RememberLastWindowSizeAndPosition = rememberWindowCheckBox.Checked;
            UserSettings.Settings.ZoomToFitSelectedElements = zoomToFitCheckBox.Checked;
            // Close runs only after the save succeeds, so a failed save keeps the dialog open.
            UserSettings.Settings.SaveUserSettingsToXML();
            Close();
        }
        catch (Exception x)
        {
            Common.HandleException(x, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17348), this);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Enter triggers OK through AcceptButton.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
        rememberWindowCheckBox = new CheckBox();
        okButton = new Button();
        cancelButton = new Button();
        zoomToFitCheckBox = new CheckBox();
        zoomNoteLabel = new Label();
        SuspendLayout();
        rememberWindowCheckBox.AutoSize = true;
        rememberWindowCheckBox.Checked = true;
        rememberWindowCheckBox.CheckState = CheckState.Checked;
        rememberWindowCheckBox.Location = new Point(12, 13);
        rememberWindowCheckBox.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17388);
        rememberWindowCheckBox.Size = new Size(270, 17);
        rememberWindowCheckBox.TabIndex = 0;
        rememberWindowCheckBox.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17446);
        rememberWindowCheckBox.UseVisualStyleBackColor = true;
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.Location = new Point(164, 106);
        okButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12472);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 1;
        okButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17548);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += okButton_Click;
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(245, 106);
        cancelButton.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12434);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12456);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += cancelButton_Click;
        zoomToFitCheckBox.AutoSize = true;
        zoomToFitCheckBox.Location = new Point(12, 36);
        zoomToFitCheckBox.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17556);
        zoomToFitCheckBox.Size = new Size(209, 17);
        zoomToFitCheckBox.TabIndex = 3;
        zoomToFitCheckBox.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17612);
        zoomToFitCheckBox.UseVisualStyleBackColor = true;
        zoomNoteLabel.AutoSize = true;
        zoomNoteLabel.Location = new Point(31, 56);
        zoomNoteLabel.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17696);
        zoomNoteLabel.Size = new Size(289, 13);
        zoomNoteLabel.TabIndex = 5;
        zoomNoteLabel.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17712);
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(329, 136);
        Controls.Add(zoomNoteLabel);
        Controls.Add(zoomToFitCheckBox);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        Controls.Add(rememberWindowCheckBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17244));
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(345, 175);
        Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17838);
        StartPosition = FormStartPosition.CenterParent;
        Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14438);
        ResumeLayout(false);
        PerformLayout();
    }
}

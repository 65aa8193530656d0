/*
 * Shows a dialog for editing a name template, where the user types text and inserts placeholder
 * tokens picked from a drop-down. The constructor chooses one of two token sets from isGrid, lists
 * their display names in the combo box and selects the first. Insert puts the chosen token in
 * place of the selected text, or appends it when nothing is selected. The caller sets or reads the
 * text through NameTemplate and checks the OK or Cancel dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator;

public class TemplateEditorForm : Form
{
    /// <summary>
    /// Maps each display name to its token; Insert looks up by cbxAutoFields.Text, so the combo box
    /// must list exactly these keys.
    /// </summary>
    private readonly Dictionary<string, string> AutoFields;

    private IContainer components;

    private Button btnOK;

    private Button btnCancel;

    private TextBox txtTemplate;

    private ComboBox cbxAutoFields;

    private Button btnAddField;

    private Label label1;

    internal string NameTemplate
    {
        get
        {
            return txtTemplate.Text;
        }
        set
        {
            txtTemplate.Text = value;
        }
    }

    public TemplateEditorForm(bool isGrid = false)
    {
        InitializeComponent();
        if (!isGrid)
        {
            AutoFields = new Dictionary<string, string>
            {
                { "Drawing Name", "<DrawingName>" },
                { "Alignment Name", "<AlignmentName>" },
                { "Layout Name", "<LayoutName>" },
                { "Number", "<Number>" },
                { "Start Station", "<StartStation>" },
                { "End Station", "<EndStation>" }
            };
        }
        else
        {
            AutoFields = new Dictionary<string, string>
            {
                { "Print Area Block Sheet Number", "<PrintAreaBlockSheetNumber>" },
                { "Drawing Name", "<DrawingName>" },
                { "PlanGroup Name", "<PlanGroupName>" },
                { "Layout Name", "<LayoutName>" },
                { "Number", "<Number>" }
            };
        }
        foreach (string field in AutoFields.Keys)
        {
            cbxAutoFields.Items.Add(field);
        }
        // Both token sets are non-empty, so index 0 always exists and Insert always has a valid
        // key to look up.
        cbxAutoFields.SelectedIndex = 0;
    }

    private void btnAddField_Click(object sender, EventArgs e)
    {
        try
        {
            // With no selection the caret position is ignored, so the token always goes at the end
            // of the text.
            if (string.IsNullOrEmpty(txtTemplate.SelectedText))
            {
                txtTemplate.Text = (txtTemplate.Text ?? string.Empty) + AutoFields[cbxAutoFields.Text];
            }
            else
            {
                // Example: in "AB-CD" with "B-C" selected (start 1, length 3), inserting
                // "<Number>" gives "A<Number>D".
                txtTemplate.Text = txtTemplate.Text.Substring(0, txtTemplate.SelectionStart) + AutoFields[cbxAutoFields.Text] + txtTemplate.Text.Substring(txtTemplate.SelectionLength + txtTemplate.SelectionStart);
            }
        }
        catch
        {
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

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELBEZO.CIM.SheetGenerator.TemplateEditorForm));
        btnOK = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        txtTemplate = new System.Windows.Forms.TextBox();
        cbxAutoFields = new System.Windows.Forms.ComboBox();
        btnAddField = new System.Windows.Forms.Button();
        label1 = new System.Windows.Forms.Label();
        SuspendLayout();
        btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnOK.Location = new System.Drawing.Point(282, 114);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(82, 29);
        btnOK.TabIndex = 3;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(370, 114);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(82, 29);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        txtTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        txtTemplate.Location = new System.Drawing.Point(12, 83);
        txtTemplate.Name = "txtTemplate";
        txtTemplate.Size = new System.Drawing.Size(439, 20);
        txtTemplate.TabIndex = 2;
        cbxAutoFields.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        cbxAutoFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbxAutoFields.FormattingEnabled = true;
        cbxAutoFields.Location = new System.Drawing.Point(127, 35);
        cbxAutoFields.Name = "cbxAutoFields";
        cbxAutoFields.Size = new System.Drawing.Size(237, 21);
        cbxAutoFields.TabIndex = 0;
        btnAddField.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnAddField.Location = new System.Drawing.Point(370, 30);
        btnAddField.Name = "btnAddField";
        btnAddField.Size = new System.Drawing.Size(82, 29);
        btnAddField.TabIndex = 1;
        btnAddField.Text = "Insert";
        btnAddField.UseVisualStyleBackColor = true;
        btnAddField.Click += new System.EventHandler(btnAddField_Click);
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(12, 38);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(79, 13);
        label1.TabIndex = 3;
        label1.Text = "Property Fields:";
        AcceptButton = btnOK;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        base.ClientSize = new System.Drawing.Size(464, 151);
        base.Controls.Add(label1);
        base.Controls.Add(cbxAutoFields);
        base.Controls.Add(txtTemplate);
        base.Controls.Add(btnCancel);
        base.Controls.Add(btnAddField);
        base.Controls.Add(btnOK);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(480, 190);
        base.Name = "TemplateEditorForm";
        Text = "Name Template";
        ResumeLayout(false);
        PerformLayout();
    }
}

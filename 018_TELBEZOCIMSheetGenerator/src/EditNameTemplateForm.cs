/*
 * A modal dialog that edits one PlanGroup's name template and numbering settings. The constructor
 * fills both drop-down lists and copies the group's current values into the controls. OK writes
 * the edited values back into that same PlanGroup object, sets DialogResult to OK and closes;
 * Cancel closes without writing anything. The Insert button splices a token into the template text
 * at the caret position saved when the template box last lost focus. Each handler passes any
 * exception to Common.ShowException, with this form as the owner.
 */
using TELBEZO.CIM.SheetGenerator;
using System;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator {
    public class EditNameTemplateForm : Form {
        private PlanGroup _planGroup;

        /// <summary>
        /// Starts at 0, so before the template box has ever lost focus, Insert puts the token at
        /// the front of the text. Only txtNameTemplate_Leave updates it.
        /// </summary>
        private int _caretPosition;

        private IContainer components;

        private GroupBox grpNumbering;

        private TextBox txtIncrementValue;

        private Label lblIncrementValue;

        private TextBox txtStartingNumber;

        private Label lblNumberStyle;

        private Label lblStartingNumber;

        private ComboBox cboNumberStyle;

        private GroupBox grpNameTemplate;

        private TextBox txtNameTemplate;

        private Button btnInsert;

        private Label lblInsertValue;

        private Label lblTemplate;

        private ComboBox cboInsertValue;

        private Button btnCancel;

        private Button btnOk;

        public PlanGroup PlanGroup {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _planGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _planGroup = value; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="planGroup">plan group</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EditNameTemplateForm(PlanGroup planGroup) {
            InitializeComponent();

            // PlanGroup must be assigned before the combo and text boxes below read their initial
            // values from it.
            PlanGroup = planGroup;

            List<string> sequenceOptions = new List<string> { EncryptedStrings.Get(38170), EncryptedStrings.Get(38194) };
            List<string> numberingStyles = new List<string> { EncryptedStrings.Get(5448), EncryptedStrings.Get(38222), EncryptedStrings.Get(38252), EncryptedStrings.Get(38288), EncryptedStrings.Get(38330) };

            ControlsHelpers.SetComboboxItems(cboInsertValue, sequenceOptions, false);
            ControlsHelpers.SetComboboxItems(cboNumberStyle, numberingStyles, false);

            // The insert list starts on its first option, so Insert always has a selection unless
            // the user changes it.
            ControlsHelpers.SetComboboxValue(cboInsertValue, EncryptedStrings.Get(38170), false);
            ControlsHelpers.SetComboboxValue(cboNumberStyle, PlanGroup.NumberStyle, false);
            txtNameTemplate.Text = PlanGroup.NameTemplate;
            txtStartingNumber.Text = PlanGroup.StartingNumber;
            txtIncrementValue.Text = PlanGroup.IncrementValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                Close();
            } catch (Exception exc) {
                Common.ShowException(exc, EncryptedStrings.Get(38378), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e) {
            try {
                PlanGroup.NameTemplate = txtNameTemplate.Text;
                // cboNumberStyle is a DropDownList, so the stored style is always one of the five
                // listed strings.
                PlanGroup.NumberStyle = cboNumberStyle.SelectedItem.ToString();
                PlanGroup.StartingNumber = txtStartingNumber.Text;
                PlanGroup.IncrementValue = txtIncrementValue.Text;

                // Setting DialogResult before Close lets a ShowDialog caller see OK. The Cancel
                // path relies on btnCancel.DialogResult being set to Cancel in
                // InitializeComponent.
                DialogResult = DialogResult.OK;
                Close();
            } catch (Exception exc) {
                Common.ShowException(exc, EncryptedStrings.Get(38460), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnInsert_Click(object sender, EventArgs e) {
            try {
                string Insert = cboInsertValue.SelectedItem.ToString();
                // Each of the two displayed options is replaced by its own token string. Any other
                // selection is inserted as it is shown.
                if (Insert.Equals(EncryptedStrings.Get(38170))) {
                    Insert = EncryptedStrings.Get(5488);
                } else if (Insert.Equals(EncryptedStrings.Get(38194))) {
                    Insert = EncryptedStrings.Get(5416);
                }
                // Clicking Insert moves focus off the template box, so Leave has already saved the
                // caret. For example, with text "AB" and caret 1, the result is "A", then the
                // token, then "B".
                txtNameTemplate.Text = txtNameTemplate.Text.Insert(_caretPosition, Insert);
            } catch (Exception exc) {
                Common.ShowException(exc, EncryptedStrings.Get(38544), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtNameTemplate_Leave(object sender, EventArgs e) {
            try {
                _caretPosition = txtNameTemplate.SelectionStart;
            } catch (Exception exc) {
                Common.ShowException(exc, EncryptedStrings.Get(38596), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Disposes only the container of non-control components; the child controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls and wires the Leave and Click handlers. AcceptButton
        /// and CancelButton make Enter and Escape trigger OK and Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof( EditNameTemplateForm));
            grpNumbering = new GroupBox();
            txtIncrementValue = new TextBox();
            lblIncrementValue = new Label();
            txtStartingNumber = new TextBox();
            lblNumberStyle = new Label();
            lblStartingNumber = new Label();
            cboNumberStyle = new ComboBox();
            grpNameTemplate = new GroupBox();
            txtNameTemplate = new TextBox();
            btnInsert = new Button();
            lblInsertValue = new Label();
            lblTemplate = new Label();
            cboInsertValue = new ComboBox();
            btnCancel = new Button();
            btnOk = new Button();
            grpNumbering.SuspendLayout();
            grpNameTemplate.SuspendLayout();
            SuspendLayout();
            grpNumbering.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpNumbering.Controls.Add(txtIncrementValue);
            grpNumbering.Controls.Add(lblIncrementValue);
            grpNumbering.Controls.Add(txtStartingNumber);
            grpNumbering.Controls.Add(lblNumberStyle);
            grpNumbering.Controls.Add(lblStartingNumber);
            grpNumbering.Controls.Add(cboNumberStyle);
            grpNumbering.Location = new Point(13, 162);
            grpNumbering.Name = EncryptedStrings.Get(33574);
            grpNumbering.Size = new Size(294, 141);
            grpNumbering.TabIndex = 12;
            grpNumbering.TabStop = false;
            grpNumbering.Text = EncryptedStrings.Get(38640);
            txtIncrementValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtIncrementValue.Location = new Point(154, 105);
            txtIncrementValue.Name = EncryptedStrings.Get(38694);
            txtIncrementValue.Size = new Size(100, 20);
            txtIncrementValue.TabIndex = 11;
            lblIncrementValue.AutoSize = true;
            lblIncrementValue.Location = new Point(151, 89);
            lblIncrementValue.Name = EncryptedStrings.Get(28360);
            lblIncrementValue.Size = new Size(87, 13);
            lblIncrementValue.TabIndex = 10;
            lblIncrementValue.Text = EncryptedStrings.Get(38732);
            txtStartingNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtStartingNumber.Location = new Point(14, 105);
            txtStartingNumber.Name = EncryptedStrings.Get(38768);
            txtStartingNumber.Size = new Size(100, 20);
            txtStartingNumber.TabIndex = 9;
            lblNumberStyle.AutoSize = true;
            lblNumberStyle.Location = new Point(11, 31);
            lblNumberStyle.Name = EncryptedStrings.Get(26204);
            lblNumberStyle.Size = new Size(73, 13);
            lblNumberStyle.TabIndex = 2;
            lblNumberStyle.Text = EncryptedStrings.Get(38806);
            lblStartingNumber.AutoSize = true;
            lblStartingNumber.Location = new Point(11, 89);
            lblStartingNumber.Name = EncryptedStrings.Get(28308);
            lblStartingNumber.Size = new Size(86, 13);
            lblStartingNumber.TabIndex = 2;
            lblStartingNumber.Text = EncryptedStrings.Get(38836);
            cboNumberStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboNumberStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cboNumberStyle.FormattingEnabled = true;
            cboNumberStyle.Location = new Point(14, 49);
            cboNumberStyle.Name = EncryptedStrings.Get(38872);
            cboNumberStyle.Size = new Size(274, 21);
            cboNumberStyle.TabIndex = 3;
            grpNameTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpNameTemplate.Controls.Add(txtNameTemplate);
            grpNameTemplate.Controls.Add(btnInsert);
            grpNameTemplate.Controls.Add(lblInsertValue);
            grpNameTemplate.Controls.Add(lblTemplate);
            grpNameTemplate.Controls.Add(cboInsertValue);
            grpNameTemplate.Location = new Point(13, 14);
            grpNameTemplate.Name = EncryptedStrings.Get(37060);
            grpNameTemplate.Size = new Size(294, 142);
            grpNameTemplate.TabIndex = 11;
            grpNameTemplate.TabStop = false;
            grpNameTemplate.Text = EncryptedStrings.Get(38904);
            txtNameTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtNameTemplate.Location = new Point(14, 105);
            txtNameTemplate.Name = EncryptedStrings.Get(38954);
            txtNameTemplate.Size = new Size(274, 20);
            txtNameTemplate.TabIndex = 9;
            txtNameTemplate.Leave += new EventHandler(txtNameTemplate_Leave);
            btnInsert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnInsert.Location = new Point(228, 48);
            btnInsert.Name = EncryptedStrings.Get(38972);
            btnInsert.Size = new Size(60, 23);
            btnInsert.TabIndex = 8;
            btnInsert.Text = EncryptedStrings.Get(38994);
            btnInsert.UseVisualStyleBackColor = true;
            btnInsert.Click += new EventHandler(btnInsert_Click);
            lblInsertValue.AutoSize = true;
            lblInsertValue.Location = new Point(11, 31);
            lblInsertValue.Name = EncryptedStrings.Get(27692);
            lblInsertValue.Size = new Size(74, 13);
            lblInsertValue.TabIndex = 2;
            lblInsertValue.Text = EncryptedStrings.Get(39010);
            lblTemplate.AutoSize = true;
            lblTemplate.Location = new Point(11, 89);
            lblTemplate.Name = EncryptedStrings.Get(39044);
            lblTemplate.Size = new Size(38, 13);
            lblTemplate.TabIndex = 2;
            lblTemplate.Text = EncryptedStrings.Get(39060);
            cboInsertValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboInsertValue.DropDownStyle = ComboBoxStyle.DropDownList;
            cboInsertValue.FormattingEnabled = true;
            cboInsertValue.Location = new Point(14, 49);
            cboInsertValue.Name = EncryptedStrings.Get(39074);
            cboInsertValue.Size = new Size(208, 21);
            cboInsertValue.TabIndex = 3;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(232, 309);
            btnCancel.Name = EncryptedStrings.Get(26600);
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 14;
            btnCancel.Text = EncryptedStrings.Get(26622);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(151, 309);
            btnOk.Name = EncryptedStrings.Get(39110);
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 13;
            btnOk.Text = EncryptedStrings.Get(26592);
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 340);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(grpNumbering);
            Controls.Add(grpNameTemplate);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject(EncryptedStrings.Get(29618));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = EncryptedStrings.Get(39124);
            StartPosition = FormStartPosition.CenterParent;
            Text = EncryptedStrings.Get(39168);
            grpNumbering.ResumeLayout(false);
            grpNumbering.PerformLayout();
            grpNameTemplate.ResumeLayout(false);
            grpNameTemplate.PerformLayout();
            ResumeLayout(false);
        }
    }
}

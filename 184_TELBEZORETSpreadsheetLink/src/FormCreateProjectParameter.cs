/*
 * Shows a dialog that collects a name, data type, group and an instance-or-type choice for a new
 * Revit parameter, and exposes them through properties with private setters. Either constructor
 * builds the controls and fills both combo boxes; the second also fixes the name and disables the
 * button labelled "Type". OK runs CreateParameter, which checks every field, copies the selections
 * into the properties, sets Validated and closes. Cancel clears Validated and closes, so callers
 * should read the other properties only when Validated is true.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormCreateProjectParameter : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays false until CreateParameter succeeds, and Cancel resets it. OK sets no
        /// DialogResult, so this flag is what tells a confirmed entry apart from a cancelled one.
        /// </summary>
        private bool _Validated = false;
        internal bool Validated //Read-only property.
        {
            get { return _Validated; }
            private set { _Validated = value; }
        }

        private string _ParameterName;
        internal string ParameterName
        {
            get { return _ParameterName; }
            private set { _ParameterName = value; }
        }

        private ParameterType _ParameterType;
        internal ParameterType ParameterType
        {
            get { return _ParameterType; }
            private set { _ParameterType = value; }
        }

        private BuiltInParameterGroup _ParameterGroup;
        internal BuiltInParameterGroup ParameterGroup
        {
            get { return _ParameterGroup; }
            private set { _ParameterGroup = value; }
        }

        private bool _IsInstanceParameter;
        internal bool IsInstanceParameter
        {
            get { return _IsInstanceParameter; }
            private set { _IsInstanceParameter = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbInstanceParameter;
        private System.Windows.Forms.RadioButton rbProjectParameter;
        private System.Windows.Forms.ComboBox cbParameterGroup;
        private System.Windows.Forms.ComboBox cbParameterType;
        private System.Windows.Forms.TextBox tbParameterName;
        private System.Windows.Forms.Label lblParameterGroup;
        private System.Windows.Forms.Label lblParameterType;
        private System.Windows.Forms.Label lblParameterName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.Button btnWarning;


        /// <summary>
        /// With a project open, the button labelled "Instance" is disabled and the one labelled
        /// "Type" is checked. CreateParameter then turns that into IsInstanceParameter = false.
        /// </summary>
        internal FormCreateProjectParameter(bool projectIsOpen)
        {
            InitializeComponent();
            PopulateComboBoxes();

            Validated = false;

            if(projectIsOpen)
            {
                rbProjectParameter.Enabled = false;
                rbInstanceParameter.Checked = true;
            }
        }

        /// <summary>
        /// Used when the name is already given, such as from a spreadsheet column. The name box is
        /// locked and the warning button shown. The "Instance" button keeps the checked state set
        /// in InitializeComponent.
        /// </summary>
        internal FormCreateProjectParameter(string parameterName, bool projectIsOpen)
        {
            InitializeComponent();
            PopulateComboBoxes();
            tbParameterName.Text = parameterName;
            tbParameterName.Enabled = false; //disable name text box

            rbInstanceParameter.Enabled = false; //NewParameterOf... needs to be an instance parameter, otherwise throws error.
            btnWarning.Visible = true;
            toolTips.SetToolTip(rbInstanceParameter, Resources.Revit2020UniqueInstanceMessage);

            Validated = false;

            // This runs after the spreadsheet-column setup, so with a project open both radio
            // buttons end up disabled and "Instance" stays checked.
            if (projectIsOpen)
            {
                rbProjectParameter.Enabled = false;
                rbProjectParameter.Checked = true;
            }
        }

        /// <summary>
        /// Parameter types come from ParameterTypeFunctions with ParameterType.Invalid dropped, and
        /// groups come from ComboBoxItemFunctions. Both boxes are sorted by their displayed text,
        /// so the order of the source lists does not carry through to the user.
        /// </summary>
        private void PopulateComboBoxes()
        {
            //ParameterTypes
            foreach (KeyValuePair<string, ParameterType> entry in ParameterTypeFunctions.GetUserRelevantParameterTypes())
            {
                if (entry.Value == ParameterType.Invalid) continue;
                ComboBoxItem cbi = new ComboBoxItem(entry.Key, entry.Value);
                cbParameterType.Items.Add(cbi);
            }
            cbParameterType.Sorted = true;


            //ParameterGroups
            foreach (ComboBoxItem item in ComboBoxItemFunctions.GetRelevantParameterGroups())
            {
                cbParameterGroup.Items.Add(item);
            }
            cbParameterGroup.Sorted = true;
        }

        /// <summary>
        /// The Text checks also serve as selection checks. Both combo boxes use DropDownList, so
        /// their Text stays empty until an item is chosen, which keeps the SelectedItem casts below
        /// from getting null. When input is missing, the message is shown and the dialog stays
        /// open.
        /// </summary>
        private void CreateParameter()
        {
            if ((string.IsNullOrWhiteSpace(tbParameterName.Text)) ||
                (string.IsNullOrWhiteSpace(cbParameterGroup.Text)) ||
                (string.IsNullOrWhiteSpace(cbParameterType.Text)) ||
                ((!rbProjectParameter.Checked && !rbInstanceParameter.Checked)))
            {
                TaskDialog.Show(Resources.ProjectParameterMissingInformationMessageTitle,
                    Resources.ProjectParameterMissingInformationMessage, TaskDialogCommonButtons.Ok);
                return;
            }

            this.ParameterName = tbParameterName.Text;

            ComboBoxItem cbi = (ComboBoxItem)cbParameterGroup.SelectedItem;
            this.ParameterGroup = (BuiltInParameterGroup)cbi.Value;

            cbi = (ComboBoxItem)cbParameterType.SelectedItem;
            this.ParameterType = (ParameterType)cbi.Value;

            // rbProjectParameter is the button labelled "Instance" and rbInstanceParameter the one
            // labelled "Type". These branches therefore follow the visible labels, not the field
            // names.
            if(rbProjectParameter.Checked)
            {
                this.IsInstanceParameter = true;
            }
            if(rbInstanceParameter.Checked)
            {
                this.IsInstanceParameter = false;
            }

            this.Validated = true;
            this.Close();
        }


        /// <summary>
        /// Also reached by pressing Enter, since btnOK is the AcceptButton. Any exception from the
        /// checks or the casts is reported with this form as owner.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                CreateParameter();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, this);
            }
        }

        /// <summary>
        /// Also reached by pressing Escape, since btnCancel is the CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Validated = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, Resources.ErrorCancelingCreatingNewParameter, this);
            }
        }

        /// <summary>
        /// Only reachable after the second constructor, which makes the button visible.
        /// </summary>
        private void btnWarning_Click(object sender, EventArgs e)
        {
            try
            {
                TaskDialog.Show(Resources.NewParameterFromSpreadSheetWarningTitle, Resources.Revit2020UniqueInstanceMessage, TaskDialogCommonButtons.Ok);
            }
            catch(Exception ex)
            {
                Common.ReportException(ex, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltip is created on components, so Dispose releases it along with the container.
        /// btnWarning starts hidden, and rbProjectParameter starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateProjectParameter));
            this.btnWarning = new System.Windows.Forms.Button();
            this.rbInstanceParameter = new System.Windows.Forms.RadioButton();
            this.rbProjectParameter = new System.Windows.Forms.RadioButton();
            this.cbParameterGroup = new System.Windows.Forms.ComboBox();
            this.cbParameterType = new System.Windows.Forms.ComboBox();
            this.tbParameterName = new System.Windows.Forms.TextBox();
            this.lblParameterGroup = new System.Windows.Forms.Label();
            this.lblParameterType = new System.Windows.Forms.Label();
            this.lblParameterName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnWarning
            // 
            this.btnWarning.FlatAppearance.BorderSize = 0;
            this.btnWarning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWarning.Image = ((System.Drawing.Image)(resources.GetObject("btnWarning.Image")));
            this.btnWarning.Location = new System.Drawing.Point(238, 37);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(23, 23);
            this.btnWarning.TabIndex = 4;
            this.btnWarning.UseVisualStyleBackColor = true;
            this.btnWarning.Visible = false;
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // rbInstanceParameter
            // 
            this.rbInstanceParameter.AutoSize = true;
            this.rbInstanceParameter.Location = new System.Drawing.Point(183, 40);
            this.rbInstanceParameter.Name = "rbInstanceParameter";
            this.rbInstanceParameter.Size = new System.Drawing.Size(49, 17);
            this.rbInstanceParameter.TabIndex = 3;
            this.rbInstanceParameter.Text = "Type";
            this.rbInstanceParameter.UseVisualStyleBackColor = true;
            // 
            // rbProjectParameter
            // 
            this.rbProjectParameter.AutoSize = true;
            this.rbProjectParameter.Checked = true;
            this.rbProjectParameter.Location = new System.Drawing.Point(111, 40);
            this.rbProjectParameter.Name = "rbProjectParameter";
            this.rbProjectParameter.Size = new System.Drawing.Size(66, 17);
            this.rbProjectParameter.TabIndex = 2;
            this.rbProjectParameter.TabStop = true;
            this.rbProjectParameter.Text = "Instance";
            this.rbProjectParameter.UseVisualStyleBackColor = true;
            // 
            // cbParameterGroup
            // 
            this.cbParameterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterGroup.FormattingEnabled = true;
            this.cbParameterGroup.Location = new System.Drawing.Point(111, 90);
            this.cbParameterGroup.Name = "cbParameterGroup";
            this.cbParameterGroup.Size = new System.Drawing.Size(281, 21);
            this.cbParameterGroup.Sorted = true;
            this.cbParameterGroup.TabIndex = 8;
            // 
            // cbParameterType
            // 
            this.cbParameterType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterType.FormattingEnabled = true;
            this.cbParameterType.Location = new System.Drawing.Point(111, 63);
            this.cbParameterType.Name = "cbParameterType";
            this.cbParameterType.Size = new System.Drawing.Size(281, 21);
            this.cbParameterType.Sorted = true;
            this.cbParameterType.TabIndex = 6;
            // 
            // tbParameterName
            // 
            this.tbParameterName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbParameterName.Location = new System.Drawing.Point(111, 14);
            this.tbParameterName.Name = "tbParameterName";
            this.tbParameterName.Size = new System.Drawing.Size(281, 20);
            this.tbParameterName.TabIndex = 1;
            // 
            // lblParameterGroup
            // 
            this.lblParameterGroup.AutoSize = true;
            this.lblParameterGroup.Location = new System.Drawing.Point(12, 93);
            this.lblParameterGroup.Name = "lblParameterGroup";
            this.lblParameterGroup.Size = new System.Drawing.Size(93, 13);
            this.lblParameterGroup.TabIndex = 7;
            this.lblParameterGroup.Text = "Parameter Group:";
            // 
            // lblParameterType
            // 
            this.lblParameterType.AutoSize = true;
            this.lblParameterType.Location = new System.Drawing.Point(17, 66);
            this.lblParameterType.Name = "lblParameterType";
            this.lblParameterType.Size = new System.Drawing.Size(88, 13);
            this.lblParameterType.TabIndex = 5;
            this.lblParameterType.Text = "Parameter Type:";
            // 
            // lblParameterName
            // 
            this.lblParameterName.AutoSize = true;
            this.lblParameterName.Location = new System.Drawing.Point(64, 17);
            this.lblParameterName.Name = "lblParameterName";
            this.lblParameterName.Size = new System.Drawing.Size(41, 13);
            this.lblParameterName.TabIndex = 0;
            this.lblParameterName.Text = "Name:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(236, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormCreateProjectParameter
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 157);
            this.Controls.Add(this.btnWarning);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbInstanceParameter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rbProjectParameter);
            this.Controls.Add(this.cbParameterGroup);
            this.Controls.Add(this.tbParameterName);
            this.Controls.Add(this.cbParameterType);
            this.Controls.Add(this.lblParameterName);
            this.Controls.Add(this.lblParameterType);
            this.Controls.Add(this.lblParameterGroup);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 195);
            this.Name = "FormCreateProjectParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Project Parameter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

/*
 * Lays out a fixed-size options dialog of grouped radio buttons, text boxes and combo boxes, wired
 * to the form's event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;


namespace TELBEZO.RET.ScheduleXL
{
    internal partial class frmGraphicsOptions : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is added. Cancel closes the dialog through
        /// its DialogResult, but OK sets none, so closing with OK depends on btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraphicsOptions));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.grpLeft4 = new System.Windows.Forms.GroupBox();
            this.cboLeft4Units = new System.Windows.Forms.ComboBox();
            this.rbLeft4Custom = new System.Windows.Forms.RadioButton();
            this.rbLeft4Default = new System.Windows.Forms.RadioButton();
            this.txtLeft4Third = new System.Windows.Forms.TextBox();
            this.lblLeft4Third = new System.Windows.Forms.Label();
            this.txtLeft4First = new System.Windows.Forms.TextBox();
            this.lblLeft4First = new System.Windows.Forms.Label();
            this.txtLeft4Second = new System.Windows.Forms.TextBox();
            this.lblLeft4Second = new System.Windows.Forms.Label();
            this.grpLeft3 = new System.Windows.Forms.GroupBox();
            this.lblLeft3Second = new System.Windows.Forms.Label();
            this.txtLeft3Second = new System.Windows.Forms.TextBox();
            this.lblLeft3First = new System.Windows.Forms.Label();
            this.txtLeft3First = new System.Windows.Forms.TextBox();
            this.chkOption1 = new System.Windows.Forms.CheckBox();
            this.chkOption2 = new System.Windows.Forms.CheckBox();
            this.chkOption3 = new System.Windows.Forms.CheckBox();
            this.chkOption4 = new System.Windows.Forms.CheckBox();
            this.grpLeft2 = new System.Windows.Forms.GroupBox();
            this.rbLeft2First = new System.Windows.Forms.RadioButton();
            this.rbLeft2Last = new System.Windows.Forms.RadioButton();
            this.rbLeft2Value = new System.Windows.Forms.RadioButton();
            this.lblLeft2Value = new System.Windows.Forms.Label();
            this.lblLeft2Hint = new System.Windows.Forms.Label();
            this.txtLeft2Value = new System.Windows.Forms.TextBox();
            this.grpRight1 = new System.Windows.Forms.GroupBox();
            this.chkRight1Sub3 = new System.Windows.Forms.CheckBox();
            this.cboRight1Third = new System.Windows.Forms.ComboBox();
            this.cboRight1Second = new System.Windows.Forms.ComboBox();
            this.rbRight1First = new System.Windows.Forms.RadioButton();
            this.rbRight1Second = new System.Windows.Forms.RadioButton();
            this.chkRight1Sub2 = new System.Windows.Forms.CheckBox();
            this.rbRight1Third = new System.Windows.Forms.RadioButton();
            this.cboRight1First = new System.Windows.Forms.ComboBox();
            this.chkRight1Sub1 = new System.Windows.Forms.CheckBox();
            this.btnSelectTop = new System.Windows.Forms.Button();
            this.btnBottomLeft2 = new System.Windows.Forms.Button();
            this.btnBottomLeft1 = new System.Windows.Forms.Button();
            this.grpRight2 = new System.Windows.Forms.GroupBox();
            this.lblRight2Pick = new System.Windows.Forms.Label();
            this.rbRight2First = new System.Windows.Forms.RadioButton();
            this.rbRight2Third = new System.Windows.Forms.RadioButton();
            this.btnRight2Browse2 = new System.Windows.Forms.Button();
            this.btnRight2Browse1 = new System.Windows.Forms.Button();
            this.rbRight2Second = new System.Windows.Forms.RadioButton();
            this.txtRight2Value = new System.Windows.Forms.TextBox();
            this.txtRight2Path = new System.Windows.Forms.TextBox();
            this.chkRight2Option = new System.Windows.Forms.CheckBox();
            this.lblRight2Unit = new System.Windows.Forms.Label();
            this.chkTopOption = new System.Windows.Forms.CheckBox();
            this.grpRight3 = new System.Windows.Forms.GroupBox();
            this.rbRight3First = new System.Windows.Forms.RadioButton();
            this.rbRight3Second = new System.Windows.Forms.RadioButton();
            this.btnRight3Browse = new System.Windows.Forms.Button();
            this.txtRight3Value = new System.Windows.Forms.TextBox();
            this.lblRight3Unit = new System.Windows.Forms.Label();
            this.chkRight3Option = new System.Windows.Forms.CheckBox();
            this.grpLeft1 = new System.Windows.Forms.GroupBox();
            this.chkLeft1Option = new System.Windows.Forms.CheckBox();
            this.rbLeft1First = new System.Windows.Forms.RadioButton();
            this.rbLeft1Value = new System.Windows.Forms.RadioButton();
            this.txtLeft1Value = new System.Windows.Forms.TextBox();
            this.lblLeft1Value = new System.Windows.Forms.Label();
            this.lblLeft1Hint = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.grpOptions.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.grpLeft4.SuspendLayout();
            this.grpLeft3.SuspendLayout();
            this.grpLeft2.SuspendLayout();
            this.grpRight1.SuspendLayout();
            this.grpRight2.SuspendLayout();
            this.grpRight3.SuspendLayout();
            this.grpLeft1.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(590, 617);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(671, 617);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.pnlOptions);
            this.grpOptions.Location = new System.Drawing.Point(12, 6);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(734, 605);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.grpLeft4);
            this.pnlOptions.Controls.Add(this.grpLeft3);
            this.pnlOptions.Controls.Add(this.chkOption1);
            this.pnlOptions.Controls.Add(this.chkOption2);
            this.pnlOptions.Controls.Add(this.chkOption3);
            this.pnlOptions.Controls.Add(this.chkOption4);
            this.pnlOptions.Controls.Add(this.grpLeft2);
            this.pnlOptions.Controls.Add(this.grpRight1);
            this.pnlOptions.Controls.Add(this.btnSelectTop);
            this.pnlOptions.Controls.Add(this.btnBottomLeft2);
            this.pnlOptions.Controls.Add(this.btnBottomLeft1);
            this.pnlOptions.Controls.Add(this.grpRight2);
            this.pnlOptions.Controls.Add(this.chkTopOption);
            this.pnlOptions.Controls.Add(this.grpRight3);
            this.pnlOptions.Controls.Add(this.grpLeft1);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(3, 16);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(728, 586);
            this.pnlOptions.TabIndex = 1;
            // 
            // grpLeft4
            // 
            this.grpLeft4.Controls.Add(this.cboLeft4Units);
            this.grpLeft4.Controls.Add(this.rbLeft4Custom);
            this.grpLeft4.Controls.Add(this.rbLeft4Default);
            this.grpLeft4.Controls.Add(this.txtLeft4Third);
            this.grpLeft4.Controls.Add(this.lblLeft4Third);
            this.grpLeft4.Controls.Add(this.txtLeft4First);
            this.grpLeft4.Controls.Add(this.lblLeft4First);
            this.grpLeft4.Controls.Add(this.txtLeft4Second);
            this.grpLeft4.Controls.Add(this.lblLeft4Second);
            this.grpLeft4.Location = new System.Drawing.Point(4, 361);
            this.grpLeft4.Name = "grpLeft4";
            this.grpLeft4.Size = new System.Drawing.Size(293, 181);
            this.grpLeft4.TabIndex = 3;
            this.grpLeft4.TabStop = false;
            this.grpLeft4.Text = "Group 4";
            // 
            // cboLeft4Units
            // 
            this.cboLeft4Units.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeft4Units.Enabled = false;
            this.cboLeft4Units.FormattingEnabled = true;
            this.cboLeft4Units.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cboLeft4Units.Location = new System.Drawing.Point(246, 146);
            this.cboLeft4Units.Name = "cboLeft4Units";
            this.cboLeft4Units.Size = new System.Drawing.Size(40, 21);
            this.cboLeft4Units.TabIndex = 7;
            // 
            // rbLeft4Custom
            // 
            this.rbLeft4Custom.AutoSize = true;
            this.rbLeft4Custom.Location = new System.Drawing.Point(6, 42);
            this.rbLeft4Custom.Name = "rbLeft4Custom";
            this.rbLeft4Custom.Size = new System.Drawing.Size(96, 17);
            this.rbLeft4Custom.TabIndex = 1;
            this.rbLeft4Custom.Text = "Custom";
            this.rbLeft4Custom.UseVisualStyleBackColor = true;
            this.rbLeft4Custom.CheckedChanged += new System.EventHandler(this.rbLeft4Custom_CheckedChanged);
            // 
            // rbLeft4Default
            // 
            this.rbLeft4Default.AutoSize = true;
            this.rbLeft4Default.Checked = true;
            this.rbLeft4Default.Location = new System.Drawing.Point(6, 19);
            this.rbLeft4Default.Name = "rbLeft4Default";
            this.rbLeft4Default.Size = new System.Drawing.Size(84, 17);
            this.rbLeft4Default.TabIndex = 0;
            this.rbLeft4Default.TabStop = true;
            this.rbLeft4Default.Text = "Default";
            this.rbLeft4Default.UseVisualStyleBackColor = true;
            this.rbLeft4Default.CheckedChanged += new System.EventHandler(this.rbLeft4Default_CheckedChanged);
            // 
            // txtLeft4Third
            // 
            this.txtLeft4Third.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft4Third.Enabled = false;
            this.txtLeft4Third.Location = new System.Drawing.Point(193, 146);
            this.txtLeft4Third.Name = "txtLeft4Third";
            this.txtLeft4Third.Size = new System.Drawing.Size(47, 20);
            this.txtLeft4Third.TabIndex = 2;
            // 
            // lblLeft4Third
            // 
            this.lblLeft4Third.AutoSize = true;
            this.lblLeft4Third.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft4Third.Location = new System.Drawing.Point(64, 150);
            this.lblLeft4Third.Name = "lblLeft4Third";
            this.lblLeft4Third.Size = new System.Drawing.Size(112, 13);
            this.lblLeft4Third.TabIndex = 6;
            this.lblLeft4Third.Text = "Value 3:";
            // 
            // txtLeft4First
            // 
            this.txtLeft4First.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft4First.Enabled = false;
            this.txtLeft4First.Location = new System.Drawing.Point(193, 65);
            this.txtLeft4First.Name = "txtLeft4First";
            this.txtLeft4First.Size = new System.Drawing.Size(93, 20);
            this.txtLeft4First.TabIndex = 2;
            // 
            // lblLeft4First
            // 
            this.lblLeft4First.AutoSize = true;
            this.lblLeft4First.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft4First.Location = new System.Drawing.Point(83, 67);
            this.lblLeft4First.Name = "lblLeft4First";
            this.lblLeft4First.Size = new System.Drawing.Size(94, 13);
            this.lblLeft4First.TabIndex = 6;
            this.lblLeft4First.Text = "Value 1:";
            // 
            // txtLeft4Second
            // 
            this.txtLeft4Second.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft4Second.Enabled = false;
            this.txtLeft4Second.Location = new System.Drawing.Point(193, 112);
            this.txtLeft4Second.Name = "txtLeft4Second";
            this.txtLeft4Second.Size = new System.Drawing.Size(93, 20);
            this.txtLeft4Second.TabIndex = 2;
            // 
            // lblLeft4Second
            // 
            this.lblLeft4Second.AutoSize = true;
            this.lblLeft4Second.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft4Second.Location = new System.Drawing.Point(70, 114);
            this.lblLeft4Second.Name = "lblLeft4Second";
            this.lblLeft4Second.Size = new System.Drawing.Size(102, 13);
            this.lblLeft4Second.TabIndex = 2;
            this.lblLeft4Second.Text = "Value 2:";
            // 
            // grpLeft3
            // 
            this.grpLeft3.Controls.Add(this.lblLeft3Second);
            this.grpLeft3.Controls.Add(this.txtLeft3Second);
            this.grpLeft3.Controls.Add(this.lblLeft3First);
            this.grpLeft3.Controls.Add(this.txtLeft3First);
            this.grpLeft3.Location = new System.Drawing.Point(4, 269);
            this.grpLeft3.Name = "grpLeft3";
            this.grpLeft3.Size = new System.Drawing.Size(293, 84);
            this.grpLeft3.TabIndex = 2;
            this.grpLeft3.TabStop = false;
            this.grpLeft3.Text = "Group 3";
            // 
            // lblLeft3Second
            // 
            this.lblLeft3Second.AutoSize = true;
            this.lblLeft3Second.Location = new System.Drawing.Point(146, 56);
            this.lblLeft3Second.Name = "lblLeft3Second";
            this.lblLeft3Second.Size = new System.Drawing.Size(36, 13);
            this.lblLeft3Second.TabIndex = 2;
            this.lblLeft3Second.Text = "Y:";
            // 
            // txtLeft3Second
            // 
            this.txtLeft3Second.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft3Second.Location = new System.Drawing.Point(193, 52);
            this.txtLeft3Second.Name = "txtLeft3Second";
            this.txtLeft3Second.Size = new System.Drawing.Size(93, 20);
            this.txtLeft3Second.TabIndex = 3;
            // 
            // lblLeft3First
            // 
            this.lblLeft3First.AutoSize = true;
            this.lblLeft3First.Location = new System.Drawing.Point(146, 27);
            this.lblLeft3First.Name = "lblLeft3First";
            this.lblLeft3First.Size = new System.Drawing.Size(36, 13);
            this.lblLeft3First.TabIndex = 0;
            this.lblLeft3First.Text = "X:";
            // 
            // txtLeft3First
            // 
            this.txtLeft3First.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft3First.Location = new System.Drawing.Point(193, 26);
            this.txtLeft3First.Name = "txtLeft3First";
            this.txtLeft3First.Size = new System.Drawing.Size(93, 20);
            this.txtLeft3First.TabIndex = 1;
            // 
            // chkOption1
            // 
            this.chkOption1.AutoSize = true;
            this.chkOption1.Checked = true;
            this.chkOption1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOption1.Location = new System.Drawing.Point(215, 558);
            this.chkOption1.Name = "chkOption1";
            this.chkOption1.Size = new System.Drawing.Size(104, 17);
            this.chkOption1.TabIndex = 11;
            this.chkOption1.Text = "Option 1";
            this.chkOption1.UseVisualStyleBackColor = true;
            // 
            // chkOption2
            // 
            this.chkOption2.AutoSize = true;
            this.chkOption2.Checked = true;
            this.chkOption2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOption2.Location = new System.Drawing.Point(354, 558);
            this.chkOption2.Name = "chkOption2";
            this.chkOption2.Size = new System.Drawing.Size(162, 17);
            this.chkOption2.TabIndex = 12;
            this.chkOption2.Text = "Option 2";
            this.chkOption2.UseVisualStyleBackColor = true;
            // 
            // chkOption3
            // 
            this.chkOption3.AutoSize = true;
            this.chkOption3.Checked = true;
            this.chkOption3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOption3.Location = new System.Drawing.Point(559, 558);
            this.chkOption3.Name = "chkOption3";
            this.chkOption3.Size = new System.Drawing.Size(155, 17);
            this.chkOption3.TabIndex = 13;
            this.chkOption3.Text = "Option 3";
            this.chkOption3.UseVisualStyleBackColor = true;
            // 
            // chkOption4
            // 
            this.chkOption4.Checked = true;
            this.chkOption4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOption4.Location = new System.Drawing.Point(303, 512);
            this.chkOption4.Name = "chkOption4";
            this.chkOption4.Size = new System.Drawing.Size(416, 36);
            this.chkOption4.TabIndex = 11;
            this.chkOption4.Text = "Option 4";
            this.chkOption4.UseVisualStyleBackColor = true;
            // 
            // grpLeft2
            // 
            this.grpLeft2.Controls.Add(this.rbLeft2First);
            this.grpLeft2.Controls.Add(this.rbLeft2Last);
            this.grpLeft2.Controls.Add(this.rbLeft2Value);
            this.grpLeft2.Controls.Add(this.lblLeft2Value);
            this.grpLeft2.Controls.Add(this.lblLeft2Hint);
            this.grpLeft2.Controls.Add(this.txtLeft2Value);
            this.grpLeft2.Location = new System.Drawing.Point(4, 129);
            this.grpLeft2.Name = "grpLeft2";
            this.grpLeft2.Size = new System.Drawing.Size(293, 127);
            this.grpLeft2.TabIndex = 1;
            this.grpLeft2.TabStop = false;
            this.grpLeft2.Text = "Group 2";
            // 
            // rbLeft2First
            // 
            this.rbLeft2First.AutoSize = true;
            this.rbLeft2First.Location = new System.Drawing.Point(6, 19);
            this.rbLeft2First.Name = "rbLeft2First";
            this.rbLeft2First.Size = new System.Drawing.Size(114, 17);
            this.rbLeft2First.TabIndex = 0;
            this.rbLeft2First.Text = "First choice";
            this.rbLeft2First.UseVisualStyleBackColor = true;
            this.rbLeft2First.CheckedChanged += new System.EventHandler(this.rbLeft2First_CheckedChanged);
            // 
            // rbLeft2Last
            // 
            this.rbLeft2Last.AutoSize = true;
            this.rbLeft2Last.Location = new System.Drawing.Point(6, 100);
            this.rbLeft2Last.Name = "rbLeft2Last";
            this.rbLeft2Last.Size = new System.Drawing.Size(147, 17);
            this.rbLeft2Last.TabIndex = 5;
            this.rbLeft2Last.Text = "Last choice";
            this.rbLeft2Last.UseVisualStyleBackColor = true;
            this.rbLeft2Last.CheckedChanged += new System.EventHandler(this.rbLeft2Last_CheckedChanged);
            // 
            // rbLeft2Value
            // 
            this.rbLeft2Value.AutoSize = true;
            this.rbLeft2Value.Checked = true;
            this.rbLeft2Value.Location = new System.Drawing.Point(6, 42);
            this.rbLeft2Value.Name = "rbLeft2Value";
            this.rbLeft2Value.Size = new System.Drawing.Size(61, 17);
            this.rbLeft2Value.TabIndex = 1;
            this.rbLeft2Value.TabStop = true;
            this.rbLeft2Value.Text = "Value";
            this.rbLeft2Value.UseVisualStyleBackColor = true;
            this.rbLeft2Value.CheckedChanged += new System.EventHandler(this.rbLeft2Value_CheckedChanged);
            // 
            // lblLeft2Value
            // 
            this.lblLeft2Value.AutoSize = true;
            this.lblLeft2Value.Location = new System.Drawing.Point(131, 46);
            this.lblLeft2Value.Name = "lblLeft2Value";
            this.lblLeft2Value.Size = new System.Drawing.Size(51, 13);
            this.lblLeft2Value.TabIndex = 2;
            this.lblLeft2Value.Text = "Amount:";
            // 
            // lblLeft2Hint
            // 
            this.lblLeft2Hint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLeft2Hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft2Hint.Location = new System.Drawing.Point(107, 65);
            this.lblLeft2Hint.Name = "lblLeft2Hint";
            this.lblLeft2Hint.Size = new System.Drawing.Size(179, 24);
            this.lblLeft2Hint.TabIndex = 4;
            this.lblLeft2Hint.Text = "Hint";
            this.lblLeft2Hint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtLeft2Value
            // 
            this.txtLeft2Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft2Value.Location = new System.Drawing.Point(193, 42);
            this.txtLeft2Value.Name = "txtLeft2Value";
            this.txtLeft2Value.Size = new System.Drawing.Size(93, 20);
            this.txtLeft2Value.TabIndex = 3;
            // 
            // grpRight1
            // 
            this.grpRight1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRight1.Controls.Add(this.chkRight1Sub3);
            this.grpRight1.Controls.Add(this.cboRight1Third);
            this.grpRight1.Controls.Add(this.cboRight1Second);
            this.grpRight1.Controls.Add(this.rbRight1First);
            this.grpRight1.Controls.Add(this.rbRight1Second);
            this.grpRight1.Controls.Add(this.chkRight1Sub2);
            this.grpRight1.Controls.Add(this.rbRight1Third);
            this.grpRight1.Controls.Add(this.cboRight1First);
            this.grpRight1.Controls.Add(this.chkRight1Sub1);
            this.grpRight1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRight1.Location = new System.Drawing.Point(307, 38);
            this.grpRight1.Name = "grpRight1";
            this.grpRight1.Size = new System.Drawing.Size(416, 184);
            this.grpRight1.TabIndex = 8;
            this.grpRight1.TabStop = false;
            this.grpRight1.Text = "Group 5";
            // 
            // chkRight1Sub3
            // 
            this.chkRight1Sub3.AutoSize = true;
            this.chkRight1Sub3.Checked = true;
            this.chkRight1Sub3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight1Sub3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRight1Sub3.Location = new System.Drawing.Point(176, 118);
            this.chkRight1Sub3.Name = "chkRight1Sub3";
            this.chkRight1Sub3.Size = new System.Drawing.Size(162, 17);
            this.chkRight1Sub3.TabIndex = 6;
            this.chkRight1Sub3.Text = "Sub option 3";
            this.chkRight1Sub3.UseVisualStyleBackColor = true;
            // 
            // cboRight1Third
            // 
            this.cboRight1Third.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRight1Third.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRight1Third.FormattingEnabled = true;
            this.cboRight1Third.Location = new System.Drawing.Point(176, 151);
            this.cboRight1Third.Name = "cboRight1Third";
            this.cboRight1Third.Size = new System.Drawing.Size(231, 21);
            this.cboRight1Third.Sorted = true;
            this.cboRight1Third.TabIndex = 8;
            // 
            // cboRight1Second
            // 
            this.cboRight1Second.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRight1Second.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRight1Second.FormattingEnabled = true;
            this.cboRight1Second.Location = new System.Drawing.Point(176, 91);
            this.cboRight1Second.Name = "cboRight1Second";
            this.cboRight1Second.Size = new System.Drawing.Size(231, 21);
            this.cboRight1Second.Sorted = true;
            this.cboRight1Second.TabIndex = 5;
            // 
            // rbRight1First
            // 
            this.rbRight1First.AutoSize = true;
            this.rbRight1First.Checked = true;
            this.rbRight1First.Location = new System.Drawing.Point(6, 19);
            this.rbRight1First.Name = "rbRight1First";
            this.rbRight1First.Size = new System.Drawing.Size(81, 17);
            this.rbRight1First.TabIndex = 0;
            this.rbRight1First.TabStop = true;
            this.rbRight1First.Text = "Choice 1";
            this.rbRight1First.UseVisualStyleBackColor = true;
            this.rbRight1First.CheckedChanged += new System.EventHandler(this.rbRight1First_CheckedChanged);
            // 
            // rbRight1Second
            // 
            this.rbRight1Second.AutoSize = true;
            this.rbRight1Second.Location = new System.Drawing.Point(6, 42);
            this.rbRight1Second.Name = "rbRight1Second";
            this.rbRight1Second.Size = new System.Drawing.Size(80, 17);
            this.rbRight1Second.TabIndex = 1;
            this.rbRight1Second.Text = "Choice 2";
            this.rbRight1Second.UseVisualStyleBackColor = true;
            this.rbRight1Second.CheckedChanged += new System.EventHandler(this.rbRight1Second_CheckedChanged);
            // 
            // chkRight1Sub2
            // 
            this.chkRight1Sub2.AutoSize = true;
            this.chkRight1Sub2.Checked = true;
            this.chkRight1Sub2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight1Sub2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRight1Sub2.Location = new System.Drawing.Point(29, 93);
            this.chkRight1Sub2.Name = "chkRight1Sub2";
            this.chkRight1Sub2.Size = new System.Drawing.Size(81, 17);
            this.chkRight1Sub2.TabIndex = 4;
            this.chkRight1Sub2.Text = "Sub option 2";
            this.chkRight1Sub2.UseVisualStyleBackColor = true;
            this.chkRight1Sub2.CheckedChanged += new System.EventHandler(this.chkRight1Sub2_CheckedChanged);
            // 
            // rbRight1Third
            // 
            this.rbRight1Third.AutoSize = true;
            this.rbRight1Third.Location = new System.Drawing.Point(6, 152);
            this.rbRight1Third.Name = "rbRight1Third";
            this.rbRight1Third.Size = new System.Drawing.Size(102, 17);
            this.rbRight1Third.TabIndex = 7;
            this.rbRight1Third.Text = "Choice 3";
            this.rbRight1Third.UseVisualStyleBackColor = true;
            this.rbRight1Third.CheckedChanged += new System.EventHandler(this.rbRight1Third_CheckedChanged);
            // 
            // cboRight1First
            // 
            this.cboRight1First.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRight1First.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRight1First.FormattingEnabled = true;
            this.cboRight1First.Location = new System.Drawing.Point(176, 63);
            this.cboRight1First.Name = "cboRight1First";
            this.cboRight1First.Size = new System.Drawing.Size(231, 21);
            this.cboRight1First.Sorted = true;
            this.cboRight1First.TabIndex = 3;
            // 
            // chkRight1Sub1
            // 
            this.chkRight1Sub1.AutoSize = true;
            this.chkRight1Sub1.Checked = true;
            this.chkRight1Sub1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight1Sub1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRight1Sub1.Location = new System.Drawing.Point(29, 65);
            this.chkRight1Sub1.Name = "chkRight1Sub1";
            this.chkRight1Sub1.Size = new System.Drawing.Size(117, 17);
            this.chkRight1Sub1.TabIndex = 2;
            this.chkRight1Sub1.Text = "Sub option 1";
            this.chkRight1Sub1.UseVisualStyleBackColor = true;
            this.chkRight1Sub1.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // btnSelectTop
            // 
            this.btnSelectTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectTop.ForeColor = System.Drawing.Color.Black;
            this.btnSelectTop.Location = new System.Drawing.Point(483, 11);
            this.btnSelectTop.Name = "btnSelectTop";
            this.btnSelectTop.Size = new System.Drawing.Size(231, 23);
            this.btnSelectTop.TabIndex = 7;
            this.btnSelectTop.Text = "Select...";
            this.btnSelectTop.UseVisualStyleBackColor = true;
            this.btnSelectTop.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnBottomLeft2
            // 
            this.btnBottomLeft2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottomLeft2.Location = new System.Drawing.Point(91, 554);
            this.btnBottomLeft2.Name = "btnBottomLeft2";
            this.btnBottomLeft2.Size = new System.Drawing.Size(75, 23);
            this.btnBottomLeft2.TabIndex = 5;
            this.btnBottomLeft2.Text = "Action 2";
            this.btnBottomLeft2.UseVisualStyleBackColor = true;
            this.btnBottomLeft2.Click += new System.EventHandler(this.btnBottomLeft2_Click);
            // 
            // btnBottomLeft1
            // 
            this.btnBottomLeft1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBottomLeft1.Location = new System.Drawing.Point(10, 554);
            this.btnBottomLeft1.Name = "btnBottomLeft1";
            this.btnBottomLeft1.Size = new System.Drawing.Size(75, 23);
            this.btnBottomLeft1.TabIndex = 4;
            this.btnBottomLeft1.Text = "Action 1";
            this.btnBottomLeft1.UseVisualStyleBackColor = true;
            this.btnBottomLeft1.Click += new System.EventHandler(this.btnBottomLeft1_Click);
            // 
            // grpRight2
            // 
            this.grpRight2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRight2.Controls.Add(this.lblRight2Pick);
            this.grpRight2.Controls.Add(this.rbRight2First);
            this.grpRight2.Controls.Add(this.rbRight2Third);
            this.grpRight2.Controls.Add(this.btnRight2Browse2);
            this.grpRight2.Controls.Add(this.btnRight2Browse1);
            this.grpRight2.Controls.Add(this.rbRight2Second);
            this.grpRight2.Controls.Add(this.txtRight2Value);
            this.grpRight2.Controls.Add(this.txtRight2Path);
            this.grpRight2.Controls.Add(this.chkRight2Option);
            this.grpRight2.Controls.Add(this.lblRight2Unit);
            this.grpRight2.Location = new System.Drawing.Point(307, 228);
            this.grpRight2.Name = "grpRight2";
            this.grpRight2.Size = new System.Drawing.Size(416, 169);
            this.grpRight2.TabIndex = 9;
            this.grpRight2.TabStop = false;
            this.grpRight2.Text = "Group 6";
            // 
            // lblRight2Pick
            // 
            this.lblRight2Pick.AutoSize = true;
            this.lblRight2Pick.Location = new System.Drawing.Point(18, 137);
            this.lblRight2Pick.Name = "lblRight2Pick";
            this.lblRight2Pick.Size = new System.Drawing.Size(71, 13);
            this.lblRight2Pick.TabIndex = 8;
            this.lblRight2Pick.Text = "Selection:";
            // 
            // rbRight2First
            // 
            this.rbRight2First.AutoSize = true;
            this.rbRight2First.Checked = true;
            this.rbRight2First.Location = new System.Drawing.Point(6, 16);
            this.rbRight2First.Name = "rbRight2First";
            this.rbRight2First.Size = new System.Drawing.Size(78, 17);
            this.rbRight2First.TabIndex = 0;
            this.rbRight2First.TabStop = true;
            this.rbRight2First.Text = "Choice 1";
            this.rbRight2First.UseVisualStyleBackColor = true;
            this.rbRight2First.CheckedChanged += new System.EventHandler(this.rbRight2First_CheckedChanged);
            // 
            // rbRight2Third
            // 
            this.rbRight2Third.AutoSize = true;
            this.rbRight2Third.Location = new System.Drawing.Point(6, 106);
            this.rbRight2Third.Name = "rbRight2Third";
            this.rbRight2Third.Size = new System.Drawing.Size(102, 17);
            this.rbRight2Third.TabIndex = 6;
            this.rbRight2Third.Text = "Choice 3";
            this.rbRight2Third.UseVisualStyleBackColor = true;
            this.rbRight2Third.CheckedChanged += new System.EventHandler(this.rbRight2Third_CheckedChanged);
            // 
            // btnRight2Browse2
            // 
            this.btnRight2Browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight2Browse2.ForeColor = System.Drawing.Color.Black;
            this.btnRight2Browse2.Location = new System.Drawing.Point(176, 132);
            this.btnRight2Browse2.Name = "btnRight2Browse2";
            this.btnRight2Browse2.Size = new System.Drawing.Size(231, 23);
            this.btnRight2Browse2.TabIndex = 9;
            this.btnRight2Browse2.Text = "Select...";
            this.btnRight2Browse2.UseVisualStyleBackColor = true;
            this.btnRight2Browse2.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnRight2Browse1
            // 
            this.btnRight2Browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight2Browse1.ForeColor = System.Drawing.Color.Black;
            this.btnRight2Browse1.Location = new System.Drawing.Point(176, 67);
            this.btnRight2Browse1.Name = "btnRight2Browse1";
            this.btnRight2Browse1.Size = new System.Drawing.Size(231, 23);
            this.btnRight2Browse1.TabIndex = 5;
            this.btnRight2Browse1.Text = "Select...";
            this.btnRight2Browse1.UseVisualStyleBackColor = true;
            this.btnRight2Browse1.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // rbRight2Second
            // 
            this.rbRight2Second.AutoSize = true;
            this.rbRight2Second.Location = new System.Drawing.Point(6, 41);
            this.rbRight2Second.Name = "rbRight2Second";
            this.rbRight2Second.Size = new System.Drawing.Size(130, 17);
            this.rbRight2Second.TabIndex = 1;
            this.rbRight2Second.Text = "Fixed value";
            this.rbRight2Second.UseVisualStyleBackColor = true;
            this.rbRight2Second.CheckedChanged += new System.EventHandler(this.rbRight2Second_CheckedChanged);
            // 
            // txtRight2Value
            // 
            this.txtRight2Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRight2Value.Location = new System.Drawing.Point(176, 41);
            this.txtRight2Value.Name = "txtRight2Value";
            this.txtRight2Value.Size = new System.Drawing.Size(89, 20);
            this.txtRight2Value.TabIndex = 2;
            this.txtRight2Value.Text = "0";
            // 
            // txtRight2Path
            // 
            this.txtRight2Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRight2Path.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRight2Path.Enabled = false;
            this.txtRight2Path.Location = new System.Drawing.Point(176, 106);
            this.txtRight2Path.Name = "txtRight2Path";
            this.txtRight2Path.Size = new System.Drawing.Size(231, 20);
            this.txtRight2Path.TabIndex = 7;
            // 
            // chkRight2Option
            // 
            this.chkRight2Option.AutoSize = true;
            this.chkRight2Option.Checked = true;
            this.chkRight2Option.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight2Option.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRight2Option.Location = new System.Drawing.Point(21, 71);
            this.chkRight2Option.Name = "chkRight2Option";
            this.chkRight2Option.Size = new System.Drawing.Size(126, 17);
            this.chkRight2Option.TabIndex = 4;
            this.chkRight2Option.Text = "Sub option";
            this.chkRight2Option.UseVisualStyleBackColor = true;
            this.chkRight2Option.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // lblRight2Unit
            // 
            this.lblRight2Unit.AutoSize = true;
            this.lblRight2Unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRight2Unit.Location = new System.Drawing.Point(266, 45);
            this.lblRight2Unit.Name = "lblRight2Unit";
            this.lblRight2Unit.Size = new System.Drawing.Size(98, 13);
            this.lblRight2Unit.TabIndex = 3;
            this.lblRight2Unit.Text = "(units)";
            // 
            // chkTopOption
            // 
            this.chkTopOption.AutoSize = true;
            this.chkTopOption.Checked = true;
            this.chkTopOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTopOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTopOption.Location = new System.Drawing.Point(313, 14);
            this.chkTopOption.Name = "chkTopOption";
            this.chkTopOption.Size = new System.Drawing.Size(141, 17);
            this.chkTopOption.TabIndex = 6;
            this.chkTopOption.Text = "Top option";
            this.chkTopOption.UseVisualStyleBackColor = true;
            this.chkTopOption.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // grpRight3
            // 
            this.grpRight3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRight3.Controls.Add(this.rbRight3First);
            this.grpRight3.Controls.Add(this.rbRight3Second);
            this.grpRight3.Controls.Add(this.btnRight3Browse);
            this.grpRight3.Controls.Add(this.txtRight3Value);
            this.grpRight3.Controls.Add(this.lblRight3Unit);
            this.grpRight3.Controls.Add(this.chkRight3Option);
            this.grpRight3.Location = new System.Drawing.Point(307, 403);
            this.grpRight3.Name = "grpRight3";
            this.grpRight3.Size = new System.Drawing.Size(416, 103);
            this.grpRight3.TabIndex = 10;
            this.grpRight3.TabStop = false;
            this.grpRight3.Text = "Group 7";
            // 
            // rbRight3First
            // 
            this.rbRight3First.AutoSize = true;
            this.rbRight3First.Checked = true;
            this.rbRight3First.Location = new System.Drawing.Point(6, 19);
            this.rbRight3First.Name = "rbRight3First";
            this.rbRight3First.Size = new System.Drawing.Size(132, 17);
            this.rbRight3First.TabIndex = 0;
            this.rbRight3First.TabStop = true;
            this.rbRight3First.Text = "Choice 1";
            this.rbRight3First.UseVisualStyleBackColor = true;
            this.rbRight3First.CheckedChanged += new System.EventHandler(this.rbRight3First_CheckedChanged);
            // 
            // rbRight3Second
            // 
            this.rbRight3Second.AutoSize = true;
            this.rbRight3Second.Location = new System.Drawing.Point(6, 42);
            this.rbRight3Second.Name = "rbRight3Second";
            this.rbRight3Second.Size = new System.Drawing.Size(130, 17);
            this.rbRight3Second.TabIndex = 1;
            this.rbRight3Second.Text = "Fixed value";
            this.rbRight3Second.UseVisualStyleBackColor = true;
            this.rbRight3Second.CheckedChanged += new System.EventHandler(this.rbRight3Second_CheckedChanged);
            // 
            // btnRight3Browse
            // 
            this.btnRight3Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight3Browse.ForeColor = System.Drawing.Color.Black;
            this.btnRight3Browse.Location = new System.Drawing.Point(176, 68);
            this.btnRight3Browse.Name = "btnRight3Browse";
            this.btnRight3Browse.Size = new System.Drawing.Size(231, 23);
            this.btnRight3Browse.TabIndex = 5;
            this.btnRight3Browse.Text = "Select...";
            this.btnRight3Browse.UseVisualStyleBackColor = true;
            this.btnRight3Browse.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtRight3Value
            // 
            this.txtRight3Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRight3Value.Location = new System.Drawing.Point(176, 42);
            this.txtRight3Value.Name = "txtRight3Value";
            this.txtRight3Value.Size = new System.Drawing.Size(89, 20);
            this.txtRight3Value.TabIndex = 2;
            this.txtRight3Value.Text = "1";
            // 
            // lblRight3Unit
            // 
            this.lblRight3Unit.AutoSize = true;
            this.lblRight3Unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRight3Unit.Location = new System.Drawing.Point(266, 44);
            this.lblRight3Unit.Name = "lblRight3Unit";
            this.lblRight3Unit.Size = new System.Drawing.Size(98, 13);
            this.lblRight3Unit.TabIndex = 3;
            this.lblRight3Unit.Text = "(units)";
            // 
            // chkRight3Option
            // 
            this.chkRight3Option.AutoSize = true;
            this.chkRight3Option.Checked = true;
            this.chkRight3Option.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight3Option.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRight3Option.Location = new System.Drawing.Point(21, 72);
            this.chkRight3Option.Name = "chkRight3Option";
            this.chkRight3Option.Size = new System.Drawing.Size(126, 17);
            this.chkRight3Option.TabIndex = 4;
            this.chkRight3Option.Text = "Sub option";
            this.chkRight3Option.UseVisualStyleBackColor = true;
            this.chkRight3Option.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // grpLeft1
            // 
            this.grpLeft1.Controls.Add(this.chkLeft1Option);
            this.grpLeft1.Controls.Add(this.rbLeft1First);
            this.grpLeft1.Controls.Add(this.rbLeft1Value);
            this.grpLeft1.Controls.Add(this.txtLeft1Value);
            this.grpLeft1.Controls.Add(this.lblLeft1Value);
            this.grpLeft1.Controls.Add(this.lblLeft1Hint);
            this.grpLeft1.Location = new System.Drawing.Point(4, 4);
            this.grpLeft1.Name = "grpLeft1";
            this.grpLeft1.Size = new System.Drawing.Size(293, 116);
            this.grpLeft1.TabIndex = 0;
            this.grpLeft1.TabStop = false;
            this.grpLeft1.Text = "Group 1";
            // 
            // chkLeft1Option
            // 
            this.chkLeft1Option.AutoSize = true;
            this.chkLeft1Option.Checked = true;
            this.chkLeft1Option.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLeft1Option.Location = new System.Drawing.Point(41, 40);
            this.chkLeft1Option.Name = "chkLeft1Option";
            this.chkLeft1Option.Size = new System.Drawing.Size(213, 17);
            this.chkLeft1Option.TabIndex = 1;
            this.chkLeft1Option.Text = "Sub option";
            this.chkLeft1Option.UseVisualStyleBackColor = true;
            // 
            // rbLeft1First
            // 
            this.rbLeft1First.AutoSize = true;
            this.rbLeft1First.Location = new System.Drawing.Point(6, 19);
            this.rbLeft1First.Name = "rbLeft1First";
            this.rbLeft1First.Size = new System.Drawing.Size(118, 17);
            this.rbLeft1First.TabIndex = 0;
            this.rbLeft1First.TabStop = true;
            this.rbLeft1First.Text = "First choice";
            this.rbLeft1First.UseVisualStyleBackColor = true;
            this.rbLeft1First.CheckedChanged += new System.EventHandler(this.rbLeft1First_CheckedChanged);
            // 
            // rbLeft1Value
            // 
            this.rbLeft1Value.AutoSize = true;
            this.rbLeft1Value.Checked = true;
            this.rbLeft1Value.Location = new System.Drawing.Point(6, 62);
            this.rbLeft1Value.Name = "rbLeft1Value";
            this.rbLeft1Value.Size = new System.Drawing.Size(61, 17);
            this.rbLeft1Value.TabIndex = 2;
            this.rbLeft1Value.TabStop = true;
            this.rbLeft1Value.Text = "Value";
            this.rbLeft1Value.UseVisualStyleBackColor = true;
            this.rbLeft1Value.CheckedChanged += new System.EventHandler(this.rbLeft1Value_CheckedChanged);
            // 
            // txtLeft1Value
            // 
            this.txtLeft1Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeft1Value.Location = new System.Drawing.Point(193, 62);
            this.txtLeft1Value.Name = "txtLeft1Value";
            this.txtLeft1Value.Size = new System.Drawing.Size(93, 20);
            this.txtLeft1Value.TabIndex = 3;
            // 
            // lblLeft1Value
            // 
            this.lblLeft1Value.AutoSize = true;
            this.lblLeft1Value.Location = new System.Drawing.Point(131, 62);
            this.lblLeft1Value.Name = "lblLeft1Value";
            this.lblLeft1Value.Size = new System.Drawing.Size(51, 13);
            this.lblLeft1Value.TabIndex = 2;
            this.lblLeft1Value.Text = "Amount:";
            // 
            // lblLeft1Hint
            // 
            this.lblLeft1Hint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLeft1Hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft1Hint.Location = new System.Drawing.Point(107, 85);
            this.lblLeft1Hint.Name = "lblLeft1Hint";
            this.lblLeft1Hint.Size = new System.Drawing.Size(179, 24);
            this.lblLeft1Hint.TabIndex = 4;
            this.lblLeft1Hint.Text = "Hint";
            this.lblLeft1Hint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(32, 622);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(280, 13);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "Warning";
            this.lblWarning.Visible = false;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItem1,
            this.mnuItem2});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // mnuItem1
            // 
            this.mnuItem1.Name = "mnuItem1";
            this.mnuItem1.Size = new System.Drawing.Size(152, 22);
            this.mnuItem1.Text = "Item 1";
            // 
            // mnuItem2
            // 
            this.mnuItem2.Name = "mnuItem2";
            this.mnuItem2.Size = new System.Drawing.Size(152, 22);
            this.mnuItem2.Text = "Item 2";
            this.mnuItem2.Click += new System.EventHandler(this.mnuItem2_Click);
            // 
            // frmGraphicsOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(755, 647);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGraphicsOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Graphics Options";
            this.Shown += new System.EventHandler(this.frmGraphicsOptions_Shown);
            this.grpOptions.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.grpLeft4.ResumeLayout(false);
            this.grpLeft4.PerformLayout();
            this.grpLeft3.ResumeLayout(false);
            this.grpLeft3.PerformLayout();
            this.grpLeft2.ResumeLayout(false);
            this.grpLeft2.PerformLayout();
            this.grpRight1.ResumeLayout(false);
            this.grpRight1.PerformLayout();
            this.grpRight2.ResumeLayout(false);
            this.grpRight2.PerformLayout();
            this.grpRight3.ResumeLayout(false);
            this.grpRight3.PerformLayout();
            this.grpLeft1.ResumeLayout(false);
            this.grpLeft1.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

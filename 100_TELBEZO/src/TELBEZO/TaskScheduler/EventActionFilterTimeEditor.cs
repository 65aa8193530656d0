/*
 * A dialog for editing an optional start time and an optional end time. Callers set StartTime and
 * EndTime before showing it, and Form_Load maps each one to a combo index (0 for none, 1 for set)
 * and loads the matching picker. Changing a combo enables or disables its picker. OK writes both
 * properties back, while Cancel leaves them as they were.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;

namespace TELBEZO.TaskScheduler
{
	internal class EventActionFilterTimeEditor : Form
	{
		private System.ComponentModel.IContainer components = null;
		private TableLayoutPanel buttonTable;
		private Button cancelBtn;
		private Button okBtn;
		private FullDateTimePicker dpStart;
		private FullDateTimePicker dpEnd;
		private TableLayoutPanel mainTable;
		private Label introLabel;
		private Label startLabel;
		private Label endLabel;
		private ComboBox cBoxStart;
		private ComboBox cBoxEnd;

		public EventActionFilterTimeEditor()
		{
			InitializeComponent();
		}

		private void onOK(object sender, EventArgs e)
		{
			// Index 0 means no bound, so any picker edit is dropped; for example, index 0 with the
			// picker at noon yields null.
			this.StartTime = (this.cBoxStart.SelectedIndex == 0 ? (DateTime?)null : dpStart.Value);
			this.EndTime = (this.cBoxEnd.SelectedIndex == 0 ? (DateTime?)null : dpEnd.Value);
			this.Close();
		}

		private void onCancel(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			// Setting SelectedIndex fires SelectedIndexChanged, which enables or disables the
			// picker to match the loaded value.
			cBoxStart.SelectedIndex = (StartTime.HasValue) ? 1 : 0;
			if (StartTime.HasValue) dpStart.Value = StartTime.Value;
			cBoxEnd.SelectedIndex = (EndTime.HasValue) ? 1 : 0;
			if (EndTime.HasValue) dpEnd.Value = EndTime.Value;
		}

		private void cBoxStart_SelectedIndexChanged(object sender, EventArgs e)
		{
			dpStart.Enabled = (cBoxStart.SelectedIndex != 0);
		}

		private void cBoxEnd_SelectedIndexChanged(object sender, EventArgs e)
		{
			dpEnd.Enabled = (cBoxEnd.SelectedIndex != 0);
		}

		/// <summary>
		/// Null means no start bound. Form_Load reads this field and onOK writes it.
		/// </summary>
		private DateTime? _startTime = null;
		public DateTime? StartTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

		private DateTime? _endTime = null;
		public DateTime? EndTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventActionFilterTimeEditor));
			this.buttonTable = new TableLayoutPanel();
			this.cancelBtn = new Button();
			this.okBtn = new Button();
			this.dpStart = new FullDateTimePicker();
			this.dpEnd = new FullDateTimePicker();
			this.mainTable = new TableLayoutPanel();
			this.introLabel = new Label();
			this.startLabel = new Label();
			this.endLabel = new Label();
			this.cBoxStart = new ComboBox();
			this.cBoxEnd = new ComboBox();
			this.buttonTable.SuspendLayout();
			this.mainTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonTable
			// 
			resources.ApplyResources(this.buttonTable, "buttonTable");
			this.buttonTable.Controls.Add(this.cancelBtn, 2, 0);
			this.buttonTable.Controls.Add(this.okBtn, 1, 0);
			this.buttonTable.Name = "buttonTable";
			// 
			// cancelBtn
			// 
			resources.ApplyResources(this.cancelBtn, "cancelBtn");
			this.cancelBtn.DialogResult = DialogResult.Cancel;
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.UseVisualStyleBackColor = true;
			this.cancelBtn.Click += new EventHandler(this.onCancel);
			// 
			// okBtn
			// 
			resources.ApplyResources(this.okBtn, "okBtn");
			this.okBtn.DialogResult = DialogResult.OK;
			this.okBtn.Name = "okBtn";
			this.okBtn.UseVisualStyleBackColor = true;
			this.okBtn.Click += new EventHandler(this.onOK);
			// 
			// dpStart
			// 
			resources.ApplyResources(this.dpStart, "dpStart");
			this.dpStart.Name = "dpStart";
			// 
			// dpEnd
			// 
			resources.ApplyResources(this.dpEnd, "dpEnd");
			this.dpEnd.Name = "dpEnd";
			// 
			// mainTable
			// 
			resources.ApplyResources(this.mainTable, "mainTable");
			this.mainTable.Controls.Add(this.dpStart, 2, 1);
			this.mainTable.Controls.Add(this.dpEnd, 2, 2);
			this.mainTable.Controls.Add(this.introLabel, 0, 0);
			this.mainTable.Controls.Add(this.startLabel, 0, 1);
			this.mainTable.Controls.Add(this.endLabel, 0, 2);
			this.mainTable.Controls.Add(this.cBoxStart, 1, 1);
			this.mainTable.Controls.Add(this.cBoxEnd, 1, 2);
			this.mainTable.Name = "mainTable";
			// 
			// introLabel
			// 
			resources.ApplyResources(this.introLabel, "introLabel");
			this.mainTable.SetColumnSpan(this.introLabel, 3);
			this.introLabel.Name = "introLabel";
			// 
			// startLabel
			// 
			resources.ApplyResources(this.startLabel, "startLabel");
			this.startLabel.Name = "startLabel";
			// 
			// endLabel
			// 
			resources.ApplyResources(this.endLabel, "endLabel");
			this.endLabel.Name = "endLabel";
			// 
			// cBoxStart
			// 
			resources.ApplyResources(this.cBoxStart, "cBoxStart");
			this.cBoxStart.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cBoxStart.FormattingEnabled = true;
			this.cBoxStart.Items.AddRange(new object[] {
				resources.GetString("cBoxStart.Items"),
				resources.GetString("cBoxStart.Items1")});
			this.cBoxStart.Name = "cBoxStart";
			this.cBoxStart.SelectedIndexChanged += new EventHandler(this.cBoxStart_SelectedIndexChanged);
			// 
			// cBoxEnd
			// 
			resources.ApplyResources(this.cBoxEnd, "cBoxEnd");
			this.cBoxEnd.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cBoxEnd.FormattingEnabled = true;
			this.cBoxEnd.Items.AddRange(new object[] {
				resources.GetString("cBoxEnd.Items"),
				resources.GetString("cBoxEnd.Items1")});
			this.cBoxEnd.Name = "cBoxEnd";
			this.cBoxEnd.SelectedIndexChanged += new EventHandler(this.cBoxEnd_SelectedIndexChanged);
			// 
			// EventActionFilterTimeEditor
			// 
			this.AcceptButton = this.okBtn;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelBtn;
			this.Controls.Add(this.mainTable);
			this.Controls.Add(this.buttonTable);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "EventActionFilterTimeEditor";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.Form_Load);
			this.buttonTable.ResumeLayout(false);
			this.mainTable.ResumeLayout(false);
			this.mainTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

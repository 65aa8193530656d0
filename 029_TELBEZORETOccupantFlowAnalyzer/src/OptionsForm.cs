/*
 * A modal dialog that edits the trace settings held by UserSettings.Current(). The constructor
 * copies the stored values into four DoubleTrackBar controls and two check boxes. When the dialog
 * is first shown, it labels the units and, under an imperial display unit system, rescales the
 * track bars and applies the stored values again. OK writes every control back, saves and closes,
 * Reset reloads the track bars from a new UserSettings without saving, and Cancel closes without
 * writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Exception = System.Exception;

namespace TELBEZO.RET.OccupantFlowAnalyzer;

internal class OptionsForm : Form
{
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.CheckBox RememberLastWindowSizeAndPositionCheckBox;
      private System.Windows.Forms.Button OKButton;
      private System.Windows.Forms.Button CancelDialogButton;
      private System.Windows.Forms.GroupBox TraceSettingsGroupBox;
      private System.Windows.Forms.Button ResetButton;
      private System.Windows.Forms.Label UnitsLabel;
      /// <summary>
      /// The track bars hold double Values and are configured through Minimum, Maximum and
      /// Multiplier, which the Shown handler can change at run time.
      /// </summary>
      private DoubleTrackBar ImpassableElementOffsetTrackBar;
      private DoubleTrackBar CurvedWallMeshSizeTrackBar;
      private DoubleTrackBar PointsMeshTrackBar;
      private System.Windows.Forms.CheckBox ShowMessagesDuringProcessCheckBox;
      private System.Windows.Forms.Label SegmentsWeightHintLabel;
      private DoubleTrackBar NumberOfSegmentsWeightTrackBar;
      private System.Windows.Forms.TextBox UnitsTextBox;

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal OptionsForm()
      {
            InitializeComponent();
            // Any failure while reading the settings is swallowed silently, so the designer
            // defaults stay in the controls, for example an offset of 0.2 and a points mesh of 2.
            try
            {
                  LoadSettings(UserSettings.Current());
                  RememberLastWindowSizeAndPositionCheckBox.Checked = UserSettings.Current().RememberLastWindowSizeAndPosition;
                  ShowMessagesDuringProcessCheckBox.Checked = UserSettings.Current().ShowMessagesDuringProcess;
            }
            catch
            {
            }
      }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void LoadSettings(UserSettings settings)
    {
            // Only the four track bars are set here; the check boxes are set in the constructor,
            // so Reset leaves both check boxes as they are.
            ImpassableElementOffsetTrackBar.Value = settings.ImpassableElementOffset;
            CurvedWallMeshSizeTrackBar.Value = settings.CurvedWallMeshSize;
            PointsMeshTrackBar.Value = settings.PointsMeshSize;
            NumberOfSegmentsWeightTrackBar.Value = settings.NumberOfSegmentsWeight;
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void CancelDialogButton_Click(object sender, EventArgs e)
    {
            try
            {
                  // The Cancel button is also the form's CancelButton, so Escape leads here, and
                  // nothing is written back to the settings.
                  Close();
            }
            catch (Exception ex)
            {
                  TELBEZO.RET.SuiteSettingsDAL.Common.HandleException(ex, ResetButton.Text, this);
            }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OKButton_Click(object sender, EventArgs e)
    {
            try
            {
                  // Every control is copied back before Save; if an assignment or Save throws,
                  // Close is skipped and the dialog stays open showing the user's values.
                  UserSettings.Current().ImpassableElementOffset = ImpassableElementOffsetTrackBar.Value;
                  UserSettings.Current().CurvedWallMeshSize = CurvedWallMeshSizeTrackBar.Value;
                  UserSettings.Current().PointsMeshSize = PointsMeshTrackBar.Value;
                  UserSettings.Current().NumberOfSegmentsWeight = NumberOfSegmentsWeightTrackBar.Value;
                  UserSettings.Current().RememberLastWindowSizeAndPosition = RememberLastWindowSizeAndPositionCheckBox.Checked;
                  UserSettings.Current().ShowMessagesDuringProcess = ShowMessagesDuringProcessCheckBox.Checked;
                  UserSettings.Current().Save();
                  Close();
            }
            catch (Exception ex)
            {
                  TELBEZO.RET.SuiteSettingsDAL.Common.HandleException(ex, ResetButton.Text, this);
            }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ResetButton_Click(object sender, EventArgs e)
    {
            try
            {
                  // A new UserSettings supplies the default values for the track bars only;
                  // nothing is stored until OK is pressed.
                  LoadSettings(new UserSettings());
            }
            catch (Exception ex)
            {
                  TELBEZO.RET.SuiteSettingsDAL.Common.HandleException(ex, ResetButton.Text, this);
            }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OptionsForm_Shown(object sender, EventArgs e)
    {
            try
            {
                  // The units text follows the display unit system, and only IMPERIAL changes the
                  // track bar scales; any other system keeps the designer ranges and multipliers.
                  DisplayUnit displayUnit = Common.DManager(useProjectProperties: true).DisplayUnitSystem;

                  if (displayUnit == DisplayUnit.IMPERIAL)
                  {
                        UnitsTextBox.Text = "(Feet, Inches)";
                  }
                  else
                  {
                        UnitsTextBox.Text = "(Meters, Centimeters)";
                  }

                  // Each range here matches its designer range, while each Multiplier is 304.8
                  // times the designer one: 0.1 becomes 30.48, 0.5 becomes 152.4 and 0.05 becomes
                  // 15.24.
                  if (displayUnit == DisplayUnit.IMPERIAL)
                  {
                        // Impassable Offset.
                        ImpassableElementOffsetTrackBar.Minimum = 0;
                        ImpassableElementOffsetTrackBar.Maximum = 25;
                        ImpassableElementOffsetTrackBar.Multiplier = 30.48;
                        // The saved offset is applied again on the new scale. Range and Multiplier
                        // are set before Value because Value depends on that scale.
                        ImpassableElementOffsetTrackBar.Value = UserSettings.Current().ImpassableElementOffset;

                        // Points Mesh Size.
                        PointsMeshTrackBar.Minimum = 1;
                        PointsMeshTrackBar.Maximum = 20;
                        PointsMeshTrackBar.Multiplier = 152.4;
                        PointsMeshTrackBar.Value = UserSettings.Current().PointsMeshSize;

                        // Curved Wall Mesh Size.
                        CurvedWallMeshSizeTrackBar.Minimum = 2;
                        CurvedWallMeshSizeTrackBar.Maximum = 20;
                        CurvedWallMeshSizeTrackBar.Multiplier = 152.4;
                        CurvedWallMeshSizeTrackBar.Value = UserSettings.Current().CurvedWallMeshSize;

                        // Number of Segments Weight.
                        NumberOfSegmentsWeightTrackBar.Minimum = 0;
                        NumberOfSegmentsWeightTrackBar.Maximum = 20;
                        NumberOfSegmentsWeightTrackBar.Multiplier = 15.24;
                        // The saved weight is applied again on the new scale. According to the
                        // hint label, 0 keeps results consistent with previous runs.
                        NumberOfSegmentsWeightTrackBar.Value = UserSettings.Current().NumberOfSegmentsWeight;
                  }
            }
            catch (Exception ex)
            {
                  TELBEZO.RET.SuiteSettingsDAL.Common.HandleException(ex, ResetButton.Text, this);
            }
    }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing)
   {
         // The component container is released only on an explicit dispose, and then the base form
         // disposes its child controls.
         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);
   }

/// <summary>
/// Designer layout that sets each track bar's range and Multiplier before its Value. It wires Shown
/// so the imperial rescale runs after the constructor has loaded the settings, and makes OK the
/// AcceptButton so Enter triggers it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void InitializeComponent()
{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELBEZO.RET.OccupantFlowAnalyzer.OptionsForm));
         this.RememberLastWindowSizeAndPositionCheckBox = new System.Windows.Forms.CheckBox();
         this.OKButton = new System.Windows.Forms.Button();
         this.CancelDialogButton = new System.Windows.Forms.Button();
         this.TraceSettingsGroupBox = new System.Windows.Forms.GroupBox();
         this.SegmentsWeightHintLabel = new System.Windows.Forms.Label();
         this.UnitsLabel = new System.Windows.Forms.Label();
         this.ResetButton = new System.Windows.Forms.Button();
         this.ShowMessagesDuringProcessCheckBox = new System.Windows.Forms.CheckBox();
         this.UnitsTextBox = new System.Windows.Forms.TextBox();
         this.NumberOfSegmentsWeightTrackBar = new TELBEZO.RET.OccupantFlowAnalyzer.DoubleTrackBar();
         this.CurvedWallMeshSizeTrackBar = new TELBEZO.RET.OccupantFlowAnalyzer.DoubleTrackBar();
         this.PointsMeshTrackBar = new TELBEZO.RET.OccupantFlowAnalyzer.DoubleTrackBar();
         this.ImpassableElementOffsetTrackBar = new TELBEZO.RET.OccupantFlowAnalyzer.DoubleTrackBar();
         this.TraceSettingsGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // RememberLastWindowSizeAndPositionCheckBox
         // 
         this.RememberLastWindowSizeAndPositionCheckBox.AutoSize = true;
         this.RememberLastWindowSizeAndPositionCheckBox.Checked = true;
         this.RememberLastWindowSizeAndPositionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
         this.RememberLastWindowSizeAndPositionCheckBox.Location = new System.Drawing.Point(13, 13);
         this.RememberLastWindowSizeAndPositionCheckBox.Name = "RememberLastWindowSizeAndPositionCheckBox";
         this.RememberLastWindowSizeAndPositionCheckBox.Size = new System.Drawing.Size(270, 17);
         this.RememberLastWindowSizeAndPositionCheckBox.TabIndex = 0;
         this.RememberLastWindowSizeAndPositionCheckBox.Text = "Remember last window size and position";
         this.RememberLastWindowSizeAndPositionCheckBox.UseVisualStyleBackColor = true;
         // 
         // OKButton
         // 
         this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.OKButton.Location = new System.Drawing.Point(219, 530);
         this.OKButton.Name = "OKButton";
         this.OKButton.Size = new System.Drawing.Size(75, 23);
         this.OKButton.TabIndex = 1;
         this.OKButton.Text = "OK";
         this.OKButton.UseVisualStyleBackColor = true;
         this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
         // 
         // CancelDialogButton
         // 
         this.CancelDialogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.CancelDialogButton.Location = new System.Drawing.Point(300, 530);
         this.CancelDialogButton.Name = "CancelButton";
         this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
         this.CancelDialogButton.TabIndex = 2;
         this.CancelDialogButton.Text = "Cancel";
         this.CancelDialogButton.UseVisualStyleBackColor = true;
         this.CancelDialogButton.Click += new System.EventHandler(this.CancelDialogButton_Click);
         // 
         // TraceSettingsGroupBox
         // 
         this.TraceSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.TraceSettingsGroupBox.Controls.Add(this.UnitsTextBox);
         this.TraceSettingsGroupBox.Controls.Add(this.SegmentsWeightHintLabel);
         this.TraceSettingsGroupBox.Controls.Add(this.UnitsLabel);
         this.TraceSettingsGroupBox.Controls.Add(this.NumberOfSegmentsWeightTrackBar);
         this.TraceSettingsGroupBox.Controls.Add(this.CurvedWallMeshSizeTrackBar);
         this.TraceSettingsGroupBox.Controls.Add(this.PointsMeshTrackBar);
         this.TraceSettingsGroupBox.Controls.Add(this.ImpassableElementOffsetTrackBar);
         this.TraceSettingsGroupBox.Controls.Add(this.ResetButton);
         this.TraceSettingsGroupBox.Location = new System.Drawing.Point(12, 87);
         this.TraceSettingsGroupBox.Name = "TraceSettingsGroupBox";
         this.TraceSettingsGroupBox.Size = new System.Drawing.Size(360, 437);
         this.TraceSettingsGroupBox.TabIndex = 3;
         this.TraceSettingsGroupBox.TabStop = false;
         this.TraceSettingsGroupBox.Text = "SW 2023 and later only and imperial unit profile";
         // 
         // SegmentsWeightHintLabel
         // 
         this.SegmentsWeightHintLabel.Location = new System.Drawing.Point(127, 324);
         this.SegmentsWeightHintLabel.Name = "label3";
         this.SegmentsWeightHintLabel.Size = new System.Drawing.Size(210, 49);
         this.SegmentsWeightHintLabel.TabIndex = 4;
         this.SegmentsWeightHintLabel.Text = "0 to provide consistency with previous runs, or provide a sensible value to favor" +
    " the number of segments over the length of segments.";
         // 
         // UnitsLabel
         // 
         this.UnitsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.UnitsLabel.AutoSize = true;
         this.UnitsLabel.Location = new System.Drawing.Point(15, 413);
         this.UnitsLabel.Name = "label1";
         this.UnitsLabel.Size = new System.Drawing.Size(34, 13);
         this.UnitsLabel.TabIndex = 3;
         this.UnitsLabel.Text = "Units:";
         // 
         // ResetButton
         // 
         this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.ResetButton.Location = new System.Drawing.Point(279, 408);
         this.ResetButton.Name = "ResetButton";
         this.ResetButton.Size = new System.Drawing.Size(75, 23);
         this.ResetButton.TabIndex = 1;
         this.ResetButton.Text = "Reset";
         this.ResetButton.UseVisualStyleBackColor = true;
         this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
         // 
         // ShowMessagesDuringProcessCheckBox
         // 
         this.ShowMessagesDuringProcessCheckBox.AutoSize = true;
         this.ShowMessagesDuringProcessCheckBox.Checked = true;
         this.ShowMessagesDuringProcessCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
         this.ShowMessagesDuringProcessCheckBox.Location = new System.Drawing.Point(12, 54);
         this.ShowMessagesDuringProcessCheckBox.Name = "ShowMessagesDuringProcessCheckBox";
         this.ShowMessagesDuringProcessCheckBox.Size = new System.Drawing.Size(215, 17);
         this.ShowMessagesDuringProcessCheckBox.TabIndex = 0;
         this.ShowMessagesDuringProcessCheckBox.Text = "Show messages during the trace process";
         this.ShowMessagesDuringProcessCheckBox.UseVisualStyleBackColor = true;
         // 
         // UnitsTextBox
         // 
         this.UnitsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.UnitsTextBox.ForeColor = System.Drawing.SystemColors.MenuText;
         this.UnitsTextBox.Location = new System.Drawing.Point(55, 413);
         this.UnitsTextBox.Name = "Units";
         this.UnitsTextBox.ReadOnly = true;
         this.UnitsTextBox.Size = new System.Drawing.Size(38, 13);
         this.UnitsTextBox.TabIndex = 5;
         // 
         // NumberOfSegmentsWeightTrackBar
         // 
         this.NumberOfSegmentsWeightTrackBar.Location = new System.Drawing.Point(6, 247);
         this.NumberOfSegmentsWeightTrackBar.Maximum = 20;
         this.NumberOfSegmentsWeightTrackBar.MaximumSize = new System.Drawing.Size(2000, 70);
         this.NumberOfSegmentsWeightTrackBar.Minimum = 0;
         this.NumberOfSegmentsWeightTrackBar.MinimumSize = new System.Drawing.Size(200, 70);
         this.NumberOfSegmentsWeightTrackBar.Multiplier = 0.05;
         this.NumberOfSegmentsWeightTrackBar.Name = "TolerantIntersectionRatio";
         this.NumberOfSegmentsWeightTrackBar.Size = new System.Drawing.Size(348, 70);
         this.NumberOfSegmentsWeightTrackBar.TabIndex = 2;
         this.NumberOfSegmentsWeightTrackBar.Title = "Number of Segments Weight:";
         this.NumberOfSegmentsWeightTrackBar.Value = 0D;
         // 
         // CurvedWallMeshSizeTrackBar
         // 
         this.CurvedWallMeshSizeTrackBar.Location = new System.Drawing.Point(6, 171);
         this.CurvedWallMeshSizeTrackBar.Maximum = 20;
         this.CurvedWallMeshSizeTrackBar.MaximumSize = new System.Drawing.Size(2000, 70);
         this.CurvedWallMeshSizeTrackBar.Minimum = 2;
         this.CurvedWallMeshSizeTrackBar.MinimumSize = new System.Drawing.Size(200, 70);
         this.CurvedWallMeshSizeTrackBar.Multiplier = 0.5;
         this.CurvedWallMeshSizeTrackBar.Name = "CurvedWallMeshSize";
         this.CurvedWallMeshSizeTrackBar.Size = new System.Drawing.Size(348, 70);
         this.CurvedWallMeshSizeTrackBar.TabIndex = 2;
         this.CurvedWallMeshSizeTrackBar.Title = "Curved Wall Mesh:";
         this.CurvedWallMeshSizeTrackBar.Value = 3D;
         // 
         // PointsMeshTrackBar
         // 
         this.PointsMeshTrackBar.Location = new System.Drawing.Point(6, 95);
         this.PointsMeshTrackBar.Maximum = 20;
         this.PointsMeshTrackBar.MaximumSize = new System.Drawing.Size(2000, 70);
         this.PointsMeshTrackBar.Minimum = 1;
         this.PointsMeshTrackBar.MinimumSize = new System.Drawing.Size(200, 70);
         this.PointsMeshTrackBar.Multiplier = 0.5;
         this.PointsMeshTrackBar.Name = "PointsMesh";
         this.PointsMeshTrackBar.Size = new System.Drawing.Size(348, 70);
         this.PointsMeshTrackBar.TabIndex = 2;
         this.PointsMeshTrackBar.Title = "Room Point Mesh:";
         this.PointsMeshTrackBar.Value = 2D;
         // 
         // ImpassableElementOffsetTrackBar
         // 
         this.ImpassableElementOffsetTrackBar.Location = new System.Drawing.Point(6, 19);
         this.ImpassableElementOffsetTrackBar.Maximum = 25;
         this.ImpassableElementOffsetTrackBar.MaximumSize = new System.Drawing.Size(2000, 70);
         this.ImpassableElementOffsetTrackBar.Minimum = 0;
         this.ImpassableElementOffsetTrackBar.MinimumSize = new System.Drawing.Size(200, 70);
         this.ImpassableElementOffsetTrackBar.Multiplier = 0.1;
         this.ImpassableElementOffsetTrackBar.Name = "ImpassableElementOffset";
         this.ImpassableElementOffsetTrackBar.Size = new System.Drawing.Size(348, 70);
         this.ImpassableElementOffsetTrackBar.TabIndex = 2;
         this.ImpassableElementOffsetTrackBar.Title = "Impassable Element Offset:";
         this.ImpassableElementOffsetTrackBar.Value = 0.2D;
         // 
         // OptionsForm
         // 
         this.AcceptButton = this.OKButton;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.CancelDialogButton;
         this.ClientSize = new System.Drawing.Size(384, 560);
         this.Controls.Add(this.TraceSettingsGroupBox);
         this.Controls.Add(this.CancelDialogButton);
         this.Controls.Add(this.OKButton);
         this.Controls.Add(this.ShowMessagesDuringProcessCheckBox);
         this.Controls.Add(this.RememberLastWindowSizeAndPositionCheckBox);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "OptionsForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Occupant Flow Analyzer";
         this.Shown += new System.EventHandler(this.OptionsForm_Shown);
         this.TraceSettingsGroupBox.ResumeLayout(false);
         this.TraceSettingsGroupBox.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

    }
}

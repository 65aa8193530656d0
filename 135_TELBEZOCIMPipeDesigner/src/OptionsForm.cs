/*
 * Shows an options dialog that loads the current user settings and the caller's rule lists into
 * check boxes, then writes the edited values back when OK is pressed. The constructor builds the
 * controls, copies values from the UserSettings instance, fills the precision list, sets two rule
 * captions from the pipe method, and ticks the rule boxes whose Tag or Text matches an entry in
 * the passed lists. OK copies control states back to UserSettings, also sets MainForm.EnableRCB,
 * and saves, while Cancel only closes. The Defaults button and the interval check act on the
 * controls alone and store nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    internal class OptionsForm : Form
    {
        /// <summary>
        /// Set to true by the Defaults button handler after it applies its preset.
        /// </summary>
        internal bool IsLoading;

        private IContainer components;
        private CheckBox RemeberWindowSizePositionCheckBox;
        private Button OK_Button;
        private Button Cancel_Button;
        private GroupBox RulesGroupBox;
        private CheckBox StructureCheckBox1;
        private CheckBox StructureCheckBox2;
        private CheckBox CoverCheckBox2;
        private CheckBox CoverCheckBox1;
        private CheckBox SewerToPipeLabel;
        private CheckBox CoverCheckBox3;
        private CheckBox CoverCheckBox4;
        private CheckBox SewerToTopSoilLabel;
        private CheckBox CoverCheckBox5;
        private CheckBox CoverCheckBox8;
        private CheckBox CoverCheckBox6;
        private CheckBox CoverCheckBox7;
        private CheckBox PseTypeCheckBox1;
        private CheckBox PseTypeCheckBox2;
        private CheckBox PseTypeCheckBox3;
        private CheckBox PseTypeCheckBox4;
        private CheckBox PseTypeCheckBox5;
        private CheckBox PseTypeCheckBox6;
        private CheckBox PseTypeCheckBox7;
        private CheckBox PseTypeCheckBox8;
        private CheckBox PseTypeCheckBox9;
        private CheckBox PseTypeCheckBox10;
        private Button RuleSelectAllBtn;
        private CheckBox PseTypeCheckBox11;
        private CheckBox RuleViolationCheckBox;
        private Panel RightPanel_Tab3;
        private Panel MiddlePanel_Tab3;
        private Panel LeftPanel_Tab3;
        private Label CoverLabel;
        private Label StructureLabel;
        private Label PseTypeLabel;
        private Label PrecisionLabel;
        private ComboBox PrecisionComboBox;
        private Label CoverCalculationLabel;
        private CheckBox PipeCenterCheckBox;
        private CheckBox PipeTopCheckBox;
        private TextBox IntervalTextBox;

        /// <summary>
        /// PSEType and PSEvsStructure are matched against check box Tags, and Cover against check
        /// box Text. Matching only ever checks boxes, so entries that match nothing are ignored and
        /// duplicate entries do no harm.
        /// </summary>
        internal OptionsForm(PipeMethod method,
            List<string> PSEType, List<string> Cover, List<string> PSEvsStructure)
        {
            InitializeComponent();
            CenterToScreen();

            try
            {
                // A failure reading any setting abandons the rest of this block, so later controls
                // keep their designer state; for example, if reading CoverSettings throws, the
                // interval box stays empty.
                RemeberWindowSizePositionCheckBox.Checked = UserSettings.GetInstance().RememberLastWindowSizeAndPosition;
                RuleViolationCheckBox.Checked = UserSettings.GetInstance().CheckRuleViolations;
                PipeCenterCheckBox.Checked = UserSettings.GetInstance().CoverSettings.PipeCenter;
                PipeTopCheckBox.Checked = UserSettings.GetInstance().CoverSettings.PipeInterval;
                IntervalTextBox.Text = UserSettings.GetInstance().CoverSettings.Interval.ToString();
            }
            catch
            {
                // ignore
            }

            try
            {
                // Precision
                PrecisionComboBox.Items.AddRange(new object[]
                {
                    "0",
                    "0.1",
                    "0.01",
                    "0.001",
                    "0.0001",
                    "0.00001",
                    "0.000001",
                    "0.0000001",
                    "0.00000001",
                    "0.000000001",
                });
                // Selection only takes effect if the stored string equals one of the items above,
                // for example "0.01". Otherwise nothing is selected, and OK falls back to
                // SpreadsheetGearFunctions.DatabasePrecision.
                PrecisionComboBox.SelectedItem = UserSettings.GetInstance().Precision;
            }
            catch
            {
                // Reached only if filling or selecting above throws. This selection also takes
                // effect only if DatabasePrecision equals one of the listed strings.
                PrecisionComboBox.SelectedItem = SpreadsheetGearFunctions.DatabasePrecision;
            }

            // Rule
            if (method == PipeMethod.PipeInvert)
            {
                // The caption depends on the pipe method and is set before the rule boxes are
                // ticked below. Because the middle panel matches Cover entries against Text, a
                // Cover entry for this box must equal the caption chosen here.
                SewerToPipeLabel.Text = "汙水管架設區管頂填土超探達一定範圍內，將不允許成功約束";
            }
            else if (method == PipeMethod.PipeCrown)
            {
                SewerToPipeLabel.Text = "污水管架设区管顶填土超探达一定范围内，将不允许成功约束";
            }
            else if (method == PipeMethod.PipeTop)
            {
                SewerToPipeLabel.Text = "污水管架设区管顶填土超探达一定范围内，将不允许成功约束";
            }
            else
            {
                SewerToPipeLabel.Text = "汙水管架設區管頂填土超探達一定範圍內，將不允許成功約束";
            }

            if (method == PipeMethod.PipeInvert)
            {
                SewerToTopSoilLabel.Text = "開泥路面到汙水管頂填土超探達一定範圍內，將不允許成功約束";
            }
            else if (method == PipeMethod.PipeCrown)
            {
                SewerToTopSoilLabel.Text = "开泥路面到污水管顶填土超探达一定范围，将不允许成功约束";
            }
            else if (method == PipeMethod.PipeTop)
            {
                SewerToTopSoilLabel.Text = "开泥路面到污水管顶填土超探达一定范围内，将不允许成功约束";
            }
            else
            {
                SewerToTopSoilLabel.Text = "開泥路面到汙水管頂填土超探達一定範圍內，將不允許成功約束";
            }

            // PSE type
            var groupBoxType = 
                Controls.OfType<GroupBox>().Where(i => i.Tag.Equals("IlleagalNode")).FirstOrDefault();
            // The group is found by its Tag, and RulesGroupBox is the only GroupBox added directly
            // to the form. Its nested panels are then told apart by Name.
            if (groupBoxType != null)
            {
                foreach (var panel in groupBoxType.Controls.OfType<Panel>())
                {
                    if (panel.Name.Equals("LeftPanel_Tab3"))
                    {
                        foreach (var item in panel.Controls.OfType<CheckBox>())
                        {
                            foreach (var type in PSEType)
                            {
                                if (item.Tag.Equals(type))
                                {
                                    item.Checked = true;
                                }
                            }
                        }
                    }
                    else if (panel.Name.Equals("MiddlePanel_Tab3"))
                    {
                        // Unlike the other two panels, this one compares Text rather than Tag, so
                        // the two method-dependent captions set above take part in the match.
                        foreach (var item in panel.Controls.OfType<CheckBox>())
                        {
                            foreach (var type in Cover)
                            {
                                if (item.Text.Equals(type))
                                {
                                    item.Checked = true;
                                }
                            }
                        }
                    }
                    else if (panel.Name.Equals("RightPanel_Tab3"))
                    {
                        foreach (var item in panel.Controls.OfType<CheckBox>())
                        {
                            foreach (var type in PSEvsStructure)
                            {
                                if (item.Tag.Equals(type))
                                {
                                    item.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel_Button also carries DialogResult.Cancel and is the form's CancelButton,
                // so pressing Escape ends the dialog with a Cancel result as well.
                Close();
            }
            catch (Exception ex)
            {
                Common.DisplayCallStack(ex, "PipeDesigner.Designer.OptionsForm.Cancel_Button_Click", this);
            }
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            try
            {
                UserSettings.GetInstance().RememberLastWindowSizeAndPosition =
                    RemeberWindowSizePositionCheckBox.Checked;

                // The chained assignment stores the same flag both in the settings and in
                // MainForm.EnableRCB.
                UserSettings.GetInstance().CheckRuleViolations =
                    MainForm.EnableRCB = RuleViolationCheckBox.Checked;

                UserSettings.GetInstance().CoverSettings.PipeCenter = PipeCenterCheckBox.Checked;
                UserSettings.GetInstance().CoverSettings.PipeInterval = PipeTopCheckBox.Checked;
                // int.Parse throws on empty or non-integer text. The catch then shows the call
                // stack, Save and Close are skipped, and the assignments already made above remain
                // on the settings object.
                UserSettings.GetInstance().CoverSettings.Interval = int.Parse(IntervalTextBox.Text);

                // Precision
                if (PrecisionComboBox.SelectedItem != null)
                {
                    // With the DropDownList style, Text is the selected item's string, for example
                    // "0.001".
                    UserSettings.GetInstance().Precision =
                        PrecisionComboBox.Text;
                }
                else
                {
                    UserSettings.GetInstance().Precision =
                        SpreadsheetGearFunctions.DatabasePrecision;
                }

                // Save runs before DialogResult is set, so if it throws the dialog stays open
                // without an OK result.
                UserSettings.GetInstance().Save();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Common.DisplayCallStack(ex, "PipeDesigner.Designer.OptionsForm.OK_Button_Click", this);
            }
        }

        private void RuleSelectAllBtn_Click(object sender, EventArgs e)
        {
            // Applies a fixed preset, as the Defaults caption suggests, instead of checking every
            // box. Among the PSE types, only boxes 1, 4, 6, 7 and 8 end up checked. Only control
            // states change here; nothing is stored until OK.
            try
            {
                // PSE type
                PseTypeCheckBox1.Checked = true;
                PseTypeCheckBox2.Checked = false;
                PseTypeCheckBox3.Checked = false;
                PseTypeCheckBox4.Checked = true;
                PseTypeCheckBox5.Checked = false;
                PseTypeCheckBox6.Checked = true;
                PseTypeCheckBox7.Checked = true;
                PseTypeCheckBox8.Checked = true;
                PseTypeCheckBox9.Checked = false;
                PseTypeCheckBox10.Checked = false;
                PseTypeCheckBox11.Checked = false;

                // Cover
                CoverCheckBox1.Checked = true;
                CoverCheckBox2.Checked = false;
                CoverCheckBox3.Checked = false;
                // SewerToPipeLabel and SewerToTopSoilLabel are check boxes in the Cover panel, so
                // the preset sets them along with the other Cover boxes.
                SewerToPipeLabel.Checked = true;
                CoverCheckBox4.Checked = true;
                SewerToTopSoilLabel.Checked = true;
                CoverCheckBox5.Checked = false;
                CoverCheckBox6.Checked = true;
                CoverCheckBox7.Checked = true;
                CoverCheckBox8.Checked = true;

                // PSE vs Structure
                StructureCheckBox1.Checked = false;
                StructureCheckBox2.Checked = true;

                IsLoading = true;
            }
            catch (Exception ex)
            {
                Common.DisplayCallStack(ex, "PipeDesigner.Designer.OptionsForm.SelectAllBtn_Click", this);
            }
        }

        private void IntervalTextBox_Leave(object sender, EventArgs e)
        {
            int value;
            // Only integers from 2 through 999 pass this test. For example, "1", "1000" or "abc"
            // show the message, and Select puts focus back in the box. Leaving is not cancelled,
            // so the typed text stays as it is.
            if (!int.TryParse(IntervalTextBox.Text, out value) || value >= 1000 || value <= 1)
            {
                MessageBox.Show("1から1000の整数を入力してください", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                IntervalTextBox.Select();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // Form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions every control. The Tag values set here are what the constructor
        /// matches against the rule lists, and the panel Names are what it uses to pick the list
        /// for each panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
            RemeberWindowSizePositionCheckBox = new CheckBox();
            OK_Button = new Button();
            Cancel_Button = new Button();
            RulesGroupBox = new GroupBox();
            RightPanel_Tab3 = new Panel();
            StructureLabel = new Label();
            StructureCheckBox1 = new CheckBox();
            StructureCheckBox2 = new CheckBox();
            MiddlePanel_Tab3 = new Panel();
            CoverLabel = new Label();
            CoverCheckBox1 = new CheckBox();
            CoverCheckBox7 = new CheckBox();
            CoverCheckBox2 = new CheckBox();
            CoverCheckBox6 = new CheckBox();
            CoverCheckBox8 = new CheckBox();
            SewerToPipeLabel = new CheckBox();
            CoverCheckBox5 = new CheckBox();
            SewerToTopSoilLabel = new CheckBox();
            CoverCheckBox3 = new CheckBox();
            CoverCheckBox4 = new CheckBox();
            LeftPanel_Tab3 = new Panel();
            PseTypeLabel = new Label();
            PseTypeCheckBox1 = new CheckBox();
            PseTypeCheckBox8 = new CheckBox();
            PseTypeCheckBox9 = new CheckBox();
            PseTypeCheckBox11 = new CheckBox();
            PseTypeCheckBox7 = new CheckBox();
            PseTypeCheckBox10 = new CheckBox();
            PseTypeCheckBox6 = new CheckBox();
            PseTypeCheckBox5 = new CheckBox();
            PseTypeCheckBox4 = new CheckBox();
            PseTypeCheckBox3 = new CheckBox();
            PseTypeCheckBox2 = new CheckBox();
            RuleSelectAllBtn = new Button();
            RuleViolationCheckBox = new CheckBox();
            PrecisionLabel = new Label();
            PrecisionComboBox = new ComboBox();
            CoverCalculationLabel = new Label();
            PipeCenterCheckBox = new CheckBox();
            PipeTopCheckBox = new CheckBox();
            IntervalTextBox = new TextBox();
            RulesGroupBox.SuspendLayout();
            RightPanel_Tab3.SuspendLayout();
            MiddlePanel_Tab3.SuspendLayout();
            LeftPanel_Tab3.SuspendLayout();
            SuspendLayout();
            // 
            // RemeberWindowSizePositionCheckBox
            // 
            RemeberWindowSizePositionCheckBox.AutoSize = true;
            RemeberWindowSizePositionCheckBox.Checked = true;
            RemeberWindowSizePositionCheckBox.CheckState = CheckState.Checked;
            RemeberWindowSizePositionCheckBox.Location = new Point(13, 13);
            RemeberWindowSizePositionCheckBox.Name = "RemeberWindowSizePositionCheckBox";
            RemeberWindowSizePositionCheckBox.Size = new Size(270, 17);
            RemeberWindowSizePositionCheckBox.TabIndex = 0;
            RemeberWindowSizePositionCheckBox.Text = "Remember last window size and position";
            RemeberWindowSizePositionCheckBox.UseVisualStyleBackColor = true;
            // 
            // OK_Button
            // 
            OK_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OK_Button.Location = new Point(266, 501);
            OK_Button.Name = "OK_Button";
            OK_Button.Size = new Size(75, 23);
            OK_Button.TabIndex = 1;
            OK_Button.Text = "OK";
            OK_Button.UseVisualStyleBackColor = true;
            OK_Button.Click += new EventHandler(OK_Button_Click);
            // 
            // Cancel_Button
            // 
            Cancel_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Cancel_Button.DialogResult = DialogResult.Cancel;
            Cancel_Button.Location = new Point(347, 501);
            Cancel_Button.Name = "Cancel_Button";
            Cancel_Button.Size = new Size(75, 23);
            Cancel_Button.TabIndex = 2;
            Cancel_Button.Text = "Cancel";
            Cancel_Button.UseVisualStyleBackColor = true;
            Cancel_Button.Click += new EventHandler(Cancel_Button_Click);
            // 
            // RulesGroupBox
            // 
            RulesGroupBox.Controls.Add(RightPanel_Tab3);
            RulesGroupBox.Controls.Add(MiddlePanel_Tab3);
            RulesGroupBox.Controls.Add(LeftPanel_Tab3);
            RulesGroupBox.Controls.Add(RuleSelectAllBtn);
            RulesGroupBox.Location = new Point(8, 167);
            RulesGroupBox.Name = "RulesGroupBox";
            RulesGroupBox.Size = new Size(413, 329);
            RulesGroupBox.TabIndex = 3;
            RulesGroupBox.TabStop = false;
            RulesGroupBox.Tag = "IlleagalNode";
            RulesGroupBox.Text = "Rules";
            // 
            // RightPanel_Tab3
            // 
            RightPanel_Tab3.Controls.Add(StructureLabel);
            RightPanel_Tab3.Controls.Add(StructureCheckBox1);
            RightPanel_Tab3.Controls.Add(StructureCheckBox2);
            RightPanel_Tab3.Location = new Point(278, 22);
            RightPanel_Tab3.Name = "RightPanel_Tab3";
            RightPanel_Tab3.Size = new Size(126, 271);
            RightPanel_Tab3.TabIndex = 34;
            // 
            // StructureLabel
            // 
            StructureLabel.AutoSize = true;
            StructureLabel.Location = new Point(3, 1);
            StructureLabel.Name = "StructureLabel";
            StructureLabel.Size = new Size(37, 13);
            StructureLabel.TabIndex = 36;
            StructureLabel.Text = "Structure";
            // 
            // StructureCheckBox1
            // 
            StructureCheckBox1.AutoSize = true;
            StructureCheckBox1.Location = new Point(18, 23);
            StructureCheckBox1.Name = "StructureCheckBox1";
            StructureCheckBox1.Size = new Size(67, 17);
            StructureCheckBox1.TabIndex = 20;
            StructureCheckBox1.Tag = "Structure01";
            StructureCheckBox1.Text = "Structure01";
            StructureCheckBox1.UseVisualStyleBackColor = true;
            // 
            // StructureCheckBox2
            // 
            StructureCheckBox2.AutoSize = true;
            StructureCheckBox2.Location = new Point(18, 46);
            StructureCheckBox2.Name = "StructureCheckBox2";
            StructureCheckBox2.Size = new Size(56, 17);
            StructureCheckBox2.TabIndex = 21;
            StructureCheckBox2.Tag = "Structure02";
            StructureCheckBox2.Text = "Structure02";
            StructureCheckBox2.UseVisualStyleBackColor = true;
            // 
            // MiddlePanel_Tab3
            // 
            MiddlePanel_Tab3.Controls.Add(CoverLabel);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox1);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox7);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox2);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox6);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox8);
            MiddlePanel_Tab3.Controls.Add(SewerToPipeLabel);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox5);
            MiddlePanel_Tab3.Controls.Add(SewerToTopSoilLabel);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox3);
            MiddlePanel_Tab3.Controls.Add(CoverCheckBox4);
            MiddlePanel_Tab3.Location = new Point(144, 22);
            MiddlePanel_Tab3.Name = "MiddlePanel_Tab3";
            MiddlePanel_Tab3.Size = new Size(126, 271);
            MiddlePanel_Tab3.TabIndex = 34;
            // 
            // CoverLabel
            // 
            CoverLabel.AutoSize = true;
            CoverLabel.Location = new Point(3, 1);
            CoverLabel.Name = "CoverLabel";
            CoverLabel.Size = new Size(36, 13);
            CoverLabel.TabIndex = 35;
            CoverLabel.Text = "Cover";
            // 
            // CoverCheckBox1
            // 
            CoverCheckBox1.AutoSize = true;
            CoverCheckBox1.Location = new Point(18, 23);
            CoverCheckBox1.Name = "CoverCheckBox1";
            CoverCheckBox1.Size = new Size(47, 17);
            CoverCheckBox1.TabIndex = 12;
            CoverCheckBox1.Tag = "Cover01";
            CoverCheckBox1.Text = "Cover01";
            CoverCheckBox1.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox7
            // 
            CoverCheckBox7.AutoSize = true;
            CoverCheckBox7.Location = new Point(18, 207);
            CoverCheckBox7.Name = "CoverCheckBox7";
            CoverCheckBox7.Size = new Size(74, 17);
            CoverCheckBox7.TabIndex = 18;
            CoverCheckBox7.Tag = "Cover07";
            CoverCheckBox7.Text = "Cover07";
            CoverCheckBox7.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox2
            // 
            CoverCheckBox2.AutoSize = true;
            CoverCheckBox2.Location = new Point(18, 46);
            CoverCheckBox2.Name = "CoverCheckBox2";
            CoverCheckBox2.Size = new Size(79, 17);
            CoverCheckBox2.TabIndex = 23;
            CoverCheckBox2.Tag = "Type02";
            CoverCheckBox2.Text = "Type02";
            CoverCheckBox2.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox6
            // 
            CoverCheckBox6.AutoSize = true;
            CoverCheckBox6.Location = new Point(18, 184);
            CoverCheckBox6.Name = "CoverCheckBox6";
            CoverCheckBox6.Size = new Size(68, 17);
            CoverCheckBox6.TabIndex = 17;
            CoverCheckBox6.Tag = "Cover06";
            CoverCheckBox6.Text = "Cover06";
            CoverCheckBox6.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox8
            // 
            CoverCheckBox8.AutoSize = true;
            CoverCheckBox8.Location = new Point(18, 230);
            CoverCheckBox8.Name = "CoverCheckBox8";
            CoverCheckBox8.Size = new Size(77, 17);
            CoverCheckBox8.TabIndex = 19;
            CoverCheckBox8.Tag = "Cover08";
            CoverCheckBox8.Text = "Cover08";
            CoverCheckBox8.UseVisualStyleBackColor = true;
            // 
            // SewerToPipeLabel
            // 
            SewerToPipeLabel.AutoSize = true;
            SewerToPipeLabel.Location = new Point(18, 92);
            SewerToPipeLabel.Name = "SewerToPipeLabel";
            SewerToPipeLabel.Size = new Size(79, 17);
            SewerToPipeLabel.TabIndex = 13;
            SewerToPipeLabel.Tag = "SewerToPipe";
            SewerToPipeLabel.Text = "SewerToPipe";
            SewerToPipeLabel.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox5
            // 
            CoverCheckBox5.AutoSize = true;
            CoverCheckBox5.Location = new Point(18, 161);
            CoverCheckBox5.Name = "CoverCheckBox5";
            CoverCheckBox5.Size = new Size(59, 17);
            CoverCheckBox5.TabIndex = 16;
            CoverCheckBox5.Tag = "Cover05";
            CoverCheckBox5.Text = "Cover05";
            CoverCheckBox5.UseVisualStyleBackColor = true;
            // 
            // SewerToTopSoilLabel
            // 
            SewerToTopSoilLabel.AutoSize = true;
            SewerToTopSoilLabel.Location = new Point(18, 138);
            SewerToTopSoilLabel.Name = "SewerToTopSoilLabel";
            SewerToTopSoilLabel.Size = new Size(79, 17);
            SewerToTopSoilLabel.TabIndex = 15;
            SewerToTopSoilLabel.Tag = "SewerToTopSoil";
            SewerToTopSoilLabel.Text = "SewerToTopSoil";
            SewerToTopSoilLabel.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox3
            // 
            CoverCheckBox3.AutoSize = true;
            CoverCheckBox3.Location = new Point(18, 69);
            CoverCheckBox3.Name = "CoverCheckBox3";
            CoverCheckBox3.Size = new Size(99, 17);
            CoverCheckBox3.TabIndex = 22;
            CoverCheckBox3.Tag = "Type03";
            CoverCheckBox3.Text = "Type03";
            CoverCheckBox3.UseVisualStyleBackColor = true;
            // 
            // CoverCheckBox4
            // 
            CoverCheckBox4.AutoSize = true;
            CoverCheckBox4.Location = new Point(18, 115);
            CoverCheckBox4.Name = "CoverCheckBox4";
            CoverCheckBox4.Size = new Size(53, 17);
            CoverCheckBox4.TabIndex = 14;
            CoverCheckBox4.Tag = "Cover04";
            CoverCheckBox4.Text = "Cover04";
            CoverCheckBox4.UseVisualStyleBackColor = true;
            // 
            // LeftPanel_Tab3
            // 
            LeftPanel_Tab3.Controls.Add(PseTypeLabel);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox1);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox8);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox9);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox11);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox7);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox10);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox6);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox5);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox4);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox3);
            LeftPanel_Tab3.Controls.Add(PseTypeCheckBox2);
            LeftPanel_Tab3.Location = new Point(10, 22);
            LeftPanel_Tab3.Margin = new Padding(3, 0, 3, 3);
            LeftPanel_Tab3.Name = "LeftPanel_Tab3";
            LeftPanel_Tab3.Size = new Size(126, 271);
            LeftPanel_Tab3.TabIndex = 33;
            // 
            // PseTypeLabel
            // 
            PseTypeLabel.AutoSize = true;
            PseTypeLabel.Location = new Point(3, 1);
            PseTypeLabel.Name = "PseTypeLabel";
            PseTypeLabel.Size = new Size(55, 13);
            PseTypeLabel.TabIndex = 35;
            PseTypeLabel.Text = "PSE Type";
            // 
            // PseTypeCheckBox1
            // 
            PseTypeCheckBox1.AutoSize = true;
            PseTypeCheckBox1.Location = new Point(18, 23);
            PseTypeCheckBox1.Name = "PseTypeCheckBox1";
            PseTypeCheckBox1.Size = new Size(69, 17);
            PseTypeCheckBox1.TabIndex = 0;
            PseTypeCheckBox1.Tag = "Type01";
            PseTypeCheckBox1.Text = "Type01";
            PseTypeCheckBox1.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox8
            // 
            PseTypeCheckBox8.AutoSize = true;
            PseTypeCheckBox8.Location = new Point(18, 184);
            PseTypeCheckBox8.Name = "PseTypeCheckBox8";
            PseTypeCheckBox8.Size = new Size(49, 17);
            PseTypeCheckBox8.TabIndex = 7;
            PseTypeCheckBox8.Tag = "Type08";
            PseTypeCheckBox8.Text = "Type08";
            PseTypeCheckBox8.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox9
            // 
            PseTypeCheckBox9.AutoSize = true;
            PseTypeCheckBox9.Location = new Point(18, 207);
            PseTypeCheckBox9.Name = "PseTypeCheckBox9";
            PseTypeCheckBox9.Size = new Size(59, 17);
            PseTypeCheckBox9.TabIndex = 8;
            PseTypeCheckBox9.Tag = "Type09";
            PseTypeCheckBox9.Text = "Type09";
            PseTypeCheckBox9.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox11
            // 
            PseTypeCheckBox11.AutoSize = true;
            PseTypeCheckBox11.Location = new Point(18, 252);
            PseTypeCheckBox11.Name = "PseTypeCheckBox11";
            PseTypeCheckBox11.Size = new Size(112, 17);
            PseTypeCheckBox11.TabIndex = 10;
            PseTypeCheckBox11.Tag = "Type11";
            PseTypeCheckBox11.Text = "Type11 (others)";
            PseTypeCheckBox11.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox7
            // 
            PseTypeCheckBox7.AutoSize = true;
            PseTypeCheckBox7.Location = new Point(18, 161);
            PseTypeCheckBox7.Name = "PseTypeCheckBox7";
            PseTypeCheckBox7.Size = new Size(49, 17);
            PseTypeCheckBox7.TabIndex = 6;
            PseTypeCheckBox7.Tag = "Type07";
            PseTypeCheckBox7.Text = "Type07";
            PseTypeCheckBox7.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox10
            // 
            PseTypeCheckBox10.AutoSize = true;
            PseTypeCheckBox10.Location = new Point(18, 230);
            PseTypeCheckBox10.Name = "PseTypeCheckBox10";
            PseTypeCheckBox10.Size = new Size(54, 17);
            PseTypeCheckBox10.TabIndex = 9;
            PseTypeCheckBox10.Tag = "Type10";
            PseTypeCheckBox10.Text = "Type10";
            PseTypeCheckBox10.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox6
            // 
            PseTypeCheckBox6.AutoSize = true;
            PseTypeCheckBox6.Location = new Point(18, 138);
            PseTypeCheckBox6.Name = "PseTypeCheckBox6";
            PseTypeCheckBox6.Size = new Size(53, 17);
            PseTypeCheckBox6.TabIndex = 5;
            PseTypeCheckBox6.Tag = "Type06";
            PseTypeCheckBox6.Text = "Type06";
            PseTypeCheckBox6.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox5
            // 
            PseTypeCheckBox5.AutoSize = true;
            PseTypeCheckBox5.Location = new Point(18, 115);
            PseTypeCheckBox5.Name = "PseTypeCheckBox5";
            PseTypeCheckBox5.Size = new Size(44, 17);
            PseTypeCheckBox5.TabIndex = 4;
            PseTypeCheckBox5.Tag = "Type05";
            PseTypeCheckBox5.Text = "Type05";
            PseTypeCheckBox5.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox4
            // 
            PseTypeCheckBox4.AutoSize = true;
            PseTypeCheckBox4.Location = new Point(18, 92);
            PseTypeCheckBox4.Name = "PseTypeCheckBox4";
            PseTypeCheckBox4.Size = new Size(53, 17);
            PseTypeCheckBox4.TabIndex = 3;
            PseTypeCheckBox4.Tag = "Type04";
            PseTypeCheckBox4.Text = "Type04";
            PseTypeCheckBox4.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox3
            // 
            PseTypeCheckBox3.AutoSize = true;
            PseTypeCheckBox3.Location = new Point(18, 69);
            PseTypeCheckBox3.Name = "PseTypeCheckBox3";
            PseTypeCheckBox3.Size = new Size(99, 17);
            PseTypeCheckBox3.TabIndex = 2;
            PseTypeCheckBox3.Tag = "Type03";
            PseTypeCheckBox3.Text = "Type03";
            PseTypeCheckBox3.UseVisualStyleBackColor = true;
            // 
            // PseTypeCheckBox2
            // 
            PseTypeCheckBox2.AutoSize = true;
            PseTypeCheckBox2.Location = new Point(18, 46);
            PseTypeCheckBox2.Name = "PseTypeCheckBox2";
            PseTypeCheckBox2.Size = new Size(79, 17);
            PseTypeCheckBox2.TabIndex = 1;
            PseTypeCheckBox2.Tag = "Type02";
            PseTypeCheckBox2.Text = "Type02";
            PseTypeCheckBox2.UseVisualStyleBackColor = true;
            // 
            // RuleSelectAllBtn
            // 
            RuleSelectAllBtn.Location = new Point(311, 299);
            RuleSelectAllBtn.Name = "RuleSelectAllBtn";
            RuleSelectAllBtn.Size = new Size(93, 23);
            RuleSelectAllBtn.TabIndex = 32;
            RuleSelectAllBtn.Text = "Defaults";
            RuleSelectAllBtn.UseVisualStyleBackColor = true;
            RuleSelectAllBtn.Click += new EventHandler(RuleSelectAllBtn_Click);
            // 
            // RuleViolationCheckBox
            // 
            RuleViolationCheckBox.AutoSize = true;
            RuleViolationCheckBox.Location = new Point(13, 36);
            RuleViolationCheckBox.Name = "RuleViolationCheckBox";
            RuleViolationCheckBox.Size = new Size(129, 17);
            RuleViolationCheckBox.TabIndex = 18;
            RuleViolationCheckBox.Text = "Check rule violations";
            RuleViolationCheckBox.UseVisualStyleBackColor = true;
            // 
            // PrecisionLabel
            // 
            PrecisionLabel.AutoSize = true;
            PrecisionLabel.Location = new Point(10, 67);
            PrecisionLabel.Name = "PrecisionLabel";
            PrecisionLabel.Size = new Size(50, 13);
            PrecisionLabel.TabIndex = 19;
            PrecisionLabel.Text = "Precision";
            // 
            // PrecisionComboBox
            // 
            PrecisionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            PrecisionComboBox.FormattingEnabled = true;
            PrecisionComboBox.Location = new Point(70, 63);
            PrecisionComboBox.Name = "PrecisionComboBox";
            PrecisionComboBox.Size = new Size(123, 21);
            PrecisionComboBox.TabIndex = 20;
            // 
            // CoverCalculationLabel
            // 
            CoverCalculationLabel.AutoSize = true;
            CoverCalculationLabel.Location = new Point(10, 95);
            CoverCalculationLabel.Name = "CoverCalculationLabel";
            CoverCalculationLabel.Size = new Size(251, 13);
            CoverCalculationLabel.TabIndex = 21;
            CoverCalculationLabel.Text = "Cover calculation";
            // 
            // PipeCenterCheckBox
            // 
            PipeCenterCheckBox.AutoSize = true;
            PipeCenterCheckBox.Location = new Point(31, 115);
            PipeCenterCheckBox.Name = "PipeCenterCheckBox";
            PipeCenterCheckBox.Size = new Size(80, 17);
            PipeCenterCheckBox.TabIndex = 22;
            PipeCenterCheckBox.Text = "Pipe center";
            PipeCenterCheckBox.UseVisualStyleBackColor = true;
            // 
            // PipeTopCheckBox
            // 
            PipeTopCheckBox.AutoSize = true;
            PipeTopCheckBox.Location = new Point(31, 138);
            PipeTopCheckBox.Name = "PipeTopCheckBox";
            PipeTopCheckBox.Size = new Size(118, 17);
            PipeTopCheckBox.TabIndex = 23;
            PipeTopCheckBox.Text = "Pipe interval";
            PipeTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // IntervalTextBox
            // 
            IntervalTextBox.Location = new Point(149, 137);
            IntervalTextBox.Name = "IntervalTextBox";
            IntervalTextBox.Size = new Size(74, 20);
            IntervalTextBox.TabIndex = 24;
            IntervalTextBox.Leave += new EventHandler(IntervalTextBox_Leave);
            // 
            // OptionsForm
            // 
            AcceptButton = OK_Button;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel_Button;
            ClientSize = new Size(429, 531);
            Controls.Add(IntervalTextBox);
            Controls.Add(PipeTopCheckBox);
            Controls.Add(PipeCenterCheckBox);
            Controls.Add(CoverCalculationLabel);
            Controls.Add(PrecisionComboBox);
            Controls.Add(PrecisionLabel);
            Controls.Add(RuleViolationCheckBox);
            Controls.Add(RulesGroupBox);
            Controls.Add(Cancel_Button);
            Controls.Add(OK_Button);
            Controls.Add(RemeberWindowSizePositionCheckBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";
            RulesGroupBox.ResumeLayout(false);
            RightPanel_Tab3.ResumeLayout(false);
            RightPanel_Tab3.PerformLayout();
            MiddlePanel_Tab3.ResumeLayout(false);
            MiddlePanel_Tab3.PerformLayout();
            LeftPanel_Tab3.ResumeLayout(false);
            LeftPanel_Tab3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

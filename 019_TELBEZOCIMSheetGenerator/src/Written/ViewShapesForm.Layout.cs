// ViewShapesForm's layout, written in its plainest form: 018's ViewShapesForm.Designer.cs lays out another window (a
// standards/pipe-network wizard whose 37 handlers no piece holds), so it is not built. These are the controls the kept
// pieces use: the settings UpdateUI and GetVewShapesSettingsFromControls (.SettingsAndHandlers) read and write, and the controls
// EnableControls and RestoreSettings (.cs) switch. The two pieces name several of the same controls differently (as
// 140's copy of the window shows: its EnableControls and LoadSettings name them as .SettingsAndHandlers does); each such control is
// made once and handed both names. Only handlers whose action a piece holds are wired.
using System;
using System.Drawing;
using System.Windows.Forms;
using static TELBEZO.CIM.SheetGenerator.ControlsHelpers;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ViewShapesForm
    {
        private ComboBox comboBoxAlignment;
        private ComboBox comboBoxPlanPrintAreaBlockName;
        private ComboBox comboBoxPlanPrintAreaBlockLayer;
        private ComboBox comboBoxTickMarkLayer;
        private ComboBox comboBoxViewshapeLayer;
        private TextBox txtViewPortScale;
        private TextBox txtStartSta;
        private TextBox txtEndSta;
        private TextBox txtPositionOffset;
        private TextBox txtDistBwMatchLines;
        private TextBox txtRoundSttNrst;
        private TextBox txtVertexBuffer;
        private CheckBox chkAutoDistCalc;
        private CheckBox chkStartSta;
        private CheckBox chkEndStt;
        private RadioButton rbOffsetCntr;
        private RadioButton rbOffsetAdj;
        private RadioButton rbClippMatchLine;
        private RadioButton rbClippMatchLineOffset;
        private CheckBox chkCreateTickMarks;
        private CheckBox chkAvoidVert;
        private TextBox txtBlockAvoidVertexBuffer;
        private TextBox txtNFGAvoidVertBuffer;
        private TextBox txtAlignAvoidVertBuffer;
        private TextBox txtPipeAvoidVertBuffer;
        private TextBox txtStructAvoidVertBuffer;
        private CheckBox chkBlockAvoid;
        private CheckBox chkAlignAvoid;
        private CheckBox chkNFGAvoid;
        private CheckBox chkPipeAvoid;
        private CheckBox chkStructAvoid;
        private Button btnGetStation;
        private Button btnPickFromMap;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolStrip = new ToolStrip();
            toolStripDropDownButton1 = new ToolStripDropDownButton("File");
            toolStripMenuItem1 = new ToolStripMenuItem("Options...", null, (s, e) => ShowOptions());
            licenseMenuItem = new ToolStripMenuItem("Change licensing...", null, (s, e) => licenseManager.ChangeLicensing());
            toolStripMenuItem2 = new ToolStripMenuItem("Help", null, btnHelp_Click);
            toolStripMenuItem3 = new ToolStripMenuItem("Exit", null, btnClose_Click);
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, licenseMenuItem, toolStripMenuItem2, toolStripMenuItem3 });
            toolStrip.Items.Add(toolStripDropDownButton1);
            statusStrip = new StatusStrip();

            // Alignment and the station range.
            groupBox1 = new GroupBox { Text = "Alignment", Location = new Point(8, 30), Size = new Size(544, 110) };
            comboBoxAlignment = Place(groupBox1, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 20, 220, "Alignment:");
            btnGetStation = Place(groupBox1, new Button { Text = "Stations" }, 384, 19, 75);
            btnPickFromMap = Place(groupBox1, new Button { Text = "Pick" }, 462, 19, 75);
            txtStartSta = Place(groupBox1, new TextBox(), 8, 48, 120, "Start station:");
            txtEndSta = Place(groupBox1, new TextBox(), 8, 76, 120, "End station:");

            // The print area block, its layer, the view shape layer and the viewport scale.
            groupBox2 = new GroupBox { Text = "Print area", Location = new Point(8, 146), Size = new Size(544, 134) };
            comboBoxPlanPrintAreaBlockName = Place(groupBox2, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 20, 220, "Print area block:");
            comboBoxPlanPrintAreaBlockLayer = Place(groupBox2, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 48, 220, "Print area block layer:");
            comboBoxViewshapeLayer = Place(groupBox2, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 76, 220, "View shape layer:");
            txtViewPortScale = Place(groupBox2, new TextBox(), 8, 104, 120, "Viewport scale:");

            // Matchline spacing (automatic, or the distance in its panel), station rounding, positioning and vertices.
            groupBox3 = new GroupBox { Text = "Matchlines", Location = new Point(8, 286), Size = new Size(544, 166) };
            chkAutoDistCalc = Place(groupBox3, new CheckBox { Text = "Calculate the distance between matchlines" }, 8, 20, 300);
            defaultNameLabel = Place(groupBox3, new Label(), 320, 24, 200);
            namePanel = Place(groupBox3, new Panel { Height = 26 }, 4, 44, 320);
            txtDistBwMatchLines = Place(namePanel, new TextBox(), 4, 2, 120, "Distance between matchlines:", 180);
            txtRoundSttNrst = Place(groupBox3, new TextBox(), 8, 74, 120, "Round stations to:");
            var positioning = Place(groupBox3, new Panel { Height = 26 }, 4, 100, 520);
            rbOffsetCntr = Place(positioning, new RadioButton { Text = "Centered" }, 4, 2, 100);
            rbOffsetAdj = Place(positioning, new RadioButton { Text = "Offset:" }, 110, 2, 80);
            txtPositionOffset = Place(positioning, new TextBox(), 194, 2, 120);
            chkAvoidVert = Place(groupBox3, new CheckBox { Text = "Avoid vertices, buffer:" }, 8, 132, 160);
            txtVertexBuffer = Place(groupBox3, new TextBox(), 172, 130, 120);

            // Clipping at the matchline (with the tick mark clipping of the first and last stations) or past it.
            groupBox4 = new GroupBox { Text = "Clipping", Location = new Point(8, 458), Size = new Size(544, 74) };
            rbClippMatchLine = Place(groupBox4, new RadioButton { Text = "At the matchline" }, 8, 20, 150);
            rbClippMatchLineOffset = Place(groupBox4, new RadioButton { Text = "Past the matchline" }, 8, 44, 150);
            chkStartSta = Place(groupBox4, new CheckBox { Text = "Clip the start station tick mark" }, 190, 20, 250);
            chkEndStt = Place(groupBox4, new CheckBox { Text = "Clip the end station tick mark" }, 190, 44, 250);

            // Tick marks and their layer (in the panel the check switches).
            groupBox5 = new GroupBox { Text = "Tick marks", Location = new Point(8, 538), Size = new Size(544, 54) };
            chkCreateTickMarks = Place(groupBox5, new CheckBox { Text = "Create tick marks" }, 8, 20, 140);
            optionsPanel = Place(groupBox5, new Panel { Height = 28 }, 150, 16, 390);
            comboBoxTickMarkLayer = Place(optionsPanel, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 4, 2, 200, "Tick mark layer:");

            // The objects matchlines avoid, each with its vertex buffer.
            groupBox6 = new GroupBox { Text = "Matchlines avoid", Location = new Point(8, 598), Size = new Size(544, 162) };
            chkBlockAvoid = Place(groupBox6, new CheckBox { Text = "Blocks, buffer:" }, 8, 20, 200);
            txtBlockAvoidVertexBuffer = Place(groupBox6, new TextBox(), 212, 18, 100);
            chkNFGAvoid = Place(groupBox6, new CheckBox { Text = "COGO points, buffer:" }, 8, 48, 200);
            txtNFGAvoidVertBuffer = Place(groupBox6, new TextBox(), 212, 46, 100);
            chkAlignAvoid = Place(groupBox6, new CheckBox { Text = "Crossing alignments, buffer:" }, 8, 76, 200);
            txtAlignAvoidVertBuffer = Place(groupBox6, new TextBox(), 212, 74, 100);
            chkPipeAvoid = Place(groupBox6, new CheckBox { Text = "Pipes, buffer:" }, 8, 104, 200);
            txtPipeAvoidVertBuffer = Place(groupBox6, new TextBox(), 212, 102, 100);
            chkStructAvoid = Place(groupBox6, new CheckBox { Text = "Pressure parts, buffer:" }, 8, 132, 200);
            txtStructAvoidVertBuffer = Place(groupBox6, new TextBox(), 212, 130, 100);

            button1 = new Button { Text = "Create", Location = new Point(396, 768), Size = new Size(75, 26) };
            button2 = new Button { Text = "Close", Location = new Point(477, 768), Size = new Size(75, 26) };

            // The names ViewShapesForm.cs gives these controls (EnableControls, RestoreSettings).
            alignmentComboBox = comboBoxAlignment;
            scaleTextBox = txtViewPortScale;
            offsetCheckBox = chkAvoidVert;
            offsetTextBox = txtVertexBuffer;
            offsetOptionCheckBox = chkBlockAvoid;   // the first avoid-object option, by the pieces' field order
            customValueRadioButton = rbOffsetAdj;
            customValueTextBox = txtPositionOffset;
            useDefaultNameCheckBox = chkAutoDistCalc;
            nameTextBox = txtDistBwMatchLines;
            avoidObjectsRadioButton = rbClippMatchLine;
            avoidObjectsCheckBox2 = chkStartSta;
            avoidObjectsCheckBox1 = chkEndStt;
            optionsCheckBox = chkCreateTickMarks;

            // The handlers the pieces hold: choosing an alignment sets its stations, a station typed is put in the
            // alignment's format, the options govern which controls are enabled, and Create runs the job.
            comboBoxAlignment.SelectedIndexChanged += (s, e) => UI_ControlChanged();
            txtStartSta.Leave += (s, e) => OffsetTextBox_LostFocus(txtStartSta);
            txtEndSta.Leave += (s, e) => OffsetTextBox_LostFocus(txtEndSta);
            btnGetStation.Click += btnGetStationsFromAlignment_Click;
            foreach (var check in new[] { chkAutoDistCalc, chkAvoidVert, chkCreateTickMarks })
                check.CheckedChanged += checkBox_CheckedChanged;
            foreach (var radio in new[] { rbOffsetCntr, rbOffsetAdj, rbClippMatchLine, rbClippMatchLineOffset })
                radio.CheckedChanged += radioButton_CheckedChanged;
            button1.Click += (s, e) => RunViewShapes();
            button2.Click += btnClose_Click;

            Text = "View Shapes";
            ClientSize = new Size(560, 826);
            AcceptButton = button1;
            Controls.AddRange(new Control[] { groupBox1, groupBox2, groupBox3, groupBox4, groupBox5, groupBox6, button1, button2, toolStrip, statusStrip });
            Shown += ViewShapesForm_Shown;
            FormClosing += ViewShapesForm_FormClosing;
            FormClosed += ViewShapesForm_FormClosed;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm
    {
        internal WorkbookView WorkbookView;
        private GroupBox DesignMethodBox;
        private RadioButton SelectRadioButton_Elevation;
        private RadioButton PipeSlopeSelectRadioButton;
        private RadioButton _PipeOfElevationsSpecified;
        private RadioButton _PipeOfElevationsSpecifiedRadioButton;
        private GroupBox ConstantMethodButton;
        private Label CMText;
        private RadioButton SelectConstantMethodDropConstantButton;
        private RadioButton SelectConstantMethodFactorConstantButton;
        private NumericUpDown DropUpDown;
        private NumericUpDown FactorUpDown;
        private GroupBox PriorityOfApplicationButton;
        private Label _priorityOfApplicationLabel;
        private CheckBox ApplyStructureRulesBox;
        private CheckBox ApplyPipeRulesBox;
        private GroupBox ElevationsBox;
        private ComboBox StructMethodText;
        private ComboBox PipeMethodText;
        private TextBox MinCoverTextBox;
        private ComboBox FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB;
        private ComboBox HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF;
        private Button PickButton;
        private Button OptionsButton;
        private Button HelpButton1;
        private Button AboutButton;
        private Button ApplyButton;
        private Button CancelButton1;

        /// <summary>
        /// The sheet fills the window; above it the design method, the constant held between pipes, which parts the
        /// rules apply to, the structure and pipe reference, the minimum cover and the range whose slope is evened
        /// out; below it the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            WorkbookView = new WorkbookView { Dock = DockStyle.Fill };

            SelectRadioButton_Elevation = new RadioButton { Text = "Slopes", AutoSize = true };
            PipeSlopeSelectRadioButton = new RadioButton { Text = "Elevations", AutoSize = true };
            var designPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            designPanel.Controls.AddRange(new Control[] { SelectRadioButton_Elevation, PipeSlopeSelectRadioButton });
            _PipeOfElevationsSpecified = new RadioButton { Text = "Match inverts", AutoSize = true };
            _PipeOfElevationsSpecifiedRadioButton = new RadioButton { Text = "Match crowns", AutoSize = true };
            var matchPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            matchPanel.Controls.AddRange(new Control[] { _PipeOfElevationsSpecified, _PipeOfElevationsSpecifiedRadioButton });
            designPanel.Controls.Add(matchPanel);
            DesignMethodBox = new GroupBox { Text = "Design method", Size = new Size(150, 130) };
            DesignMethodBox.Controls.Add(designPanel);

            CMText = new Label { Text = "Hold constant:", AutoSize = true };
            SelectConstantMethodDropConstantButton = new RadioButton { Text = "Drop", AutoSize = true };
            DropUpDown = new NumericUpDown { DecimalPlaces = 2, Increment = 0.01m, Maximum = 100, Width = 60 };
            SelectConstantMethodFactorConstantButton = new RadioButton { Text = "Factor", AutoSize = true };
            FactorUpDown = new NumericUpDown { DecimalPlaces = 2, Increment = 0.05m, Maximum = 1, Width = 60 };
            var constantPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            constantPanel.Controls.Add(CMText, 0, 0);
            constantPanel.SetColumnSpan(CMText, 2);
            constantPanel.Controls.Add(SelectConstantMethodDropConstantButton, 0, 1);
            constantPanel.Controls.Add(DropUpDown, 1, 1);
            constantPanel.Controls.Add(SelectConstantMethodFactorConstantButton, 0, 2);
            constantPanel.Controls.Add(FactorUpDown, 1, 2);
            ConstantMethodButton = new GroupBox { Text = "Constant", Size = new Size(170, 130) };
            ConstantMethodButton.Controls.Add(constantPanel);

            _priorityOfApplicationLabel = new Label { Text = "Apply rules to:", AutoSize = true };
            ApplyStructureRulesBox = new CheckBox { Text = "Structures", AutoSize = true };
            ApplyPipeRulesBox = new CheckBox { Text = "Pipes", AutoSize = true };
            var rulesPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            rulesPanel.Controls.AddRange(new Control[] { _priorityOfApplicationLabel, ApplyStructureRulesBox, ApplyPipeRulesBox });
            PriorityOfApplicationButton = new GroupBox { Text = "Rules", Size = new Size(130, 130) };
            PriorityOfApplicationButton.Controls.Add(rulesPanel);

            StructMethodText = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            StructMethodText.Items.AddRange(new object[] { "Invert", "Sump" });
            PipeMethodText = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            PipeMethodText.Items.AddRange(new object[] { "Invert", "Crown", "Top" });
            MinCoverTextBox = new TextBox { Width = 90 };
            FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            var elevationsPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            elevationsPanel.Controls.Add(new Label { Text = "Structures at:", AutoSize = true }, 0, 0);
            elevationsPanel.Controls.Add(StructMethodText, 1, 0);
            elevationsPanel.Controls.Add(new Label { Text = "Pipes at:", AutoSize = true }, 0, 1);
            elevationsPanel.Controls.Add(PipeMethodText, 1, 1);
            elevationsPanel.Controls.Add(new Label { Text = "Minimum cover:", AutoSize = true }, 0, 2);
            elevationsPanel.Controls.Add(MinCoverTextBox, 1, 2);
            elevationsPanel.Controls.Add(new Label { Text = "Even slope from:", AutoSize = true }, 0, 3);
            elevationsPanel.Controls.Add(FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB, 1, 3);
            elevationsPanel.Controls.Add(new Label { Text = "to:", AutoSize = true }, 0, 4);
            elevationsPanel.Controls.Add(HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF, 1, 4);
            ElevationsBox = new GroupBox { Text = "Elevations", Size = new Size(230, 170) };
            ElevationsBox.Controls.Add(elevationsPanel);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { DesignMethodBox, ConstantMethodButton, PriorityOfApplicationButton, ElevationsBox });

            PickButton = new Button { Text = "Pick parts" };
            OptionsButton = new Button { Text = "Options" };
            HelpButton1 = new Button { Text = "Help" };
            AboutButton = new Button { Text = "About" };
            ApplyButton = new Button { Text = "Apply" };
            CancelButton1 = new Button { Text = "Cancel" };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.AddRange(new Control[] { CancelButton1, ApplyButton, AboutButton, HelpButton1, OptionsButton, PickButton });

            SelectRadioButton_Elevation.CheckedChanged += OnDesignMethodChanged;
            PipeSlopeSelectRadioButton.CheckedChanged += OnDesignMethodChanged;
            _PipeOfElevationsSpecified.CheckedChanged += OnDesignMethodChanged;
            _PipeOfElevationsSpecifiedRadioButton.CheckedChanged += OnDesignMethodChanged;
            SelectConstantMethodDropConstantButton.CheckedChanged += OnConstantMethodChanged;
            SelectConstantMethodFactorConstantButton.CheckedChanged += OnConstantMethodChanged;
            DropUpDown.ValueChanged += OnConstantValueChanged;
            FactorUpDown.ValueChanged += OnConstantValueChanged;
            ApplyStructureRulesBox.CheckedChanged += OnStructureRulesChanged;
            ApplyStructureRulesBox.CheckedChanged += OnPartFilterChanged;
            ApplyPipeRulesBox.CheckedChanged += OnPipeRulesChanged;
            ApplyPipeRulesBox.CheckedChanged += OnPartFilterChanged;
            StructMethodText.SelectedIndexChanged += OnStructureMethodChanged;
            PipeMethodText.SelectedIndexChanged += OnPipeMethodChanged;
            MinCoverTextBox.TextChanged += OnAmountEntered;
            MinCoverTextBox.Leave += ValidateLimitInput;
            FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.SelectedIndexChanged += OnRangeSelectionChanged;
            HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.SelectedIndexChanged += OnRangeSelectionChanged;
            foreach (ComboBox box in new[] { StructMethodText, PipeMethodText, FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB, HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF })
            {
                box.DropDown += AutoSizeDropDownWidth;
            }
            PickButton.Click += (s, e) => CloseWith(UserCommand.PickObjects);
            OptionsButton.Click += (s, e) => ApplyColumnOptions();
            HelpButton1.Click += (s, e) => ShowUserGuide();
            AboutButton.Click += (s, e) => ShowAboutDialog();
            ApplyButton.Click += OnApply;
            CancelButton1.Click += (s, e) => CloseWith(UserCommand.Cancel);

            Text = Common.PluginName;
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.Manual;
            Controls.Add(WorkbookView);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = ApplyButton;
            CancelButton = CancelButton1;
            Load += OnLoad;
            VisibleChanged += OnShown;
            FormClosing += (s, e) => SaveUserSettings();
        }
    }
}

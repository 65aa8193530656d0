using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Document = Autodesk.Revit.DB.Document;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // MainForm's layout: the plainest one of the controls MainForm.cs and MainForm.CommandDispatch.cs use (no designer
    // file is in the tree), its buttons raising the commands the dispatch runs, and the members .CommandDispatch calls
    // that no piece holds.
    internal partial class MainForm
    {
        // Controls MainForm.CommandDispatch.cs names that MainForm.cs doesn't declare.
        private ComboBox phaseComboBox, projectParameterNameCombobox, calculatedParamtersComboBox, roomNameComboBox, materialComboBox,
            roomOccupantCountComboBox, roomOccupiedAreaComboBox, targetLabelParameterComboBox, matrixParameterNameComboBox,
            customFactorsComboBox, roomElementComboBox, roomAreaComboBox;
        private CheckBox avoidSprinklersCheckBox, roomOccupantCountCheckBox, adaCheckbox, combineADAandInaccessibleCheckBox, eliminationFactorsCheckbox,
            forceDefaultsCheckbox, targetLabelParameterCheckBox, scEquipFactorCheckbox, matrixParameterNameCheckBox, roomOccupiedAreaCheckBox,
            roomCheckbox, roomsCheckBox, traversedTargetsCheckBox, calculatedParametersCheckBox;
        private RadioButton projectParameterRadioButton, sharedParameterRadioButton, allPathsRadioButton, longestPerElementRadioButton, longestRadioButton;
        private GroupBox adaVsInaccessibleExclusionRadioGroupBox, parameterDefinitionGroupBox, writeParametersGroupBox;
        private NumericUpDown defaultsNumericUpDown, nonContiguousDistanceNumericUpDown, roundUpDistanceNumericUpDown;
        private TextBox scEquipFactorTextBox;

        // The names .CommandDispatch gives controls MainForm.cs declares.
        private ToolStripProgressBar totalProgressBar => progressBar;

        private ToolStripStatusLabel currentElementLabel => statusLabel;

        private Timer periodicResetProgressTimer => timer;

        private ElementCollectionInterface impassableElementCollection => elementCollectionInterface1;

        private ElementCollectionInterface targetElementCollection => elementCollectionInterface2;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            toolStrip = new ToolStrip();
            toolStripButton1 = Command("Find Path", AddInRevitCommand.FindPath);
            toolStripButton2 = Command("Find Paths", AddInRevitCommand.FindPaths);
            toolStripButton3 = Command("Calculate Loads", AddInRevitCommand.CalculateLoads);
            toolStripButton4 = Command("Delete Paths", AddInRevitCommand.DeletePaths);
            toolStripButton5 = Command("Find Exits", AddInRevitCommand.FindExits);
            toolStripButton6 = Command("Add Parameter", AddInRevitCommand.AddParameter);
            supportToolStripButton = new ToolStripButton("Support");
            toolStripDropDownButton = new ToolStripDropDownButton("Menu");
            toolStripMenuItem13 = new ToolStripMenuItem("Purchase");
            supportToolStripMenuItem = new ToolStripMenuItem("Support");
            toolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem13, supportToolStripMenuItem });
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripDropDownButton, toolStripButton1, toolStripButton2, toolStripButton3, toolStripButton4, toolStripButton5, toolStripButton6, supportToolStripButton });

            statusStrip = new StatusStrip();
            progressBar = new ToolStripProgressBar { Visible = false };
            statusLabel = new ToolStripStatusLabel("Idle.");
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
            timer = new Timer(components) { Interval = 30000 };
            timer.Tick += (sender, e) => ResetProgress();

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            fileNameTextBox = new TextBox { ReadOnly = true, Width = 300 };
            checkBox5 = new CheckBox { Text = "Log algorithm" };
            phaseComboBox = Combo("Phase", panel);
            allPathsRadioButton = new RadioButton { Text = "All paths", Checked = true, AutoSize = true };
            longestPerElementRadioButton = new RadioButton { Text = "Longest per exit", AutoSize = true };
            longestRadioButton = new RadioButton { Text = "Longest", AutoSize = true };
            avoidSprinklersCheckBox = new CheckBox { Text = "Avoid sprinklers", AutoSize = true };
            startPointLabel = new Label { Text = "ERROR", AutoSize = true };
            endPointLabel = new Label { Text = "ERROR", AutoSize = true };
            button11 = new Button { Text = "First Point", AutoSize = true };
            button11.Click += (sender, e) => RunCommand(AddInRevitCommand.GetFirstPoint);
            button12 = new Button { Text = "Second Point", AutoSize = true };
            button12.Click += (sender, e) => RunCommand(AddInRevitCommand.GetSecondPoint);
            nonContiguousDistanceNumericUpDown = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000 };
            roundUpDistanceNumericUpDown = new NumericUpDown { DecimalPlaces = 2, Maximum = 1000 };
            panel.Controls.AddRange(new System.Windows.Forms.Control[] { fileNameTextBox, checkBox5, allPathsRadioButton, longestPerElementRadioButton, longestRadioButton,
                avoidSprinklersCheckBox, button11, startPointLabel, button12, endPointLabel, nonContiguousDistanceNumericUpDown, roundUpDistanceNumericUpDown });

            elementCollectionInterface1 = new ElementCollectionInterface { Width = 420, Height = 160 };
            button4 = new Button { Text = "Quick Select impassable elements", AutoSize = true };
            button4.Click += (sender, e) => RunCommand(AddInRevitCommand.SelectImpassableElementsUsingQuickSelect);
            elementCollectionInterface2 = new ElementCollectionInterface { Width = 420, Height = 160 };
            button10 = new Button { Text = "Quick Select target elements", AutoSize = true };
            button10.Click += (sender, e) => RunCommand(AddInRevitCommand.SelectTargetElementsUsingQuickSelect);
            panel.Controls.AddRange(new System.Windows.Forms.Control[] { new Label { Text = "Impassable elements", AutoSize = true }, elementCollectionInterface1, button4,
                new Label { Text = "Target elements", AutoSize = true }, elementCollectionInterface2, button10 });

            roomOccupantCountCheckBox = Check("Room occupant count", panel);
            roomOccupantCountComboBox = Combo(null, panel);
            adaCheckbox = Check("ADA", panel);
            combineADAandInaccessibleCheckBox = Check("Combine ADA and inaccessible", panel);
            adaVsInaccessibleExclusionRadioGroupBox = new GroupBox { Text = "ADA / inaccessible exclusion", Height = 40 };
            panel.Controls.Add(adaVsInaccessibleExclusionRadioGroupBox);
            eliminationFactorsCheckbox = Check("Elimination factors", panel);
            customFactorsComboBox = Combo(null, panel);
            forceDefaultsCheckbox = Check("Force defaults", panel);
            defaultsNumericUpDown = new NumericUpDown { DecimalPlaces = 2, Maximum = 10000 };
            panel.Controls.Add(defaultsNumericUpDown);
            targetLabelParameterCheckBox = Check("Target label parameter", panel);
            targetLabelParameterComboBox = Combo(null, panel);
            scEquipFactorCheckbox = Check("Equipment factor", panel);
            scEquipFactorTextBox = new TextBox();
            panel.Controls.Add(scEquipFactorTextBox);
            matrixParameterNameCheckBox = Check("Matrix parameter", panel);
            matrixParameterNameComboBox = Combo(null, panel);
            roomOccupiedAreaCheckBox = Check("Occupied area", panel);
            roomOccupiedAreaComboBox = Combo(null, panel);
            roomCheckbox = Check("Room", panel);
            roomElementComboBox = Combo("Room element", panel);
            roomNameComboBox = Combo("Room name", panel);
            roomAreaComboBox = Combo("Room area", panel);
            materialComboBox = Combo("Material", panel);
            parameterDefinitionGroupBox = new GroupBox { Text = "Parameter definition", Height = 70, Width = 300 };
            projectParameterRadioButton = new RadioButton { Text = "Project parameter", Top = 18, Left = 8, AutoSize = true };
            sharedParameterRadioButton = new RadioButton { Text = "Shared parameter", Top = 40, Left = 8, AutoSize = true };
            parameterDefinitionGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] { projectParameterRadioButton, sharedParameterRadioButton });
            panel.Controls.Add(parameterDefinitionGroupBox);
            projectParameterNameCombobox = Combo("Project parameter", panel);
            writeParametersGroupBox = new GroupBox { Text = "Write parameters", Height = 90, Width = 300 };
            roomsCheckBox = new CheckBox { Text = "Rooms", Top = 18, Left = 8, AutoSize = true };
            traversedTargetsCheckBox = new CheckBox { Text = "Traversed targets", Top = 40, Left = 8, AutoSize = true };
            calculatedParametersCheckBox = new CheckBox { Text = "Calculated parameters", Top = 62, Left = 8, AutoSize = true };
            writeParametersGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] { roomsCheckBox, traversedTargetsCheckBox, calculatedParametersCheckBox });
            panel.Controls.Add(writeParametersGroupBox);
            calculatedParamtersComboBox = Combo("Calculated parameter", panel);

            Controls.Add(panel);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            ClientSize = new System.Drawing.Size(480, 640);
            Load += MainForm_Load;
            FormClosed += (sender, e) => OFA.ProgressChanged -= OnProgress;
            ResumeLayout(false);
            PerformLayout();
        }

        private ToolStripButton Command(string text, AddInRevitCommand command)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += (sender, e) => RunCommand(command);
            return button;
        }

        private static ComboBox Combo(string label, FlowLayoutPanel panel)
        {
            if (label != null) panel.Controls.Add(new Label { Text = label, AutoSize = true });
            ComboBox comboBox = new ComboBox { Width = 300, DropDownStyle = ComboBoxStyle.DropDown };
            panel.Controls.Add(comboBox);
            return comboBox;
        }

        private static CheckBox Check(string text, FlowLayoutPanel panel)
        {
            CheckBox checkBox = new CheckBox { Text = text, AutoSize = true };
            panel.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>On opening, the form follows OFA's progress and fills its lists from the active document.</summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            OFA.ProgressChanged += OnProgress;
            document = Common.GetActiveDocument(false);
            if (document == null) return;
            OFASettings settings = new OFASettings(true);
            impassableElementCollection.SetDocumentAndCollection(document, settings.ImpassableElementCollection);
            targetElementCollection.SetDocumentAndCollection(document, settings.TargetElementCollection);
            FillParameterComboBoxes(document);
            ControlsTools.SelectItem(phaseComboBox, settings.CurrentPhase, true);
            SetControlsEnabled(true);
        }

        /// <summary>The analysis settings: those of the chosen settings file (or the defaults), with the form's phase, elements and path choice.</summary>
        internal OFASettings GetOFASettings()
        {
            OFASettings settings = !string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath) ? OFASettings.ReadFromXMLFile(FilePath) : new OFASettings(true);
            if (!string.IsNullOrEmpty(phaseComboBox.Text)) settings.CurrentPhase = phaseComboBox.Text;
            settings.ImpassableElementCollection = impassableElementCollection.CreateCollection();
            settings.TargetElementCollection = targetElementCollection.CreateCollection();
            settings.PathSelection = longestRadioButton.Checked ? PathSelection.Longest : longestPerElementRadioButton.Checked ? PathSelection.LongestPerElement : PathSelection.All;
            return settings;
        }

        /// <summary>The occupant load settings, with the parameters chosen in the form.</summary>
        internal OLCSettings GetOLCSettings()
        {
            OLCSettings settings = GetOFASettings().OLCSettings ?? new OLCSettings(true);
            if (roomOccupantCountCheckBox.Checked && !string.IsNullOrEmpty(roomOccupantCountComboBox.Text)) settings.FactorParameter = roomOccupantCountComboBox.Text;
            if (calculatedParametersCheckBox.Checked && !string.IsNullOrEmpty(calculatedParamtersComboBox.Text)) settings.LoadResultParameter = calculatedParamtersComboBox.Text;
            if (forceDefaultsCheckbox.Checked) settings.FromSpreadsheet = false;
            return settings;
        }

        private double GetNonContiguousDistance() => (double)nonContiguousDistanceNumericUpDown.Value;

        private double GetRoundUpDistance() => (double)roundUpDistanceNumericUpDown.Value;

        /// <summary>A point the user picks in the model, at its elevation; none when cancelled.</summary>
        private LevelPoint PickPoint()
        {
            UIDocument uiDocument = Common.GetRevitUIApplication()?.ActiveUIDocument;
            if (uiDocument == null) return null;
            try
            {
                return new LevelPoint(uiDocument.Selection.PickPoint("Pick a point"));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return null;
            }
        }

        private void SetFirstPoint(LevelPoint point) => StartPoint = point;

        private void SetSecondPoint(LevelPoint point) => EndPoint = point;
    }
}

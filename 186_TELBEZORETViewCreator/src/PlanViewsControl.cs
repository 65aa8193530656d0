/*
 * Sets up a Windows Forms control where a user chooses how plan views are named and which views
 * are listed for a Revit project. Initialize checks its arguments first. If the document has no
 * levels, it hides the child controls and shows only a message. Otherwise it sets hint text, fills
 * the three name-format combo boxes, binds three abbreviation grids to tables of the data set,
 * fills the discipline and view-type filters, refreshes the lists, loads saved settings and then
 * loads the views. _isInitializing is true only during that setup and is cleared in a finally
 * block, so it is reset even if a step throws. UpdateProgressBar passes in the progress bar, and
 * the control only keeps a reference to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Document = Autodesk.Revit.DB.Document;
using ViewDiscipline = Autodesk.Revit.DB.ViewDiscipline;
using ViewType = Autodesk.Revit.DB.ViewType;

namespace TELBEZO.RET.ViewCreator
{
    public partial class PlanViewsControl : UserControl, IBaseTabPanel
    {
        /// <summary>
        /// Placeholder texts for the prefix and suffix boxes. LoadSettings rejects a saved value
        /// equal to these, so a placeholder is never read back as a real prefix or suffix.
        /// </summary>
        private const string PrefixHintText = "Prefix";
        private const string SuffixHintText = "Suffix";
        /// <summary>
        /// Both the key and the display text of the first entry in the discipline and view-type
        /// filters. It stands for no filtering, so a consumer must expect a string key here instead
        /// of an enum value.
        /// </summary>
        private const string AllItemsText = "<All>";

        /// <summary>
        /// Set only for the duration of the setup block in Initialize. LoadViews runs after it has
        /// been cleared.
        /// </summary>
        private bool _isInitializing;
        /// <summary>
        /// Stays null until UpdateProgressBar is called.
        /// </summary>
        private ToolStripProgressBar _progressBar;
        /// <summary>
        /// Both colours are fixed in the constructor: the hint colour for placeholder text and
        /// black for real values.
        /// </summary>
        private readonly Color _hintColor;
        private readonly Color _textColor;

        internal event EventHandler SettingsChanged;
        internal event EventHandler SelectionChanged;

        private IContainer components;
        private Label lblLevels;
        private Button btnLevels;
        private UltraGrid ugLevels;
        private ToolTip toolTip;
        private Label lblNoLevels;
        private UltraGrid ugViewTemplates;
        private UltraGrid ugPhases;
        private Button btnViewTemplates;
        private UltraListView ulvViews;
        private Button btnPhases;
        internal ComboBox cbNameFormatPart1;
        internal ComboBox cbNameFormatPart2;
        internal ComboBox cbNameFormatPart3;
        private Button btnNameFormat;
        internal TextBox tbPrefix;
        internal TextBox tbSuffix;
        private Button btnViews;
        private ContextMenuStrip cmsLevels;
        private ToolStripMenuItem tsmiLevels1;
        private ToolStripMenuItem tsmiLevels2;
        private ToolStripMenuItem tsmiLevels3;
        private ToolStripMenuItem tsmiLevels4;
        private ToolStripMenuItem tsmiLevels5;
        private ToolStripMenuItem tsmiLevels6;
        private ContextMenuStrip cmsViewTemplates;
        private ToolStripMenuItem tsmiViewTemplates1;
        private ToolStripMenuItem tsmiViewTemplates2;
        private ToolStripMenuItem tsmiViewTemplates3;
        private ToolStripMenuItem tsmiViewTemplates4;
        private ToolStripMenuItem tsmiViewTemplates5;
        private ToolStripMenuItem tsmiViewTemplates6;
        private ContextMenuStrip cmsPhases;
        private ToolStripMenuItem tsmiPhases1;
        private ToolStripMenuItem tsmiPhases2;
        private ToolStripMenuItem tsmiPhases3;
        private ToolStripMenuItem tsmiPhases4;
        private ToolStripMenuItem tsmiPhases5;
        private ToolStripMenuItem tsmiPhases6;
        private ToolStrip tsFilter;
        private ToolStripLabel tslDiscipline;
        private ToolStripComboBox tscbDiscipline;
        private ToolStripLabel tslViewType;
        private ToolStripComboBox tscbViewType;
        private Panel panelLevels;
        private Label lblLevelsHeader;
        private Panel panelViewTemplates;
        private Label lblViewTemplatesHeader;
        private Panel panelPhases;
        private Label lblPhasesHeader;
        private Panel panelViews;

        public PlanViewsControl()
        {
            _hintColor = Color.DarkSlateGray;
            _textColor = Color.Black;
            InitializeComponent();
        }

        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException(nameof(viewCreatorDS));
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException(nameof(projectDocument));
            }
            // With no levels the method returns at this point. The grids, combo boxes and settings
            // stay unfilled, and LoadViews is never called.
            if (LevelFunctions.GetAllLevelsInDocument(projectDocument).Count == 0)
            {
                ShowNoLevelsMessage();
                return;
            }
            _isInitializing = true;
            try
            {
                // Placeholders are written first so that LoadSettings can overwrite them only when
                // a saved value is usable.
                tbPrefix.Text = PrefixHintText;
                tbPrefix.ForeColor = _hintColor;
                tbSuffix.Text = SuffixHintText;
                tbSuffix.ForeColor = _hintColor;
                // All three boxes get the same list of formats, with the first, second and third
                // entries preselected. A saved setting can then replace each choice.
                FillNameFormatComboBox(cbNameFormatPart1, 0);
                FillNameFormatComboBox(cbNameFormatPart2, 1);
                FillNameFormatComboBox(cbNameFormatPart3, 2);
                // With no image size and a single column, the view list shows plain text rows.
                ulvViews.ViewSettingsList.ImageSize = Size.Empty;
                ulvViews.ViewSettingsList.MultiColumn = false;
                BindAbbreviationGrids(viewCreatorDS, projectDocument);
                FillDisciplineComboBox(tscbDiscipline.ComboBox);
                FillViewTypeComboBox(tscbViewType.ComboBox);
                // This runs after every combo box is filled, because LoadSettings selects formats
                // by searching the items already present.
                RefreshLists();
                LoadSettings();
            }
            finally
            {
                _isInitializing = false;
            }
            LoadViews(viewCreatorDS, projectDocument);
        }

        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException(nameof(tsProgressBar));
            }
            _progressBar = tsProgressBar;
        }

        private void ShowNoLevelsMessage()
        {
            // Only direct children are hidden. The message label is made visible after the loop,
            // so it ends up shown whatever the loop did to it.
            foreach (Control control in this.Controls)
            {
                control.Visible = false;
            }
            lblNoLevels.Visible = true;
        }

        private void FillDisciplineComboBox(ComboBox disciplineComboBox)
        {
            if (disciplineComboBox == null)
            {
                throw new ArgumentNullException(nameof(disciplineComboBox));
            }
            disciplineComboBox.Items.Clear();
            // Items are DictionaryEntry pairs. The box displays Value, while Key holds the enum
            // value or the "<All>" string.
            disciplineComboBox.ValueMember = nameof(DictionaryEntry.Key);
            disciplineComboBox.DisplayMember = nameof(DictionaryEntry.Value);
            DictionaryEntry entry = new DictionaryEntry(AllItemsText, AllItemsText);
            disciplineComboBox.Items.Add(entry);
            foreach (ViewDiscipline discipline in EnumFunctions.GetListOfEnumFromType<ViewDiscipline>())
            {
                entry = new DictionaryEntry(discipline, discipline.ToString());
                disciplineComboBox.Items.Add(entry);
            }
            disciplineComboBox.SelectedIndex = 0;
        }

        private void FillViewTypeComboBox(ComboBox viewTypeComboBox)
        {
            if (viewTypeComboBox == null)
            {
                throw new ArgumentNullException(nameof(viewTypeComboBox));
            }
            viewTypeComboBox.Items.Clear();
            viewTypeComboBox.ValueMember = nameof(DictionaryEntry.Key);
            viewTypeComboBox.DisplayMember = nameof(DictionaryEntry.Value);
            DictionaryEntry entry = new DictionaryEntry(AllItemsText, AllItemsText);
            viewTypeComboBox.Items.Add(entry);
            int selectedIndex = 0;
            // Each group pairs a list of view types with a label. The group whose list contains
            // FloorPlan becomes the default, and if several contain it the last one wins. If none
            // contains it, "<All>" at index 0 stays selected.
            foreach (KeyValuePair<List<ViewType>, string> viewTypeGroup in ViewFunctions.GetDictionaryOfVisibleViewTemplateFamilyTypes())
            {
                entry = new DictionaryEntry(viewTypeGroup.Key, viewTypeGroup.Value);
                int index = viewTypeComboBox.Items.Add(entry);
                if (viewTypeGroup.Key.Contains(ViewType.FloorPlan))
                {
                    selectedIndex = index;
                }
            }
            viewTypeComboBox.SelectedIndex = selectedIndex;
        }

        private void FillNameFormatComboBox(ComboBox comboBox, int selectedIndex)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(nameof(comboBox));
            }
            comboBox.Items.Clear();
            comboBox.ValueMember = nameof(DictionaryEntry.Key);
            comboBox.DisplayMember = nameof(DictionaryEntry.Value);
            // The Invalid member is skipped. For example, an enum of Invalid plus four formats
            // gives four entries with indices 0 to 3, so selectedIndex 2 picks the third format.
            foreach (PlanViewNameFormat format in EnumFunctions.GetListOfEnumFromType<PlanViewNameFormat>())
            {
                if (format != PlanViewNameFormat.Invalid)
                {
                    string description = EnumFunctions.HumanizedEnumName<PlanViewNameFormat>(format);
                    DictionaryEntry entry = new DictionaryEntry(format, description);
                    comboBox.Items.Add(entry);
                }
            }
            // An index past the last item is not applied through SelectedIndex. For example, with
            // two formats, index 2 is greater than 1, so the method returns here.
            if (selectedIndex > comboBox.Items.Count - 1)
            {
                comboBox.SelectedItem = -1;
                return;
            }
            comboBox.SelectedIndex = selectedIndex;
        }

        private void LoadSettings()
        {
            ViewCreatorDS.ViewCreatorSettingsRow settings = SettingsFunctions.LoadCurrentSettingsFile();
            // A saved prefix is used only if it is present, not blank and not the placeholder.
            // Otherwise the grey hint stays.
            if (!settings.IsPrefixNull() && !string.IsNullOrWhiteSpace(settings.Prefix) && !settings.Prefix.Equals(PrefixHintText))
            {
                tbPrefix.Text = settings.Prefix;
                tbPrefix.ForeColor = Color.Black;
            }
            if (!settings.IsSuffixNull() && !string.IsNullOrWhiteSpace(settings.Suffix) && !settings.Suffix.Equals(SuffixHintText))
            {
                tbSuffix.Text = settings.Suffix;
                tbSuffix.ForeColor = Color.Black;
            }
            // Format parts are stored as integers. If a value matches no entry, the box keeps the
            // default chosen in FillNameFormatComboBox.
            SelectNameFormat(settings.ViewNameFormatPart1, cbNameFormatPart1);
            SelectNameFormat(settings.ViewNameFormatPart2, cbNameFormatPart2);
            SelectNameFormat(settings.ViewNameFormatPart3, cbNameFormatPart3);
            // When the settings file is read-only, a prefix or suffix box stays editable only if
            // its saved value is missing or blank. The three format boxes are always locked in
            // this case.
            if (SettingsFunctions.IsSettingsFileReadOnly())
            {
                tbPrefix.Enabled = settings.IsPrefixNull() || string.IsNullOrWhiteSpace(settings.Prefix);
                tbSuffix.Enabled = settings.IsSuffixNull() || string.IsNullOrWhiteSpace(settings.Suffix);
                cbNameFormatPart1.Enabled = false;
                cbNameFormatPart2.Enabled = false;
                cbNameFormatPart3.Enabled = false;
            }
        }

        private void SelectNameFormat(int nameFormat, ComboBox comboBox)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(nameof(comboBox));
            }
            // The cast does not check the range. An integer that matches no enum member finds no
            // entry, and the selection is left unchanged.
            PlanViewNameFormat format = (PlanViewNameFormat)nameFormat;
            foreach (DictionaryEntry entry in comboBox.Items)
            {
                // The type test skips any entry whose key is not a format before the cast, so
                // mixed items cannot throw here.
                if (entry.Key is PlanViewNameFormat && (PlanViewNameFormat)entry.Key == format)
                {
                    comboBox.SelectedItem = entry;
                    return;
                }
            }
        }

        private void BindAbbreviationGrids(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException(nameof(viewCreatorDS));
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException(nameof(projectDocument));
            }
            // DataBind comes before the band is read so that the layout holds the bound columns.
            // In each grid, column 0 loses its caption and is auto-sized, and column 1 is hidden.
            // These index lookups need each table to have at least two columns.
            ugLevels.DataSource = viewCreatorDS.LevelAbbreviation;
            ugLevels.DataBind();
            UltraGridBand levelBand = ugLevels.DisplayLayout.Bands[0];
            levelBand.Columns[0].Header.Caption = string.Empty;
            levelBand.Columns[1].Hidden = true;
            levelBand.Columns[0].PerformAutoResize();
            ugViewTemplates.DataSource = viewCreatorDS.ViewTemplateAbbreviation;
            ugViewTemplates.DataBind();
            UltraGridBand templateBand = ugViewTemplates.DisplayLayout.Bands[0];
            templateBand.Columns[0].Header.Caption = string.Empty;
            templateBand.Columns[1].Hidden = true;
            // Only the view-template grid shows an ascending sort indicator on its third column.
            // This also requires that table to have at least three columns.
            templateBand.Columns[2].SortIndicator = SortIndicator.Ascending;
            templateBand.Columns[0].PerformAutoResize();
            ugPhases.DataSource = viewCreatorDS.PhaseAbbreviation;
            ugPhases.DataBind();
            UltraGridBand phaseBand = ugPhases.DisplayLayout.Bands[0];
            phaseBand.Columns[0].Header.Caption = string.Empty;
            phaseBand.Columns[1].Hidden = true;
            phaseBand.Columns[0].PerformAutoResize();
        }
    }
}

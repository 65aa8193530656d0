using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using View = Autodesk.Revit.DB.View;
using TELBEZO.RET.FireRating.Data;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// The main form's layout (the plainest one for its handlers and jobs) and the dispatch of each
    /// AddInRevitCommand to the FireRating method that does that job. The form is modal, so each job runs
    /// in Revit's API context.
    /// </summary>
    partial class MainForm
    {
        private readonly UIDocument uiDocument;
        private readonly FireRating fireRating = new FireRating();

        /// <summary>The mappings of the last session, read when the form opens and written when it closes.</summary>
        internal string SessionFile = Path.Combine(Common.GetAppDataFolder(), "LastSession.xml");

        internal FireRatingDataSet Data = new FireRatingDataSet();
        internal CheckedListBox ViewsList;
        internal CheckedListBox WallTypesList;
        internal ComboBox PhaseComboBox;
        internal TextBox FireRatingTextBox;
        private DataGridView fireRatingGrid;
        private ToolStripStatusLabel statusLabel;

        internal MainForm(UIDocument uiDocument)
        {
            this.uiDocument = uiDocument;
            InitializeComponent();
            fireRating.Progress += (sender, e) => statusLabel.Text = e.ProgressMessage;
            Load += (sender, e) => RunCommand(AddInRevitCommand.RefreshFromRevitAndLoadLastSessionSettings);
            FormClosing += (sender, e) => fireRating.WriteTableToFile(Data.FireRating, SessionFile);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = Common.ProductName;
            Size = new System.Drawing.Size(900, 600);

            ToolStripMenuItem exportMappingsMenuItem = new ToolStripMenuItem("Export mappings...", null, (s, e) => fireRating.ExportTableWithDialog(Data.FireRating, null));
            ToolStripMenuItem importMappingsMenuItem = new ToolStripMenuItem("Import mappings...", null, (s, e) => { fireRating.ImportTableWithDialog(Data.FireRating, null); });
            ToolStripMenuItem chooseParametersToolStripMenuItem = new ToolStripMenuItem("Choose parameters...", null, chooseParametersToolStripMenuItem_Click);
            MenuStrip menuStrip = new MenuStrip();
            menuStrip.Items.Add(new ToolStripMenuItem("File", null, exportMappingsMenuItem, importMappingsMenuItem, chooseParametersToolStripMenuItem));

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(new ToolStripButton("Parameters", null, ChooseAvailableParametersToolStripButton_Click));
            toolStrip.Items.Add(new ToolStripButton("Choose parameters", null, chooseParamsToolStripButton_Click));
            toolStrip.Items.Add(new ToolStripButton("Settings", null, SettingsButton_Click));
            toolStrip.Items.Add(new ToolStripButton("Export", null, ExportButton_Click));
            toolStrip.Items.Add(new ToolStripSeparator());
            foreach (AddInRevitCommand command in Enum.GetValues(typeof(AddInRevitCommand)).Cast<AddInRevitCommand>().Where(c => c != AddInRevitCommand.None))
            {
                toolStrip.Items.Add(new ToolStripButton(command.ToString(), null, (s, e) => RunCommand(command)));
            }

            fireRatingGrid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            fireRatingGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "FireRatingString", HeaderText = "Fire rating", ReadOnly = true });
            fireRatingGrid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "LineStyleName", HeaderText = "Line style", DisplayMember = "Name", ValueMember = "Name" });
            fireRatingGrid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "WallTagName", HeaderText = "Wall tag", DisplayMember = "Name", ValueMember = "Name" });
            fireRatingGrid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "DetailComponentFamilyName", HeaderText = "Detail component", DisplayMember = "Name", ValueMember = "Name" });

            ViewsList = new CheckedListBox { Dock = DockStyle.Left, Width = 200, DisplayMember = "Name", CheckOnClick = true };
            WallTypesList = new CheckedListBox { Dock = DockStyle.Right, Width = 250, DisplayMember = "Name", CheckOnClick = true };
            PhaseComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            FireRatingTextBox = new TextBox { Dock = DockStyle.Top };
            statusLabel = new ToolStripStatusLabel();
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(statusLabel);

            Controls.Add(fireRatingGrid);
            Controls.Add(ViewsList);
            Controls.Add(WallTypesList);
            Controls.Add(FireRatingTextBox);
            Controls.Add(PhaseComboBox);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
        }

        /// <summary>Runs one job on the active document; its errors are shown, not thrown.</summary>
        internal void RunCommand(AddInRevitCommand command)
        {
            Document doc = uiDocument.Document;
            UserSettings settings = UserSettings.Default;
            try
            {
                switch (command)
                {
                    case AddInRevitCommand.SetWallFireRatings:
                        IList<WallType> wallTypes = WallTypesList.CheckedItems.Cast<FireRatingDataSet.WallTypeRow>().Select(r => (WallType)doc.GetElement(new ElementId(r.ID))).ToList();
                        fireRating.RenameWallTypes(doc, wallTypes, settings.FireRatingParameter, FireRatingTextBox.Text, settings.DuplicateTypes, settings.SuffixFormat);
                        RunCommand(AddInRevitCommand.RefreshFromRevit);
                        break;
                    case AddInRevitCommand.SelectActiveViewIfPlanView:
                        int active = ViewsList.Items.Cast<View>().ToList().FindIndex(v => v.Id == uiDocument.ActiveView?.Id);
                        if (active >= 0)
                        {
                            ViewsList.SetItemChecked(active, true);
                        }

                        break;
                    case AddInRevitCommand.GenerateGraphics:
                        GenerateGraphics(doc, settings);
                        break;
                    case AddInRevitCommand.RemoveGraphics:
                        RemoveGraphics(doc, settings);
                        break;
                    case AddInRevitCommand.UpdateGraphics:
                        if (RemoveGraphics(doc, settings))
                        {
                            GenerateGraphics(doc, settings);
                        }

                        break;
                    case AddInRevitCommand.RefreshFromRevit:
                        // The mappings made so far are kept through the session file.
                        fireRating.WriteTableToFile(Data.FireRating, SessionFile);
                        Refresh(doc, settings);
                        break;
                    case AddInRevitCommand.SetDoorFireRatings:
                        fireRating.UpdateWallTypeNames(doc, settings.FireRatingParameter, settings.FormatParameter, settings.AdhereDoorTypeNaming);
                        break;
                    case AddInRevitCommand.LoadDefaultWallTag:
                        LoadDefaultWallTag(doc);
                        RunCommand(AddInRevitCommand.RefreshFromRevit);
                        break;
                    case AddInRevitCommand.ModifyOptions:
                        if (ShowOptions(settings))
                        {
                            settings.Save();
                        }

                        break;
                    case AddInRevitCommand.RefreshFromRevitAndLoadLastSessionSettings:
                        Refresh(doc, settings);
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, Messages.ErrorOccurredTelbezoSupport, this);
            }
        }

        private List<View> CheckedViews() => ViewsList.CheckedItems.Cast<View>().ToList();

        private ElementId SelectedPhaseId() => PhaseComboBox.SelectedIndex > 0 ? new ElementId(Data.Phase[PhaseComboBox.SelectedIndex - 1].ID) : ElementId.InvalidElementId;

        private bool GenerateGraphics(Document doc, UserSettings settings)
        {
            return fireRating.ApplyFireRatingsToViews(doc, CheckedViews(), SelectedPhaseId(), null, settings.FireRatingParameter, settings.FormatParameter, Data,
                settings.ExportWallTags, settings.DeltaLength, settings.WallMinLength, (WallTagOrientation)settings.WallTagOrientation);
        }

        private bool RemoveGraphics(Document doc, UserSettings settings)
        {
            return fireRating.ApplyFireRatingsWithOptions(doc, CheckedViews(), SelectedPhaseId(), null, settings.FireRatingParameter, settings.FormatParameter, Data,
                settings.ExportWallTags, settings.ExportLineStyle, settings.ExportDetailComponents, settings.MatchLineStyleNaming, settings.FilterOnVisibilityGraphicsSetting, settings.MatchWallTagNaming);
        }

        /// <summary>
        /// Reads the fire ratings, wall types, line styles, wall tags, detail components, phases and plan views
        /// of the document, then the mappings of the session file.
        /// </summary>
        private void Refresh(Document doc, UserSettings settings)
        {
            FireRatingDataSet data = fireRating.BuildDataSet(doc, settings.FireRatingParameter, settings.FormatParameter);
            foreach (Element lineStyle in new FilteredElementCollector(doc).OfClass(typeof(GraphicsStyle)).OfCategory(BuiltInCategory.OST_Lines))
            {
                data.LineStyle.AddLineStyleRow(lineStyle.Id.IntegerValue, lineStyle.Name);
            }

            foreach (FamilySymbol wallTag in new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_WallTags).Cast<FamilySymbol>())
            {
                data.WallTag.AddWallTagRow(wallTag.Id.IntegerValue, wallTag.Family.Name + ": " + wallTag.Name);
            }

            data.Merge(fireRating.BuildDetailComponentData(doc));
            data.Merge(fireRating.BuildPhaseData(doc));
            if (File.Exists(SessionFile))
            {
                fireRating.ReadTableFromFile(data.FireRating, SessionFile);
            }

            Data = data;
            ((DataGridViewComboBoxColumn)fireRatingGrid.Columns[1]).DataSource = data.LineStyle;
            ((DataGridViewComboBoxColumn)fireRatingGrid.Columns[2]).DataSource = data.WallTag;
            ((DataGridViewComboBoxColumn)fireRatingGrid.Columns[3]).DataSource = data.DetailComponentFamily;
            fireRatingGrid.DataSource = data.FireRating;
            WallTypesList.Items.Clear();
            WallTypesList.Items.AddRange(data.WallType.ToArray());
            PhaseComboBox.Items.Clear();
            PhaseComboBox.Items.Add("(All phases)");
            PhaseComboBox.Items.AddRange(data.Phase.Select(p => p.Name).ToArray());
            PhaseComboBox.SelectedIndex = 0;
            ViewsList.Items.Clear();
            ViewsList.Items.AddRange(new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<View>().Where(v => !v.IsTemplate).ToArray());
        }

        private static void LoadDefaultWallTag(Document doc)
        {
            string familyFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Common.DefaultWallTagFamilyFile);
            using (Transaction trans = new Transaction(doc, "Load default wall tag"))
            {
                trans.Start();
                FamilyLoadOptionsNoParamOverwrite.FamilyFound = false;
                doc.LoadFamily(familyFile, new FamilyLoadOptionsNoParamOverwrite(), out Family family);
                trans.Commit();
            }
        }

        /// <summary>The options dialog: the settings in a property grid; OK keeps the changes.</summary>
        private bool ShowOptions(UserSettings settings)
        {
            using (Form options = new Form { Text = "Fire Rating options", Size = new System.Drawing.Size(450, 500) })
            {
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                options.Controls.Add(new PropertyGrid { SelectedObject = settings, Dock = DockStyle.Fill });
                options.Controls.Add(ok);
                options.AcceptButton = ok;
                return options.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>Chooses the fire rating and format parameters among the walls' text parameters, links included.</summary>
        private void ChooseAvailableParametersControl()
        {
            List<RevitParameter> parameters = fireRating.GetWallParametersIncludingLinks(uiDocument.Document);
            using (Form chooser = new Form { Text = "Fire rating parameters", Size = new System.Drawing.Size(350, 160) })
            {
                ComboBox fireRatingParameter = new ComboBox { Name = "fireRatingParameter", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
                ComboBox formatParameter = new ComboBox { Name = "formatParameter", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
                fireRatingParameter.Items.AddRange(parameters.ToArray());
                formatParameter.Items.Add("(none)");
                formatParameter.Items.AddRange(parameters.ToArray());
                fireRatingParameter.SelectedItem = UserSettings.Default.FireRatingParameter;
                formatParameter.SelectedItem = (object)UserSettings.Default.FormatParameter ?? "(none)";
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                chooser.Controls.AddRange(new System.Windows.Forms.Control[] { formatParameter, fireRatingParameter, ok });
                if (chooser.ShowDialog(this) == DialogResult.OK && fireRatingParameter.SelectedItem is RevitParameter chosen)
                {
                    UserSettings.Default.FireRatingParameter = chosen;
                    UserSettings.Default.FormatParameter = formatParameter.SelectedItem as RevitParameter;
                    UserSettings.Default.Save();
                    RunCommand(AddInRevitCommand.RefreshFromRevit);
                }
            }
        }
    }
}

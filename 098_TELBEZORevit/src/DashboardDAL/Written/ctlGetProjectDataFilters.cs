// Written from its callers (neither tree holds this control): frmCompareFilterSettings hosts two of them,
// ModelCompare's frmOptions and NewPairForm one or two. They use Initialize (the key, the filters
// to show, the document or null, whether the filters are for comparing, optionally the data types offered and
// extra categories), tabMain (kept in step between the two panels), MinimumSize, GetProjectDataFilters and
// SetProjectDataFilters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using Document = Autodesk.Revit.DB.Document;
using FilteredElementCollector = Autodesk.Revit.DB.FilteredElementCollector;
using Level = Autodesk.Revit.DB.Level;
using Phase = Autodesk.Revit.DB.Phase;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>Shows a GetProjectDataFilters on tabs (data, categories, levels, phases and design options, parameters) and reads it back.</summary>
    public class ctlGetProjectDataFilters : UserControl
    {
        /// <summary>The Include... switches each optional data type stands for.</summary>
        private static readonly Dictionary<SnapshotFilteringDataTypesToInclude, string[]> DataTypeSwitches = new Dictionary<SnapshotFilteringDataTypesToInclude, string[]>
        {
            { SnapshotFilteringDataTypesToInclude.LevelData, new[] { "IncludeProjectLevels" } },
            { SnapshotFilteringDataTypesToInclude.LineData, new[] { "IncludeProjectLinePatterns", "IncludeProjectLinePatternSegments", "IncludeProjectLineStyles" } },
            { SnapshotFilteringDataTypesToInclude.PhaseData, new[] { "IncludeProjectPhases" } },
            { SnapshotFilteringDataTypesToInclude.ProjectInformation, new[] { "IncludeProjectInfoParameters" } },
            { SnapshotFilteringDataTypesToInclude.ProjectParameters, new[] { "IncludeProjectParameters" } },
            { SnapshotFilteringDataTypesToInclude.ScheduleData, new[] { "IncludeProjectScheduleDefinition", "IncludeProjectScheduleField", "IncludeProjectKeyScheduleParameterValue", "IncludeProjectScheduleFilter", "IncludeProjectScheduleGroup" } },
            { SnapshotFilteringDataTypesToInclude.SlowParameterValues, new[] { "IncludeAllVirtualParameterValues", "IncludeLastPhaseParameterValueAsInstanceValue" } },
            { SnapshotFilteringDataTypesToInclude.SubcategoryData, new[] { "IncludeProjectSubCategories" } },
            { SnapshotFilteringDataTypesToInclude.ViewData, new[] { "IncludeProjectViews" } },
            { SnapshotFilteringDataTypesToInclude.WorksetData, new[] { "IncludeProjectWorksets" } },
            { SnapshotFilteringDataTypesToInclude.LinksData, new[] { "IncludeProjectImportsAndLinks" } },
            { SnapshotFilteringDataTypesToInclude.WarningsData, new[] { "IncludeProjectWarnings" } },
        };

        public TabControl tabMain;
        private readonly Label lblData = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly FlowLayoutPanel pnlData = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
        private readonly CheckedListBox lstCategories = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, MultiColumn = true, ColumnWidth = 280 };
        private readonly CheckedListBox lstLevels = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly ComboBox cboPhaseCreated = new ComboBox();
        private readonly ComboBox cboPhaseDemolished = new ComboBox();
        private readonly ComboBox cboPhaseExisted = new ComboBox();
        private readonly CheckBox chkDesignOptionIsPrimary = new CheckBox { Text = "Only elements in primary design options", AutoSize = true };
        private readonly CheckBox chkDesignOptionIsMainModel = new CheckBox { Text = "Only elements in the main model", AutoSize = true };
        private readonly TextBox txtParameterNames = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

        private GetProjectDataFilters filters = new GetProjectDataFilters();

        public ctlGetProjectDataFilters()
        {
            tabMain = new TabControl { Name = "tabMain", Dock = DockStyle.Fill };
            TabPage data = new TabPage("Data") { Name = "tabData" };
            data.Controls.Add(pnlData);
            data.Controls.Add(lblData);
            TabPage categories = new TabPage("Categories") { Name = "tabCategories" };
            categories.Controls.Add(lstCategories);
            categories.Controls.Add(new Label { Dock = DockStyle.Top, Height = 20, Text = "Families of the checked categories are read; none checked reads all." });
            TabPage levels = new TabPage("Levels") { Name = "tabLevels" };
            levels.Controls.Add(lstLevels);
            levels.Controls.Add(new Label { Dock = DockStyle.Top, Height = 20, Text = "Elements on the checked levels are read; none checked reads all." });
            TabPage phases = new TabPage("Phases and Design Options") { Name = "tabPhases" };
            TableLayoutPanel phaseTable = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(phaseTable, "Phase created", cboPhaseCreated);
            AddRow(phaseTable, "Phase demolished", cboPhaseDemolished);
            AddRow(phaseTable, "Phase existing", cboPhaseExisted);
            phaseTable.Controls.Add(chkDesignOptionIsPrimary);
            phaseTable.SetColumnSpan(chkDesignOptionIsPrimary, 2);
            phaseTable.Controls.Add(chkDesignOptionIsMainModel);
            phaseTable.SetColumnSpan(chkDesignOptionIsMainModel, 2);
            phases.Controls.Add(phaseTable);
            TabPage parameters = new TabPage("Parameters") { Name = "tabParameters" };
            parameters.Controls.Add(txtParameterNames);
            parameters.Controls.Add(new Label { Dock = DockStyle.Top, Height = 20, Text = "Parameter names to read, one a line; none reads all." });
            tabMain.TabPages.AddRange(new[] { data, categories, levels, phases, parameters });
            Controls.Add(tabMain);
            Size = new Size(880, 300);
        }

        private static void AddRow(TableLayoutPanel table, string caption, ComboBox box)
        {
            box.Width = 300;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
        }

        /// <summary>True when the filters are for comparing two projects, false when for exporting one.</summary>
        public bool IsForComparison { get; private set; }

        public void Initialize(string authorizationKey, GetProjectDataFilters filters, Document document, bool isForComparison)
        {
            Initialize(authorizationKey, filters, document, isForComparison, null, null);
        }

        /// <summary>
        /// Shows the filters. The data tab offers the family switches and those of the data types given
        /// (all when none are given); the categories are the constants' model categories plus the extra ones.
        /// Levels and phases are offered from the document when there is one, else from the filters.
        /// </summary>
        public void Initialize(string authorizationKey, GetProjectDataFilters filters, Document document, bool isForComparison,
            List<SnapshotFilteringDataTypesToInclude> dataTypesToInclude, List<DashboardDS.CategoryRow> extraCategories)
        {
            Common.ValidateAuthorizationKey(authorizationKey);
            IsForComparison = isForComparison;
            lblData.Text = isForComparison ? "Data read from each project for comparing:" : "Data read from the project for exporting:";

            HashSet<string> offered = null;
            if (dataTypesToInclude != null && dataTypesToInclude.Count > 0)
            {
                offered = new HashSet<string>(dataTypesToInclude.Where(DataTypeSwitches.ContainsKey).SelectMany(t => DataTypeSwitches[t]));
            }
            HashSet<string> optional = new HashSet<string>(DataTypeSwitches.Values.SelectMany(s => s));
            pnlData.Controls.Clear();
            foreach (PropertyInfo property in SwitchProperties())
            {
                if (offered != null && optional.Contains(property.Name) && !offered.Contains(property.Name)) { continue; }
                pnlData.Controls.Add(new CheckBox { Name = "chk" + property.Name, Text = Words(property.Name), Tag = property, AutoSize = true });
            }

            lstCategories.Items.Clear();
            List<DashboardDS.CategoryRow> categories = Common.DS.Category.Where(c => Enum.IsDefined(typeof(BuiltInCategory), c.ID) || Enum.IsDefined(typeof(VirtualCategory), c.ID)).ToList();
            foreach (DashboardDS.CategoryRow extra in extraCategories ?? new List<DashboardDS.CategoryRow>())
            {
                if (extra != null && categories.All(c => c.ID != extra.ID)) { categories.Add(extra); }
            }
            foreach (DashboardDS.CategoryRow category in categories.OrderBy(c => c.DisplayName))
            {
                lstCategories.Items.Add(new CategoryItem(category.ID, category.DisplayName));
            }

            lstLevels.Items.Clear();
            IEnumerable<string> levelNames = (filters ?? new GetProjectDataFilters()).FilterProjectFamiliesByLevelNames;
            List<string> phaseNames = new List<string>();
            if (document != null)
            {
                levelNames = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).Select(l => l.Name).Concat(levelNames);
                phaseNames = document.Phases.Cast<Phase>().Select(p => p.Name).ToList();
            }
            foreach (string name in levelNames.Distinct()) { lstLevels.Items.Add(name); }
            foreach (ComboBox box in new[] { cboPhaseCreated, cboPhaseDemolished, cboPhaseExisted })
            {
                box.Items.Clear();
                box.Items.Add(string.Empty);
                box.Items.AddRange(phaseNames.Cast<object>().ToArray());
            }

            SetProjectDataFilters(filters ?? new GetProjectDataFilters());
        }

        /// <summary>The filters as shown; the lists the control does not show are kept as they were given.</summary>
        public GetProjectDataFilters GetProjectDataFilters()
        {
            GetProjectDataFilters result = DashboardDAL.GetProjectDataFilters.FromXML(filters.ToXML());
            foreach (CheckBox box in pnlData.Controls.OfType<CheckBox>())
            {
                ((PropertyInfo)box.Tag).SetValue(result, box.Checked);
            }
            result.FilterProjectFamiliesByBuiltInCategories = lstCategories.CheckedItems.Cast<CategoryItem>().Where(c => Enum.IsDefined(typeof(BuiltInCategory), c.ID)).Select(c => (BuiltInCategory)c.ID).ToList();
            result.FilterProjectFamiliesByVirtualCategories = lstCategories.CheckedItems.Cast<CategoryItem>().Where(c => !Enum.IsDefined(typeof(BuiltInCategory), c.ID)).Select(c => (VirtualCategory)c.ID).ToList();
            result.FilterProjectFamiliesByLevelNames = lstLevels.CheckedItems.Cast<string>().ToList();
            result.FilterProjectFamiliesByPhaseCreatedName = cboPhaseCreated.Text;
            result.FilterProjectFamiliesByPhaseDemolishedName = cboPhaseDemolished.Text;
            result.FilterProjectFamiliesByPhaseExistedName = cboPhaseExisted.Text;
            result.FilterProjectFamiliesByDesignOptionIsPrimary = chkDesignOptionIsPrimary.Checked;
            result.FilterProjectFamiliesByDesignOptionIsMainModel = chkDesignOptionIsMainModel.Checked;
            result.FilterParametersByName = txtParameterNames.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            return result;
        }

        public void SetProjectDataFilters(GetProjectDataFilters filters)
        {
            this.filters = filters ?? throw new ArgumentNullException("filters");
            foreach (CheckBox box in pnlData.Controls.OfType<CheckBox>())
            {
                box.Checked = (bool)((PropertyInfo)box.Tag).GetValue(filters);
            }
            for (int i = 0; i < lstCategories.Items.Count; i++)
            {
                int id = ((CategoryItem)lstCategories.Items[i]).ID;
                lstCategories.SetItemChecked(i, filters.FilterProjectFamiliesByBuiltInCategories.Any(c => (int)c == id) || filters.FilterProjectFamiliesByVirtualCategories.Any(c => (int)c == id));
            }
            foreach (string name in filters.FilterProjectFamiliesByLevelNames.Where(n => !lstLevels.Items.Contains(n))) { lstLevels.Items.Add(name); }
            for (int i = 0; i < lstLevels.Items.Count; i++)
            {
                lstLevels.SetItemChecked(i, filters.FilterProjectFamiliesByLevelNames.Contains((string)lstLevels.Items[i]));
            }
            cboPhaseCreated.Text = filters.FilterProjectFamiliesByPhaseCreatedName;
            cboPhaseDemolished.Text = filters.FilterProjectFamiliesByPhaseDemolishedName;
            cboPhaseExisted.Text = filters.FilterProjectFamiliesByPhaseExistedName;
            chkDesignOptionIsPrimary.Checked = filters.FilterProjectFamiliesByDesignOptionIsPrimary;
            chkDesignOptionIsMainModel.Checked = filters.FilterProjectFamiliesByDesignOptionIsMainModel;
            txtParameterNames.Lines = filters.FilterParametersByName.ToArray();
        }

        /// <summary>The filters' on/off switches: what to read (Include...) and where to look (FindElementsFor...).</summary>
        private static IEnumerable<PropertyInfo> SwitchProperties()
        {
            return typeof(GetProjectDataFilters).GetProperties()
                .Where(p => p.PropertyType == typeof(bool) && p.CanWrite && (p.Name.StartsWith("Include") || p.Name.StartsWith("FindElementsFor")));
        }

        private static string Words(string name)
        {
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }

        private sealed class CategoryItem
        {
            public CategoryItem(int id, string name) { ID = id; Name = name; }
            public int ID { get; }
            public string Name { get; }
            public override string ToString() { return Name; }
        }
    }
}

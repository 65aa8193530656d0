using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Control = System.Windows.Forms.Control;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// What PlanViewsControl.cs calls and no piece of this version holds (written): the plainest layout of its fields,
    /// the two events the main form listens to, and the list of the document's plan views.
    /// </summary>
    public partial class PlanViewsControl
    {
        /// <summary>Raised by the name-format button: the main form then renames from the template.</summary>
        internal event EventHandler CreatePlanViewNameFromTemplateClick;

        /// <summary>The main form refreshes the dependent views on it; this version's layout has no button raising it.</summary>
        internal event EventHandler ChangeFromMassesClick;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            lblNoLevels = new Label { Text = "The project has no levels.", AutoSize = true, Visible = false, Location = new Point(8, 8) };
            tsFilter = new ToolStrip { Dock = DockStyle.Top };
            tslDiscipline = new ToolStripLabel("Discipline");
            tscbDiscipline = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            tslViewType = new ToolStripLabel("View Type");
            tscbViewType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            tsFilter.Items.AddRange(new ToolStripItem[] { tslDiscipline, tscbDiscipline, tslViewType, tscbViewType });

            cmsLevels = NewMenu(out tsmiLevels1, out tsmiLevels2, out tsmiLevels3, out tsmiLevels4, out tsmiLevels5, out tsmiLevels6);
            cmsViewTemplates = NewMenu(out tsmiViewTemplates1, out tsmiViewTemplates2, out tsmiViewTemplates3, out tsmiViewTemplates4, out tsmiViewTemplates5, out tsmiViewTemplates6);
            cmsPhases = NewMenu(out tsmiPhases1, out tsmiPhases2, out tsmiPhases3, out tsmiPhases4, out tsmiPhases5, out tsmiPhases6);

            ugLevels = new UltraGrid { Dock = DockStyle.Fill, ContextMenuStrip = cmsLevels };
            ugViewTemplates = new UltraGrid { Dock = DockStyle.Fill, ContextMenuStrip = cmsViewTemplates };
            ugPhases = new UltraGrid { Dock = DockStyle.Fill, ContextMenuStrip = cmsPhases };
            ulvViews = new UltraListView { Dock = DockStyle.Fill };
            lblLevels = new Label { Text = "Levels", Dock = DockStyle.Top };
            btnLevels = new Button { Text = "Levels", Dock = DockStyle.Bottom };
            lblLevelsHeader = new Label { Text = "Level abbreviations", Dock = DockStyle.Top };
            panelLevels = NewPanel(0, lblLevelsHeader, ugLevels, btnLevels);
            lblViewTemplatesHeader = new Label { Text = "View template abbreviations", Dock = DockStyle.Top };
            btnViewTemplates = new Button { Text = "View Templates", Dock = DockStyle.Bottom };
            panelViewTemplates = NewPanel(1, lblViewTemplatesHeader, ugViewTemplates, btnViewTemplates);
            lblPhasesHeader = new Label { Text = "Phase abbreviations", Dock = DockStyle.Top };
            btnPhases = new Button { Text = "Phases", Dock = DockStyle.Bottom };
            panelPhases = NewPanel(2, lblPhasesHeader, ugPhases, btnPhases);

            tbPrefix = new TextBox { Width = 120 };
            tbSuffix = new TextBox { Width = 120 };
            cbNameFormatPart1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            cbNameFormatPart2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            cbNameFormatPart3 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            btnNameFormat = new Button { Text = "Name Format" };
            btnNameFormat.Click += (s, e) => CreatePlanViewNameFromTemplateClick?.Invoke(this, e);
            btnViews = new Button { Text = "Create Views" };
            var naming = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            naming.Controls.AddRange(new Control[] { tbPrefix, cbNameFormatPart1, cbNameFormatPart2, cbNameFormatPart3, tbSuffix, btnNameFormat, btnViews });
            panelViews = new Panel { Dock = DockStyle.Fill };
            panelViews.Controls.Add(ulvViews);
            panelViews.Controls.Add(naming);

            var grids = new TableLayoutPanel { Dock = DockStyle.Left, Width = 600, ColumnCount = 3, RowCount = 1 };
            for (int i = 0; i < 3; i++) grids.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 33.3f));
            grids.Controls.Add(panelLevels, 0, 0);
            grids.Controls.Add(panelViewTemplates, 1, 0);
            grids.Controls.Add(panelPhases, 2, 0);

            Controls.Add(panelViews);
            Controls.Add(grids);
            Controls.Add(tsFilter);
            Controls.Add(lblLevels);
            Controls.Add(lblNoLevels);
            Size = new Size(1000, 500);
        }

        private static ContextMenuStrip NewMenu(out ToolStripMenuItem selectAll, out ToolStripMenuItem selectNone, out ToolStripMenuItem check,
            out ToolStripMenuItem uncheck, out ToolStripMenuItem checkSelected, out ToolStripMenuItem uncheckSelected)
        {
            var menu = new ContextMenuStrip();
            selectAll = new ToolStripMenuItem("Select All");
            selectNone = new ToolStripMenuItem("Select None");
            check = new ToolStripMenuItem("Check All");
            uncheck = new ToolStripMenuItem("Uncheck All");
            checkSelected = new ToolStripMenuItem("Check Selected");
            uncheckSelected = new ToolStripMenuItem("Uncheck Selected");
            menu.Items.AddRange(new ToolStripItem[] { selectAll, selectNone, check, uncheck, checkSelected, uncheckSelected });
            return menu;
        }

        private static Panel NewPanel(int index, Label header, Control grid, Button button)
        {
            var panel = new Panel { Dock = DockStyle.Fill, TabIndex = index };
            panel.Controls.Add(grid);
            panel.Controls.Add(header);
            panel.Controls.Add(button);
            return panel;
        }

        /// <summary>Empties the list of views before it is filled again.</summary>
        private void RefreshLists()
        {
            ulvViews.Items.Clear();
        }

        /// <summary>Lists the document's plan views (not templates), by name.</summary>
        private void LoadViews(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            RefreshLists();
            var planTypes = new List<ViewType> { ViewType.FloorPlan, ViewType.CeilingPlan, ViewType.EngineeringPlan, ViewType.AreaPlan };
            foreach (View view in ViewFunctions.GetViewsOfTypes(false, planTypes, projectDocument).OrderBy(v => v.Name))
            {
                ulvViews.Items.Add(new UltraListViewItem { Value = view.Name, Tag = view.Id.IntegerValue });
            }
        }
    }
}

// GridViewShapesForm's layout, written in its plainest form: 018's GridViewShapesForm.Designer.cs lays out another window
// (profile and section sheets, with some thirty handlers no piece holds), so it is not built. These are the controls of
// GridViewShapesForm.cs that its pieces use (the plan group list and the group's site settings, which RefreshForm,
// LoadPlanGroupSettings and ReadSiteSettings load and read), the output-type list, the wizard's two pages and the
// current-plan buttons .FormHandlers switches. The .FormHandlers/.PlanGroupHandlers pieces name the print area block list under another name; that name is the
// property below. Only handlers whose action a piece holds are wired.
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class GridViewShapesForm
    {
        private ComboBox HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF => PlanPrintAreaBlockComboBox;

        /// <summary>The output type InjectShapes reads: the two sheet kinds it compares with, the first chosen.</summary>
        private ComboBox cmbOutputType;
        /// <summary>The current-plan button (its text and state switch with the wizard's page) and the two buttons of the
        /// second page: the way back to the plan group and the clearing of the plan.</summary>
        private Button btnCurrPlan;
        private Button btnReturnToFirstTab;
        private Button btnClearPlan;

        /// <summary>Adds a control to its parent at (x, y), with a label before it when one is named.</summary>
        private static T Place<T>(Control parent, T control, int x, int y, int width, string label = null) where T : Control =>
            ControlsHelpers.Place(parent, control, x, y, width, label, 130);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            ViewShapesToolStrip = new ToolStrip();
            ViewShapesDropDownButton = new ToolStripDropDownButton("File");
            menuItem1 = new ToolStripMenuItem("Options...", null, optionsMenuItem_Click);
            menuItem2 = new ToolStripMenuItem("Change licensing...", null, accountMenuItem_Click);
            ViewShapesHelpContentsButton = new ToolStripMenuItem("Help contents", null, (s, e) => ControlsHelpers.Help(this));
            menuItem3 = new ToolStripMenuItem("Support...", null, btnHelp_Click);
            menuItem4 = new ToolStripMenuItem("Exit", null, btnCancel_Click);
            ViewShapesDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { menuItem1, menuItem2, ViewShapesHelpContentsButton, menuItem3, menuItem4 });
            ViewShapesToolStrip.Items.Add(ViewShapesDropDownButton);
            ViewShapesStatusStrip = new StatusStrip();

            wizardControl1 = new WizardControl { Dock = DockStyle.Fill };
            CreateNewPlanGroupPage = new TabPage("Plan group");
            EditExistingPlanGroupPage = new TabPage("Current plan");
            wizardControl1.TabPages.AddRange(new[] { CreateNewPlanGroupPage, EditExistingPlanGroupPage });

            // The plan group: the list (with the entry that starts a new group), its name template and its deletion.
            PlanGroupGroupBox = new GroupBox { Text = "Plan group", Location = new Point(6, 6), Size = new Size(520, 82) };
            PlanGroupComboBox = Place(PlanGroupGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 20, 200, "Plan group:");
            ClonePlanGroupButton = Place(PlanGroupGroupBox, new Button { Text = "Name template...", Enabled = false }, 344, 19, 100);
            DeletePlanGroupButton = Place(PlanGroupGroupBox, new Button { Text = "Delete" }, 448, 19, 64);
            PlanGroupDescriptionTextBox = Place(PlanGroupGroupBox, new TextBox { ReadOnly = true }, 8, 50, 200, "Sheet name:");

            // The group's site settings.
            PlanGroupSettingsGroupBox = new GroupBox { Text = "Settings", Location = new Point(6, 94), Size = new Size(520, 246) };
            PlanPrintAreaBlockComboBox = Place(PlanGroupSettingsGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 20, 200, "Print area block:");
            button1 = Place(PlanGroupSettingsGroupBox, new Button { Text = "Load block" }, 344, 19, 100);
            PlanPrintAreaBlockLayerComboBox = Place(PlanGroupSettingsGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 48, 200, "Print area block layer:");
            PlanViewShapeLayerComboBox = Place(PlanGroupSettingsGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 76, 200, "View shape layer:");
            PlanGroupScaleFactorComboBox = Place(PlanGroupSettingsGroupBox, new ComboBox(), 8, 104, 200, "Viewport scale:");
            button2 = Place(PlanGroupSettingsGroupBox, new Button { Text = "Current scale" }, 344, 103, 100);
            cmbOutputType = Place(PlanGroupSettingsGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Items = { CfgOutputTypes.Sheet3D, CfgOutputTypes.Sheet2D } }, 8, 132, 200, "Output:");
            cmbOutputType.SelectedIndex = 0;
            GridHorizOverlapText = Place(PlanGroupSettingsGroupBox, new TextBox(), 8, 160, 100, "Horizontal overlap:");
            GridVertOverlapText = Place(PlanGroupSettingsGroupBox, new TextBox(), 8, 188, 100, "Vertical overlap:");
            GridAngleText = Place(PlanGroupSettingsGroupBox, new TextBox(), 8, 216, 100, "Site angle:");

            BlockLayoutGroupBox = new GroupBox { Text = "Block layout", Location = new Point(6, 346), Size = new Size(520, 52) };
            BlockLayoutTypeComboBox = Place(BlockLayoutGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 20, 200, "Layout type:");

            ViewportClippingGroupBox = new GroupBox { Text = "Viewport clipping", Location = new Point(6, 404), Size = new Size(520, 52) };
            ClipAtMatchlineButton = Place(ViewportClippingGroupBox, new RadioButton { Text = "Clip at the matchline" }, 8, 20, 200);
            OverlapViewportsButton = Place(ViewportClippingGroupBox, new RadioButton { Text = "Overlap the viewports" }, 220, 20, 200);
            CreateNewPlanGroupPage.Controls.AddRange(new Control[] { PlanGroupGroupBox, PlanGroupSettingsGroupBox, BlockLayoutGroupBox, ViewportClippingGroupBox });

            // The second page's buttons, shown by the current-plan button and hidden again on the way back.
            btnReturnToFirstTab = Place(EditExistingPlanGroupPage, new Button { Text = "Back to the plan group", Visible = false }, 8, 8, 160);
            btnClearPlan = Place(EditExistingPlanGroupPage, new Button { Text = "Clear the plan", Visible = false }, 176, 8, 160);

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 38 };
            btnCurrPlan = Place(buttons, new Button { Text = "&Select Current Plan" }, 8, 6, 140);
            var generateButton = Place(buttons, new Button { Text = "Generate" }, 372, 6, 75);
            button3 = Place(buttons, new Button { Text = "Close" }, 453, 6, 75);

            // The handlers the pieces hold. The plan group list's own handler is attached by the Activated piece.
            DeletePlanGroupButton.Click += DeletePlanGroupButton_Click;
            ClonePlanGroupButton.Click += EditNameTemplateButton_Click;
            button1.Click += LoadBlockButton_Click;
            button2.Click += GetScaleButton_Click;
            btnReturnToFirstTab.Click += ReturnToFirstTab_Click;
            btnClearPlan.Click += btnClearPlan_Click;
            btnCurrPlan.Click += btnCurrPlan_Click;
            generateButton.Click += (s, e) => InjectShapes();
            button3.Click += btnCancel_Click;

            Text = "Site View Shapes";
            ClientSize = new Size(540, 560);
            Controls.AddRange(new Control[] { wizardControl1, buttons, ViewShapesToolStrip, ViewShapesStatusStrip });
            Activated += GridViewShapesForm_Activated;
            // The drawing's plan groups fill the lists on activation; the current group's settings and the window's
            // place are loaded once it shows (RefreshForm).
            Shown += (s, e) => RefreshForm();
            FormClosing += GridViewShapesForm_FormClosing;
            FormClosed += GridViewShapesForm_FormClosed;
        }
    }
}

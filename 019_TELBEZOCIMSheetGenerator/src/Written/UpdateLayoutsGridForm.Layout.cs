// UpdateLayoutsGridForm's layout, written in its plainest form: 018's Forms/UpdateLayoutsGridForm.TagLabels.Designer.cs lays
// out another window (tags, labels, title blocks) and Forms/UpdateLayoutsGridForm.Designer.cs holds another version's
// grid handlers, so neither is built. This lays out the controls the .cs, .SettingsHandlers and .InterfaceMembers pieces use on two wizard pages
// (the plan group's settings; the sheets to update) and wires the pieces' handlers: the source switch refilling the
// print area block and viewshape layer lists, the two picks, the grid's selection buttons, Finish (the update run,
// CLEANUP_ALL_LAYOUTS_ClickEvent), Cancel and the menu entries, and the load and closing written beside it.
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStripDropDownButton1 = new ToolStripDropDownButton("Menu");
            toolStripMenuItem1 = new ToolStripMenuItem("Options...", null, BtnOptionsClick);
            toolStripMenuItem2 = new ToolStripMenuItem("Help", null, HelpButtonClick);
            toolStripMenuItem3 = new ToolStripMenuItem("Support...", null, LicenseLinkLabelLinkClicked);
            toolStripMenuItem15 = new ToolStripMenuItem("Change licensing...", null, ButtonChangeLicenseClick);
            toolStripMenuItem4 = new ToolStripMenuItem("About", null, BtnAboutClick);
            toolStripMenuItem16 = new ToolStripMenuItem("Exit", null, BtnCloseClick);
            statusStrip1 = new StatusStrip();
            toolStripProgressBar1 = new ToolStripProgressBar { Visible = false };
            wizardControl = new WizardControl { Dock = DockStyle.Fill };
            tabPage1 = new TabPage("Settings") { AutoScroll = true };
            tabPage2 = new TabPage("Sheets");
            btnBack = new Button { Text = "< Back", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(254, 6) };
            btnNext = new Button { Text = "Next", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(334, 6) };
            btnCancel = new Button { Text = "Cancel", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(414, 6) };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            // The plan group the window works on: the drawing's last selected one (the .cs piece's selectedPlanGroup).
            planGroupNameCmbBx = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            uiRadioButtonViewportCurrentDrawing = new RadioButton { Text = "View shapes and print area blocks of the current drawing", AutoSize = true };
            cmbPlanPrintAreaBlockName = new ComboBox();
            cmbPlanViewshapeLayer = new ComboBox();
            cmbNorthArrowBlockName = new ComboBox();
            cmbNorthArrowBlockLayer = new ComboBox();
            chkCreateMatchlineBlocks = new CheckBox { Text = "Create matchline blocks", AutoSize = true };
            pnlMatchline = new Panel { Width = 470, Height = 116 };
            cmbMatchlineBlockName = new ComboBox();
            cmbMatchlineAdjacentSheetNumberAttribute = new ComboBox();
            cmbMatchlineFlipStateAttribute = new ComboBox();
            cmbMatchlineBlockLayer = new ComboBox();
            cmbViewportScale = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            txtLayoutNameTemplate = new TextBox();
            cbSiteLayoutName = new ComboBox();
            rbFemaleGen = new RadioButton { Text = "Layouts in the current drawing", AutoSize = true };
            rbContractorGen = new RadioButton { Text = "Drawings of a sheet set", AutoSize = true };
            lblSheetSetFile = new Label { AutoSize = true };
            // No piece browses for a sheet set (the sheet set file is the plan group's); the button the storage
            // switch enables stays hidden.
            btnBrowseSheetSet = new Button { Text = "Browse...", Visible = false };
            lblSheetSetFolderCaption = new Label { Text = "Sheet storage location:", AutoSize = true };
            lblSheetSetFolder = new Label { AutoSize = true };
            uiDataGridViewSheets = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            columnSelect = new DataGridViewCheckBoxColumn { Name = "columnSelect", HeaderText = "Update", Width = 60 };
            columnGroupName = new DataGridViewTextBoxColumn { Name = "columnGroupName", HeaderText = "Drawing", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            columnLayoutName = new DataGridViewTextBoxColumn { Name = "columnLayoutName", HeaderText = "Layout", ReadOnly = true, Width = 140 };
            columnSavedFileName = new DataGridViewTextBoxColumn { Name = "columnSavedFileName", HeaderText = "Sheet", ReadOnly = true, Width = 80 };
            var selection = new Panel { Dock = DockStyle.Bottom, Height = 34 };

            groupBox1 = new GroupBox { Text = "Source", Width = 470 };
            grpLayoutStorage = new GroupBox { Text = "Layout storage", Width = 470 };

            // One row of a container: a caption, the field and, where the piece has one, its pick button; each
            // container (the page, the matchline panel, the two groups) is filled from its top.
            var next = new System.Collections.Generic.Dictionary<Control, int>();
            int Top(Control parent) => next.TryGetValue(parent, out int top) ? top : parent is GroupBox ? 18 : 4;
            void Row(Control parent, string caption, Control field, System.EventHandler pick)
            {
                int top = Top(parent);
                if (caption != null) parent.Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(8, top + 4) });
                field.Location = new Point(200, top);
                field.Width = 200;
                parent.Controls.Add(field);
                if (pick != null)
                {
                    var button = new Button { Text = "Pick", Location = new Point(406, top - 1), Width = 44 };
                    button.Click += pick;
                    parent.Controls.Add(button);
                }
                next[parent] = top + 28;
            }
            void Place(Control parent, Control control, int x = 8)
            {
                int top = Top(parent);
                control.Location = new Point(x, top);
                parent.Controls.Add(control);
                next[parent] = top + (control is GroupBox || control is Panel ? control.Height : control is Button ? 28 : 24) + 4;
            }

            Row(tabPage1, "Plan group:", planGroupNameCmbBx, null);
            Place(groupBox1, uiRadioButtonViewportCurrentDrawing);
            groupBox1.Height = Top(groupBox1) + 4;
            Place(tabPage1, groupBox1, 0);
            Row(tabPage1, "Plan print area block:", cmbPlanPrintAreaBlockName, RadioButtonViewportCurrentDrawingCheckChanged);
            Row(tabPage1, "Plan viewshape layer:", cmbPlanViewshapeLayer, RadioButtonViewportExternalDrawingPaletteCheckChanged);
            Row(tabPage1, "North arrow block:", cmbNorthArrowBlockName, null);
            Row(tabPage1, "North arrow block layer:", cmbNorthArrowBlockLayer, null);
            Place(tabPage1, chkCreateMatchlineBlocks);
            Row(pnlMatchline, "Matchline block:", cmbMatchlineBlockName, null);
            Row(pnlMatchline, "Adjacent sheet number attribute:", cmbMatchlineAdjacentSheetNumberAttribute, null);
            Row(pnlMatchline, "Flip state attribute:", cmbMatchlineFlipStateAttribute, null);
            Row(pnlMatchline, "Matchline block layer:", cmbMatchlineBlockLayer, null);
            Place(tabPage1, pnlMatchline, 0);
            Row(tabPage1, "Viewport scale:", cmbViewportScale, null);
            Row(tabPage1, "Layout name template:", txtLayoutNameTemplate, null);
            Row(tabPage1, "Layout:", cbSiteLayoutName, null);
            Place(grpLayoutStorage, rbFemaleGen);
            Place(grpLayoutStorage, rbContractorGen);
            Row(grpLayoutStorage, "Sheet set file:", lblSheetSetFile, null);
            Place(grpLayoutStorage, btnBrowseSheetSet, 200);
            lblSheetSetFolderCaption.Location = new Point(8, Top(grpLayoutStorage) + 4);
            grpLayoutStorage.Controls.Add(lblSheetSetFolderCaption);
            Row(grpLayoutStorage, null, lblSheetSetFolder, null);
            grpLayoutStorage.Height = Top(grpLayoutStorage) + 4;
            Place(tabPage1, grpLayoutStorage, 0);

            var all = new Button { Text = "All", Location = new Point(6, 4) };
            var none = new Button { Text = "None", Location = new Point(86, 4) };
            var invert = new Button { Text = "Invert", Location = new Point(166, 4) };
            all.Click += UIButtonAllClick;
            none.Click += UIButtonSelectDeselectNoneClick;
            invert.Click += UIButtonInvertSelectionClick;
            selection.Controls.AddRange(new Control[] { all, none, invert });
            uiDataGridViewSheets.Columns.AddRange(new DataGridViewColumn[] { columnSelect, columnGroupName, columnLayoutName, columnSavedFileName });
            tabPage2.Controls.AddRange(new Control[] { uiDataGridViewSheets, selection });

            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem15, toolStripMenuItem4, toolStripMenuItem16 });
            toolStrip1.Items.Add(toolStripDropDownButton1);
            statusStrip1.Items.Add(toolStripProgressBar1);
            wizardControl.TabPages.AddRange(new[] { tabPage1, tabPage2 });
            wizardControl.BackButton = btnBack;
            wizardControl.ForwardButton = btnNext;
            wizardControl.WizardCompleteRequested += (s, e) => CLEANUP_ALL_LAYOUTS_ClickEvent();
            uiRadioButtonViewportCurrentDrawing.CheckedChanged += PopulatePrintAreaAndViewshapeComboBoxes;
            btnCancel.Click += BtnCloseClick;
            buttons.Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });

            Text = "Update Site Layouts";
            ClientSize = new Size(500, 640);
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { wizardControl, buttons, toolStrip1, statusStrip1 });
            Load += UpdateLayoutsGridForm_Load;
            FormClosing += UpdateLayoutsGridForm_FormClosing;
        }
    }
}

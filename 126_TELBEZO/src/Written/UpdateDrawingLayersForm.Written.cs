using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using LicenseManager = TELBEZO.RET.AppLicensing.LicenseManager;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// UpdateDrawingLayersForm's constructor, the controls its logic (015's pieces) works on, laid out plainly over the
    /// designer's layout (126), and the handlers that layout wires. The designer's controls stand where the pieces'
    /// controls stand in their layout, so each of its handlers does what the piece's handler for that place does.
    /// </summary>
    internal partial class UpdateDrawingLayersForm
    {
        private IContainer components;
        private LicenseManager m_LicenseManager;

        // One flag a layer column (Common.LAYER_*): set when the spreadsheet has an invalid entry in that column.
        private List<bool> excelErrors;
        // The row whose selection change a shift-click cancelled, and whether the last click changed the selection.
        private UltraGridRow oldSelectionRow;
        private bool newSelection;

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslabel;
        private Panel pnlUpdateDrawing;
        private TextBox txtExcelFile;
        private ComboBox cmbDrawingList;
        private RadioButton rbSyncDwgLay;
        private Panel pnlUpdateDwgReport;
        private UltraExpandableGroupBox ultraExpandableGroupBoxNewLayers;
        private UltraGrid ultraGridNewKeys;
        private UltraExpandableGroupBox ultraExpandableGroupBoxUpdatedLayers;
        private UltraGrid ultraGridChangedLayers;
        private UltraExpandableGroupBox ultraExpandableGroupBoxDeletedLayers;
        private UltraGrid ultraGridDeletedLayers;
        private UltraExpandableGroupBox ultraExpandableCannotDelete;
        private UltraGrid ultraGridCannotDelete;
        private UltraExpandableGroupBox ultraExpandabledDeletedLayersDescriptionKey;
        private UltraGrid ultraGridDeletedLayersDescriptionKey;
        private UltraExpandableGroupBox ultraExpandableGroupBoxUnChangedLayers;
        private UltraGrid ultraGridUnchangedLayers;
        private UltraExpandableGroupBox ultraExpandableGroupBoxDuplicateLayers;
        private UltraGrid ultraGridDuplicateLayers;

        /// <summary>Builds the dialog; without a licence the constructor throws and no form is shown.</summary>
        internal UpdateDrawingLayersForm()
        {
            InitializeComponent();
            InitializeUpdateControls();
            cmbDrawingList.Items.Add(Common.CurrentDrawing);
            cmbDrawingList.Items.Add("Browse...");
            cmbDrawingList.SelectedIndex = 0;

            bool connected = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref connected);
            if (!connected)
            {
                throw new Exception("Failed to connect to TELBEZO product licensing service. Try new again later.");
            }
            Common.StartSession();
        }

        /// <summary>The spreadsheet and drawing choice, and the report of what the spreadsheet changes.</summary>
        private void InitializeUpdateControls()
        {
            components = new Container();
            excelErrors = Enumerable.Repeat(false, Common.DrawingLayersColumnHeaders.Length).ToList();

            tsslabel = new ToolStripStatusLabel();
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.Add(tsslabel);

            txtExcelFile = new TextBox { Location = new Point(120, 12), Width = 620, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            cmbDrawingList = new ComboBox { Location = new Point(120, 44), Width = 620, DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            cmbDrawingList.SelectedIndexChanged += cmbDrawingList_SelectedIndexChanged;
            var rbUpdateDwgLay = new RadioButton { Text = "Update drawing layers", Location = new Point(12, 80), AutoSize = true, Checked = true };
            rbSyncDwgLay = new RadioButton { Text = "Synchronize drawing layers (delete layers the spreadsheet lacks)", Location = new Point(12, 104), AutoSize = true };
            pnlUpdateDrawing = new Panel { Dock = DockStyle.Fill };
            pnlUpdateDrawing.Controls.AddRange(new Control[]
            {
                new Label { Text = "Spreadsheet", Location = new Point(12, 15), AutoSize = true }, txtExcelFile,
                NewButton("Browse...", new Point(748, 10), AnchorStyles.Top | AnchorStyles.Right, btnBrowse_Click),
                new Label { Text = "Drawing", Location = new Point(12, 47), AutoSize = true }, cmbDrawingList,
                rbUpdateDwgLay, rbSyncDwgLay,
                NewButton("Sample File", new Point(12, 140), AnchorStyles.Top | AnchorStyles.Left, btnOPenSampleFile_Click),
                NewButton("Apply", new Point(667, 140), AnchorStyles.Top | AnchorStyles.Right, btnApply_Click),
                NewButton("Close", new Point(748, 140), AnchorStyles.Top | AnchorStyles.Right, btnClose_Click)
            });

            var groups = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            // Docked to the top, the last added shows first.
            ultraGridDuplicateLayers = NewGroup(groups, out ultraExpandableGroupBoxDuplicateLayers);
            ultraGridUnchangedLayers = NewGroup(groups, out ultraExpandableGroupBoxUnChangedLayers);
            ultraGridDeletedLayersDescriptionKey = NewGroup(groups, out ultraExpandabledDeletedLayersDescriptionKey);
            ultraGridCannotDelete = NewGroup(groups, out ultraExpandableCannotDelete);
            ultraGridDeletedLayers = NewGroup(groups, out ultraExpandableGroupBoxDeletedLayers);
            ultraGridChangedLayers = NewGroup(groups, out ultraExpandableGroupBoxUpdatedLayers);
            ultraGridNewKeys = NewGroup(groups, out ultraExpandableGroupBoxNewLayers);
            foreach (var grid in new[] { ultraGridCannotDelete, ultraGridDeletedLayersDescriptionKey })
            {
                grid.MouseDown += UltraGrid_MouseDown;
                grid.MouseUp += UltraGrid_MouseUp;
                grid.BeforeSelectChange += UltraGrid_BeforeSelectChange;
            }
            ultraGridCannotDelete.ClickCellButton += UltraGridCannotDelete_ClickCellButton;
            ultraGridDeletedLayersDescriptionKey.ClickCellButton += UltraGridDescriptionKey_ClickCellButton;

            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[]
            {
                NewButton("Reload", new Point(12, 6), AnchorStyles.Top | AnchorStyles.Left, btnReload_Click),
                NewButton("Back", new Point(93, 6), AnchorStyles.Top | AnchorStyles.Left, btnBack_Click),
                NewButton("OK", new Point(667, 6), AnchorStyles.Top | AnchorStyles.Right, btnExecute_Click),
                NewButton("Cancel", new Point(748, 6), AnchorStyles.Top | AnchorStyles.Right, btnCancel_Click)
            });
            pnlUpdateDwgReport = new Panel { Dock = DockStyle.Fill, Visible = false };
            pnlUpdateDwgReport.Controls.Add(groups);
            pnlUpdateDwgReport.Controls.Add(buttons);

            Controls.Add(statusStrip1);
            statusStrip1.SendToBack();
            Controls.Add(pnlUpdateDrawing);
            Controls.Add(pnlUpdateDwgReport);
            pnlUpdateDrawing.BringToFront();
            pnlUpdateDwgReport.BringToFront();
        }

        private static Button NewButton(string text, Point location, AnchorStyles anchor, EventHandler click)
        {
            var button = new Button { Text = text, Location = location, Anchor = anchor, UseVisualStyleBackColor = true };
            button.Click += click;
            return button;
        }

        private static UltraGrid NewGroup(Panel groups, out UltraExpandableGroupBox groupBox)
        {
            var grid = new UltraGrid { Dock = DockStyle.Fill };
            groupBox = new UltraExpandableGroupBox { Dock = DockStyle.Top, ExpandedSize = new Size(800, 150), Expanded = false };
            groupBox.Controls.Add(grid);
            groups.Controls.Add(groupBox);
            return grid;
        }

        #region Handlers the designer wires
        private void UpdateDrawingLayersForm_Shown(object sender, EventArgs e) => MainForm_Shown(sender, e);
        private void UpdateDrawingLayersForm_FormClosing(object sender, FormClosingEventArgs e) => MainForm_FormClosing(sender, e);
        private void UpdateDrawingLayersForm_FormClosed(object sender, FormClosedEventArgs e) => MainForm_FormClosed(sender, e);

        private void ManageRequiredMenuItem_Click(object sender, EventArgs e) => tsmiOptions_Click(sender, e);
        private void ValidateToolStripButton_Click(object sender, EventArgs e) => tsbOptions_Click(sender, e);
        private void StorePortionsMenuItem_Click(object sender, EventArgs e) => tsmiHelp_Click(sender, e);
        private void StoreToolStripButton_Click(object sender, EventArgs e) => tsbHelp_Click(sender, e);
        private void MarkEntireTemplate_Click(object sender, EventArgs e) => tsbVideos_Click(sender, e);
        private void LosePortionsMenuItem_Click(object sender, EventArgs e) => tsmiAbout_Click(sender, e);
        private void LoseAllToolStripButton_Click(object sender, EventArgs e) => tsbAbout_Click(sender, e);
        private void LoseEntireLayerInfoMenuItem_Click(object sender, EventArgs e) => requestFeatureToolStripMenuItem_Click(sender, e);
        private void LoseEntireTemplateMenuItem_Click(object sender, EventArgs e) => reportBugToolStripMenuItem_Click(sender, e);
        private void ManagePortionsMenuItem_Click(object sender, EventArgs e) => tsmiSuiteLicensing_Click(sender, e);
        private void InspectMenuItem_Click(object sender, EventArgs e) => tsmiExit_Click(sender, e);
        private void LoseEachToolStripButton_Click(object sender, EventArgs e) => tsbSupport_Click(sender, e);

        private void GroupButton_Click(object sender, EventArgs e) => btnBrowse_Click(sender, e);
        private void SubjectsComboBox_SelectedIndexChanged(object sender, EventArgs e) => cmbDrawingList_SelectedIndexChanged(sender, e);
        private void ImportAbsentButton_Click(object sender, EventArgs e) => btnOPenSampleFile_Click(sender, e);
        private void ExportButton_Click(object sender, EventArgs e) => btnApply_Click(sender, e);
        private void MainCloseButton_Click(object sender, EventArgs e) => btnClose_Click(sender, e);

        private void ImportButton_Click(object sender, EventArgs e) => btnReload_Click(sender, e);
        private void ValidateButton_Click(object sender, EventArgs e) => btnExecute_Click(sender, e);
        private void CloseButton_Click(object sender, EventArgs e) => btnCancel_Click(sender, e);
        private void ExpandButton_Click(object sender, EventArgs e) => btnBack_Click(sender, e);

        private void ReplaceGrid_ClickCellButton(object sender, CellEventArgs e) => UltraGridCannotDelete_ClickCellButton(sender, e);
        private void StoreGrid_ClickCellButton(object sender, CellEventArgs e) => UltraGridDescriptionKey_ClickCellButton(sender, e);
        private void Grid_MouseDown(object sender, MouseEventArgs e) => UltraGrid_MouseDown(sender, e);
        private void Grid_MouseUp(object sender, MouseEventArgs e) => UltraGrid_MouseUp(sender, e);
        private void Grid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e) => UltraGrid_BeforeSelectChange(sender, e);
        #endregion
    }
}

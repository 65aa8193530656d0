using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>The controls UpdateDrawingLayersForm's designer (126) builds; the designer file holds no declarations.</summary>
    internal partial class UpdateDrawingLayersForm
    {
        private ToolStrip toolStrip;
        private ToolStripDropDownButton toolsDropDownButton;
        private ToolStripSeparator dropDownSeparator1;
        private ToolStripSeparator dropDownSeparator2;
        private ToolStripMenuItem manageRequiredMenuItem;
        private ToolStripSeparator dropDownSeparator3;
        private ToolStripMenuItem storePortionsMenuItem;
        private ToolStripMenuItem markEntireTemplateMenuItem;
        private ToolStripMenuItem losePortionsMenuItem;
        private ToolStripMenuItem loseEntireLayerInfoMenuItem;
        private ToolStripMenuItem loseEntireTemplateMenuItem;
        private ToolStripMenuItem managePortionsMenuItem;
        private ToolStripSeparator dropDownSeparator4;
        private ToolStripMenuItem inspectMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton validateToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton storeToolStripButton;
        private ToolStripButton loseOneToolStripButton;
        private ToolStripButton loseEachToolStripButton;
        private ToolStripButton loseAllToolStripButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private Button groupButton;
        private TextBox groupTextBox;
        private Label groupLabel;
        private Button mainCloseButton;
        private Button importAbsentButton;
        private Button exportButton;
        private GroupBox availableInfoGroupBox;
        private RadioButton requiredRadioButton;
        private RadioButton allRecordsRadioButton;
        private Label subjectsLabel;
        private ComboBox subjectsComboBox;
        private Panel mainPanel;
        private Panel resultsPanel;
        private UltraPanel groupsUltraPanel;
        private UltraExpandableGroupBox replaceGroupBox;
        private UltraExpandableGroupBoxPanel replaceGroupBoxPanel;
        private UltraGrid replaceGrid;
        private UltraExpandableGroupBox storeGroupBox;
        private UltraExpandableGroupBoxPanel storeGroupBoxPanel;
        private UltraGrid storeGrid;
        private UltraExpandableGroupBox commonGroupBox;
        private UltraExpandableGroupBoxPanel commonGroupBoxPanel;
        private UltraGrid commonGrid;
        private UltraExpandableGroupBox goingAwayGroupBox;
        private UltraExpandableGroupBoxPanel goingAwayGroupBoxPanel;
        private UltraGrid goingAwayGrid;
        private UltraExpandableGroupBox comingInGroupBox;
        private UltraExpandableGroupBoxPanel comingInGroupBoxPanel;
        private UltraGrid comingInGrid;
        private UltraExpandableGroupBox leavingGroupBox;
        private UltraExpandableGroupBoxPanel leavingGroupBoxPanel;
        private UltraGrid leavingGrid;
        private UltraExpandableGroupBox sourceGroupBox;
        private UltraExpandableGroupBoxPanel sourceGroupBoxPanel;
        private UltraGrid sourceGrid;
        private UltraPanel buttonsUltraPanel;
        private Button validateButton;
        private Button expandButton;
        private Button importButton;
        private Button closeButton;
    }
}

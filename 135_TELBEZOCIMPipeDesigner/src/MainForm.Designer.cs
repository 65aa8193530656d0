using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using SpreadsheetGear;
using SpreadsheetGear.Drawing;
using SpreadsheetGear.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        internal UserCommand userCommand;
        internal static DesignMethod designMethod;
        internal static ConstantMethod constantMethod;
        internal static StructureMethod structureMethod;
        internal static PipeMethod pipeMethod;
        internal List<Autodesk.Civil.DatabaseServices.Part> pipeFamilies; // Pipe Family List
        internal List<Autodesk.Civil.DatabaseServices.Part> structureFamilies; // Structure Family List
        internal List<Autodesk.Civil.DatabaseServices.ProfileViewPart> profileViewParts; // Pipe Profile Part List
        internal List<PartProperties> pipeProperties; // Pipe Propertires List
        internal List<PartProperties> structureProperties; // Structure Propertires List
        readonly Editor editor;
        bool radioAutoChange;

        internal static bool settingFlag1 = false;
        internal static bool settingFlag2 = false;
        internal static bool settingFlag3 = false;
        internal static bool settingFlag4 = false;

        internal static bool settingFlag5 = false;
        internal static bool settingFlag6 = false;
        internal static bool settingFlag7 = false;
        internal static bool settingFlag8 = false;
        internal static bool settingFlag9 = false;

        double StoredValue1 { get; set; }
        double StoredValue2 { get; set; }
        IRange StoredRange1 { get; set; }
        IRange StoredRange2 { get; set; }
        IRange StoredRange3 { get; set; }
        bool StoredFlag { get; set; }

        internal static List<IRange> selectedRanges;
        internal static List<string> selectedNames;

        List<IRange> ranges;
        readonly List<string> names;

        static WorkbookView activeWorkbookView;

        private IContainer components;
        public ToolStrip toolStrip;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton8;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripButton toolStripButton9;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton10;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem licenseMenuItem;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private Button button1;
        private GroupBox groupBox1;
        private WorkbookView Form2WorkbookView;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private Button button6;
        private Button button7;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripButton toolStripButton12;
        private ToolTip toolTip;
        private System.Windows.Forms.Timer timer;
        private GroupBox groupBox2;
        private Panel panel1;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private Panel panel2;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private Label label1;
        private Button button8;
        private RadioButton radioButton6;
        private GroupBox groupBox3;
        private CheckBox checkBox1;
        private Button button9;
        private ComboBox firstPartComboBox;
        private Button button10;
        private Label label2;
        private ComboBox lastPartComboBox;
        private Button button11;
        private TextBox textBox1;
        private CheckBox checkBox2;
        private Label label3;
        private ComboBox comboBox3;
        private Label label4;
        private ComboBox comboBox4;
        internal ProgressBar progressBar;

        #region Explicit or Implicit Redundant
        internal IWorkbookSet ActiveWorkbookSet
        {
            get
            {
                return activeWorkbookView.ActiveWorkbookSet;
            }
        }
        internal IWorkbook ActiveWorkbook
        {
            get
            {
                return activeWorkbookView.ActiveWorkbook;
            }
        }
        internal IWorksheet ActiveWorksheet
        {
            get
            {
                return activeWorkbookView.ActiveWorksheet;
            }
        }
        #endregion
        internal MainForm(Editor editor, Transaction transaction, Document document)
        {
            pipeFamilies = new List<Autodesk.Civil.DatabaseServices.Part>();
            structureFamilies = new List<Autodesk.Civil.DatabaseServices.Part>();
            profileViewParts = new List<ProfileViewPart>();
            pipeProperties = new List<PartProperties>();
            structureProperties = new List<PartProperties>();
            ranges = new List<IRange>();
            names = new List<string>();
            InitializeComponent();
            Common.Initialize();
            this.editor = editor;
            activeWorkbookView = Form2WorkbookView;
            SetupForm();
            if (Common.IsLicensed())
            {
                licenseMenuItem.Visible = false;
            }
            else
            {
                licenseMenuItem.Visible = true;
            }
        }

        internal void SetFormEnabled(bool value)
        {
            try
            {
                if (!value)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch { }
            foreach (Control c in Controls)
            {
                try
                {
                    c.Enabled = value;
                }
                catch
                {

                }
            }
        }
        #region Sub , SubMethod
        void FillPartComboBoxes(bool fromParts = false)
        {
            firstPartComboBox.Items.Clear();
            lastPartComboBox.Items.Clear();
            if (fromParts)
            {
                if (pipeFamilies != null && pipeFamilies.Count > 0)
                {
                    firstPartComboBox.Items.AddRange(
                        pipeFamilies.Select(p => p.Name).ToArray());
                    firstPartComboBox.SelectedItem = pipeFamilies[0].Name;
                    lastPartComboBox.Items.AddRange(
                        pipeFamilies.Select(p => p.Name).ToArray());
                    lastPartComboBox.SelectedItem = pipeFamilies[pipeFamilies.Count - 1].Name;
                }
            }
            else
            {
                if (pipeProperties != null && pipeProperties.Count > 0)
                {
                    firstPartComboBox.Items.AddRange(
                        pipeProperties.Select(p => p.Name).ToArray());
                    firstPartComboBox.SelectedItem = pipeProperties[0].Name;
                    lastPartComboBox.Items.AddRange(
                        pipeProperties.Select(p => p.Name).ToArray());
                    lastPartComboBox.SelectedItem = pipeProperties[pipeProperties.Count - 1].Name;
                }
            }
        }
        #endregion

    }
}

/*
 * Opens the corridor mapper setup dialog and loads its data from the current drawing. The
 * constructor first sets six Orig flags to true and calls InitializeComponent. It then chains
 * three DrawingSource calls: the subassembly target objects feed the unique mapper targets, and
 * those feed the corridor binding list. It shows or hides the read-only style menu item, checks
 * the license, throws if the check fails, and logs usage only on success. The FormClosing handler
 * saves mapper data, and the Load handler resizes the form, re-centers a fixed set of controls and
 * repaints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;


namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        #region "Variables"

        /// <summary>
        /// Starts null. The constructor passes it by reference to Common.CheckLicense, which can
        /// assign it.
        /// </summary>
        private LicenseManager nlicman;
        /// <summary>
        /// Readonly, so it is set only in the constructor, from the binding list DrawingSource
        /// builds out of the unique mapper targets.
        /// </summary>
        private readonly System.ComponentModel.BindingList<SubassemblyTargetData> CorridorBindingList;

        // binding sources
        private BindingSource topLeftBindingSource;
        private BindingSource topRightBindingSource;
        private BindingSource centerLeftBindingSource;
        /// <summary>
        /// Declared as a List of CorridorMapperLayer rather than a BindingSource, as
        /// styleBindingSource and surfaceBindingSource also are.
        /// </summary>
        private List<CorridorMapperLayer> layerBindingSource;
        private BindingSource templateBindingSource;
        private List<CorridorMapperStyle> styleBindingSource;
        private BindingSource bottomLeftBindingSource;
        /// <summary>
        /// Readonly and filled once in the constructor from the drawing. It is then passed to
        /// GetUniqueMapperTargets, so the other collections built in the constructor derive from
        /// it.
        /// </summary>
        private readonly List<TargetObject> TargetObjectsFromDrawingSource;
        private BindingSource centerRightBindingSource;
        private List<CorridorMapperSurface> surfaceBindingSource;
        private BindingSource bottomRightBindingSource;





        #region "Moved Here for Commercial Standards"
        /// <summary>
        /// Holds the corridor name passed to the constructor.
        /// </summary>
        private string CurrentCorridorName;
        private DataGridView CurrentGrid;
        private List<DataGridViewRow> copiedRows;
        private List<DataGridViewRow> copiedRowsContinuous;
        private List<DataGridViewRow> copiedVerticalRows;
        /// <summary>
        /// Built in the constructor from TargetObjectsFromDrawingSource. Readonly afterwards, so
        /// later code can change its entries but cannot replace the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, MappingData> UniqueMapperTargets;
        /// <summary>
        /// Set to a new empty list in the constructor.
        /// </summary>
        private readonly List<Type> MapperDataTypes;
        private string ListType;
        private string OrgDgvName;
        private string OrgDgText;
        private string OrgMcText;
        private string OrgCellText;
        private string OrigLayers;
        /// <summary>
        /// OrigMap, OrigOverride, OrigSubloadDependentStyles, OrigTar, OrigTemplateMap and
        /// OrigTargetOverride start true from the constructor. OrigVisible is not set there and
        /// starts false, and the string Orig fields start null.
        /// </summary>
        private bool OrigMap;
        private string OrigMapperLayer;
        private bool OrigOverride;
        private string OrigStyle;
        private bool OrigSubloadDependentStyles;
        private string OrigSurface;
        private bool OrigTar;
        private string OrigTemplate;
        private bool OrigTemplateMap;
        private string OrigTargetStyle;
        private bool OrigTargetOverride;
        private string OrigValue;
        private bool OrigVisible;
        #endregion
        #endregion

        #region "Controls"
        private System.ComponentModel.IContainer components;
        public ToolStrip toolStrip1;
        private ToolStripDropDownButton fileDropDownButton;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem ReadOnlyStyleTab;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripButton toolStripButton12;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private SplitContainer splitContainer1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView dataGridView1;
        private TabPage tabPage2;
        private DataGridView dataGridView2;
        private TextBox textBox1;
        private TabPage tabPage3;
        private DataGridView dataGridView3;
        private TextBox textBox2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label label1;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private CheckBox checkBox1;
        private Label label2;
        private Label label3;
        private Panel panel5;
        private ComboBox comboBox5;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel6;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private CheckBox checkBox2;
        private DataGridView dataGridView4;
        private TextBox textBox3;
        private TabPage tabPage5;
        private DataGridView dataGridView5;
        private TextBox textBox4;
        private TabPage tabPage6;
        private Panel panel7;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private CheckBox checkBox9;
        private Label label4;
        private Panel panel8;
        private Panel panel9;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label5;
        private ComboBox comboBox6;
        private Panel panel10;
        private Panel panel11;
        private TabControl tabControl3;
        private TabPage tabPage7;
        private DataGridView dataGridView6;
        private Panel panel12;
        private Panel panel13;
        private CheckBox checkBox10;
        private Button button4;
        private TabControl tabControl4;
        private TabPage tabPage8;
        private DataGridView dataGridView7;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel14;
        private Panel panel15;
        private Panel panel16;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label6;
        private ComboBox comboBox7;
        private Label label7;
        private ComboBox comboBox8;
        private Label label8;
        private CheckBox checkBox11;
        private Button button5;
        private Panel panel17;
        private Panel panel18;
        private Button button6;
        private Panel panel19;
        private Button button7;
        private Panel panel20;
        private Button button8;
        private Panel panel21;
        private Button button9;
        private Panel panel22;
        private Button button10;
        private Panel panel23;
        private Panel panel24;
        private TableLayoutPanel tableLayoutPanel5;
        private Panel panel25;
        private TextBox textBox5;
        private Button button11;
        private Panel panel26;
        private DataGridView dataGridView8;
        private Panel panel27;
        private TextBox textBox6;
        private Button button12;
        private Panel panel28;
        private Panel panel29;
        private Panel panel30;
        private Button button13;
        private TextBox textBox7;
        private TextBox textBox8;
        private Panel panel31;
        private TextBox textBox9;
        private Button button14;
        private Button button15;
        private TextBox textBox10;
        private Panel panel32;
        private TextBox textBox11;
        private Button button16;
        private Panel panel33;
        private Label label9;
        private Label label10;
        #endregion

        #region "Functions"
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SetupForm(string cmdCorridorName)
        { 
            // These six flags are set before InitializeComponent, so any code that runs during it
            // already sees them as true.
            OrigMap = true;
            OrigOverride = true;
            OrigSubloadDependentStyles = true;
            OrigTar = true;
            OrigTemplateMap = true;
            OrigTargetOverride = true;
            InitializeComponent();
            
            CurrentCorridorName = cmdCorridorName;
            // The three calls depend on each other in this order: target objects from the drawing,
            // then unique mapper targets keyed from them, then the binding list built from those
            // targets.
            TargetObjectsFromDrawingSource = DrawingSource.GetStandardSubassemblyNamesFromDrawing(); 
            UniqueMapperTargets = DrawingSource.GetUniqueMapperTargets(TargetObjectsFromDrawingSource);
            CorridorBindingList = DrawingSource.GetInitialBindingList(UniqueMapperTargets);
            
            MapperDataTypes = new List<Type>();
            // Both branches set Visible explicitly, so the menu item always shows the inverse of
            // IsReadOnlyStylesHidden, whatever value the designer gave it.
            if (Common.IsReadOnlyStylesHidden())
            {
                ReadOnlyStyleTab.Visible = false;
            }
            else
            {
                ReadOnlyStyleTab.Visible = true;
            }

            // Starts false, so the check below fails unless CheckLicense sets it to true through
            // the ref argument.
            bool isLicensed = false;

            // Runs after the drawing data is loaded, so that loading has already happened even
            // when the license check then fails.
            Common.CheckLicense(ref nlicman, ref isLicensed, null);
            if (!isLicensed)
            {
                // Throwing from the constructor means the caller gets no SetupForm instance. The
                // message text comes from string table entry 984.
                throw new Exception(StringTable.Get(984));
            }


            // Reached only when the license check passed, so usage is logged only for forms that
            // were fully constructed.
            Common.LogCommandUsage();
        }




        #endregion


        #region "Events"
        // form closing event
        private void SetupForm_FormClosing(object d, FormClosingEventArgs m)
        {
            // An exception from SaveMapperData is shown with this form as owner and is not
            // rethrown. This handler never sets Cancel, so the close goes ahead even when saving
            // failed.
            try
            {
                SaveMapperData(); // save cimDatas
            }
            catch (Exception ex)
            {
                // Reports the save failure to the user instead of letting it escape from the
                // closing event.
                Common.ShowError(ex, StringTable.Get(4070), this);
            }
        }

        // resize dialog on load
        private void SetupForm_Load(object d, EventArgs m)
        {
            try
            {
                // The resize runs before the CenterVertically calls, so they work on the form at
                // its new size.
                ResizeForm(); // resize form
                // All of these calls share one try block. An exception from any of them skips the
                // remaining calls and the Refresh, and is reported through ShowError.
                CenterVertically(textBox3);
                CenterVertically(textBox4);
                CenterVertically(textBox1);
                CenterVertically(textBox2);
                CenterVertically(textBox7);
                CenterVertically(textBox8);
                CenterVertically(button8);
                CenterVertically(button9);
                CenterVertically(button6);
                CenterVertically(button7);
                CenterVertically(button5);
                CenterVertically(button10);
                CenterVertically(textBox10);
                CenterVertically(textBox5);
                CenterVertically(button15);
                CenterVertically(button11);
                CenterVertically(textBox11);
                CenterVertically(textBox9);
                CenterVertically(button16);
                CenterVertically(button14);
                CenterVertically(comboBox5);
                CenterVertically(comboBox1);
                CenterVertically(comboBox2);
                CenterVertically(button13);



                // Repaints the form once every control in the list has been repositioned.
                Refresh();
            }
            catch (Exception ex)
            {
                // Load errors are shown with this form as owner rather than propagated, so the
                // form stays open after a layout failure.
                Common.ShowError(ex, StringTable.Get(9788), this);
            }
        }
        #endregion
    }
}

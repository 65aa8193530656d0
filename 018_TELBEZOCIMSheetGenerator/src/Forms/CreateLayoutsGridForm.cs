/*
 * Hosts the window for turning plan groups into layouts in an AutoCAD document, working from a
 * template drawing whose layouts folder is derived from the chosen file. The constructor binds the
 * document and plan group list, checks the license and network access, and then begins a command
 * scope through Common. Load reads user settings and fills the controls before wiring the
 * comboBox6 handler. Closing unhooks that handler and saves settings. Once the form is closed, it
 * ends the command scope, disposes the license manager, runs CleanUp and releases the
 * transient-graphics highlighter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.SheetGenerator.Panels;
using TELBEZO.Products.Data.RestApiModels;
using Color = System.Drawing.Color;
using Common = TELBEZO.C3D.Shared.Common;
using Control = System.Windows.Forms.Control;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Font = System.Drawing.Font;
using MessageBox = System.Windows.Forms.MessageBox;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Rectangle = System.Drawing.Rectangle;
using TestActions = TELBEZO.C3D.Shared.TestActions;
using ToolTip = System.Windows.Forms.ToolTip;
using UserControl = System.Windows.Forms.UserControl;
using ButtonPanelPosition = TELBEZO.CIM.SheetGenerator.Panels.ButtonPanelPosition;
using Layouts = TELBEZO.CIM.SheetGenerator.CreateLayouts.Layouts;
using UserSettingsGeneral = TELBEZO.CIM.SheetGenerator.Settings.Imperial.UserSettingsGeneral;
using System.IO;
using System.Security.Policy;
using TELBEZO.C3D.Shared.OverridableClasses;
using TELBEZO.CIM.SheetGenerator.CreateLayouts;
using File = System.IO.File;

namespace TELBEZO.CIM.SheetGenerator.Forms {
    internal partial class CreateLayoutsGridForm : Form, ISheetGeneratorForm {
        /// <summary>
        /// Filled by Common.InitializeLicense in the constructor, then disposed and set to null in
        /// FormClosed so it is released only once.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager licenseManager;
        private Document document;
        /// <summary>
        /// Starts as an empty list, but the constructor replaces it with the caller's list
        /// reference.
        /// </summary>
        private List<PlanGroup> planGroups = new List<PlanGroup>();
        /// <summary>
        /// Disposed last in FormClosed, after CleanUp has run.
        /// </summary>
        internal TransientGraphicsHighlighter Highlighter = new TransientGraphicsHighlighter();
        private int rowIndex;
        private IContainer components;
        public ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripDropDownButton1;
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
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem16;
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
        private ToolStripButton toolStripButton12;
        private WizardControl wizardControl;
        private TabPage tabPage1;
        public StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private Button button1;
        private Button createButton;
        private GroupBox groupBox1;
        private DataGridView dataGridView1;
        private Button button2;
        private Button button3;
        private TabPage tabPage2;
        private GroupBox groupBox2;
        private TextBox textBox1;
        private Button button4;
        private NumericUpDown numericUpDown1;
        private ComboBox comboBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton fileRadioButton;
        private RadioButton radioButton2;
        private Label label4;
        private TextBox textBox2;
        private Button button5;
        private Label templateFileLabel;
        private Label templateFolderLabel;
        private Label label5;
        private Button button6;
        private TabPage tabPage3;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private Button button7;
        private Label label6;
        private ComboBox comboBox2;
        private Label label7;
        private ComboBox comboBox3;
        private Button button8;
        private Button button9;
        private ComboBox comboBox4;
        private Button button10;
        private ComboBox comboBox5;
        private Button button11;
        private Button button12;
        private CheckBox checkBox1;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private ComboBox comboBox6;
        private ComboBox comboBox7;
        private Panel panel1;
        private ComboBox comboBox8;
        private Button button13;
        private Button button14;
        private Label label8;
        private Label label9;
        private ComboBox comboBox9;
        private ComboBox comboBox10;
        private ComboBox comboBox11;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private Button button19;
        private Button button20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private ToolTip toolTip1;
        private Button button21;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Button button22;

        public Document Document {
            get { return document; }
            set { document = value; }
        }

        internal List<PlanGroup> PlanGroups {
            get { return planGroups; }
            set { planGroups = value; }
        }

        /// <summary>
        /// Returns the first plan group that passes IsSelectedPlanGroup, or the default value when
        /// none match, including when the list is empty.
        /// </summary>
        private PlanGroup SelectedPlanGroup {
            get { return PlanGroups.Where(IsSelectedPlanGroup).FirstOrDefault(); }
        }

        /// <summary>
        /// The getter reads the full path back from the label's Tag, so it yields null until a
        /// valid file has been stored. The setter enables createButton before any check. A path is
        /// stored only when the file option is checked and the file exists; any other value leaves
        /// the labels unchanged but the button still enabled.
        /// </summary>
        private string TemplateFilePath {
            get { return templateFileLabel.Tag as string; }
            set {
                createButton.Enabled = true;
                if (fileRadioButton.Checked && File.Exists(value)) {
                    templateFileLabel.Text = Path.GetFileName(value);
                    templateFileLabel.Tag = value;
                    // The folder shown is derived from the template path by
                    // Layouts.GetLayoutsDirectory, not chosen separately.
                    templateFolderLabel.Text = Layouts.GetLayoutsDirectory(value);
                    // When the derived folder is missing, the path stays stored and a warning
                    // appears. createButton is disabled only if the wizard is on the create page,
                    // so on other pages it stays enabled.
                    if (!Directory.Exists(templateFolderLabel.Text)) {
                        System.Windows.MessageBox.Show("The specified Layouts file server path doesn't exist.  Please specify a different one",
                            "Layouts file server path not found.", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        if (wizardControl.IsCreatePageSelected())
                        { createButton.Enabled = false; }
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent has to run first because the menu item below is touched right after
        /// it. The license check throws before Common.BeginCommand, so a failed check never opens a
        /// command scope that FormClosed would need to end.
        /// </summary>
        internal CreateLayoutsGridForm(Document a, List<PlanGroup> planGroupList) {
            InitializeComponent();

            Document = a;
            PlanGroups = planGroupList;

            // Both branches set visibility explicitly, so the menu item follows
            // Common.IsMenuItemHidden whatever the designer default is.
            if (Common.IsMenuItemHidden()) {
                toolStripMenuItem15.Visible = false;
            } else {
                toolStripMenuItem15.Visible = true;
            }

            // Starts at false and is passed by reference. Unless InitializeLicense sets it to
            // true, the constructor throws with a message taken from EncryptedStrings.
            bool canAccessNetwork = false;
            Common.InitializeLicense(ref licenseManager, ref canAccessNetwork, null);
            if (canAccessNetwork == false) {
                throw new Exception(EncryptedStrings.Get(1034));
            }

            // Paired with Common.EndCommand in FormClosed.
            Common.BeginCommand();
        }

        /// <summary>
        /// The comboBox6 handler is attached only after LoadUserSettings and InitializeControls, so
        /// selection changes made while restoring settings never reach it. If an earlier step
        /// throws, the error is shown with this form as owner and the handler stays unattached.
        /// </summary>
        private void CreateLayoutsGridForm_Load(object a, EventArgs b) {
            try {
                LoadUserSettings();
                InitializeControls();
                Refresh();
                comboBox6.SelectedIndexChanged += comboBox6_SelectedIndexChanged;
            } catch (Exception c) {
                Common.ShowException(c, "An unexpected error occurred", this);
            }
        }

        /// <summary>
        /// Unhooking first keeps selection changes during teardown away from the handler. A failure
        /// in SaveUserSettings is shown but does not set Cancel, so the form still closes.
        /// </summary>
        private void CreateLayoutsGridForm_FormClosing(object a, FormClosingEventArgs b) {
            comboBox6.SelectedIndexChanged -= comboBox6_SelectedIndexChanged;
            try {
                SaveUserSettings();
            } catch (Exception c) {
                Common.ShowException(c, "An unexpected error occurred", this);
            }
        }

        /// <summary>
        /// Ends the command scope begun in the constructor. The license manager is then disposed
        /// and cleared, and CleanUp runs before the highlighter is released.
        /// </summary>
        private void CreateLayoutsGridForm_FormClosed(object a, FormClosedEventArgs b) {
            Common.EndCommand();
            if (licenseManager != null) {
                licenseManager.Dispose();
                licenseManager = null;
            }

            CleanUp();
            Highlighter.Dispose();
        }

        /// <summary>
        /// The dialog is seeded with the current remember-window flag. Only an OK result writes the
        /// new flag and saves settings to file, so any other result leaves them unchanged.
        /// </summary>
        private void ShowOptions() {
            try {
                OptionsForm a = new OptionsForm(UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition);
                if (a.ShowDialog(this) == DialogResult.OK) {
                    UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition = a.GetRememberWindowSizeAndPosition();
                    UserSettings.GetInstance().SaveToFile();
                }
            } catch (Exception b) {
                // Errors from the dialog or from saving are reported with this form as owner and a
                // caption taken from EncryptedStrings, rather than being passed on to the caller.
                Common.ShowException(b, EncryptedStrings.Get(22540), this);
            }
        }
    }
}

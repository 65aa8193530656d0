/*
 * A Windows Forms dialog that is tied to one AutoCAD document and will only open once licensing
 * succeeds. The constructor builds the designer controls and stores the document. It then shows or
 * hides the license menu, requires licensing, and starts a session. EnableControls switches the
 * cursor and the form's top-level controls together, then re-applies the rules by which some check
 * boxes and radio buttons gate other fields. RestoreSettings loads values from the drawing and the
 * shared UserSettings instance into the UI, and restores the saved window placement.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    using TELBEZO.CIM.SheetGenerator.Classes.Models;
    using TELBEZO.Licensing.Client2;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class ViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
    {
        /// <summary>
        /// Filled in by Common.InitializeLicensing through a ref argument in the constructor.
        /// </summary>
        private TELBEZO.Licensing.Client2.LicenseManager licenseManager;
        private Autodesk.AutoCAD.ApplicationServices.Document document;
        /// <summary>
        /// Created before InitializeComponent, so it is already non-null when the designer code and
        /// later methods run.
        /// </summary>
        private MatchlineAvoidObjectType matchlineAvoidObjectType;
        private IContainer components;
        public ToolStrip toolStrip;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem5;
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
        public StatusStrip statusStrip;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripButton toolStripButton9;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton10;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem licenseMenuItem;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private WizardControl wizardControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button1;
        private Button button2;
        private Button button3;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox scaleTextBox;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button button4;
        private ComboBox alignmentComboBox;
        private Button button5;
        private Button button6;
        private Label label4;
        private Label label5;
        private Label label6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private Button button12;
        private TextBox nameTextBox;
        private Label defaultNameLabel;
        private Label label7;
        private Label label8;
        private TextBox customValueTextBox;
        private RadioButton customValueRadioButton;
        private RadioButton radioButton1;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton avoidObjectsRadioButton;
        private Button button13;
        private Label label9;
        private Button button14;
        private ComboBox comboBox4;
        private Panel namePanel;
        private CheckBox useDefaultNameCheckBox;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem15;
        private GroupBox groupBox2;
        private CheckBox avoidObjectsCheckBox1;
        private CheckBox avoidObjectsCheckBox2;
        private Label label10;
        private TextBox textBox3;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private CheckBox optionsCheckBox;
        private Panel optionsPanel;
        private Label label11;
        private Label label12;
        private CheckBox offsetCheckBox;
        private TextBox offsetTextBox;
        private ToolStripButton toolStripButton12;
        private TextBox textBox4;
        private Label label13;
        private TextBox textBox5;
        private Label label14;
        private TextBox textBox6;
        private Label label15;
        private TextBox textBox7;
        private Label label16;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private Label label17;
        private CheckBox offsetOptionCheckBox;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private Label label18;
        private CheckBox checkBox5;
        private Button button19;
        private TextBox textBox8;
        private Label label19;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private CheckBox checkBox9;
        private CheckBox checkBox10;

        /// <summary>
        /// RestoreSettings reaches the drawing's Database through this property. If it is null, the
        /// resulting exception is swallowed there, and that part of the UI is left unchanged.
        /// </summary>
        public Autodesk.AutoCAD.ApplicationServices.Document Document
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.document;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.document = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ViewShapesForm(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            StackTraceMonitor.CheckStackTrace();
            this.matchlineAvoidObjectType = new MatchlineAvoidObjectType();
            // Must come before the licenseMenuItem access below, because the menu item does not
            // exist until the designer code creates it.
            this.InitializeComponent();
            this.Document = document;
            // Visibility is set in both branches, so the result does not depend on the designer
            // default.
            if (Common.HideLicenseMenu())
            {
                this.licenseMenuItem.Visible = false;
            }
            else
            {
                this.licenseMenuItem.Visible = true;
            }
            // Starts false, so the constructor throws unless InitializeLicensing sets it to true.
            // The caller then gets no form, and StartSession is never reached.
            bool isLicensed = false;
            Common.InitializeLicensing(ref this.licenseManager, ref isLicensed, null);
            if (!isLicensed)
            {
                throw new Exception(StringDecoder.Decode(0x40a));
            }
            Common.StartSession();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableControls(bool enabled)
        {
            // Cursor changes sit in a try with an empty catch, so a cursor failure cannot stop the
            // controls from being enabled or disabled.
            try
            {
                if (!enabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch
            {
            }
            // Only direct children of the form are visited. Nested controls follow their
            // container's Enabled state. Each assignment has its own try, so one failing control
            // does not stop the rest.
            IEnumerator enumerator = this.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Control current = (Control) enumerator.Current;
                try
                {
                    current.Enabled = enabled;
                }
                catch
                {
                }
            }
            // After a blanket enable, dependent fields are switched off again to match their
            // gating controls. For example, with offsetCheckBox unchecked, both offsetTextBox and
            // offsetOptionCheckBox stay disabled. No such pass is needed when disabling, because
            // every top-level control is already off.
            if (enabled)
            {
                this.offsetTextBox.Enabled = this.offsetCheckBox.Checked;
                this.customValueTextBox.Enabled = this.customValueRadioButton.Checked;
                this.offsetOptionCheckBox.Enabled = this.offsetCheckBox.Checked;
                // With the default-name box checked, nameTextBox is overwritten with
                // defaultNameLabel's text on every re-enable, discarding any typed name.
                if (this.useDefaultNameCheckBox.Checked)
                {
                    this.namePanel.Enabled = false;
                    this.nameTextBox.Text = this.defaultNameLabel.Text;
                }
                else
                {
                    this.namePanel.Enabled = true;
                }
                this.avoidObjectsCheckBox2.Enabled = this.avoidObjectsRadioButton.Checked;
                this.avoidObjectsCheckBox1.Enabled = this.avoidObjectsRadioButton.Checked;
                this.optionsPanel.Enabled = this.optionsCheckBox.Checked;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreSettings()
        {
            // The whole restore runs inside a try with an empty catch. An exception at any step
            // leaves the UI only partly restored, and nothing is reported.
            try
            {
                // ReadGeneralSettingsFromDrawing receives both the drawing's database and the
                // user's general settings. Its result and the user's view-shape settings are
                // handed to UpdateUI together.
                this.UpdateUI(SheetGenerator.ReadGeneralSettingsFromDrawing(this.Document.Database, UserSettings.GetInstance().GeneralSettings), UserSettings.GetInstance().ViewShapesSettings);
                this.scaleTextBox.Text = SheetGenerator.GetCurrentAnnotationScale(this.Document.Database).ToString();
                // string.Equals here is an ordinal, case-sensitive comparison. PopulateControls
                // runs only when the saved alignment name differs from the combo box text after
                // UpdateUI.
                if (!string.Equals(UserSettings.GetInstance().ViewShapesSettings.AlignmentName, this.alignmentComboBox.Text))
                {
                    this.PopulateControls();
                }
                if (UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition)
                {
                    // This off-screen guard applies only on a single-monitor setup. With several
                    // screens, the saved position is used unchecked.
                    if ((Screen.AllScreens.Length == 1) && (Screen.PrimaryScreen != null))
                    {
                        // Only the X axis is tested. On a 1920-wide working area, a saved X of
                        // 2500 fails the test. So does X = -900 with width 800, because the right
                        // edge is -100. Either case falls back to (200, 200).
                        if ((UserSettings.GetInstance().ViewShapesFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) || (UserSettings.GetInstance().ViewShapesFormWindowPosition.X + UserSettings.GetInstance().ViewShapesFormWindowSize.Width) < 0)
                        {
                            base.Location = new Point(200, 200);
                            // Returning here also skips the saved size, so the form keeps its
                            // designer size.
                            return;
                        }
                    }
                    // A saved position of (0, 0) is treated as never saved, so the form keeps its
                    // current location.
                    if ((UserSettings.GetInstance().ViewShapesFormWindowPosition.X != 0) || (UserSettings.GetInstance().ViewShapesFormWindowPosition.Y != 0))
                    {
                        Location = UserSettings.GetInstance().ViewShapesFormWindowPosition;
                    }
                    // A saved size of 0 by 0 is likewise treated as never saved.
                    if ((UserSettings.GetInstance().ViewShapesFormWindowSize.Width != 0) || (UserSettings.GetInstance().ViewShapesFormWindowSize.Height != 0))
                    {
                        base.Size = UserSettings.GetInstance().ViewShapesFormWindowSize;
                    }
                }
                else
                {
                    // When placement memory is off, the form always opens at the fixed point (200,
                    // 200).
                    base.Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }
    }
}

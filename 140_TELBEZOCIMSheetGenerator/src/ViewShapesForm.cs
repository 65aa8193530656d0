/*
 * A Windows Forms dialog that collects options for generating view shapes along a Civil 3D
 * alignment in the active AutoCAD document. The constructor requires a valid license and throws
 * otherwise. LoadSettings pushes stored values into the controls through ApplySettings.
 * SaveSettings pulls them back out through ReadSettings and writes them both to the per-user
 * settings and to the drawing database. EnableControls switches the whole form between a busy
 * state and an editable state. When it makes the form editable again, it re-derives each control
 * whose enabled state depends on another control.
 */
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.Licensing.Client;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class ViewShapesForm : Form, ISheetGeneratorForm
    {
        // Methods
        internal ViewShapesForm(Document activeDocument)
        {
            this.InitializeComponent();
            this.Document = activeDocument;
            // Common.IsJdot decides whether the general options menu item is shown.
            if (Common.IsJdot())
            {
                this.toolStripLblGeneralOptions.Visible = false;
            }
            else
            {
                this.toolStripLblGeneralOptions.Visible = true;
            }
            // The license manager and the result flag are passed by reference. The flag stays
            // false unless validation sets it.
            bool licensed = false;
            Common.ValidateLicense(ref this.licenseManager, ref licensed, null);
            // Throwing here aborts construction, so an unlicensed caller never gets a usable form.
            // The analytics message below is sent only after a successful check.
            if (!licensed)
            {
                throw new Exception("View Shapes");
            }
            Common.SendFormOpenedAnalyticsMessage();
        }
        /// <summary>
        /// Busy/idle toggle from ISheetGeneratorForm: false shows the wait cursor and disables the
        /// form, and true restores the default cursor and re-enables it.
        /// </summary>
        public void EnableControls(bool enabled)
        {
            // Cursor failures are swallowed so that enabling or disabling the controls still
            // happens.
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
            // Only the form's direct children are iterated here. Nested controls follow their
            // container's enabled state.
            foreach (Control control in this.Controls)
            {
                try
                {
                    control.Enabled = enabled;
                }
                catch
                {
                }
            }
            // A blanket enable would wrongly enable inputs that depend on another choice. Those
            // dependent inputs are re-derived here from the checkbox and radio state. For example,
            // the vertex buffer box stays disabled while "avoid vertices" is unchecked.
            if (enabled)
            {
                this.txtVertexBuffer.Enabled = this.chkAvoidVertices.Checked;
                this.txtPositioningOffset.Enabled = this.rdoPositioningManual.Checked;
                // In auto mode the distance panel is locked. Its text box is overwritten with the
                // calculated distance shown in the label, so the value that gets saved matches
                // what is used.
                if (this.chkAutoDistanceBetweenMatchlines.Checked)
                {
                    this.pnlMatchlineDistance.Enabled = false;
                    this.txtDistanceBetweenMatchlines.Text = this.lblCalculatedDistanceBetweenMatchlines.Text;
                }
                else
                {
                    this.pnlMatchlineDistance.Enabled = true;
                }
                this.chkStartStationTickMarkClipping.Enabled = this.rdoClippingAtMatchLine.Checked;
                this.chkEndStationTickMarkClipping.Enabled = this.rdoClippingAtMatchLine.Checked;
                this.pnlCreateTickMarks.Enabled = this.chkCreateTickMarks.Checked;
            }
        }
        /// <summary>
        /// Normalises a station typed into a text box. The text is parsed against the station
        /// equations of the alignment named in the combo box, then reformatted through
        /// GetStationString.
        /// </summary>
        private void FormatStationText(TextBox textBox)
        {
            double num;
            Civil3DAlignment alignmentWithName = SheetGenerator.GetAlignmentWithName(this.Document.Database, this.cmbAlignmentName.Text);
            // If no alignment has that name, or the text does not parse, the box keeps exactly
            // what the user typed.
            if ((alignmentWithName != null) && SheetGenerator.TryGetStationNumberFromStationString(textBox.Text, alignmentWithName.StationEquations, out num))
            {
                textBox.Text = SheetGenerator.GetStationString(num, alignmentWithName.StationEquations, false);
            }
        }
        /// <summary>
        /// Persists the current form state. Any exception is silently ignored.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                GeneralSettings general;
                // ReadSettings returns the view-shape settings and fills the general settings
                // through the out parameter. Both are stored on the current user settings before
                // the single Save call.
                UserSettings.GetCurrent().ViewShapesSettings = ReadSettings(out general);
                UserSettings.GetCurrent().GeneralSettings = general;
                // Bounds are recorded only in the Normal state, so minimized or maximized bounds
                // are never stored as the restore position.
                if (base.WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetCurrent().ViewShapesFormWindowPosition = base.Location;
                    UserSettings.GetCurrent().ViewShapesFormWindowSize = base.Size;
                }
                UserSettings.GetCurrent().Save();
                // The general settings are also written into the drawing database, so they travel
                // with the document as well as with the user.
                SheetGenerator.SetSettings(this.Document.Database, general);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Restores form state: first the control values, then the viewport scale, then the window
        /// placement. Any exception is silently ignored, which leaves the controls as they were.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // The database supplies the general settings, and the user's stored general
                // settings are passed in alongside them. The view-shape settings come only from
                // the user settings.
                this.ApplySettings(SheetGenerator.GetSettings(this.Document.Database, UserSettings.GetCurrent().GeneralSettings), UserSettings.GetCurrent().ViewShapesSettings);
                // This overwrites the view scale that ApplySettings just set, so the drawing's
                // viewport scale wins.
                this.txtViewScale.Text = SheetGenerator.GetViewportScale(this.Document.Database).ToString();
                // If the combo box did not end up on the saved alignment name, the stations are
                // refreshed for the alignment that is actually selected. This can happen when that
                // name is not in this drawing.
                if (!string.Equals(UserSettings.GetCurrent().ViewShapesSettings.AlignmentName, this.cmbAlignmentName.Text))
                {
                    this.UpdateStationsForAlignment();
                }
                if (UserSettings.GetCurrent().RememberLastViewShapesFormWindowSizeAndPosition)
                {
                    // The off-screen check runs only on a single-monitor setup. Example: working
                    // area width 1920 with saved X 2500 is off to the right. Saved X −900 with
                    // width 800 gives a right edge of −100, which is off to the left. Both cases
                    // fall back to (200, 200).
                    if (((Screen.AllScreens.Length == 1) && (Screen.PrimaryScreen != null)) && ((UserSettings.GetCurrent().ViewShapesFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width) || ((UserSettings.GetCurrent().ViewShapesFormWindowPosition.X + UserSettings.GetCurrent().ViewShapesFormWindowSize.Width) < 0)))
                    {
                        base.Location = new Point(200, 200);
                    }
                    else
                    {
                        // A stored position of (0, 0) or a size of 0×0 is treated as never saved,
                        // and the designer defaults are kept. A window really placed at (0, 0) is
                        // therefore not restored there.
                        if ((UserSettings.GetCurrent().ViewShapesFormWindowPosition.X != 0) || (UserSettings.GetCurrent().ViewShapesFormWindowPosition.Y != 0))
                        {
                            base.Location = UserSettings.GetCurrent().ViewShapesFormWindowPosition;
                        }
                        if ((UserSettings.GetCurrent().ViewShapesFormWindowSize.Width != 0) || (UserSettings.GetCurrent().ViewShapesFormWindowSize.Height != 0))
                        {
                            base.Size = UserSettings.GetCurrent().ViewShapesFormWindowSize;
                        }
                    }
                }
                else
                {
                    base.Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies settings into the controls. It is the inverse of ReadSettings.
        /// </summary>
        private void ApplySettings(GeneralSettings generalSettings, ViewShapesSettings viewShapesSettings)
        {
            ControlsHelpers.SetComboBoxSelectedIndex(this.cmbAlignmentName, viewShapesSettings.AlignmentName, false);
            ControlsHelpers.SetComboBoxSelectedIndex(this.cmbPrintAreaBlockName, generalSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.SetComboBoxSelectedIndex(this.cmbPrintAreaBlockLayer, generalSettings.PlanPrintAreaBlockLayer, true);
            ControlsHelpers.SetComboBoxSelectedIndex(this.cmbTickMarkLayer, viewShapesSettings.TickMarkLayer, false);
            ControlsHelpers.SetComboBoxSelectedIndex(this.cmbViewshapeLayer, generalSettings.PlanViewshapeLayer, true);
            this.txtViewScale.Text = generalSettings.ViewportScale;
            this.txtStartStation.Text = viewShapesSettings.StartStation;
            this.txtEndStation.Text = viewShapesSettings.EndStation;
            this.txtPositioningOffset.Text = viewShapesSettings.PositioningOffset;
            this.txtDistanceBetweenMatchlines.Text = viewShapesSettings.DistanceBetweenMatchLines;
            this.txtRoundStationToNearest.Text = viewShapesSettings.RoundStationToNearest;
            this.txtVertexBuffer.Text = viewShapesSettings.VertexBuffer;
            this.chkAutoDistanceBetweenMatchlines.Checked = viewShapesSettings.AutoDistanceBetweenMatchLines;
            this.chkStartStationTickMarkClipping.Checked = viewShapesSettings.StartStationTickMarkClipping;
            this.chkEndStationTickMarkClipping.Checked = viewShapesSettings.EndStationTickMarkClipping;
            this.rdoPositioningCentered.Checked = viewShapesSettings.PositioningCentered;
            // Each radio pair is driven from one stored boolean. The second button is set to its
            // negation so that exactly one of the pair is checked.
            this.rdoPositioningManual.Checked = !this.rdoPositioningCentered.Checked;
            this.rdoClippingAtMatchLine.Checked = viewShapesSettings.ClippingAtMatchLine;
            this.rdoClippingAtTickMark.Checked = !this.rdoClippingAtMatchLine.Checked;
            this.chkCreateTickMarks.Checked = viewShapesSettings.CreateTickMarks;
            this.chkAvoidVertices.Checked = viewShapesSettings.AvoidVertices;
        }
        /// <summary>
        /// Builds a fresh ViewShapesSettings from the controls. Text fields are stored as raw
        /// strings without validation. The general settings are taken from the current user
        /// settings and updated with the form's values.
        /// </summary>
        private ViewShapesSettings ReadSettings(out GeneralSettings generalSettings)
        {
            ViewShapesSettings settings = new ViewShapesSettings();
            generalSettings = UserSettings.GetCurrent().GeneralSettings;
            settings.AlignmentName = this.cmbAlignmentName.Text;
            generalSettings.PlanPrintAreaBlockName = this.cmbPrintAreaBlockName.Text;
            generalSettings.PlanPrintAreaBlockLayer = this.cmbPrintAreaBlockLayer.Text;
            settings.TickMarkLayer = this.cmbTickMarkLayer.Text;
            generalSettings.PlanViewshapeLayer = this.cmbViewshapeLayer.Text;
            settings.VertexBuffer = this.txtVertexBuffer.Text;
            generalSettings.ViewportScale = this.txtViewScale.Text;
            settings.StartStation = this.txtStartStation.Text;
            settings.EndStation = this.txtEndStation.Text;
            settings.PositioningOffset = this.txtPositioningOffset.Text;
            settings.DistanceBetweenMatchLines = this.txtDistanceBetweenMatchlines.Text;
            settings.RoundStationToNearest = this.txtRoundStationToNearest.Text;
            settings.AutoDistanceBetweenMatchLines = this.chkAutoDistanceBetweenMatchlines.Checked;
            settings.StartStationTickMarkClipping = this.chkStartStationTickMarkClipping.Checked;
            settings.EndStationTickMarkClipping = this.chkEndStationTickMarkClipping.Checked;
            // The matchline-and-tick-mark flags are read from the same checkboxes as the tick-mark
            // clipping flags, so each pair always holds equal values.
            settings.StartStationMatchlineAndTickMark = this.chkStartStationTickMarkClipping.Checked;
            settings.EndStationMatchlineAndTickMark = this.chkEndStationTickMarkClipping.Checked;
            // The manual positioning and tick-mark clipping radios are not stored. ApplySettings
            // rebuilds them as the negation of these two flags.
            settings.PositioningCentered = this.rdoPositioningCentered.Checked;
            settings.ClippingAtMatchLine = this.rdoClippingAtMatchLine.Checked;
            settings.AvoidVertices = this.chkAvoidVertices.Checked;
            settings.CreateTickMarks = this.chkCreateTickMarks.Checked;
            return settings;
        }
        /// <summary>
        /// The document whose database supplies alignments, stored settings and the viewport scale.
        /// It is set once by the constructor.
        /// </summary>
        public Document Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
            }
        }
        // Fields
        private LicenseManager licenseManager;
        private Document document;
        private System.ComponentModel.IContainer components;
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
        /// <summary>
        /// Hidden when Common.IsJdot returns true.
        /// </summary>
        private ToolStripMenuItem toolStripLblGeneralOptions;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private WizardControl wizardControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button1;
        private Button button2;
        private Button button3;
        private TextBox txtEndStation;
        private TextBox txtStartStation;
        private TextBox txtViewScale;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button button4;
        private ComboBox cmbAlignmentName;
        private Button button5;
        private Button button6;
        private Label label5;
        private Label label6;
        private Label label7;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        private ComboBox cmbTickMarkLayer;
        private ComboBox cmbViewshapeLayer;
        private ComboBox cmbPrintAreaBlockName;
        private Button button12;
        private TextBox txtDistanceBetweenMatchlines;
        /// <summary>
        /// Holds the calculated matchline distance. Its text is copied into
        /// txtDistanceBetweenMatchlines while auto distance is checked.
        /// </summary>
        private Label lblCalculatedDistanceBetweenMatchlines;
        private Label label8;
        private Label label9;
        private TextBox txtPositioningOffset;
        private RadioButton rdoPositioningManual;
        private RadioButton rdoPositioningCentered;
        private GroupBox groupBox1;
        private RadioButton rdoClippingAtTickMark;
        private RadioButton rdoClippingAtMatchLine;
        private Button button13;
        private Label label10;
        private Button button14;
        private ComboBox cmbPrintAreaBlockLayer;
        /// <summary>
        /// Disabled whenever auto distance between matchlines is checked.
        /// </summary>
        private Panel pnlMatchlineDistance;
        private CheckBox chkAutoDistanceBetweenMatchlines;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem15;
        private GroupBox groupBox2;
        /// <summary>
        /// Enabled only while clipping at the match line is selected, and the same holds for the
        /// start-station checkbox.
        /// </summary>
        private CheckBox chkEndStationTickMarkClipping;
        private CheckBox chkStartStationTickMarkClipping;
        private Label label11;
        private TextBox txtRoundStationToNearest;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private CheckBox chkCreateTickMarks;
        /// <summary>
        /// Enabled only while chkCreateTickMarks is checked.
        /// </summary>
        private Panel pnlCreateTickMarks;
        private Label label12;
        private Label label13;
        private CheckBox chkAvoidVertices;
        /// <summary>
        /// Enabled only while chkAvoidVertices is checked.
        /// </summary>
        private TextBox txtVertexBuffer;
        private ToolStripButton toolStripButton12;
    }


}

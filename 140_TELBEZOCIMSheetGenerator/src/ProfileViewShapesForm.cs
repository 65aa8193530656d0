/*
 * A WinForms dialog that holds an AutoCAD document and a list of profile view shape objects, and
 * moves their settings between stored settings and its controls. The constructor builds the
 * controls, stores the document and list, and throws unless the license check passes.
 * DisplayExistingSettings reads general settings through SheetGenerator from the drawing database
 * and profile settings from the UserSettings singleton, fills the controls through LoadSettings,
 * and restores the saved window geometry. SaveSettings goes the other way:
 * GetProfileViewShapesSettings reads the controls, then the results go back into UserSettings and
 * the drawing database. EnableControls switches the wait cursor and the form's controls.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Licensing.Client;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class ProfileViewShapesForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// The drawing whose Database is read in DisplayExistingSettings and written in
        /// SaveSettings. It is set through the Document property.
        /// </summary>
        private Document fMDocument;
        /// <summary>
        /// Backing field for ProfileViewShapes. Its setter also writes the count into
        /// lblNumberOfProfileViewShapes, so it can only be assigned once that label exists.
        /// </summary>
        private List<SheetGeneratorBaseDBObject> fMProfileViewShapes;
        /// <summary>
        /// Passed by ref to Common.ValidateLicense in the constructor, which decides what it holds
        /// afterwards.
        /// </summary>
        private LicenseManager fMLicenseManager;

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
        private ToolStripMenuItem generalSettingsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private WizardControl wizardControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button1;
        private Button button2;
        private Button button3;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Panel panelApplyStaticOffsets;
        private Label label1;
        private ComboBox cmbPlanMatchAlignmentName;
        private ComboBox cmbPlanPrintAreaBlockName;
        private ComboBox cmbPlanViewshapeLayer;
        private Label label2;
        private Label label3;
        private Button button4;
        private Button button5;
        private Button button6;
        private TextBox tbxOffsetElevation;
        private TextBox tbxXOffset;
        private RadioButton rdiCentered;
        private RadioButton rdiOffsetFromInsertionPointOfProfileView;
        private Label label4;
        private Label label5;
        private RadioButton rdiAlignWithProfileMatchline;
        private Button button7;
        private Label lblNumberOfProfileViewShapes;
        private Label label6;
        private Button button8;
        private TextBox tbxViewportScale;
        private Button button9;
        private Label label7;
        private Label label8;
        private Button button10;
        private Button button11;
        private ComboBox cmbProfileViewshapeLayer;
        private ComboBox cmbProfilePrintAreaBlockName;
        private Label label9;
        private Label label10;
        private Label label11;
        private Panel panelMaskingBuffer;
        private ComboBox cmbMaskingBlockName;
        private Button button12;
        private Label label12;
        private CheckBox cbxMaskingOverBufferArea;
        private GroupBox groupBox3;
        private Label label13;
        private Button button13;
        private Button button14;
        private ComboBox cmbProfilePrintAreaBlockLayer;
        private TextBox tbxMaskingHorizontalOffset;
        private Label label14;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem15;
        private Button button15;
        private TextBox tbxDistanceToAlign;
        private Label label15;
        private Label label16;
        private Label label17;
        private Button button16;
        private ComboBox cmbMaskingBlockLayer;
        private Button button17;
        private ToolStripButton toolStripButton12;

        internal ProfileViewShapesForm(Document document, List<SheetGeneratorBaseDBObject> list)
        {
            // Must run first, because the ProfileViewShapes setter below writes to a label that
            // InitializeComponent creates. Before this call the label is null and the assignment
            // would throw.
            InitializeComponent();
            Document = document;
            ProfileViewShapes = list;
            // The general settings menu item is shown only when Common.IsUnlockKeyValid returns
            // false.
            if (Common.IsUnlockKeyValid())
            {
                generalSettingsToolStripMenuItem.Visible = false;
            }
            else
            {
                generalSettingsToolStripMenuItem.Visible = true;
            }
            // Starts false, so the form throws unless ValidateLicense sets it to true.
            var validateResult = false;
            Common.ValidateLicense(ref fMLicenseManager, ref validateResult, null);
            if (!validateResult)
            {
                // An exception thrown from the constructor means the caller never gets a form
                // instance.
                throw new Exception(SGCommon.SHEETGENERATOR_PROFILEVIEWSHAPES_LICENSE_INVALID);
            }
            // Reached only after the license check has passed.
            Common.AddToExcludedRefAssemblies();
        }
        public Document Document
        {
            get { return fMDocument; }
            set { fMDocument = value; }
        }
        #region ISheetGeneratorForm Members

        /// <summary>
        /// The setter calls Count on the new value, so assigning null throws. A list of 3 items
        /// shows "3" in the label.
        /// </summary>
        private List<SheetGeneratorBaseDBObject> ProfileViewShapes
        {
            get { return fMProfileViewShapes; }
            set
            {
                fMProfileViewShapes = value;
                lblNumberOfProfileViewShapes.Text = ProfileViewShapes.Count.ToString();
            }
        }
        /// <summary>
        /// Passing false shows the wait cursor and disables the form's direct child controls.
        /// Passing true restores the default cursor and re-enables them. Errors from the cursor or
        /// from any single control are swallowed, so one failure does not stop the rest.
        /// </summary>
        public void EnableControls(bool yesOrNo)
        {
            try
            {
                if (!yesOrNo)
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

            foreach (Control ctrl in Controls)
            {
                try
                {
                    ctrl.Enabled = yesOrNo;
                }
                catch
                {
                }
            }
            // Re-enabling turns every direct child on, so the two option panels are then
            // re-derived from their option controls. For example, if rdiAlignWithProfileMatchline
            // is unchecked, panelApplyStaticOffsets stays disabled.
            if (yesOrNo)
            {
                panelApplyStaticOffsets.Enabled = rdiAlignWithProfileMatchline.Checked;
                panelMaskingBuffer.Enabled = cbxMaskingOverBufferArea.Checked;
            }
        }

        #endregion

        #region Load Settings

        /// <summary>
        /// UserSettings reflect on the uI
        /// </summary>
        private void DisplayExistingSettings()
        {
            // Any exception is swallowed. The controls and the form's location then keep whatever
            // state they had reached when it was thrown.
            try
            {
                // General settings come from SheetGenerator, which is given the drawing database
                // and the UserSettings general settings. Profile view shape settings come straight
                // from UserSettings.
                LoadSettings(
                        SheetGenerator.GetProfileViewShapesandProfileViewShapesSettings(Document.Database, UserSettings.GetInstance().GeneralSettings)
                       , UserSettings.GetInstance().ProfileViewShapesSettings
                       );

                // The off-screen check runs only when there is exactly one screen. With a working
                // area 1920 wide, a saved X of 2000 resets the form to (200,200). So does a saved
                // X of -500 with a saved width of 400, because -500 + 400 = -100 is below 0.
                if (UserSettings.GetInstance().RememberLastProfileViewShapesFormWindowSizeAndPosition)
                {
                    // Check if windows is off screen
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null
                        && (UserSettings.GetInstance().ProfileViewShapesFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
                            || UserSettings.GetInstance().ProfileViewShapesFormWindowPosition.X + UserSettings.GetInstance().ProfileViewShapesFormWindowSize.Width < 0))
                    {
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // A saved position of (0,0) or a saved size of 0x0 counts as unset and
                        // keeps the designer value. A position such as (0,5) still counts as set.
                        if (UserSettings.GetInstance().ProfileViewShapesFormWindowPosition.X != 0
                        || UserSettings.GetInstance().ProfileViewShapesFormWindowPosition.Y != 0)
                        {
                            Location = UserSettings.GetInstance().ProfileViewShapesFormWindowPosition;
                        }

                        if (UserSettings.GetInstance().ProfileViewShapesFormWindowSize.Width != 0
                            || UserSettings.GetInstance().ProfileViewShapesFormWindowSize.Height != 0)
                        {
                            Size = UserSettings.GetInstance().ProfileViewShapesFormWindowSize;
                        }
                    }
                }
                else
                {
                    // When remembering is off, the form opens at (200,200).
                    Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the combo boxes, text boxes, radio buttons and check box from the two settings
        /// objects. The last SelectCmbItem argument is true for the layer and print area block
        /// values and false for the match alignment and masking block names. ControlsHelpers
        /// decides what that flag does.
        /// </summary>
        private void LoadSettings(GeneralSettings generalSettings, ProfileViewShapesSettings profileViewShapesSettings)
        {
            // Plan

            ControlsHelpers.SelectCmbItem(cmbPlanMatchAlignmentName, profileViewShapesSettings.MatchAlignmentName, false);
            ControlsHelpers.SelectCmbItem(cmbPlanPrintAreaBlockName, generalSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.SelectCmbItem(cmbPlanViewshapeLayer, generalSettings.PlanViewshapeLayer, true);

            // Profile

            ControlsHelpers.SelectCmbItem(cmbProfileViewshapeLayer, generalSettings.ProfileViewshapeLayer, true);
            ControlsHelpers.SelectCmbItem(cmbProfilePrintAreaBlockLayer, generalSettings.ProfilePrintAreaBlockLayer, true);
            ControlsHelpers.SelectCmbItem(cmbProfilePrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName, true);

            // Masking

            ControlsHelpers.SelectCmbItem(cmbMaskingBlockName, profileViewShapesSettings.MaskingBlockName, false);
            ControlsHelpers.SelectCmbItem(cmbMaskingBlockLayer, profileViewShapesSettings.MaskingBlockLayer, true);

            // Common

            tbxViewportScale.Text = profileViewShapesSettings.ViewportScale;

            // The offsets, distance and scale are copied as strings without parsing, so whatever
            // text was stored comes back unchanged and is saved again unchanged.
            tbxXOffset.Text = profileViewShapesSettings.XOffset;
            tbxOffsetElevation.Text = profileViewShapesSettings.YOffset;
            tbxDistanceToAlign.Text = profileViewShapesSettings.DistanceToAlign;
            tbxMaskingHorizontalOffset.Text = profileViewShapesSettings.MaskingHorizontalOffset;

            // Sheet position

            rdiAlignWithProfileMatchline.Checked = profileViewShapesSettings.PositioningAlignWithPlanMatchline;
            // Radio buttons that share a parent uncheck each other when one is set. If the stored
            // flags conflict, the order of these three assignments decides which one stays
            // checked.
            rdiCentered.Checked = profileViewShapesSettings.PositioningCentered;
            rdiOffsetFromInsertionPointOfProfileView.Checked = profileViewShapesSettings.PositioningOffsetFromInsertionPointOfProfileView;

            // Masking offset

            cbxMaskingOverBufferArea.Checked = profileViewShapesSettings.MaskingOverBufferArea;
        }

        #endregion

        #region Save Settings

        /// <summary>
        /// Reads the controls into both settings objects and stores them in UserSettings. It then
        /// records the window geometry, calls SaveMMFOnly, and finally writes the general settings
        /// into the drawing database. An exception at any step is swallowed and skips the steps
        /// after it. For example, if SaveMMFOnly fails, the drawing is not updated.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                // Write Settings

                GeneralSettings generalSettings;
                // The out parameter receives the general settings object that
                // GetProfileViewShapesSettings edited.
                UserSettings.GetInstance().ProfileViewShapesSettings = GetProfileViewShapesSettings(out generalSettings);
                UserSettings.GetInstance().GeneralSettings = generalSettings;

                // Remember window size and position as last time the window was closed
                if (WindowState.ToString() == "Normal")
                {
                    // Geometry is recorded only in the Normal state, so a minimized or maximized
                    // form does not overwrite the stored normal position and size.
                    UserSettings.GetInstance().ProfileViewShapesFormWindowPosition = Location;
                    UserSettings.GetInstance().ProfileViewShapesFormWindowSize = Size;
                }

                UserSettings.GetInstance().SaveMMFOnly();

                SheetGenerator.SaveGeneralSettings(Document.Database, generalSettings);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a fresh ProfileViewShapesSettings, but edits the general settings object taken
        /// from UserSettings. Any general setting that no control maps to keeps the value it
        /// already had there.
        /// </summary>
        private ProfileViewShapesSettings GetProfileViewShapesSettings(out GeneralSettings generalSettings)
        {
            ProfileViewShapesSettings profileViewShapesSettings = new ProfileViewShapesSettings();
            generalSettings = UserSettings.GetInstance().GeneralSettings;

            // Plan

            profileViewShapesSettings.MatchAlignmentName = cmbPlanMatchAlignmentName.Text;
            // The combo boxes' Text is read rather than the selected item, so a value typed in
            // that is not in the list is stored as typed.
            generalSettings.PlanPrintAreaBlockName = cmbPlanPrintAreaBlockName.Text;
            generalSettings.PlanViewshapeLayer = cmbPlanViewshapeLayer.Text;

            // Profile

            generalSettings.ProfileViewshapeLayer = cmbProfileViewshapeLayer.Text;
            generalSettings.ProfilePrintAreaBlockLayer = cmbProfilePrintAreaBlockLayer.Text;
            generalSettings.ProfilePrintAreaBlockName = cmbProfilePrintAreaBlockName.Text;

            // Masking

            profileViewShapesSettings.MaskingBlockName = cmbMaskingBlockName.Text;
            profileViewShapesSettings.MaskingBlockLayer = cmbMaskingBlockLayer.Text;
            profileViewShapesSettings.ViewportScale = tbxViewportScale.Text;

            profileViewShapesSettings.XOffset = tbxXOffset.Text;
            profileViewShapesSettings.YOffset = tbxOffsetElevation.Text;
            profileViewShapesSettings.DistanceToAlign = tbxDistanceToAlign.Text;
            profileViewShapesSettings.MaskingHorizontalOffset = tbxMaskingHorizontalOffset.Text;

            // Sheet position

            profileViewShapesSettings.PositioningAlignWithPlanMatchline = rdiAlignWithProfileMatchline.Checked;
            // Each positioning flag is saved on its own. Together they record which of the three
            // radio buttons is checked.
            profileViewShapesSettings.PositioningCentered = rdiCentered.Checked;
            profileViewShapesSettings.PositioningOffsetFromInsertionPointOfProfileView = rdiOffsetFromInsertionPointOfProfileView.Checked;

            // Masking offset

            profileViewShapesSettings.MaskingOverBufferArea = cbxMaskingOverBufferArea.Checked;

            return profileViewShapesSettings;
        }
        #endregion
    }
}

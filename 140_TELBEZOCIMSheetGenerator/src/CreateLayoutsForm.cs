/*
 * Binds one AutoCAD Document to a WinForms form for setting up layout creation, and refuses to
 * construct the form unless a license checks out. LoadSettings reads drawing-level general
 * settings from the document's Database together with the user's create-layouts settings. It
 * pushes them into the controls through WriteCreateLayoutsFormUserSettings, then restores the
 * saved window placement. Document must be set before LoadSettings runs, because the settings are
 * read from its Database. EnableControls switches the whole form off during long work and, on
 * re-enable, turns back on only the plan or profile inputs that the chosen sheet-type radio button
 * calls for.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Licensing.Client;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
    {
        #region Private Fields

        /// <summary>
        /// Filled by Common.LicenseCheckOut through a ref argument in the constructor and held for
        /// the life of the form.
        /// </summary>
        private LicenseManager _licenseManager;
        /// <summary>
        /// Backing field for the Document property; LoadSettings reads its Database.
        /// </summary>
        private Document _drawing;
        private System.ComponentModel.IContainer components;
        public ToolStrip toolStrip;
        private ToolStripDropDownButton _menuDropDownButton;
        private ToolStripMenuItem _menuItem1;
        private ToolStripMenuItem _menuItem2;
        private ToolStripMenuItem _menuItem3;
        private ToolStripSeparator _toolStripSeparator1;
        private ToolStripMenuItem _menuItem4;
        private ToolStripSeparator _toolStripSeparator2;
        private ToolStripMenuItem _menuItem5;
        private ToolStripButton _toolStripButton1;
        private ToolStripButton _toolStripButton2;
        private ToolStripButton _toolStripButton3;
        private ToolStripButton _toolStripButton4;
        private ToolStripSeparator _toolStripSeparator3;
        private ToolStripButton _toolStripButton5;
        private ToolStripButton _toolStripButton6;
        private ToolStripButton _toolStripButton7;
        private ToolStripSeparator _toolStripSeparator4;
        private ToolStripButton _toolStripButton8;
        public StatusStrip statusStrip;
        private ToolStripMenuItem _menuItem6;
        private ToolStripMenuItem _menuItem7;
        private ToolStripMenuItem _menuItem8;
        private ToolStripMenuItem _menuItem9;
        private ToolStripMenuItem _menuItem10;
        private ToolStripSeparator _toolStripSeparator5;
        private ToolStripMenuItem _menuItem11;
        private ToolStripButton _toolStripButton9;
        private ToolStripMenuItem _menuItem12;
        private ToolStripSeparator _toolStripSeparator6;
        private ToolStripButton _toolStripButton10;
        private ToolStripSeparator _toolStripSeparator7;
        /// <summary>
        /// Shown or hidden in the constructor depending on Common.IsLicenseRestricted.
        /// </summary>
        private ToolStripMenuItem pubAddNewDrawingHelperToolStripMenuItem;
        private ToolStripMenuItem _menuItem13;
        private ToolStripMenuItem _menuItem14;
        private WizardControl _wizard;
        private TabPage _tabPage1;
        private TabPage _tabPage2;
        private Button _button1;
        private Button _button2;
        private Button _button3;
        private GroupBox _groupBox1;
        private GroupBox _groupBox2;
        private Label _label1;
        private ComboBox _alignmentSelector;
        private ComboBox _planPrintAreaBlockSelector;
        private ComboBox _planViewshapeLayer;
        private Label _label2;
        private Label _label3;
        private Button _button4;
        private Button _selectPlanPrintAreaBlockButton;
        private Button _selectPlanViewshapeLayerButton;
        /// <summary>
        /// These five radio buttons decide, in EnableControls, whether the plan group, the profile
        /// group or both are enabled.
        /// </summary>
        private RadioButton _profileAndProfile;
        private RadioButton _planAndPlan;
        private RadioButton _planAndProfile;
        private GroupBox _groupBox3;
        private ComboBox _profilePrintAreaBlockSelector;
        private Button _selectProfilePrintAreaBlockButton;
        private Label _label4;
        private RadioButton _profileOnly;
        private RadioButton _planOnly;
        private TabPage _tabPage3;
        private DataGridView _dataGridView;
        private Button _button5;
        private Button _button6;
        private GroupBox _groupBox4;
        private TextBox _newDrawingNameItemTextbox;
        private Button _button7;
        /// <summary>
        /// Text shows only the file name, while Tag keeps the full path that the SheetSetFile
        /// getter returns.
        /// </summary>
        private Label _sheetSetFileLabel;
        private Label _label5;
        private Label _label6;
        private GroupBox _groupBox5;
        private TextBox _newLayoutNameItemTextbox;
        /// <summary>
        /// Assigning a Value outside this control's Minimum and Maximum throws
        /// ArgumentOutOfRangeException, which LoadSettings swallows.
        /// </summary>
        private NumericUpDown _layoutsPerDrawing;
        private ComboBox _printLayoutNameSelector;
        private Label _label7;
        private Label _label8;
        private Label _label9;
        private Label _sheetSetNameLabel;
        private DataGridViewTextBoxColumn _textBoxColumn1;
        private DataGridViewCheckBoxColumn _checkBoxColumn;
        private DataGridViewTextBoxColumn _textBoxColumn2;
        private DataGridViewTextBoxColumn _textBoxColumn3;
        private Button _selectProfileViewshapeLayerButton;
        private ComboBox _profileViewshapeLayer;
        private Label _label10;
        private ToolStripButton _toolStripButton11;
        private ToolStripMenuItem _menuItem15;
        private Button _button8;
        private Button _button9;
        private ToolStripProgressBar _progressBar;
        private TabPage _tabPage4;
        /// <summary>
        /// Gates _matchlineBlocksPanel in EnableControls, so the panel's matchline block inputs
        /// follow this box.
        /// </summary>
        private CheckBox _createMatchlineBlocksCheckbox;
        private Panel _matchlineBlocksPanel;
        private ComboBox _matchlineBlockSelector;
        private Label _label11;
        private ComboBox _flipStateAttributeCombo;
        private ComboBox _adjacentSheetNumberCombo;
        private Label _label12;
        private Label _label13;
        private ComboBox _adjacentSheetNameCombo;
        private Label _label14;
        private ComboBox _stationAttributeCombo;
        private Button _button10;
        private ComboBox _northArrowSelector;
        private Button _button11;
        private Label _label15;
        /// <summary>
        /// Gates _profileMatchlineBlocksPanel in EnableControls in the same way as the plan
        /// matchline checkbox.
        /// </summary>
        private CheckBox _createProfileMatchlineBlocksCheckbox;
        private Panel _profileMatchlineBlocksPanel;
        private SplitContainer _splitContainer;
        private CheckedListBox _profileNamesListBox;
        private Label _label16;
        private Button _button12;
        private Button _button13;
        private CheckedListBox _pipeNetworkNamesListBox;
        private Label _label17;
        private Button _button14;
        private Button _button15;
        private TextBox _matchlineOffsetDistanceItemTextbox;
        private Label _label18;
        private Label _label19;
        private CheckBox _createLastMatchlineBlock;
        private CheckBox _createFirstMatchlineBlock;
        private Label _label20;
        private Button _button16;
        private ComboBox _matchlineBlockLayerCombo;
        private Button _button17;
        private Label _label21;
        private ToolStripButton _toolStripButton12;
        private GroupBox _groupBox6;
        private TextBox _viewportScaleItemTextbox;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateLayoutsForm"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        internal CreateLayoutsForm(Document document)
            : base()
        {
            // Controls must exist before the license branch below touches the menu item, so this
            // call comes first.
            InitializeComponent();
            Document = document;

            // Both branches set visibility explicitly, so the item's state never depends on its
            // designer default.
            if (Common.IsLicenseRestricted())
            {
                pubAddNewDrawingHelperToolStripMenuItem.Visible = false;
            }
            else
            {
                pubAddNewDrawingHelperToolStripMenuItem.Visible = true;
            }

            // Starts false, so a check-out that never sets the flag counts as a failure.
            bool licenseSuccess = false;
            Common.LicenseCheckOut(ref _licenseManager, ref licenseSuccess, null);

            if (!licenseSuccess)
            {
                // Throwing here means the caller receives no form instance and must handle the
                // exception.
                throw new Exception(StringTable._964);
            }

            // initialize version string in statusbar
            Common.InitializeVersion();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>
        public Document Document
        {
            get
            {
                return _drawing;
            }
            set
            {
                _drawing = value;
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Returns null when the label's Tag is not a string, for example before any existing file
        /// has been assigned.
        /// </summary>
        private string SheetSetFile
        {
            get
            {
                return _sheetSetFileLabel.Tag as string;
            }
            set
            {
                // File.Exists returns false for null, empty or missing paths, so such values are
                // ignored and the labels keep what they showed before.
                if (File.Exists(value))
                {
                    _sheetSetFileLabel.Text = Path.GetFileName(value);
                    _sheetSetFileLabel.Tag = value;
                    // The sheet set's name is read from the file itself, not taken from the path.
                    _sheetSetNameLabel.Text = Layouts.GetSheetSetName(value);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called to set whether or not the controls are enabled.
        /// </summary>
        /// <param name="isEnabled">Determines whether the controls are enabled.</param>
        public void EnableControls(bool isEnabled)
        {
            // Failures while changing the cursor are swallowed so they cannot stop the enable or
            // disable pass below.
            try
            {
                if (!isEnabled)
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
                // don't worry about odd things happening with cursor
            }

            // Only the form's direct children are toggled; in WinForms a disabled container also
            // makes its nested controls unusable.
            foreach (Control control in Controls)
            {
                try
                {
                    control.Enabled = isEnabled;
                }
                catch
                {
                    // don't worry about controls that can't be disabled
                }
            }

            // The blanket pass above enabled everything, so this step narrows it back down. For
            // example, with _planOnly checked, planEnabled is true and profileEnabled is false, so
            // only the four plan inputs stay on and the four profile inputs are switched off
            // again.
            if (isEnabled)
            {
                bool planEnabled = _planAndPlan.Checked || _planAndProfile.Checked
                    || _planOnly.Checked;
                bool profileEnabled = _profileAndProfile.Checked || _planAndProfile.Checked
                    || _profileOnly.Checked;

                _planPrintAreaBlockSelector.Enabled = planEnabled;
                _planViewshapeLayer.Enabled = planEnabled;
                _selectPlanPrintAreaBlockButton.Enabled = planEnabled;
                _selectPlanViewshapeLayerButton.Enabled = planEnabled;

                _profilePrintAreaBlockSelector.Enabled = profileEnabled;
                _profileViewshapeLayer.Enabled = profileEnabled;
                _selectProfilePrintAreaBlockButton.Enabled = profileEnabled;
                _selectProfileViewshapeLayerButton.Enabled = profileEnabled;

                // Each matchline panel follows its own checkbox, not the sheet-type choice.
                _matchlineBlocksPanel.Enabled = _createMatchlineBlocksCheckbox.Checked;

                _profileMatchlineBlocksPanel.Enabled = _createProfileMatchlineBlocksCheckbox.Checked;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every error is swallowed, so a bad setting leaves the form partly filled rather than
        /// failing to open.
        /// </summary>
        private void LoadSettings()
        {
            // Controls are filled before placement is restored, so a failed placement step still
            // leaves the controls filled.
            try
            {
                // load the settings
                WriteCreateLayoutsFormUserSettings(SheetGenerator.GetDrawingGeneralSettings(Document.Database, UserSettings.GetSettings().GeneralSettings), UserSettings.GetSettings().CreateLayoutsSettings);

                // restore the size & position of the form
                if (UserSettings.GetSettings().RememberLastCreateLayoutsFormWindowSizeAndPosition)
                {
                    // On a single screen, a saved X beyond the working-area width, or a window
                    // whose right edge would fall left of zero, puts the form off-screen. For
                    // example, X 2500 on a 1920-wide area, or X -900 with width 800 (sum -100),
                    // resets the form to (200, 200).
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        if (UserSettings.GetSettings().CreateLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
                            || UserSettings.GetSettings().CreateLayoutsFormWindowPosition.X + UserSettings.GetSettings().CreateLayoutsFormWindowSize.Width < 0)
                        {
                            Location = new System.Drawing.Point(200, 200);
                            // Returning here also skips restoring the saved size.
                            return;
                        }
                    }

                    // A saved position of exactly (0, 0) counts as never saved, so the form keeps
                    // its current location.
                    if (UserSettings.GetSettings().CreateLayoutsFormWindowPosition.X != 0
                        || UserSettings.GetSettings().CreateLayoutsFormWindowPosition.Y != 0)
                    {
                        Location = UserSettings.GetSettings().CreateLayoutsFormWindowPosition;
                    }

                    // Likewise a saved size of 0 by 0 counts as never saved and is not applied.
                    if (UserSettings.GetSettings().CreateLayoutsFormWindowSize.Width != 0
                        || UserSettings.GetSettings().CreateLayoutsFormWindowSize.Height != 0)
                    {
                        Size = UserSettings.GetSettings().CreateLayoutsFormWindowSize;
                    }
                }
                else
                {
                    // With remembering turned off, the form always opens at (200, 200) and keeps
                    // its designer size.
                    Location = new System.Drawing.Point(200, 200);
                }
            }
            catch
            {
                // ignore all errors; if we can't load the settings, it's no big deal
            }
        }

        /// <summary>
        /// Copies two settings objects into the controls. Sheet type, alignment, print layout,
        /// north arrow, layouts per drawing and drawing name come from settings; viewshape layers,
        /// print-area blocks, matchline options, viewport scale, layout name template and sheet set
        /// file come from generalSettings.
        /// </summary>
        private void WriteCreateLayoutsFormUserSettings(GeneralSettings generalSettings, CreateLayoutsSettings settings)
        {
            // Radio buttons are set before any enabling runs, so a later EnableControls(true) sees
            // the restored sheet type.
            _planAndProfile.Checked = settings.PlanAndProfile;
            _planAndPlan.Checked = settings.PlanAndPlan;
            _profileAndProfile.Checked = settings.ProfileAndProfile;
            _planOnly.Checked = settings.PlanOnly;
            _profileOnly.Checked = settings.ProfileOnly;

            // The boolean passed to SetDefaultText differs between selectors; it is passed through
            // as given here.
            ControlsHelpers.SetDefaultText(_alignmentSelector, settings.AlignmentName, false);
            ControlsHelpers.SetDefaultText(_planViewshapeLayer, generalSettings.PlanViewshapeLayer, true);
            ControlsHelpers.SetDefaultText(_profileViewshapeLayer, generalSettings.ProfileViewshapeLayer, true);
            ControlsHelpers.SetDefaultText(_planPrintAreaBlockSelector, generalSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.SetDefaultText(_profilePrintAreaBlockSelector, generalSettings.ProfilePrintAreaBlockName, true);
            ControlsHelpers.SetDefaultText(_printLayoutNameSelector, settings.LayoutName, false);
            ControlsHelpers.SetDefaultText(_northArrowSelector, settings.NorthArrowBlockName, false);

            // Setting the matchline checkboxes does not by itself enable or disable their panels;
            // EnableControls does that.
            _createMatchlineBlocksCheckbox.Checked = generalSettings.CreateMatchlineBlocks;
            ControlsHelpers.SetDefaultText(_matchlineBlockSelector, generalSettings.MatchlineBlockName, true);
            ControlsHelpers.SetDefaultText(_stationAttributeCombo, generalSettings.MatchlineBlockStationAttribute, false);
            ControlsHelpers.SetDefaultText(_adjacentSheetNameCombo, generalSettings.MatchlineBlockAdjacentSheetNameAttribute, false);
            ControlsHelpers.SetDefaultText(_adjacentSheetNumberCombo, generalSettings.MatchlineBlockAdjacentSheetNumberAttribute, false);
            ControlsHelpers.SetDefaultText(_flipStateAttributeCombo, generalSettings.MatchlineBlockFlipStateAttribute, false);

            _createFirstMatchlineBlock.Checked = generalSettings.CreateFirstMatchlineBlock;
            _createLastMatchlineBlock.Checked = generalSettings.CreateLastMatchlineBlock;
            ControlsHelpers.SetDefaultText(_matchlineBlockLayerCombo, generalSettings.MatchlineBlockLayer, false);

            _createProfileMatchlineBlocksCheckbox.Checked = generalSettings.CreateProfileMatchlineBlocks;
            // Checked list boxes are restored through RestoreFormState, not SetDefaultText.
            ControlsHelpers.RestoreFormState(_profileNamesListBox, generalSettings.MatchlineTextProfileNames);
            ControlsHelpers.RestoreFormState(_pipeNetworkNamesListBox, generalSettings.MatchlineTextPipeNetworkNames);
            // Offset distance and viewport scale are stored and restored as raw text, with no
            // parsing here.
            _matchlineOffsetDistanceItemTextbox.Text = generalSettings.MatchlineHorizontalOffset;
            _viewportScaleItemTextbox.Text = generalSettings.ViewportScale;

            // An out-of-range count throws here, and the remaining fields below are then left
            // unset because LoadSettings catches the error.
            _layoutsPerDrawing.Value = settings.NumberOfLayoutsPerDrawing;
            _newLayoutNameItemTextbox.Text = generalSettings.LayoutNameTemplate;
            _newDrawingNameItemTextbox.Text = settings.DrawingNameTemplate;

            // Assigned last; a path that no longer exists leaves the sheet set labels unchanged.
            SheetSetFile = generalSettings.SheetSetFile;
        }

        #endregion
    }
}

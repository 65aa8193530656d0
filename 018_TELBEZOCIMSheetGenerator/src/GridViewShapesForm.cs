/*
 * Windows Forms dialog, run inside AutoCAD, for editing the plan groups stored in a drawing's
 * database. PopulateControls fills the combo boxes from the drawing, RefreshForm loads the current
 * PlanGroup's SiteSettings into the controls through LoadPlanGroupSettings and restores the saved
 * window bounds, and SaveFormSettings reads the controls back through ReadSiteSettings and writes
 * every group to the drawing. ViewShapes and CurrentPlanGroup are the shared state: the current
 * group is swapped back into the list at its own index before the whole list is stored. A valid
 * license is needed to construct the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Licensing.Client2;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class GridViewShapesForm : Form, ISheetGeneratorForm
    {
        private TELBEZO.Licensing.Client2.LicenseManager licenseManager;
        private Document document;
        internal object lockObject;
        private List<PlanGroup> viewShapes;
        private PlanGroup currentPlanGroup;
        internal Point3d FirstPoint;
        internal Point3d SecondPoint;
        /// <summary>
        /// Set to an empty list in the constructor, so it is never null when the form is first
        /// shown.
        /// </summary>
        internal List<Tuple<int, int, ObjectId>> ViewShapeEntries;
        private IContainer components;
        public StatusStrip ViewShapesStatusStrip;
        private WizardControl wizardControl1;
        private TabPage CreateNewPlanGroupPage;
        private TabPage EditExistingPlanGroupPage;
        private Button CreateNewPlanGroupButton;
        private Button EditExistingPlanGroupButton;
        private Button DeletePlanGroupButton;
        private GroupBox ViewportClippingGroupBox;
        private RadioButton OverlapViewportsButton;
        private RadioButton ClipAtMatchlineButton;
        private GroupBox BlockLayoutGroupBox;
        private Label BlockLayoutTypeLabel;
        private Button BlockLayoutTypeHelpButton;
        private ComboBox BlockLayoutTypeComboBox;
        public ToolStrip ViewShapesToolStrip;
        private ToolStripDropDownButton ViewShapesDropDownButton;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItem6;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem menuItem8;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuItem9;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuItem10;
        private ToolStripMenuItem menuItem11;
        private ToolStripMenuItem menuItem12;
        private ToolStripMenuItem menuItem13;
        private ToolStripMenuItem menuItem14;
        private ToolStripMenuItem ViewShapesHelpContentsButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItem15;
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
        private GroupBox PlanGroupGroupBox;
        private ComboBox PlanGroupComboBox;
        private GroupBox PlanGroupSettingsGroupBox;
        private Button button1;
        private Label label1;
        private Button button2;
        private Label label2;
        private Button button3;
        private ComboBox PlanPrintAreaBlockLayerComboBox;
        private Button button4;
        private ComboBox PlanPrintAreaBlockComboBox;
        private ComboBox PlanViewShapeLayerComboBox;
        private Button button5;
        private Label label3;
        private Button button6;
        private Button ClonePlanGroupButton;
        private Button button7;
        private ComboBox PlanGroupScaleFactorComboBox;
        private Button button8;
        private Button button9;
        private TextBox PlanGroupDescriptionTextBox;
        private Label label4;
        private TextBox GridAngleText;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox GridVertOverlapText;
        private Label label8;
        private TextBox GridHorizOverlapText;
        private ToolTip toolTip1;
        public Document Document
        {
            get { return document; }
            set { document = value; }
        }
        internal List<PlanGroup> ViewShapes
        {
            get { return viewShapes; }
            set { viewShapes = value; }
        }
        internal PlanGroup CurrentPlanGroup
        {
            get
            {
                return currentPlanGroup;
            }
            set
            {
                currentPlanGroup = value;
            }
        }
        /// <summary>
        /// Fields are created before InitializeComponent, so nothing built there finds a null list.
        /// </summary>
        internal GridViewShapesForm(Document document)
        {
            lockObject = new object();
            viewShapes = new List<PlanGroup>();
            ViewShapeEntries = new List<Tuple<int, int, ObjectId>>();
            InitializeComponent();
            Document = document;
            // This runs after InitializeComponent, because the help button only exists once that
            // call has built the controls.
            if (Common.IsHelpUnavailable())
            {
                ViewShapesHelpContentsButton.Visible = false;
            }
            else
            {
                ViewShapesHelpContentsButton.Visible = true;
            }
            var isLicenseValid = false;
            // If validation fails, the constructor throws and the form is never created, so
            // StartSession below only runs with a valid license.
            Common.InitializeLicensing(ref licenseManager, ref isLicenseValid, null);
            if (!isLicenseValid)
            {
                throw new Exception("Unexpected error validating license.");
            }
            Common.StartSession();
        }
        /// <summary>
        /// Disabling shows the wait cursor and enabling restores the default. Failures from the
        /// cursor or from any single control are swallowed, so one bad control does not stop the
        /// rest from being toggled.
        /// </summary>
        public void EnableControls(bool enable)
        {
            try
            {
                if (!enable)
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
            // Only the form's direct child controls are set. In WinForms, nested controls report
            // as disabled while their container is disabled, so they follow along.
            foreach (Control control in Controls)
            {
                try
                {
                    control.Enabled = enable;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Every exception is swallowed, so a failure part-way leaves the form partly refreshed
        /// rather than failing to open.
        /// </summary>
        private void RefreshForm()
        {
            try
            {
                // With no group, or a group without a name, the controls get the defaults of a
                // fresh unnamed PlanGroup, and the Clone button keeps its designer state.
                if (CurrentPlanGroup == null || string.IsNullOrEmpty(CurrentPlanGroup.PlanGroupName))
                {
                    LoadPlanGroupSettings(new PlanGroup(string.Empty, Document.Database));
                }
                else
                {
                    ControlsHelpers.SetComboboxValue(PlanGroupComboBox, CurrentPlanGroup.PlanGroupName, false);
                    ClonePlanGroupButton.Enabled = true;
                    LoadPlanGroupSettings(CurrentPlanGroup);
                }
                // This replaces whatever scale LoadPlanGroupSettings put in the box with the
                // drawing's current annotation scale, so the shown scale follows the drawing
                // rather than the stored group.
                PlanGroupScaleFactorComboBox.Text = SheetGenerator.GetCurrentAnnotationScale(Document.Database).ToString();
                if (UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition)
                {
                    // Only checked when there is a single screen, and only on X. For example, with
                    // a 1920-pixel-wide working area, a saved X of 2500 is off to the right, and a
                    // saved X of -900 with width 800 ends at -100, off to the left. Both reset the
                    // window to (200, 200).
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null &&
                        (UserSettings.GetInstance().ViewShapesFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.GetInstance().ViewShapesFormWindowPosition.X + UserSettings.GetInstance().ViewShapesFormWindowSize.Width < 0))
                    {
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        // A position of (0, 0) or a size of 0 by 0 is treated as never saved, and
                        // the current value is kept.
                        if (UserSettings.GetInstance().ViewShapesFormWindowPosition.X != 0 ||
                             UserSettings.GetInstance().ViewShapesFormWindowPosition.Y != 0)
                        {
                            Location = UserSettings.GetInstance().ViewShapesFormWindowPosition;
                        }
                        if (UserSettings.GetInstance().ViewShapesFormWindowSize.Width != 0 || UserSettings.GetInstance().ViewShapesFormWindowSize.Height != 0)
                        {
                            Size = UserSettings.GetInstance().ViewShapesFormWindowSize;
                        }
                    }
                }
                else
                {
                    Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies the group's SiteSettings into the controls. The controls must already hold their
        /// items from PopulateControls for the combo selections to match.
        /// </summary>
        private void LoadPlanGroupSettings(PlanGroup planGroup)
        {
            ControlsHelpers.SetComboboxValue(PlanPrintAreaBlockComboBox, planGroup.SiteSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.SetComboboxValue(PlanPrintAreaBlockLayerComboBox, planGroup.SiteSettings.PlanPrintAreaBlockLayer, true);
            // The combo shows the enum's description text, the same strings PopulateControls
            // lists. ReadSiteSettings turns that text back into the enum value.
            ControlsHelpers.SetComboboxValue(BlockLayoutTypeComboBox, EnumHelper.Description(planGroup.SiteSettings.BlockLayoutType), false);
            ControlsHelpers.SetComboboxValue(PlanViewShapeLayerComboBox, planGroup.SiteSettings.PlanViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(PlanGroupScaleFactorComboBox, planGroup.SiteSettings.ViewportScale, false);
            GridHorizOverlapText.Text = planGroup.SiteSettings.PositioningHorizontalOverlap;
            GridVertOverlapText.Text = planGroup.SiteSettings.PositioningVerticalOverlap;
            GridAngleText.Text = planGroup.SiteSettings.SiteAngle;
            // The scale is also written to Text after the combo selection above, so the stored
            // scale string is what the box displays.
            PlanGroupScaleFactorComboBox.Text = planGroup.SiteSettings.ViewportScale;
            ClipAtMatchlineButton.Checked = planGroup.SiteSettings.ClipAtMatchline;
            // Set as the inverse of the other button, so exactly one clipping option ends up
            // checked.
            OverlapViewportsButton.Checked = !ClipAtMatchlineButton.Checked;
            PlanGroupDescriptionTextBox.Text = planGroup.DisplayName;
        }
        /// <summary>
        /// Every exception is swallowed, so a failure here loses the save without telling the user.
        /// </summary>
        private void SaveFormSettings()
        {
            try
            {
                // Bounds are stored only in the Normal state, so a minimized or maximized window
                // does not overwrite the restore position RefreshForm uses.
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().ViewShapesFormWindowPosition = Location;
                    UserSettings.GetInstance().ViewShapesFormWindowSize = Size;
                }
                UserSettings.GetInstance().WriteSettings();
                // The list's entry that starts a new group (selected when no group is) has no
                // group to read into; for any other entry CurrentPlanGroup must be non-null and
                // contained in ViewShapes, otherwise the lines below throw and the catch skips
                // saving the plan groups list.
                if ((string)PlanGroupComboBox.SelectedItem != GRIDVIEW_NO_INJECTION)
                {
                    CurrentPlanGroup.SiteSettings = ReadSiteSettings(CurrentPlanGroup.SiteSettings);
                    SheetGenerator.StoreLastSelectedPlanGroupToDrawing(Document.Database, CurrentPlanGroup);
                    // Removing and inserting at the same index puts the updated group back in its
                    // original place, so the stored order of groups does not change.
                    int index = ViewShapes.IndexOf(CurrentPlanGroup);
                    ViewShapes.RemoveAt(index);
                    ViewShapes.Insert(index, CurrentPlanGroup);
                }
                // The whole list is written, including groups not touched in this session.
                SheetGenerator.StorePlanGroupsToDrawing(Document.Database, ViewShapes);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Changes the passed SiteSettings object and returns that same object. Each combo box must
        /// have a selected item, or ToString on a null SelectedItem throws. In SaveFormSettings
        /// that exception is caught, and nothing after it is saved.
        /// </summary>
        private SiteSettings ReadSiteSettings(SiteSettings siteSettings)
        {
            siteSettings.BlockLayoutType = SheetGenerator.GetBlockLayoutTypeFromDescription(typeof(BlockLayoutType), BlockLayoutTypeComboBox.SelectedItem.ToString());
            siteSettings.ViewportScale = PlanGroupScaleFactorComboBox.SelectedItem.ToString();
            siteSettings.PlanViewshapeLayer = PlanViewShapeLayerComboBox.SelectedItem.ToString();
            siteSettings.PlanPrintAreaBlockName = PlanPrintAreaBlockComboBox.SelectedItem.ToString();
            siteSettings.PlanPrintAreaBlockLayer = PlanPrintAreaBlockLayerComboBox.SelectedItem.ToString();
            siteSettings.ClipAtMatchline = ClipAtMatchlineButton.Checked;
            // The overlap and angle values are stored as raw text, with no parsing or range check
            // here.
            siteSettings.PositioningHorizontalOverlap = GridHorizOverlapText.Text;
            siteSettings.PositioningVerticalOverlap = GridVertOverlapText.Text;
            siteSettings.SiteAngle = GridAngleText.Text;
            return siteSettings;
        }
        private void PopulateControls()
        {
            // Must run before RefreshForm, because the values RefreshForm and
            // LoadPlanGroupSettings select are taken from the item lists filled here.
            List<string> planGroupNames = SheetGenerator.GetPlanGroupNamesFromDrawing(Document.Database);
            List<string> blockLayoutTypes = SheetGenerator.GetEnumDescriptions(typeof(BlockLayoutType));
            ControlsHelpers.SetComboboxItems(BlockLayoutTypeComboBox, blockLayoutTypes, false);
            // Lists only blocks and layers whose host status is Direct, using their display names.
            List<string> blockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(block => block.DisplayName).ToList();
            ControlsHelpers.SetComboboxItems(PlanPrintAreaBlockComboBox, blockNames, false);
            List<string> layerNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(layer => layer.DisplayName).ToList();
            List<string> viewportScales = SheetGenerator.GetScales(Document.Database);
            ControlsHelpers.SetComboboxItems(PlanGroupComboBox, planGroupNames, false);
            ControlsHelpers.SetComboboxItems(PlanPrintAreaBlockLayerComboBox, layerNames, false);
            // The same layer-name list backs both layer combo boxes, so both offer the same
            // choices.
            ControlsHelpers.SetComboboxItems(PlanViewShapeLayerComboBox, layerNames, false);
            ControlsHelpers.SetComboboxItems(PlanGroupScaleFactorComboBox, viewportScales, false);
        }
    }
}

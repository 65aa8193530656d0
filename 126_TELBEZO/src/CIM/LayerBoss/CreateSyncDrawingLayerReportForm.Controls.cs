/*
 * Shows a Windows Forms report in which CAD drawing, layout, layer constraint, layer color and
 * linetype tables from the caller appear in five collapsible Infragistics grids. The caller first
 * constructs the form, which opens the program settings and sets document locks, then calls
 * LoadData to bind the tables. LoadData checks each drawing and layout row against allowed names,
 * color ranges, linetypes, lineweights and plot styles, and marks bad cells red and changed cells
 * green. The Load button is enabled only when no cell was marked red, and it hands the bound
 * tables to Commands.UpdateDrawingLayers. Closing the form clears the document locks and disposes
 * the license manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.LayerBoss
{
    internal class CreateSyncDrawingLayerReportForm : Form
    {
        internal string _additionalInformation;
        /// <summary>
        /// Directory passed unchanged to Commands.UpdateDrawingLayers when the Load button is
        /// clicked.
        /// </summary>
        internal string _cadDWGFileDirectoryLocation;
        internal bool _generateIssuesFile;
        /// <summary>
        /// Filled by Common.OpenProgramSettings in the constructor and disposed, then set to null,
        /// in the FormClosed handler.
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager _licenseManager;
        private IContainer components;
        public ToolStrip ToolStrip1;
        private ToolStripDropDownButton tsbFile;
        private ToolStripSeparator toolStripButton10;
        private ToolStripMenuItem tsmiOptions;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiExit;
        private ToolStripSeparator mnuHelpMenuSep;
        private ToolStripButton tsbHelp;
        public StatusStrip stsCustomStatusBar;
        private ToolStripSeparator toolStripButton11;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripButton tsbBuyNow;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuLicense;
        private ToolStripMenuItem tsmiWatchVideos;
        private ToolStripMenuItem tsmiUpdateHistory;
        private ToolStripMenuItem tsmiRequestFeatureOrBug;
        private ToolStripMenuItem tsmiTalkToTELBEZO;
        private ToolStripButton tsbLatestDownload;
        private UltraPanel upmMainPanel;
        private UltraExpandableGroupBox gbLineTypesInfo;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private UltraGrid gridTELBEZOLayerLineTypes;
        private UltraExpandableGroupBox gbDrawingInfo;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraGrid gridDrawingInfo;
        private UltraExpandableGroupBox gbLayoutInfo;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private UltraGrid gridTELBEZOLayouts;
        private UltraExpandableGroupBox gbConstraintsInfo;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private UltraGrid gridTELBEZOLayerConstraints;
        private UltraExpandableGroupBox gbLayerInfo;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private UltraGrid gridTELBEZOLayers;
        private UltraPanel ultraPanel1;
        private Button btnAssociateSelected;
        private Button btnSync;
        private Button btnCancel;

        /// <summary>
        /// Controls must exist before anything else runs, so InitializeComponent comes first. The
        /// license menu is hidden for basic installs. If the program settings cannot be opened the
        /// constructor throws before document locks are set, so a failed construction leaves no
        /// locks for FormClosed to clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CreateSyncDrawingLayerReportForm(string cadDWGFileDirectoryLocation, string additionalInformation, bool generateIssuesFile)
        {
            InitializeComponent();
            _additionalInformation = additionalInformation;
            _generateIssuesFile = generateIssuesFile;
            _cadDWGFileDirectoryLocation = cadDWGFileDirectoryLocation;
            if (Common.IsBasic())
                mnuLicense.Visible = false;
            else
                mnuLicense.Visible = true;

            // Set to true by OpenProgramSettings only on success; it stays false otherwise and
            // triggers the exception below.
            bool tmpProgramSettingsOpen = false;
            Common.OpenProgramSettings(ref _licenseManager, ref tmpProgramSettingsOpen);
            if (tmpProgramSettingsOpen == false)
                throw new Exception("Program Settings Table Could Not Be Opened");

            Common.SetDocumentLocks();
        }

        /// <summary>
        /// Passing false shows the wait cursor and disables the form's top-level controls; passing
        /// true restores the default cursor and re-enables them. Cursor errors are swallowed so the
        /// enable loop still runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetEnabledStatus(bool enabledStatus)
        {
            try
            {
                if (enabledStatus == false)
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
            // Controls holds only the form's direct children: the main panel, button panel,
            // toolbar and status bar. Child grids and buttons follow their parent's Enabled state,
            // so one pass is enough.
            foreach (Control ctrl in Controls)
            {
                try
                {
                    // Each control is set in its own try so that one failure does not leave the
                    // others in the old state.
                    ctrl.Enabled = enabledStatus;
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUserGuide()
        {
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetProduct(), this);
        }

        /// <summary>
        /// Reads the purchase and latest-installer URLs from the application database, then shows a
        /// modal About dialog built from version, license and product details of the running
        /// assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutForm()
        {
            string downloadUrl = string.Empty;
            string buyNowUrl = Common.GetApplicationDB().GetBuyNowUrl();

            downloadUrl = Common.GetApplicationDB().GetLatestInstallerDownloadUrl();

            var aboutForm =
                new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetAssemblyVersion(),
                                                                                  Common.GetAcadVersion(),
                                                                                  Common.GetAutoCADApplicationVersion(),
                                                                                  Common.GetLicenseType(),
                                                                                  Common.GetSerialNumber(),
                                                                                  Common.GetProduct(),
                                                                                  Assembly.GetExecutingAssembly(),
                                                                                  downloadUrl,
                                                                                  buyNowUrl,
                                                                                  "Example Design Partners, Inc.",
                                                                                  "www.designpartners.example") { ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.Civil3D });
            aboutForm.ShowDialog(this);
        }

        /// <summary>
        /// Opens the settings dialog modally; any exception is shown in an error dialog rather than
        /// escaping to the menu click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptionsForm()
        {
            try
            {
                OptionsForm optionsFrm = new OptionsForm(true);
                optionsFrm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, "Exception", this);
            }
        }

        /// <summary>
        /// Process.Start with a URL opens it in the system's default handler; the URL is built from
        /// the assembly version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdateHistory()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL("Example Design Partners, Inc.", Common.GetAssemblyVersion(), Assembly.GetExecutingAssembly()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowRequestFeatureOrBug()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL("www.designpartners.example", Common.GetAssemblyVersion(), Common.GetAutoCADApplicationVersion(), Assembly.GetExecutingAssembly()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowVideos()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetAssemblyVersion()));
        }

        /// <summary>
        /// Repaints the form once it is first visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSyncDrawingLayerReportForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSyncDrawingLayerReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Pairs with the constructor, which set the document locks and obtained the license
        /// manager. Nulling the field after Dispose means a second close does not dispose it twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSyncDrawingLayerReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.ClearDocumentLocks();
            if (_licenseManager != null)
            {
                _licenseManager.Dispose();
                _licenseManager = null;
            }
        }

        /// <summary>
        /// Both the toolbar button and the menu item below open the About dialog; exceptions are
        /// shown in an error dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbBuyNow_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiTalkToTELBEZO_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowAboutForm();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Wired to the File menu's Close item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbClose_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// The toolbar button and the menu item below both open the user guide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbHelp_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiHelp_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowUserGuide();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Both settings handlers open the same OptionsForm through ShowOptionsForm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiOptions_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txbSettings_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Wired to the License menu item, which the constructor hides for basic installs. Relies
        /// on _licenseManager set by the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tspLicensing_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                _licenseManager.ChangeLicensing();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tspLicenseInformation_ClickEventHandler(object sender, EventArgs e)
        {
            Common.ShowLicenseInformationForm(_licenseManager);
        }

        /// <summary>
        /// Each of the following handlers opens a web page through Process.Start and reports
        /// failures in an error dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiUpdateHistory_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowUpdateHistory();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiRequestFeatureOrBug_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowRequestFeatureOrBug();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Also wired to the toolbar download button, so that button opens the videos page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiWatchVideos_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Binds each table to its grid, validates the drawing and layout grids, sets each group's
        /// title to its row count and expands groups that have rows. telbezoDrawings and
        /// telbezoLayers must be non-null; the other tables are optional. The Load button ends up
        /// enabled only when both validations pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadData(string projectDrawingTemplateLocation, System.Data.DataTable telbezoLayers, System.Data.DataTable telbezoDrawings, System.Data.DataTable telbezoLayerLineTypes = null, System.Data.DataTable telbezoLayouts = null, System.Data.DataTable telbezoLayerConstraints = null, System.Data.DataTable telbezoLayerColors = null)
        {
            var titleText = string.Format("TELBEZO Drawings ({0} entities)", telbezoDrawings.Rows.Count);
            gbDrawingInfo.Text = titleText;

            // The grid must be bound before validation, because the check walks the grid's rows
            // and colors their cells.
            gridDrawingInfo.DataSource = telbezoDrawings;
            // True when no cell in the drawing grid was marked red.
            var issueWithLayers = IsTELBEZOInformationInConstraintsandLayers(projectDrawingTemplateLocation, telbezoLayers, gridDrawingInfo);
            if (telbezoDrawings.Rows.Count > 0)
            {
                // Called only when the table has rows, since the header helper reads row 0.
                AddColumnHeadersAsFirstRow(gridDrawingInfo);
                gbDrawingInfo.Expanded = true;
            }
            else
            {
                gbDrawingInfo.Expanded = false;
            }

            // Reused by each section below; every branch sets it before the title is formatted, so
            // a missing table shows 0.
            var rowCount = 0;
            if (telbezoLayouts != null)
            {
                gridTELBEZOLayouts.DataSource = telbezoLayouts;
                // Combined with &=, so a single red cell in either the drawing or the layout grid
                // disables the Load button.
                issueWithLayers &= IsTELBEZOInformationInConstraintsandLayers(projectDrawingTemplateLocation, telbezoLayers, gridTELBEZOLayouts);
                if (telbezoLayouts.Rows.Count > 0)
                {
                    AddColumnHeadersAsFirstRow(gridTELBEZOLayouts);
                    gbLayoutInfo.Expanded = true;
                }
                // A layouts table that is present but empty leaves the group at its current
                // expanded state, collapsed by default from the designer.
                rowCount = telbezoLayouts.Rows.Count;
            }
            else
            {
                gbLayoutInfo.Expanded = false;
            }
            var tmpTitleText = string.Format("TELBEZO Layouts ({0} entities)", rowCount);
            gbLayoutInfo.Text = tmpTitleText;

            // Constraint, color and linetype tables are displayed but not validated.
            if (telbezoLayerConstraints != null)
            {
                gridTELBEZOLayerConstraints.DataSource = telbezoLayerConstraints;
                if (telbezoLayerConstraints.Rows.Count > 0)
                {
                    AddColumnHeadersAsFirstRow(gridTELBEZOLayerConstraints);
                    gbConstraintsInfo.Expanded = true;
                }
                rowCount = telbezoLayerConstraints.Rows.Count;
                // Collapses an empty constraints group, since the branch above only expands.
                if (rowCount == 0)
                {
                    gbConstraintsInfo.Expanded = false;
                }
            }
            else
            {
                gbConstraintsInfo.Expanded = false;
                rowCount = 0;
            }
            tmpTitleText = string.Format("TELBEZO Layer Constraints ({0} entities)", rowCount);
            gbConstraintsInfo.Text = tmpTitleText;

            if (telbezoLayerColors != null)
            {
                // The layer-colors table goes into gridTELBEZOLayers, whose DataSource is later
                // passed to UpdateDrawingLayers as the fourth table.
                gridTELBEZOLayers.DataSource = telbezoLayerColors;
                if (telbezoLayerColors.Rows.Count > 0)
                {
                    AddColumnHeadersAsFirstRow(gridTELBEZOLayers);
                    gbLayerInfo.Expanded = true;
                }
                rowCount = telbezoLayerColors.Rows.Count;
            }
            else
            {
                gbLayerInfo.Expanded = false;
                rowCount = 0;
            }
            tmpTitleText = string.Format("TELBEZO Layer Colors & Linetypes ({0} entities)", rowCount);
            gbLayerInfo.Text = tmpTitleText;

            // Linetypes are bound only when rows exist. Otherwise the DataSource is cleared so
            // that no table from an earlier call is left showing.
            if (telbezoLayerLineTypes != null && telbezoLayerLineTypes.Rows.Count > 0)
            {
                gridTELBEZOLayerLineTypes.DataSource = telbezoLayerLineTypes;
                AddColumnHeadersAsFirstRow(gridTELBEZOLayerLineTypes);
                rowCount = telbezoLayerLineTypes.Rows.Count;
                gbLineTypesInfo.Expanded = true;
            }
            else
            {
                gbLineTypesInfo.Expanded = false;
                gridTELBEZOLayerLineTypes.DataSource = null;
                rowCount = 0;
            }
            tmpTitleText = string.Format("TELBEZO Layer Linetypes ({0} entities)", rowCount);
            gbLineTypesInfo.Text = tmpTitleText;

            // Don't allow any of the grids to be edited
            gridDrawingInfo.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            gridTELBEZOLayerConstraints.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            gridTELBEZOLayerLineTypes.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            gridTELBEZOLayouts.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            gridTELBEZOLayers.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;

            // issueWithLayers is true only when both validations found nothing red, so Load is
            // enabled exactly when the data passed every check.
            if (issueWithLayers == false)
                btnSync.Enabled = false;
            else
                btnSync.Enabled = true;
        }

        /// <summary>
        /// Checks every row of the given grid and colors offending cells. Red means the value is
        /// invalid and makes the result false. Green means the value is valid but differs from the
        /// row in telbezoLayers whose column 0 matches; equal values keep their color. The result
        /// is true only if no cell was marked red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsTELBEZOInformationInConstraintsandLayers(string projectDrawingTemplateLocation, System.Data.DataTable telbezoLayers, UltraGrid gridDrawingInfo)
        {
            bool returnResult = true;
            // The only names accepted in columns 1 to 5, compared ignoring case. For example
            // "titleblock" passes and any other name turns red.
            var layerNames = new List<string>(new string[] { "STANDARD", "TITLEBLOCK" });
            List<string> validScaleTypes = null;
            List<string> validLineTypes = null;
            List<string> validLineWeights = null;
            bool standardsOnly = true;

            // The allowed plot styles, linetypes and plot style mode come from the given template
            // path, unless it is the user-defined marker, in which case the parameterless
            // overloads supply them. Lineweights are the same in both cases.
            if (!projectDrawingTemplateLocation.Equals(Common.PD_TEMPLATE_LOC_USERDEFINED))
            {
                validScaleTypes = DrawingDetails.GetPlotStyles(projectDrawingTemplateLocation);
                validLineTypes = DrawingDetails.GetLineTypes(projectDrawingTemplateLocation);
                standardsOnly = DrawingDetails.GetPStyleMode(projectDrawingTemplateLocation);
            }
            else
            {
                standardsOnly = DrawingDetails.GetPStyleMode();
                validLineTypes = DrawingDetails.GetLineTypes();
                validScaleTypes = DrawingDetails.GetPlotStyles(true);
            }

            validLineWeights = DrawingDetails.GetAllLineWeights();

            foreach (var telbezoDrawingRow in gridDrawingInfo.Rows)
            {
                // Finds the first telbezoLayers row whose column 0 text equals this row's column 0
                // text, with case-sensitive comparison; null when there is none. Without a match
                // no cell can turn green, apart from the color column.
                var colorRow = telbezoLayers.AsEnumerable().FirstOrDefault(t => t[0].ToString().Equals(telbezoDrawingRow.Cells[0].Value.ToString()));

                // Empty cells in columns 1 to 5 are skipped entirely, so a blank value is never
                // red.
                if (!string.IsNullOrEmpty(telbezoDrawingRow.Cells[1].Value.ToString()))
                {
                    if (!layerNames.Contains((telbezoDrawingRow.Cells[1].Value.ToString()), StringComparer.CurrentCultureIgnoreCase))
                    {
                        telbezoDrawingRow.Cells[1].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[1].ToString().Equals(telbezoDrawingRow.Cells[1].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[1].ToString().Equals(telbezoDrawingRow.Cells[1].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[1].Appearance.ForeColor = Color.Green;
                    }
                }

                if (!string.IsNullOrEmpty(telbezoDrawingRow.Cells[2].Value.ToString()))
                {
                    if (!layerNames.Contains((telbezoDrawingRow.Cells[2].Value.ToString()), StringComparer.CurrentCultureIgnoreCase))
                    {
                        telbezoDrawingRow.Cells[2].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[2].ToString().Equals(telbezoDrawingRow.Cells[2].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[2].ToString().Equals(telbezoDrawingRow.Cells[2].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[2].Appearance.ForeColor = Color.Green;
                    }
                }


                if (!string.IsNullOrEmpty(telbezoDrawingRow.Cells[3].Value.ToString()))
                {
                    if (!layerNames.Contains((telbezoDrawingRow.Cells[3].Value.ToString()), StringComparer.CurrentCultureIgnoreCase))
                    {
                        telbezoDrawingRow.Cells[3].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[3].ToString().Equals(telbezoDrawingRow.Cells[3].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[3].ToString().Equals(telbezoDrawingRow.Cells[3].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[3].Appearance.ForeColor = Color.Green;
                    }
                }

                if (!string.IsNullOrEmpty(telbezoDrawingRow.Cells[4].Value.ToString()))
                {
                    if (!layerNames.Contains((telbezoDrawingRow.Cells[4].Value.ToString()), StringComparer.CurrentCultureIgnoreCase))
                    {
                        telbezoDrawingRow.Cells[4].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[4].ToString().Equals(telbezoDrawingRow.Cells[4].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[4].ToString().Equals(telbezoDrawingRow.Cells[4].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[4].Appearance.ForeColor = Color.Green;
                    }
                }
                if (!string.IsNullOrEmpty(telbezoDrawingRow.Cells[5].Value.ToString()))
                {
                    if (!layerNames.Contains((telbezoDrawingRow.Cells[5].Value.ToString()), StringComparer.CurrentCultureIgnoreCase))
                    {
                        telbezoDrawingRow.Cells[5].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[5].ToString().Equals(telbezoDrawingRow.Cells[5].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[5].ToString().Equals(telbezoDrawingRow.Cells[5].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[5].Appearance.ForeColor = Color.Green;
                    }
                }

                int intValue = -1;
                // An unchanged color is accepted without parsing. Otherwise the value must be an
                // integer from 0 to 256 inclusive or, failing that, a name from the Colors enum,
                // ignoring case. For example 256 turns green, 257 or -1 turns red, and text that
                // is neither a number nor an enum name turns red. A valid value turns green even
                // when no matching layer row exists.
                if (colorRow != null && colorRow[6].ToString().Equals(telbezoDrawingRow.Cells[6].Value.ToString()))
                {
                }
                else if (int.TryParse(telbezoDrawingRow.Cells[6].Value.ToString(), out intValue))
                {
                    if (intValue < 0 || intValue > 256)
                    {
                        telbezoDrawingRow.Cells[6].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else
                    {
                        telbezoDrawingRow.Cells[6].Appearance.ForeColor = Color.Green;
                    }
                }
                else
                {
                    Colors tmpColor;
                    if (Enum.TryParse(telbezoDrawingRow.Cells[6].Value.ToString(), true, out tmpColor) == false)
                    {
                        telbezoDrawingRow.Cells[6].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else
                    {
                        telbezoDrawingRow.Cells[6].Appearance.ForeColor = Color.Green;
                    }
                }

                // The linetype must appear exactly, case-sensitively, in the allowed list from the
                // template or defaults; a blank value is checked like any other.
                if (!validLineTypes.Contains(telbezoDrawingRow.Cells[Common.LINETYPE_COL].Value.ToString()))
                {
                    telbezoDrawingRow.Cells[7].Appearance.ForeColor = Color.Red;
                    returnResult = false;
                }
                else if (colorRow != null && colorRow[Common.LINETYPE_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.LINETYPE_COL].Value.ToString()))
                {
                }
                else if (colorRow != null && !colorRow[Common.LINETYPE_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.LINETYPE_COL].Value.ToString()))
                {
                    telbezoDrawingRow.Cells[Common.LINETYPE_COL].Appearance.ForeColor = Color.Green;
                }

                // The lineweight text must be one of the values from GetAllLineWeights.
                if (!validLineWeights.Contains(telbezoDrawingRow.Cells[Common.LINEWEIGHT_COL].Value.ToString()))
                {
                    telbezoDrawingRow.Cells[8].Appearance.ForeColor = Color.Red;
                    returnResult = false;
                }
                else if (colorRow != null && colorRow[Common.LINEWEIGHT_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.LINEWEIGHT_COL].Value.ToString()))
                {
                }
                else if (colorRow != null && !colorRow[Common.LINEWEIGHT_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.LINEWEIGHT_COL].Value.ToString()))
                {
                    telbezoDrawingRow.Cells[Common.LINEWEIGHT_COL].Appearance.ForeColor = Color.Green;
                }

                // Plot style names are checked only when the plot style mode value is false; when
                // it is true the column is not examined at all.
                if (standardsOnly == false)
                {
                    if (!validScaleTypes.Contains(telbezoDrawingRow.Cells[Common.SCALETYPE_COL].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[Common.SCALETYPE_COL].Appearance.ForeColor = Color.Red;
                        returnResult = false;
                    }
                    else if (colorRow != null && colorRow[Common.SCALETYPE_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.SCALETYPE_COL].Value.ToString()))
                    {
                    }
                    else if (colorRow != null && !colorRow[Common.SCALETYPE_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.SCALETYPE_COL].Value.ToString()))
                    {
                        telbezoDrawingRow.Cells[Common.SCALETYPE_COL].Appearance.ForeColor = Color.Green;
                    }
                }

                // A value that does not parse as an integer leaves objVisib at 0, which lies
                // inside the allowed range of 0 to 90 inclusive. So a non-numeric value is not
                // marked red; 91 or -5 is.
                int objVisib = 0;
                int.TryParse(telbezoDrawingRow.Cells[Common.OBJECT_VIS_COL].Value.ToString(), out objVisib);
                if (objVisib < 0 || objVisib > 90)
                {
                    telbezoDrawingRow.Cells[Common.OBJECT_VIS_COL].Appearance.ForeColor = Color.Red;
                    returnResult = false;
                }
                else if (colorRow != null && colorRow[Common.OBJECT_VIS_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.OBJECT_VIS_COL].Value.ToString()))
                {
                }
                else if (colorRow != null && !colorRow[Common.OBJECT_VIS_COL].ToString().Equals(telbezoDrawingRow.Cells[Common.OBJECT_VIS_COL].Value.ToString()))
                {
                    telbezoDrawingRow.Cells[Common.OBJECT_VIS_COL].Appearance.ForeColor = Color.Green;
                }

                // This column is only compared with the matching layer row and turned green on
                // difference; it is never marked red.
                if (colorRow != null && !colorRow["IDEOGRAM ACAD STYLE"].ToString().Equals(telbezoDrawingRow.Cells["IDEOGRAM ACAD STYLE"].Value.ToString()))
                {
                    telbezoDrawingRow.Cells["IDEOGRAM ACAD STYLE"].Appearance.ForeColor = Color.Green;
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Despite the name, no row is added: each column's header caption is replaced by the
        /// TELBEZO_HEADERS entry at the column's visible position. Row 0 is used only to reach the
        /// columns, so the grid must have at least one row, and TELBEZO_HEADERS must have an entry
        /// for every visible position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColumnHeadersAsFirstRow(UltraGrid aGrid)
        {
            foreach (var cell in aGrid.Rows[0].Cells)
            {
                ((HeaderBase) cell.Column.Header).Caption = Common.TELBEZO_HEADERS[((HeaderBase) cell.Column.Header).VisiblePosition];
            }
        }

        /// <summary>
        /// Sends the tables bound to the drawing, layout, constraint and layer-color grids to
        /// UpdateDrawingLayers; the linetype table is not passed. A grid bound to something other
        /// than a DataTable yields null. The form closes only if the update succeeds; on an
        /// exception it stays open and shows the error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSync_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                Commands.UpdateDrawingLayers(_cadDWGFileDirectoryLocation,
                     gridDrawingInfo.DataSource as System.Data.DataTable,
                     gridTELBEZOLayouts.DataSource as System.Data.DataTable,
                     gridTELBEZOLayerConstraints.DataSource as System.Data.DataTable,
                     gridTELBEZOLayers.DataSource as System.Data.DataTable);
                
                Close();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Load fires when the form is first shown, which is after LoadData if the caller binds
        /// data before showing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSyncDrawingLayerReportForm_Load(object sender, EventArgs e)
        {
            try
            {
                SyncAssociatedFile();                
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        /// <summary>
        /// Expands every group whose grid has at least one row. It never collapses a group, so
        /// states set by LoadData for empty grids are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SyncAssociatedFile()
        {
            if (gridDrawingInfo.Rows.Count >= 1)
            {
                gbDrawingInfo.Expanded = true;
            }
            if (gridTELBEZOLayouts.Rows.Count >= 1)
            {
                gbLayoutInfo.Expanded = true;
            }
            if (gridTELBEZOLayers.Rows.Count >= 1)
            {
                gbLayerInfo.Expanded = true;
            }
            if (gridTELBEZOLayerConstraints.Rows.Count >= 1)
            {
                gbConstraintsInfo.Expanded = true;
            }
            if (gridTELBEZOLayerLineTypes.Rows.Count >= 1)
            {
                gbLineTypesInfo.Expanded = true;
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, and the explicit Close also ends a modeless form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception eX)
            {
                Common.ShowErrorDialog(eX, "Exception", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ultraButton1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes designer-created components that were registered in the container, then the
        /// form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Five group boxes docked to the top sit in an auto-scrolling main panel,
        /// with drawings at the top, then layouts, layer colors, constraints and linetypes, each 24
        /// pixels high when collapsed. Below them a bottom panel holds the Load, Cancel and OK
        /// buttons, above the status bar, with the toolbar across the top. Only the linetypes group
        /// starts expanded, and the load, shown and close events are wired at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateSyncDrawingLayerReportForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWatchVideos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTalkToTELBEZO = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdateHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRequestFeatureOrBug = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpMenuSep = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbLatestDownload = new System.Windows.Forms.ToolStripButton();
            this.tsbBuyNow = new System.Windows.Forms.ToolStripButton();
            this.stsCustomStatusBar = new System.Windows.Forms.StatusStrip();
            this.upmMainPanel = new Infragistics.Win.Misc.UltraPanel();
            this.gbLineTypesInfo = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.gridTELBEZOLayerLineTypes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbConstraintsInfo = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.gridTELBEZOLayerConstraints = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbLayerInfo = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.gridTELBEZOLayers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbLayoutInfo = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.gridTELBEZOLayouts = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbDrawingInfo = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.gridDrawingInfo = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btnAssociateSelected = new System.Windows.Forms.Button();
            this.btnSync = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ToolStrip1.SuspendLayout();
            this.upmMainPanel.ClientArea.SuspendLayout();
            this.upmMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbLineTypesInfo)).BeginInit();
            this.gbLineTypesInfo.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayerLineTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbConstraintsInfo)).BeginInit();
            this.gbConstraintsInfo.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayerConstraints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLayerInfo)).BeginInit();
            this.gbLayerInfo.SuspendLayout();
            this.ultraExpandableGroupBoxPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLayoutInfo)).BeginInit();
            this.gbLayoutInfo.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayouts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDrawingInfo)).BeginInit();
            this.gbDrawingInfo.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDrawingInfo)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.BackColor = System.Drawing.Color.White;
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFile,
            this.mnuHelpMenuSep,
            this.tsbHelp,
            this.tsbLatestDownload,
            this.tsbBuyNow});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.ToolStrip1.Size = new System.Drawing.Size(820, 43);
            this.ToolStrip1.TabIndex = 11;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // tsbFile
            // 
            this.tsbFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton10,
            this.toolStripButton11,
            this.tsmiOptions,
            this.toolStripMenuItem5,
            this.tsmiHelp,
            this.tsmiWatchVideos,
            this.tsmiTalkToTELBEZO,
            this.tsmiUpdateHistory,
            this.tsmiRequestFeatureOrBug,
            this.mnuLicense,
            this.toolStripMenuItem1,
            this.tsmiExit});
            this.tsbFile.Image = ((System.Drawing.Image)(resources.GetObject("tsbFile.Image")));
            this.tsbFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFile.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbFile.Name = "tsbFile";
            this.tsbFile.Padding = new System.Windows.Forms.Padding(2);
            this.tsbFile.Size = new System.Drawing.Size(49, 40);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(155, 6);
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
            this.tsmiOptions.Text = "&Settings";
            this.tsmiOptions.ToolTipText = "Settings";
            this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_ClickEventHandler);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
            this.tsmiHelp.Text = "&Help";
            this.tsmiHelp.ToolTipText = "&Help";
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_ClickEventHandler);
            // 
            // tsmiWatchVideos
            // 
            this.tsmiWatchVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiWatchVideos.Image")));
            this.tsmiWatchVideos.Name = "tsmiWatchVideos";
            this.tsmiWatchVideos.Size = new System.Drawing.Size(158, 22);
            this.tsmiWatchVideos.Text = "&Watch Videos";
            this.tsmiWatchVideos.Click += new System.EventHandler(this.tsmiWatchVideos_ClickEventHandler);
            // 
            // tsmiTalkToTELBEZO
            // 
            this.tsmiTalkToTELBEZO.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTalkToTELBEZO.Image")));
            this.tsmiTalkToTELBEZO.Name = "tsmiTalkToTELBEZO";
            this.tsmiTalkToTELBEZO.Size = new System.Drawing.Size(158, 22);
            this.tsmiTalkToTELBEZO.Text = "&Talk to TELBEZO";
            this.tsmiTalkToTELBEZO.ToolTipText = "About & Talk to TELBEZO";
            this.tsmiTalkToTELBEZO.Click += new System.EventHandler(this.tsmiTalkToTELBEZO_ClickEventHandler);
            // 
            // tsmiUpdateHistory
            // 
            this.tsmiUpdateHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsmiUpdateHistory.Image")));
            this.tsmiUpdateHistory.Name = "tsmiUpdateHistory";
            this.tsmiUpdateHistory.Size = new System.Drawing.Size(158, 22);
            this.tsmiUpdateHistory.Text = "Update &History";
            this.tsmiUpdateHistory.Click += new System.EventHandler(this.tsmiUpdateHistory_ClickEventHandler);
            // 
            // tsmiRequestFeatureOrBug
            // 
            this.tsmiRequestFeatureOrBug.Image = ((System.Drawing.Image)(resources.GetObject("tsmiRequestFeatureOrBug.Image")));
            this.tsmiRequestFeatureOrBug.Name = "tsmiRequestFeatureOrBug";
            this.tsmiRequestFeatureOrBug.Size = new System.Drawing.Size(158, 22);
            this.tsmiRequestFeatureOrBug.Text = "&Request Feature/Bug";
            this.tsmiRequestFeatureOrBug.Click += new System.EventHandler(this.tsmiRequestFeatureOrBug_ClickEventHandler);
            // 
            // mnuLicense
            // 
            this.mnuLicense.Image = ((System.Drawing.Image)(resources.GetObject("mnuLicense.Image")));
            this.mnuLicense.Name = "mnuLicense";
            this.mnuLicense.Size = new System.Drawing.Size(158, 22);
            this.mnuLicense.Text = "&License";
            this.mnuLicense.ToolTipText = "License";
            this.mnuLicense.Click += new System.EventHandler(this.tspLicensing_ClickEventHandler);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(158, 22);
            this.tsmiExit.Text = "Close";
            this.tsmiExit.ToolTipText = "Close";
            this.tsmiExit.Click += new System.EventHandler(this.tsbClose_ClickEventHandler);
            // 
            // mnuHelpMenuSep
            // 
            this.mnuHelpMenuSep.Name = "mnuHelpMenuSep";
            this.mnuHelpMenuSep.Size = new System.Drawing.Size(6, 43);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(52, 40);
            this.tsbHelp.Text = "&Help";
            this.tsbHelp.ToolTipText = "&Help";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_ClickEventHandler);
            // 
            // tsbLatestDownload
            // 
            this.tsbLatestDownload.Image = ((System.Drawing.Image)(resources.GetObject("tsbLatestDownload.Image")));
            this.tsbLatestDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLatestDownload.Name = "tsbLatestDownload";
            this.tsbLatestDownload.Size = new System.Drawing.Size(62, 40);
            this.tsbLatestDownload.Text = "&Watch Videos";
            this.tsbLatestDownload.Click += new System.EventHandler(this.tsmiWatchVideos_ClickEventHandler);
            // 
            // tsbBuyNow
            // 
            this.tsbBuyNow.Image = ((System.Drawing.Image)(resources.GetObject("tsbBuyNow.Image")));
            this.tsbBuyNow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBuyNow.Name = "tsbBuyNow";
            this.tsbBuyNow.Size = new System.Drawing.Size(60, 40);
            this.tsbBuyNow.Text = "&Talk to TELBEZO";
            this.tsbBuyNow.ToolTipText = "About & Talk to TELBEZO";
            this.tsbBuyNow.Click += new System.EventHandler(this.tsbBuyNow_ClickEventHandler);
            // 
            // stsCustomStatusBar
            // 
            this.stsCustomStatusBar.Location = new System.Drawing.Point(0, 669);
            this.stsCustomStatusBar.Name = "stsCustomStatusBar";
            this.stsCustomStatusBar.Size = new System.Drawing.Size(820, 22);
            this.stsCustomStatusBar.TabIndex = 10;
            this.stsCustomStatusBar.Text = "stsCustomStatusBar";
            // 
            // upmMainPanel
            // 
            this.upmMainPanel.AutoScroll = true;
            // 
            // upmMainPanel.ClientArea
            // 
            this.upmMainPanel.ClientArea.Controls.Add(this.gbLineTypesInfo);
            this.upmMainPanel.ClientArea.Controls.Add(this.gbConstraintsInfo);
            this.upmMainPanel.ClientArea.Controls.Add(this.gbLayerInfo);
            this.upmMainPanel.ClientArea.Controls.Add(this.gbLayoutInfo);
            this.upmMainPanel.ClientArea.Controls.Add(this.gbDrawingInfo);
            this.upmMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upmMainPanel.Location = new System.Drawing.Point(0, 43);
            this.upmMainPanel.Name = "upmMainPanel";
            this.upmMainPanel.Size = new System.Drawing.Size(820, 594);
            this.upmMainPanel.TabIndex = 12;
            // 
            // gbLineTypesInfo
            // 
            this.gbLineTypesInfo.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.gbLineTypesInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLineTypesInfo.ExpandedSize = new System.Drawing.Size(820, 231);
            this.gbLineTypesInfo.Location = new System.Drawing.Point(0, 96);
            this.gbLineTypesInfo.Name = "gbLineTypesInfo";
            this.gbLineTypesInfo.Size = new System.Drawing.Size(820, 231);
            this.gbLineTypesInfo.TabIndex = 15;
            this.gbLineTypesInfo.Text = "TELBEZO Layer Linetypes";
            this.gbLineTypesInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.gridTELBEZOLayerLineTypes);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(2, 22);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(816, 207);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // gridTELBEZOLayerLineTypes
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Appearance = appearance1;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.MaxColScrollRegions = 1;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.CellAppearance = appearance7;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.RowAppearance = appearance10;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridTELBEZOLayerLineTypes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridTELBEZOLayerLineTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTELBEZOLayerLineTypes.Location = new System.Drawing.Point(0, 0);
            this.gridTELBEZOLayerLineTypes.Name = "gridTELBEZOLayerLineTypes";
            this.gridTELBEZOLayerLineTypes.Size = new System.Drawing.Size(816, 207);
            this.gridTELBEZOLayerLineTypes.TabIndex = 0;
            this.gridTELBEZOLayerLineTypes.Text = "gridTELBEZOLayerLineTypes";
            // 
            // gbConstraintsInfo
            // 
            this.gbConstraintsInfo.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            this.gbConstraintsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbConstraintsInfo.Expanded = false;
            this.gbConstraintsInfo.ExpandedSize = new System.Drawing.Size(820, 236);
            this.gbConstraintsInfo.Location = new System.Drawing.Point(0, 72);
            this.gbConstraintsInfo.Name = "gbConstraintsInfo";
            this.gbConstraintsInfo.Size = new System.Drawing.Size(820, 24);
            this.gbConstraintsInfo.TabIndex = 13;
            this.gbConstraintsInfo.Text = "TELBEZO Layer Constraints";
            this.gbConstraintsInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.gridTELBEZOLayerConstraints);
            this.ultraExpandableGroupBoxPanel5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            this.ultraExpandableGroupBoxPanel5.Size = new System.Drawing.Size(931, 0);
            this.ultraExpandableGroupBoxPanel5.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // gridTELBEZOLayerConstraints
            // 
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Appearance = appearance12;
            this.gridTELBEZOLayerConstraints.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayerConstraints.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerConstraints.DisplayLayout.GroupByBox.Appearance = appearance13;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayerConstraints.DisplayLayout.GroupByBox.BandLabelAppearance = appearance14;
            this.gridTELBEZOLayerConstraints.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayerConstraints.DisplayLayout.GroupByBox.Hidden = true;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance15.BackColor2 = System.Drawing.SystemColors.Control;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayerConstraints.DisplayLayout.GroupByBox.PromptAppearance = appearance15;
            this.gridTELBEZOLayerConstraints.DisplayLayout.MaxColScrollRegions = 1;
            this.gridTELBEZOLayerConstraints.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.CardAreaAppearance = appearance16;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            appearance17.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.CellAppearance = appearance17;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.CellPadding = 0;
            appearance18.BackColor = System.Drawing.SystemColors.Control;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.GroupByRowAppearance = appearance18;
            appearance19.TextHAlignAsString = "Left";
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.HeaderAppearance = appearance19;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.RowAppearance = appearance20;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance21.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridTELBEZOLayerConstraints.DisplayLayout.Override.TemplateAddRowAppearance = appearance21;
            this.gridTELBEZOLayerConstraints.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridTELBEZOLayerConstraints.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridTELBEZOLayerConstraints.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridTELBEZOLayerConstraints.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridTELBEZOLayerConstraints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTELBEZOLayerConstraints.Location = new System.Drawing.Point(0, 0);
            this.gridTELBEZOLayerConstraints.Name = "gridTELBEZOLayerConstraints";
            this.gridTELBEZOLayerConstraints.Size = new System.Drawing.Size(931, 0);
            this.gridTELBEZOLayerConstraints.TabIndex = 3;
            this.gridTELBEZOLayerConstraints.Text = "telbezoLayerTable";
            // 
            // gbLayerInfo
            // 
            this.gbLayerInfo.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.gbLayerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLayerInfo.Expanded = false;
            this.gbLayerInfo.ExpandedSize = new System.Drawing.Size(820, 301);
            this.gbLayerInfo.Location = new System.Drawing.Point(0, 48);
            this.gbLayerInfo.Name = "gbLayerInfo";
            this.gbLayerInfo.Size = new System.Drawing.Size(820, 24);
            this.gbLayerInfo.TabIndex = 14;
            this.gbLayerInfo.Text = "TELBEZO Layer Colors & Linetypes";
            this.gbLayerInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Controls.Add(this.gridTELBEZOLayers);
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(895, 277);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // gridTELBEZOLayers
            // 
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            appearance22.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridTELBEZOLayers.DisplayLayout.Appearance = appearance22;
            this.gridTELBEZOLayers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayers.DisplayLayout.GroupByBox.Appearance = appearance23;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance24;
            this.gridTELBEZOLayers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayers.DisplayLayout.GroupByBox.Hidden = true;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance25.BackColor2 = System.Drawing.SystemColors.Control;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance25.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayers.DisplayLayout.GroupByBox.PromptAppearance = appearance25;
            this.gridTELBEZOLayers.DisplayLayout.MaxColScrollRegions = 1;
            this.gridTELBEZOLayers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTELBEZOLayers.DisplayLayout.Override.ActiveCellAppearance = appearance26;
            this.gridTELBEZOLayers.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridTELBEZOLayers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayers.DisplayLayout.Override.CardAreaAppearance = appearance27;
            appearance28.BorderColor = System.Drawing.Color.Silver;
            appearance28.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridTELBEZOLayers.DisplayLayout.Override.CellAppearance = appearance28;
            this.gridTELBEZOLayers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridTELBEZOLayers.DisplayLayout.Override.CellPadding = 0;
            appearance29.BackColor = System.Drawing.SystemColors.Control;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayers.DisplayLayout.Override.GroupByRowAppearance = appearance29;
            appearance30.TextHAlignAsString = "Left";
            this.gridTELBEZOLayers.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.gridTELBEZOLayers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridTELBEZOLayers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.BorderColor = System.Drawing.Color.Silver;
            this.gridTELBEZOLayers.DisplayLayout.Override.RowAppearance = appearance31;
            this.gridTELBEZOLayers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridTELBEZOLayers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance32.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridTELBEZOLayers.DisplayLayout.Override.TemplateAddRowAppearance = appearance32;
            this.gridTELBEZOLayers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridTELBEZOLayers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridTELBEZOLayers.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridTELBEZOLayers.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridTELBEZOLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTELBEZOLayers.Location = new System.Drawing.Point(0, 0);
            this.gridTELBEZOLayers.Name = "gridTELBEZOLayers";
            this.gridTELBEZOLayers.Size = new System.Drawing.Size(895, 277);
            this.gridTELBEZOLayers.TabIndex = 4;
            this.gridTELBEZOLayers.Text = "telbezoLayerTable";
            // 
            // gbLayoutInfo
            // 
            this.gbLayoutInfo.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.gbLayoutInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbLayoutInfo.Expanded = false;
            this.gbLayoutInfo.ExpandedSize = new System.Drawing.Size(820, 281);
            this.gbLayoutInfo.Location = new System.Drawing.Point(0, 24);
            this.gbLayoutInfo.Name = "gbLayoutInfo";
            this.gbLayoutInfo.Size = new System.Drawing.Size(820, 24);
            this.gbLayoutInfo.TabIndex = 12;
            this.gbLayoutInfo.Text = "TELBEZO Layouts";
            this.gbLayoutInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.gridTELBEZOLayouts);
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(878, 257);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // gridTELBEZOLayouts
            // 
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            appearance33.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridTELBEZOLayouts.DisplayLayout.Appearance = appearance33;
            this.gridTELBEZOLayouts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayouts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance34.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayouts.DisplayLayout.GroupByBox.Appearance = appearance34;
            appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayouts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance35;
            this.gridTELBEZOLayouts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridTELBEZOLayouts.DisplayLayout.GroupByBox.Hidden = true;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance36.BackColor2 = System.Drawing.SystemColors.Control;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance36.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridTELBEZOLayouts.DisplayLayout.GroupByBox.PromptAppearance = appearance36;
            this.gridTELBEZOLayouts.DisplayLayout.MaxColScrollRegions = 1;
            this.gridTELBEZOLayouts.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridTELBEZOLayouts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridTELBEZOLayouts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayouts.DisplayLayout.Override.CardAreaAppearance = appearance37;
            appearance38.BorderColor = System.Drawing.Color.Silver;
            appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridTELBEZOLayouts.DisplayLayout.Override.CellAppearance = appearance38;
            this.gridTELBEZOLayouts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridTELBEZOLayouts.DisplayLayout.Override.CellPadding = 0;
            appearance39.BackColor = System.Drawing.SystemColors.Control;
            appearance39.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance39.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance39.BorderColor = System.Drawing.SystemColors.Window;
            this.gridTELBEZOLayouts.DisplayLayout.Override.GroupByRowAppearance = appearance39;
            appearance40.TextHAlignAsString = "Left";
            this.gridTELBEZOLayouts.DisplayLayout.Override.HeaderAppearance = appearance40;
            this.gridTELBEZOLayouts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridTELBEZOLayouts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.Color.Silver;
            this.gridTELBEZOLayouts.DisplayLayout.Override.RowAppearance = appearance41;
            this.gridTELBEZOLayouts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridTELBEZOLayouts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance42.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridTELBEZOLayouts.DisplayLayout.Override.TemplateAddRowAppearance = appearance42;
            this.gridTELBEZOLayouts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridTELBEZOLayouts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridTELBEZOLayouts.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridTELBEZOLayouts.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridTELBEZOLayouts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTELBEZOLayouts.Location = new System.Drawing.Point(0, 0);
            this.gridTELBEZOLayouts.Name = "gridTELBEZOLayouts";
            this.gridTELBEZOLayouts.Size = new System.Drawing.Size(878, 257);
            this.gridTELBEZOLayouts.TabIndex = 2;
            this.gridTELBEZOLayouts.Text = "telbezoLayerTable";
            // 
            // gbDrawingInfo
            // 
            this.gbDrawingInfo.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.gbDrawingInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDrawingInfo.Expanded = false;
            this.gbDrawingInfo.ExpandedSize = new System.Drawing.Size(820, 222);
            this.gbDrawingInfo.Location = new System.Drawing.Point(0, 0);
            this.gbDrawingInfo.Name = "gbDrawingInfo";
            this.gbDrawingInfo.Size = new System.Drawing.Size(820, 24);
            this.gbDrawingInfo.TabIndex = 11;
            this.gbDrawingInfo.Text = "TELBEZO Drawings";
            this.gbDrawingInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2010;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.gridDrawingInfo);
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(895, 198);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // gridDrawingInfo
            // 
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridDrawingInfo.DisplayLayout.Appearance = appearance43;
            this.gridDrawingInfo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridDrawingInfo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance44.BorderColor = System.Drawing.SystemColors.Window;
            this.gridDrawingInfo.DisplayLayout.GroupByBox.Appearance = appearance44;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridDrawingInfo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
            this.gridDrawingInfo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridDrawingInfo.DisplayLayout.GroupByBox.Hidden = true;
            appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance46.BackColor2 = System.Drawing.SystemColors.Control;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridDrawingInfo.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
            this.gridDrawingInfo.DisplayLayout.MaxColScrollRegions = 1;
            this.gridDrawingInfo.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridDrawingInfo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridDrawingInfo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.gridDrawingInfo.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridDrawingInfo.DisplayLayout.Override.CellAppearance = appearance48;
            this.gridDrawingInfo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridDrawingInfo.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.gridDrawingInfo.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = "Left";
            this.gridDrawingInfo.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.gridDrawingInfo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridDrawingInfo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.gridDrawingInfo.DisplayLayout.Override.RowAppearance = appearance51;
            this.gridDrawingInfo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridDrawingInfo.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridDrawingInfo.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.gridDrawingInfo.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.gridDrawingInfo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridDrawingInfo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridDrawingInfo.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridDrawingInfo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridDrawingInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDrawingInfo.Location = new System.Drawing.Point(0, 0);
            this.gridDrawingInfo.Name = "gridDrawingInfo";
            this.gridDrawingInfo.Size = new System.Drawing.Size(895, 198);
            this.gridDrawingInfo.TabIndex = 2;
            this.gridDrawingInfo.Text = "gridDrawingInfo";
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.btnAssociateSelected);
            this.ultraPanel1.ClientArea.Controls.Add(this.btnSync);
            this.ultraPanel1.ClientArea.Controls.Add(this.btnCancel);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 637);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(820, 32);
            this.ultraPanel1.TabIndex = 13;
            // 
            // btnAssociateSelected
            // 
            this.btnAssociateSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAssociateSelected.Location = new System.Drawing.Point(742, 6);
            this.btnAssociateSelected.Name = "btnAssociateSelected";
            this.btnAssociateSelected.Size = new System.Drawing.Size(75, 23);
            this.btnAssociateSelected.TabIndex = 10;
            this.btnAssociateSelected.Text = "OK";
            this.btnAssociateSelected.UseVisualStyleBackColor = true;
            this.btnAssociateSelected.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // btnSync
            // 
            this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSync.Location = new System.Drawing.Point(580, 6);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(75, 23);
            this.btnSync.TabIndex = 7;
            this.btnSync.Text = "Load";
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.btnSync_ClickEventHandler);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(661, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_ClickEventHandler);
            // 
            // CreateSyncDrawingLayerReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 691);
            this.Controls.Add(this.upmMainPanel);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.stsCustomStatusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 300);
            this.Name = "CreateSyncDrawingLayerReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CIM for LDT - Create/Sync Drawing Layers for Report";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateSyncDrawingLayerReportForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateSyncDrawingLayerReportForm_FormClosed);
            this.Load += new System.EventHandler(this.CreateSyncDrawingLayerReportForm_Load);
            this.Shown += new System.EventHandler(this.CreateSyncDrawingLayerReportForm_Shown);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.upmMainPanel.ClientArea.ResumeLayout(false);
            this.upmMainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbLineTypesInfo)).EndInit();
            this.gbLineTypesInfo.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayerLineTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbConstraintsInfo)).EndInit();
            this.gbConstraintsInfo.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayerConstraints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLayerInfo)).EndInit();
            this.gbLayerInfo.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLayoutInfo)).EndInit();
            this.gbLayoutInfo.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTELBEZOLayouts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDrawingInfo)).EndInit();
            this.gbDrawingInfo.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDrawingInfo)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

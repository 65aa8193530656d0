/*
 * Runs a WinForms dialog inside AutoCAD that loads a layer mapping spreadsheet, checks each row
 * against the layers of a chosen drawing or template, and hands the checked table to
 * Commands.UpdateObjectLayers. The constructor must connect licensing and start a session, and
 * FormClosed ends that session and disposes the license manager. On the home panel the user picks
 * a spreadsheet and a drawing. OK reads both into DataTables, shows the grid panel and calls
 * ShowLayerMapping, which colors cells through ValidateMapping and stores five error flags in a
 * static list. The run button reads those flags, so a validation must come first; most other
 * handlers open help, options, feedback or licensing windows and send errors to Common.ShowError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.CIM.LayerBoss;
using System.Reflection;
using TELBEZO.Authentication;
using TELBEZO.CIM.AppLicensingUtils;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// Both steps share one window: homePanel holds the inputs, and spreadsheetPanel, nested inside
    /// it, holds the checked mapping and the run controls.
    /// </summary>
    internal class SetObjectLayerForm : Form
    {
        /// <summary>
        /// Error flags from the last ValidateMapping run, in the order old name, new name, color,
        /// description, linetype. Because it is static, all instances share the list, and it stays
        /// null until a validation has run; RunButton_Click and BuildErrorMessage read it by index.
        /// </summary>
        private static List<bool> validationErrors;

        /// <summary>
        /// Filled by Common.InitializeLicensing in the constructor, checked before each mapping
        /// load from the home panel, and disposed and set to null when the form closes.
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager licenseManager;

        private IContainer components;

        public ToolStrip headerToolbar;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripButton guideButton;

        public StatusStrip helpStatusBar;

        private ToolStripButton submitBugOrRequestButton;

        private ToolStripButton gettingStartedButton;

        private ToolStripSeparator toolStripSeparator4;

        private Button homeOkButton;

        private ToolStripButton videoTutorialsButton;

        private Label layerStandardLabel;

        private TextBox layerStandardFileTextBox;

        private Button layerStandardFileButton;

        private Button layerStandardSampleButton;

        private Button homeCancelButton;

        private Label workingDrawingLabel;

        /// <summary>
        /// Item 0 is the current drawing entry and item 1 the browse entry; any file chosen by
        /// browsing is appended after them. The selected item's text is passed as the drawing name
        /// to the layer queries and to the final update.
        /// </summary>
        private ComboBox templateDrawingComboBox;

        private ToolStripDropDownButton mainMenuDropDownButton;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripSeparator toolStripSeparator9;

        private ToolStripMenuItem gettingStartedMenuItem;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem userGuideMenuItem;

        private ToolStripMenuItem videoTutorialsMenuItem;

        private ToolStripMenuItem submitBugMenuItem;

        private ToolStripMenuItem submitFeatureMenuItem;

        private ToolStripMenuItem checkForUpdatesMenuItem;

        private ToolStripMenuItem buyMembershipMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem exitMenuItem;

        private CheckBox isolateCheckBox;

        private Button infoLayerStandardButton;

        private Panel homePanel;

        /// <summary>
        /// Child of homePanel and docked to fill it, so making it visible covers the home controls
        /// with the mapping grid and the preview buttons.
        /// </summary>
        private Panel spreadsheetPanel;

        private Panel previewPanel;

        private Panel colorKeyPanel;

        private Label changedLabel;

        private Label errorLabel;

        private Label twoWayReplaceLabel;

        private Button changedSample;

        private Button replaceTwoWaySample;

        private Button isolateSample;

        private Button previewButton;

        private Button runButton;

        private Button cancelButton;

        private Button previewReturnButton;

        private ToolStripStatusLabel helpStatusPanel;

        private ToolStripButton supportButton;

        /// <summary>
        /// Read-only and bound to the imported mapping table. Its cell fore colors carry the
        /// validation results, and RunButton_Click passes its DataSource back as the table to
        /// apply.
        /// </summary>
        private DataGridView layerMappingGrid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SetObjectLayerForm()
        {
            this.InitializeComponent();
            templateDrawingComboBox.Items.Add(Common.CurrentDrawingItem);
            templateDrawingComboBox.Items.Add("<Browse...>");
            // Setting the index raises SelectedIndexChanged, which does nothing here because the
            // selected text is not the browse entry.
            templateDrawingComboBox.SelectedIndex = 0;
            // The membership purchase entry is shown only to users without a project membership.
            if (Common.HasProjectMembership())
            {
                buyMembershipMenuItem.Visible = false;
            }
            else
            {
                buyMembershipMenuItem.Visible = true;
            }
            bool connected = false;
            // InitializeLicensing fills both ref arguments. A failed connection throws, so no form
            // is returned and no session is started.
            Common.InitializeLicensing(ref this.licenseManager, ref connected);
            if (!connected)
            {
                throw new Exception("Failed to connect to TELBEZO product licensing service. Try new again later.");
            }
            // Started only after licensing connects; FormClosed calls the matching EndSession.
            Common.StartSession();
        }

        /// <summary>
        /// Shows a wait cursor while disabled and the default cursor when enabled, then sets
        /// Enabled on each top-level control, and child controls follow their disabled parent. The
        /// cursor step and each control have their own empty catch, so one failure does not stop
        /// the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetFormEnabled(bool enabled)
        {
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
            foreach (Control control in base.Controls)
            {
                try
                {
                    control.Enabled = enabled;
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatus(string message, Color color)
        {
            this.helpStatusPanel.Text = message;
            this.helpStatusPanel.ForeColor = color;
        }

        /// <summary>
        /// Binds the imported mapping to the grid and names its first five columns by position, so
        /// the import must yield old name, new name, color, description and linetype in that order.
        /// A table with fewer than five columns throws here, and the caller reports it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowLayerMapping(DataTable mappingTable, DataTable layerTable)
        {
            layerMappingGrid.DataSource = mappingTable;
            layerMappingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            layerMappingGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            layerMappingGrid.Columns[0].HeaderText = "Old Layer Name";
            layerMappingGrid.Columns[1].HeaderText = "New Layer Name";
            layerMappingGrid.Columns[2].HeaderText = "New Layer Color";
            layerMappingGrid.Columns[3].HeaderText = "New Layer Description";
            layerMappingGrid.Columns[4].HeaderText = "New Layer Linetype";
            // ValidateMapping colors the cells and returns the five flags. Any true flag turns the
            // status red and leaves the details to the run button's message.
            if (!Enumerable.All<bool>(this.ValidateMapping(layerMappingGrid, layerTable), (bool hasError) => !hasError))
            {
                SetStatus("Invalid data found. See highlighted cells for details.", Color.Red);
                return;
            }
            SetStatus("All valid data found. Click the 'OK' button to proceed.", Color.Black);
        }

        /// <summary>
        /// Walks every grid row, matches its old name to a layerTable row by the Object Type
        /// column, and compares each new value with that row's current value at the same column
        /// index. Unchanged values stay uncolored, and empty new name, color and linetype cells are
        /// filled from the current value. Changed values turn green when accepted, blue for a new
        /// layer name not yet in the drawing, or red when invalid. The method stores one flag per
        /// error kind and returns the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<bool> ValidateMapping(DataGridView grid, DataTable layerTable)
        {
            // The layer names of the selected drawing decide whether a new name already exists;
            // the lookup below ignores case.
            List<string> layerNames = DrawingDetails.GetAllLayerNames(this.templateDrawingComboBox.SelectedItem.ToString());
            // Accepted color values, compared as text while ignoring case.
            List<string> validColors = new List<string>(new string[]
            {
                "1",
                "2",
                "3"
            });
            // Accepted linetype names; 'bylayer' also passes because the comparison ignores case.
            List<string> validLinetypes = new List<string>(new string[]
            {
                "ByLayer",
                "ByBlock"
            });
            bool oldNameError = false;
            bool newNameError = false;
            bool colorError = false;
            bool descriptionError = false;
            bool linetypeError = false;
            // Trims the grid to its first five columns, removing from the end so the remaining
            // indices do not shift. For example, with seven columns, index 6 is removed and then
            // index 5.
            if (this.layerMappingGrid.Columns.Count > 5)
            {
                for (int columnIndex = this.layerMappingGrid.Columns.Count - 1; columnIndex >= 5; columnIndex--)
                {
                    this.layerMappingGrid.Columns.RemoveAt(columnIndex);
                }
            }
            // Each row is handled in its own try. A null cell value or a null Object Type value
            // throws, and the empty catch then skips the rest of that row without setting any
            // flag.
            foreach (DataGridViewRow row in grid.Rows)
            {
                try
                {
                    if (!string.IsNullOrEmpty(row.Cells[0].Value.ToString()))
                    {
                        // Takes the first layerTable row whose Object Type equals the old name
                        // exactly, including case. When none match, the old name cell turns red
                        // further down.
                        DataRow layerRow = (from candidate in DataTableExtensions.AsEnumerable(layerTable) where candidate.Field<string>("Object Type").Equals(row.Cells[0].Value.ToString()) select candidate).FirstOrDefault<DataRow>();
                        if (layerRow != null)
                        {
                            string text = row.Cells[1].Value.ToString();
                            if (!string.IsNullOrEmpty(text))
                            {
                                // Example: with current layer 'A-WALL', a new name 'E-WALL' not in
                                // the drawing turns blue and stays blue. 'E:WALL' holds a listed
                                // character, so it turns red and sets the new name flag. A new
                                // name that already exists in the drawing, in any case, turns
                                // green.
                                if (!layerRow[1].ToString().Equals(text))
                                {
                                    if (!layerNames.Contains(text, StringComparer.CurrentCultureIgnoreCase))
                                    {
                                        row.Cells[1].Style.ForeColor = Color.Blue;
                                        foreach (char invalidChar in "<>/\\:;\"?*|,=`")
                                        {
                                            if (text.Contains(invalidChar))
                                            {
                                                row.Cells[1].Style.ForeColor = Color.Red;
                                                newNameError = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        row.Cells[1].Style.ForeColor = Color.Green;
                                    }
                                }
                            }
                            else
                            {
                                // An empty new name takes the current layer name, which writes
                                // through to the bound table for this row.
                                row.Cells[1].Value = layerRow[1].ToString();
                            }
                            string text2 = row.Cells[2].Value.ToString();
                            if (!string.IsNullOrEmpty(text2))
                            {
                                // A changed color passes only when it is one of the accepted
                                // values. For example, '2' turns green, while '7' turns red and
                                // sets the color flag.
                                if (!layerRow[2].ToString().Equals(text2))
                                {
                                    if (!validColors.Contains(text2, StringComparer.CurrentCultureIgnoreCase))
                                    {
                                        row.Cells[2].Style.ForeColor = Color.Red;
                                        colorError = true;
                                    }
                                    else
                                    {
                                        row.Cells[2].Style.ForeColor = Color.Green;
                                    }
                                }
                            }
                            else
                            {
                                row.Cells[2].Value = layerRow[2].ToString();
                            }
                            // Linetype sits in column 4 and is checked before the description in
                            // column 3; a changed value must be one of the accepted names.
                            string text3 = row.Cells[4].Value.ToString();
                            if (!string.IsNullOrEmpty(text3))
                            {
                                if (!layerRow[4].ToString().Equals(text3))
                                {
                                    if (!validLinetypes.Contains(text3, StringComparer.CurrentCultureIgnoreCase))
                                    {
                                        row.Cells[4].Style.ForeColor = Color.Red;
                                        linetypeError = true;
                                    }
                                    else
                                    {
                                        row.Cells[4].Style.ForeColor = Color.Green;
                                    }
                                }
                            }
                            else
                            {
                                row.Cells[4].Value = layerRow[4].ToString();
                            }
                            // Unlike the other columns, an empty description stays empty rather
                            // than being filled from the current value. A changed description
                            // fails only on a character from the same list used for names.
                            string text4 = row.Cells[3].Value.ToString();
                            if (!string.IsNullOrEmpty(text4) && !layerRow[3].ToString().Equals(text4))
                            {
                                row.Cells[3].Style.ForeColor = Color.Green;
                                foreach (char invalidChar2 in "<>/\\:;\"?*|,=`")
                                {
                                    if (text4.Contains(invalidChar2))
                                    {
                                        row.Cells[3].Style.ForeColor = Color.Red;
                                        descriptionError = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The old name matched no layerTable row.
                            row.Cells[0].Style.ForeColor = Color.Red;
                            oldNameError = true;
                        }
                    }
                    else
                    {
                        // A blank old name counts under the same flag as an unmatched one.
                        row.Cells[0].Style.ForeColor = Color.Red;
                        oldNameError = true;
                    }
                }
                catch
                {
                }
            }
            // This order is the one BuildErrorMessage reads by index; the new list replaces the
            // shared static one before it is returned.
            validationErrors = new List<bool>
            {
                oldNameError,
                newNameError,
                colorError,
                descriptionError,
                linetypeError
            };
            return validationErrors;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreWindowPlacement()
        {
            try
            {
                if (UserSettings.Default.RememberLastSetObjectLayerFormWindowSizeAndPosition)
                {
                    // With a single screen, the form is reset when the saved X is past the primary
                    // working area width or its right edge would fall left of 0. For example,
                    // width 1920 and saved X 2500 put the form back at (200, 200). Setups with
                    // more than one screen skip this check.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null && (UserSettings.Default.SetObjectLayerFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.Default.SetObjectLayerFormWindowPosition.X + UserSettings.Default.SetObjectLayerFormWindowSize.Width < 0))
                    {
                        this.Location = new Point(200, 200);
                    }
                    else
                    {
                        // A zero position or a zero size counts as never saved and leaves the
                        // current value in place.
                        if (UserSettings.Default.SetObjectLayerFormWindowPosition.X != 0 || UserSettings.Default.SetObjectLayerFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.Default.SetObjectLayerFormWindowPosition;
                        }
                        if (UserSettings.Default.SetObjectLayerFormWindowSize.Width != 0 || UserSettings.Default.SetObjectLayerFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.Default.SetObjectLayerFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new Point(200, 200);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveWindowPlacement()
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.Default.SetObjectLayerFormWindowPosition = base.Location;
                    UserSettings.Default.SetObjectLayerFormWindowSize = base.Size;
                    UserSettings.Default.SaveSettings();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetProductGuid(), this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutForm()
        {
            string downloadUrl = string.Empty;
            string text = Common.GetProductInfo().GetBuyNowUrl();
            downloadUrl = Common.GetProductInfo().GetLatestInstallerDownloadUrl();
            AboutFormData aboutFormData = new AboutFormData(Common.GetProductName(), Common.GetProductVersion(), Common.GetFullProductName(), Common.GetCopyright(), Common.GetCompanyName(), Common.GetProductGuid(), Assembly.GetExecutingAssembly(), downloadUrl, text, "DIP001", "Bug Report - Layer Boss")
            {
                ProductFamily = ProductFamily.ProjectMembership
            };
            AboutForm aboutForm = new AboutForm(aboutFormData);
            aboutForm.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptions()
        {
            try
            {
                OptionsForm optionsForm = new OptionsForm(UserSettings.Default.RememberLastSetObjectLayerFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Default.RememberLastSetObjectLayerFormWindowSizeAndPosition = optionsForm.GetRememberWindowSizeAndPosition();
                    UserSettings.Default.SaveSettings();
                }
            }
            catch (Exception e)
            {
                Common.ShowError(e, "An error occurred opening the options window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenFeatureRequest()
        {
            Process.Start(AboutForm.UpdateRequestFeatureURL("DIP001", Common.GetProductName(), Assembly.GetExecutingAssembly()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenBugReport()
        {
            Process.Start(AboutForm.UpdateReportBugURL("Bug Report - Layer Boss", Common.GetProductName(), Common.GetFullProductName(), Assembly.GetExecutingAssembly()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenVideoTutorials()
        {
            Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetObjectLayerForm_Shown(object sender, EventArgs e)
        {
            RestoreWindowPlacement();
            base.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetObjectLayerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.SaveWindowPlacement();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred closing event.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetObjectLayerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndSession();
            if (this.licenseManager != null)
            {
                this.licenseManager.Dispose();
                this.licenseManager = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitBugOrRequestButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowAboutForm();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the submit bug or feature window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitBugMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowAboutForm();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the submit bug or feature window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred exiting the application.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GuideButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the help window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UserGuideMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowUserGuide();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the help window.", this);
            }
        }

        /// <summary>
        /// Both this toolbar button and the menu entry with the same label open the options window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GettingStartedButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the options window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GettingStartedMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the options window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuyMembershipMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred displaying licensing registration status information.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HomeOkButton_Click(object sender, EventArgs e)
        {
            if (!Common.CheckLicense(this.licenseManager))
            {
                return;
            }
            try
            {
                if (string.IsNullOrEmpty(this.layerStandardFileTextBox.Text))
                {
                    MessageBox.Show("Layer standard has not been selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (!File.Exists(this.layerStandardFileTextBox.Text))
                {
                    MessageBox.Show(string.Format("{0} doesn't exist.", this.layerStandardFileTextBox.Text), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.spreadsheetPanel.Visible = true;
                    DataTable mappingTable = SpreadsheetFunctions.ImportLayerSpreadsheet(this.layerStandardFileTextBox.Text);
                    // Current object layers of the selected drawing. ValidateMapping reads the
                    // Object Type column and columns 1 to 4 of the matching row.
                    DataTable layerTable = Commands.GetObjectLayers(this.templateDrawingComboBox.SelectedItem.ToString());
                    this.ShowLayerMapping(mappingTable, layerTable);
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred previewing the layer mapping.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitFeatureMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.OpenFeatureRequest();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the submit a feature request window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckForUpdatesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.OpenBugReport();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening the report a bug window.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VideoTutorials_Click(object sender, EventArgs e)
        {
            try
            {
                this.OpenVideoTutorials();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred opening video tutorials.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HomeCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred exiting the application.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayerStandardFileButton_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Title = "Select Layer Standard",
                    DefaultExt = "xlsx",
                    Filter = "Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*"
                };
                // A failure reading the drawing path only leaves the dialog in its default folder.
                // Picking a file fills the text box but does not load it.
                try
                {
                    openFileDialog.InitialDirectory = Commands.GetDrawingPath();
                }
                catch
                {
                }
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.layerStandardFileTextBox.Text = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred Selecting a layer standard.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayerStandardSampleButton_Click(object sender, EventArgs e)
        {
            try
            {
                SpreadsheetGear.IWorkbook workbook = SpreadsheetFunctions.CreateSampleWorkbook();
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx|All Files (*.*)|*.*";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = "LayerStandardExample.xlsx";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string text = saveFileDialog.FileName;
                    if (File.Exists(text) && Commands.IsFileInUse(text))
                    {
                        MessageBox.Show(string.Format("{0} is locked by another application. Close the file and try again.", text), "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        workbook.SaveAs(text, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
                        if (MessageBox.Show(string.Format("Would you like to open {0} now?", text), "Layer Boss", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            Process.Start(text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred creating a sample layer standard.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TemplateDrawingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.templateDrawingComboBox.Text.Equals("<Browse...>"))
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog
                    {
                        Title = "Select Drawing Template File",
                        Filter = "Drawing Template (*.dwt)|*.dwt|Drawing (*.dwg)|*.dwg|All Files (*.*)|*.*",
                        FilterIndex = this.GetDefaultFilterIndex()
                    };
                    // A 'Template' default opens the dialog in AutoCAD's template folder from its
                    // preferences; any other value tries the last saved drawing folder.
                    if (UserSettings.Default.DrawingSelectionDefault == "Template")
                    {
                        string initialDirectory = ((AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.TemplateDwgPath;
                        openFileDialog.InitialDirectory = initialDirectory;
                    }
                    else
                    {
                        try
                        {
                            openFileDialog.InitialDirectory = UserSettings.Default.DwgFilePath;
                        }
                        catch
                        {
                        }
                    }
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        int num = this.templateDrawingComboBox.Items.Add(openFileDialog.FileName);
                        this.templateDrawingComboBox.SelectedIndex = num;
                        // The folder is stored only when the previous choice was a drawing,
                        // because the default is overwritten after this check. For example,
                        // C:\Plans\site.dwg stores C:\Plans.
                        if (UserSettings.Default.DrawingSelectionDefault == "Drawing")
                        {
                            string text = openFileDialog.FileName;
                            text = text.Substring(0, text.LastIndexOf("\\"));
                            UserSettings.Default.DwgFilePath = text;
                        }
                        UserSettings.Default.DrawingSelectionDefault = this.GetSelectionDefault(openFileDialog.FileName);
                        UserSettings.Default.SaveSettings();
                    }
                    else
                    {
                        this.templateDrawingComboBox.SelectedIndex = this.templateDrawingComboBox.FindString(Common.CurrentDrawingItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDefaultFilterIndex()
        {
            if (UserSettings.Default.DrawingSelectionDefault == "Drawing")
            {
                return 1;
            }
            if (UserSettings.Default.DrawingSelectionDefault == "Template")
            {
                return 2;
            }
            return 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSelectionDefault(string fileName)
        {
            string result;
            string extension = fileName.Substring(fileName.Length - 4);
            if (extension == ".dwg")
            {
                result = "Drawing";
            }
            else if (extension == ".dwt")
            {
                result = "Template";
            }
            else
            {
                result = "Drawing";
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InfoLayerStandardButton_Click(object sender, EventArgs e)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("1. The first row of the spreadsheet must start with 'Layer Name' in Cell A1. The second row begins data layers.");
                MessageBox.Show(stringBuilder.ToString(), "Layer Boss Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred showing help for the layer standard.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PreviewReturnButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.spreadsheetPanel.Visible = false;
                this.homePanel.Visible = true;
                this.helpStatusPanel.Text = "";
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred exiting the application.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Enumerable.All<bool>(validationErrors, (bool hasError) => !hasError))
                {
                    MessageBox.Show(this.BuildErrorMessage(validationErrors), "Layer Boss", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    base.Close();
                    Commands.UpdateObjectLayers(this.layerMappingGrid.DataSource as DataTable, this.templateDrawingComboBox.SelectedItem.ToString(), this.isolateCheckBox.Checked);
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildErrorMessage(List<bool> errors)
        {
            string text = "Invalid data found:";
            if (errors[0])
            {
                text += "\r\n* Missing or incomplete Old Layer Name. Old Layer Name cannot be blank.";
            }
            if (errors[1])
            {
                text += "\r\n* New Layer Name contains one of the following invalid characters: <>/\\:;\"?*|,=`";
            }
            if (errors[2])
            {
                text += "\r\n* New Layer Color must be 1, 2, or 3.";
            }
            if (errors[3])
            {
                text += "\r\n* New Layer Description contains one of the following invalid characters: <>/\\:;\"?*|,=`";
            }
            if (errors[4])
            {
                text += "\r\n* New Layer Linetype must be ByLayer or ByBlock (case insensitive).";
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PreviewButton_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable mappingTable = SpreadsheetFunctions.ImportLayerSpreadsheet(this.layerStandardFileTextBox.Text);
                DataTable layerTable = Commands.GetObjectLayers(this.templateDrawingComboBox.SelectedItem.ToString());
                this.ShowLayerMapping(mappingTable, layerTable);
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "An error occurred previewing the layer standard.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayerMappingGrid_SelectionChanged(object sender, EventArgs e)
        {
            this.layerMappingGrid.SelectionChanged -= new EventHandler(this.LayerMappingGrid_SelectionChanged);
            this.layerMappingGrid.ClearSelection();
            this.layerMappingGrid.SelectionChanged += new EventHandler(this.LayerMappingGrid_SelectionChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportButton_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.LayerBossArchitecture, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header toolbar and menu, the status bar and the home panel. The grid panel
        /// sits inside the home panel, hidden, with a bottom strip holding the color key and the
        /// Return, Preview, OK and Cancel buttons. The key's green, red and blue match the fore
        /// colors ValidateMapping assigns. The grid's selection colors equal its normal colors, so
        /// a selected row shows those fore colors unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SetObjectLayerForm));
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();

            this.headerToolbar = new ToolStrip();
            this.mainMenuDropDownButton = new ToolStripDropDownButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.gettingStartedMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.userGuideMenuItem = new ToolStripMenuItem();
            this.videoTutorialsMenuItem = new ToolStripMenuItem();
            this.submitBugMenuItem = new ToolStripMenuItem();
            this.submitFeatureMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesMenuItem = new ToolStripMenuItem();
            this.buyMembershipMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.exitMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.gettingStartedButton = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.guideButton = new ToolStripButton();
            this.videoTutorialsButton = new ToolStripButton();
            this.supportButton = new ToolStripButton();
            this.submitBugOrRequestButton = new ToolStripButton();
            this.helpStatusBar = new StatusStrip();
            this.helpStatusPanel = new ToolStripStatusLabel();
            this.homeOkButton = new Button();
            this.layerStandardLabel = new Label();
            this.layerStandardFileTextBox = new TextBox();
            this.layerStandardFileButton = new Button();
            this.layerStandardSampleButton = new Button();
            this.homeCancelButton = new Button();
            this.workingDrawingLabel = new Label();
            this.templateDrawingComboBox = new ComboBox();
            this.isolateCheckBox = new CheckBox();
            this.infoLayerStandardButton = new Button();
            this.homePanel = new Panel();
            this.spreadsheetPanel = new Panel();
            this.layerMappingGrid = new DataGridView();
            this.previewPanel = new Panel();
            this.previewReturnButton = new Button();
            this.colorKeyPanel = new Panel();
            this.changedLabel = new Label();
            this.errorLabel = new Label();
            this.twoWayReplaceLabel = new Label();
            this.changedSample = new Button();
            this.replaceTwoWaySample = new Button();
            this.isolateSample = new Button();
            this.previewButton = new Button();
            this.runButton = new Button();
            this.cancelButton = new Button();
            this.headerToolbar.SuspendLayout();
            this.helpStatusBar.SuspendLayout();
            this.homePanel.SuspendLayout();
            this.spreadsheetPanel.SuspendLayout();
            ((ISupportInitialize)this.layerMappingGrid).BeginInit();
            this.previewPanel.SuspendLayout();
            this.colorKeyPanel.SuspendLayout();
            base.SuspendLayout();
            this.headerToolbar.BackColor = Color.White;
            this.headerToolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.headerToolbar.Items.AddRange(new ToolStripItem[]
            {
                this.mainMenuDropDownButton,
                this.toolStripSeparator2,
                this.gettingStartedButton,
                this.toolStripSeparator4,
                this.guideButton,
                this.videoTutorialsButton,
                this.supportButton,
                this.submitBugOrRequestButton
            });
            this.headerToolbar.Location = new Point(0, 0);
            this.headerToolbar.Name = "HEADERTOOLBAR";
            this.headerToolbar.Padding = new Padding(0);
            this.headerToolbar.Size = new Size(617, 43);
            this.headerToolbar.TabIndex = 11;
            this.headerToolbar.Text = "HEADERTOOLBAR";
            this.mainMenuDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mainMenuDropDownButton.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.toolStripSeparator5,
                this.toolStripSeparator9,
                this.gettingStartedMenuItem,
                this.toolStripSeparator3,
                this.userGuideMenuItem,
                this.videoTutorialsMenuItem,
                this.submitBugMenuItem,
                this.submitFeatureMenuItem,
                this.checkForUpdatesMenuItem,
                this.buyMembershipMenuItem,
                this.toolStripSeparator1,
                this.exitMenuItem
            });
            this.mainMenuDropDownButton.Image = (Image)componentResourceManager.GetObject("toolStripDropDownButton1.Image");
            this.mainMenuDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.mainMenuDropDownButton.ImageTransparentColor = Color.Transparent;
            this.mainMenuDropDownButton.Name = "toolStripDropDownButton1";
            this.mainMenuDropDownButton.Padding = new Padding(2);
            this.mainMenuDropDownButton.Size = new Size(49, 40);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(177, 6);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(177, 6);
            this.gettingStartedMenuItem.Image = (Image)componentResourceManager.GetObject("gettingStartedToolStripMenuItem.Image");
            this.gettingStartedMenuItem.Name = "gettingStartedToolStripMenuItem";
            this.gettingStartedMenuItem.Size = new Size(180, 22);
            this.gettingStartedMenuItem.Text = "Getting Started";
            this.gettingStartedMenuItem.ToolTipText = "Getting Started in Layer Boss";
            this.gettingStartedMenuItem.Click += new EventHandler(this.GettingStartedMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(177, 6);
            this.userGuideMenuItem.Image = (Image)componentResourceManager.GetObject("toolStripMenuItem2.Image");
            this.userGuideMenuItem.Name = "toolStripMenuItem2";
            this.userGuideMenuItem.Size = new Size(180, 22);
            this.userGuideMenuItem.Text = "User Guide";
            this.userGuideMenuItem.ToolTipText = "Layer Boss User Guide";
            this.userGuideMenuItem.Click += new EventHandler(this.UserGuideMenuItem_Click);
            this.videoTutorialsMenuItem.Image = (Image)componentResourceManager.GetObject("SendFeedbackToolStripMenuItem.Image");
            this.videoTutorialsMenuItem.Name = "SendFeedbackToolStripMenuItem";
            this.videoTutorialsMenuItem.Size = new Size(180, 22);
            this.videoTutorialsMenuItem.Text = "Video Tutorials...";
            this.videoTutorialsMenuItem.Click += new EventHandler(this.VideoTutorials_Click);
            this.submitBugMenuItem.Image = (Image)componentResourceManager.GetObject("toolStripMenuItem9.Image");
            this.submitBugMenuItem.Name = "toolStripMenuItem9";
            this.submitBugMenuItem.Size = new Size(180, 22);
            this.submitBugMenuItem.Text = "Submit A Bug...";
            this.submitBugMenuItem.ToolTipText = "Submit a bug for Layer Boss";
            this.submitBugMenuItem.Click += new EventHandler(this.SubmitBugMenuItem_Click);
            this.submitFeatureMenuItem.Image = (Image)componentResourceManager.GetObject("toolStripMenuItem6.Image");
            this.submitFeatureMenuItem.Name = "toolStripMenuItem6";
            this.submitFeatureMenuItem.Size = new Size(180, 22);
            this.submitFeatureMenuItem.Text = "Submit A Feature...";
            this.submitFeatureMenuItem.Click += new EventHandler(this.SubmitFeatureMenuItem_Click);
            this.checkForUpdatesMenuItem.Image = (Image)componentResourceManager.GetObject("toolStripMenuItem4.Image");
            this.checkForUpdatesMenuItem.Name = "toolStripMenuItem4";
            this.checkForUpdatesMenuItem.Size = new Size(180, 22);
            this.checkForUpdatesMenuItem.Text = "Check For Updates...";
            this.checkForUpdatesMenuItem.Click += new EventHandler(this.CheckForUpdatesMenuItem_Click);
            this.buyMembershipMenuItem.Image = (Image)componentResourceManager.GetObject("TheCADSpotStore_Bot.Image");
            this.buyMembershipMenuItem.Name = "TheCADSpotStore_Bot";
            this.buyMembershipMenuItem.Size = new Size(180, 22);
            this.buyMembershipMenuItem.Text = "Buy Project Membership...";
            this.buyMembershipMenuItem.ToolTipText = "Buy Project Membership";
            this.buyMembershipMenuItem.Click += new EventHandler(this.BuyMembershipMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(177, 6);
            this.exitMenuItem.Name = "toolStripMenuItem1";
            this.exitMenuItem.Size = new Size(180, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.ToolTipText = "Exit the application";
            this.exitMenuItem.Click += new EventHandler(this.ExitMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 43);
            this.gettingStartedButton.Image = (Image)componentResourceManager.GetObject("GettingStartedButton.Image");
            this.gettingStartedButton.ImageTransparentColor = Color.Magenta;
            this.gettingStartedButton.Name = "GettingStartedButton";
            this.gettingStartedButton.Size = new Size(69, 40);
            this.gettingStartedButton.Text = "Getting Started";
            this.gettingStartedButton.ToolTipText = "Getting Started in Layer Boss";
            this.gettingStartedButton.Click += new EventHandler(this.GettingStartedButton_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 43);
            this.guideButton.Image = (Image)componentResourceManager.GetObject("GuideButton.Image");
            this.guideButton.ImageTransparentColor = Color.Magenta;
            this.guideButton.Name = "GuideButton";
            this.guideButton.Size = new Size(52, 40);
            this.guideButton.Text = "User Guide";
            this.guideButton.ToolTipText = "Layer Boss User Guide";
            this.guideButton.Click += new EventHandler(this.GuideButton_Click);
            this.videoTutorialsButton.Image = (Image)componentResourceManager.GetObject("VideoTutorialsButton.Image");
            this.videoTutorialsButton.ImageTransparentColor = Color.Magenta;
            this.videoTutorialsButton.Name = "VideoTutorialsButton";
            this.videoTutorialsButton.Size = new Size(62, 40);
            this.videoTutorialsButton.Text = "Video Tutorials...";
            this.videoTutorialsButton.Click += new EventHandler(this.VideoTutorials_Click);
            this.supportButton.Image = (Image)componentResourceManager.GetObject("TELBEZOSupport.Image");
            this.supportButton.ImageTransparentColor = Color.Magenta;
            this.supportButton.Name = "TELBEZOSupport";
            this.supportButton.Size = new Size(78, 40);
            this.supportButton.Text = "TELBEZO Support...";
            this.supportButton.Click += new EventHandler(this.SupportButton_Click);
            this.submitBugOrRequestButton.Image = (Image)componentResourceManager.GetObject("SubmitBugOrRequestButton.Image");
            this.submitBugOrRequestButton.ImageTransparentColor = Color.Magenta;
            this.submitBugOrRequestButton.Name = "SubmitBugOrRequestButton";
            this.submitBugOrRequestButton.Size = new Size(60, 40);
            this.submitBugOrRequestButton.Text = "Submit A Bug...";
            this.submitBugOrRequestButton.ToolTipText = "Submit a bug for Layer Boss";
            this.submitBugOrRequestButton.Click += new EventHandler(this.SubmitBugOrRequestButton_Click);
            this.helpStatusBar.Items.AddRange(new ToolStripItem[]
            {
                this.helpStatusPanel
            });
            this.helpStatusBar.Location = new Point(0, 237);
            this.helpStatusBar.Name = "HELPSTATUSBAR";
            this.helpStatusBar.Size = new Size(617, 22);
            this.helpStatusBar.TabIndex = 10;
            this.helpStatusPanel.Name = "HELPSTATUSPANEL";
            this.helpStatusPanel.Size = new Size(0, 17);
            this.homeOkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.homeOkButton.Location = new Point(460, 168);
            this.homeOkButton.Name = "RUNBUTTON";
            this.homeOkButton.Size = new Size(75, 23);
            this.homeOkButton.TabIndex = 12;
            this.homeOkButton.Text = "OK";
            this.homeOkButton.UseVisualStyleBackColor = true;
            this.homeOkButton.Click += new EventHandler(this.HomeOkButton_Click);
            this.layerStandardLabel.AutoSize = true;
            this.layerStandardLabel.Location = new Point(7, 6);
            this.layerStandardLabel.Name = "LAYERSTANDARDLABEL";
            this.layerStandardLabel.Size = new Size(36, 13);
            this.layerStandardLabel.TabIndex = 13;
            this.layerStandardLabel.Text = "Layer Standard";
            this.layerStandardFileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.layerStandardFileTextBox.Location = new Point(77, 6);
            this.layerStandardFileTextBox.Name = "LAYERSTANDARDFILETEXTBOX";
            this.layerStandardFileTextBox.Size = new Size(458, 20);
            this.layerStandardFileTextBox.TabIndex = 14;
            this.layerStandardFileButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.layerStandardFileButton.Location = new Point(541, 5);
            this.layerStandardFileButton.Name = "LAYERSTANDARDFILEBUTTON";
            this.layerStandardFileButton.Size = new Size(73, 22);
            this.layerStandardFileButton.TabIndex = 15;
            this.layerStandardFileButton.Text = "<Browse...>";
            this.layerStandardFileButton.UseVisualStyleBackColor = true;
            this.layerStandardFileButton.Click += new EventHandler(this.LayerStandardFileButton_Click);
            this.layerStandardSampleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.layerStandardSampleButton.Location = new Point(8, 168);
            this.layerStandardSampleButton.Name = "LAYERSTANDARDSAMPLE";
            this.layerStandardSampleButton.Size = new Size(126, 23);
            this.layerStandardSampleButton.TabIndex = 16;
            this.layerStandardSampleButton.Text = "Create Example...";
            this.layerStandardSampleButton.UseVisualStyleBackColor = true;
            this.layerStandardSampleButton.Click += new EventHandler(this.LayerStandardSampleButton_Click);
            this.homeCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.homeCancelButton.Location = new Point(539, 168);
            this.homeCancelButton.Name = "CANCELBUTTON";
            this.homeCancelButton.Size = new Size(75, 23);
            this.homeCancelButton.TabIndex = 17;
            this.homeCancelButton.Text = "Cancel";
            this.homeCancelButton.UseVisualStyleBackColor = true;
            this.homeCancelButton.Click += new EventHandler(this.HomeCancelButton_Click);
            this.workingDrawingLabel.AutoSize = true;
            this.workingDrawingLabel.Location = new Point(7, 41);
            this.workingDrawingLabel.Name = "WORKINGDRAWINGLABEL";
            this.workingDrawingLabel.Size = new Size(49, 13);
            this.workingDrawingLabel.TabIndex = 19;
            this.workingDrawingLabel.Text = "Template";
            this.templateDrawingComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.templateDrawingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.templateDrawingComboBox.FormattingEnabled = true;
            this.templateDrawingComboBox.Location = new Point(77, 38);
            this.templateDrawingComboBox.Name = "TEMPLATEDRAWINGCOMBOBOX";
            this.templateDrawingComboBox.Size = new Size(458, 21);
            this.templateDrawingComboBox.TabIndex = 20;
            this.templateDrawingComboBox.SelectedIndexChanged += new EventHandler(this.TemplateDrawingComboBox_SelectedIndexChanged);
            this.isolateCheckBox.AutoSize = true;
            this.isolateCheckBox.Location = new Point(10, 83);
            this.isolateCheckBox.Name = "ISOLATECHECKBOX";
            this.isolateCheckBox.Size = new Size(112, 17);
            this.isolateCheckBox.TabIndex = 21;
            this.isolateCheckBox.Text = "Isolate At Insertion";
            this.isolateCheckBox.UseVisualStyleBackColor = true;
            this.infoLayerStandardButton.FlatAppearance.BorderSize = 0;
            this.infoLayerStandardButton.FlatStyle = FlatStyle.Flat;
            this.infoLayerStandardButton.Image = (Image)componentResourceManager.GetObject("infoLayerStandardButton.Image");
            this.infoLayerStandardButton.Location = new Point(128, 82);
            this.infoLayerStandardButton.Name = "infoLayerStandardButton";
            this.infoLayerStandardButton.Size = new Size(26, 17);
            this.infoLayerStandardButton.TabIndex = 22;
            this.infoLayerStandardButton.UseVisualStyleBackColor = true;
            this.infoLayerStandardButton.Click += new EventHandler(this.InfoLayerStandardButton_Click);
            this.homePanel.Controls.Add(this.spreadsheetPanel);
            this.homePanel.Controls.Add(this.layerStandardFileTextBox);
            this.homePanel.Controls.Add(this.infoLayerStandardButton);
            this.homePanel.Controls.Add(this.homeCancelButton);
            this.homePanel.Controls.Add(this.layerStandardSampleButton);
            this.homePanel.Controls.Add(this.layerStandardLabel);
            this.homePanel.Controls.Add(this.homeOkButton);
            this.homePanel.Controls.Add(this.isolateCheckBox);
            this.homePanel.Controls.Add(this.layerStandardFileButton);
            this.homePanel.Controls.Add(this.workingDrawingLabel);
            this.homePanel.Dock = DockStyle.Fill;
            this.homePanel.Location = new Point(0, 43);
            this.homePanel.Name = "HOMEPANEL";
            this.homePanel.Size = new Size(617, 194);
            this.homePanel.TabIndex = 23;
            this.spreadsheetPanel.Controls.Add(this.layerMappingGrid);
            this.spreadsheetPanel.Controls.Add(this.previewPanel);
            this.homePanel.Controls.Add(this.templateDrawingComboBox);
            this.spreadsheetPanel.Dock = DockStyle.Fill;
            this.spreadsheetPanel.Location = new Point(0, 0);
            this.spreadsheetPanel.Name = "SpreadsheetPanel";
            this.spreadsheetPanel.Size = new Size(617, 194);
            this.spreadsheetPanel.TabIndex = 23;
            this.spreadsheetPanel.Visible = false;
            this.layerMappingGrid.AllowUserToAddRows = false;
            this.layerMappingGrid.AllowUserToDeleteRows = false;
            this.layerMappingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.layerMappingGrid.DefaultCellStyle = cellStyle;
            this.layerMappingGrid.Dock = DockStyle.Fill;
            this.layerMappingGrid.Location = new Point(0, 0);
            this.layerMappingGrid.MultiSelect = false;
            this.layerMappingGrid.Name = "LAYERMAPPINGGRID";
            this.layerMappingGrid.ReadOnly = true;
            this.layerMappingGrid.RowHeadersVisible = false;
            this.layerMappingGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.layerMappingGrid.Size = new System.Drawing.Size(617, 140);
            this.layerMappingGrid.TabIndex = 21;
            this.layerMappingGrid.SelectionChanged += new System.EventHandler(this.LayerMappingGrid_SelectionChanged);
            this.previewPanel.Controls.Add(this.previewReturnButton);
            this.previewPanel.Controls.Add(this.colorKeyPanel);
            this.previewPanel.Controls.Add(this.previewButton);
            this.previewPanel.Controls.Add(this.runButton);
            this.previewPanel.Controls.Add(this.cancelButton);
            this.previewPanel.Dock = DockStyle.Bottom;
            this.previewPanel.Location = new Point(0, 140);
            this.previewPanel.Name = "PREVIEWPANEL";
            this.previewPanel.Size = new Size(617, 54);
            this.previewPanel.TabIndex = 20;
            this.previewReturnButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.previewReturnButton.Location = new Point(379, 28);
            this.previewReturnButton.Name = "PREVIEWRETURNBUTTON";
            this.previewReturnButton.Size = new Size(75, 23);
            this.previewReturnButton.TabIndex = 16;
            this.previewReturnButton.Text = "&Return";
            this.previewReturnButton.UseVisualStyleBackColor = true;
            this.previewReturnButton.Click += new EventHandler(this.PreviewReturnButton_Click);
            this.colorKeyPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.colorKeyPanel.Controls.Add(this.changedLabel);
            this.colorKeyPanel.Controls.Add(this.errorLabel);
            this.colorKeyPanel.Controls.Add(this.twoWayReplaceLabel);
            this.colorKeyPanel.Controls.Add(this.changedSample);
            this.colorKeyPanel.Controls.Add(this.replaceTwoWaySample);
            this.colorKeyPanel.Controls.Add(this.isolateSample);
            this.colorKeyPanel.Location = new Point(3, 6);
            this.colorKeyPanel.MaximumSize = new Size(213, 45);
            this.colorKeyPanel.MinimumSize = new Size(213, 45);
            this.colorKeyPanel.Name = "COLORKEYPANEL";
            this.colorKeyPanel.Size = new Size(213, 45);
            this.colorKeyPanel.TabIndex = 15;
            this.changedLabel.AutoSize = true;
            this.changedLabel.ForeColor = Color.Blue;
            this.changedLabel.Location = new Point(38, 30);
            this.changedLabel.Name = "CHANGEDLABEL";
            this.changedLabel.Size = new Size(145, 13);
            this.changedLabel.TabIndex = 17;
            this.changedLabel.Text = "Information layer data changed.";
            this.errorLabel.AutoSize = true;
            this.errorLabel.ForeColor = Color.Red;
            this.errorLabel.Location = new Point(38, 17);
            this.errorLabel.Name = "ERRORLABEL";
            this.errorLabel.Size = new Size(29, 13);
            this.errorLabel.TabIndex = 16;
            this.errorLabel.Text = "Error";
            this.twoWayReplaceLabel.AutoSize = true;
            this.twoWayReplaceLabel.ForeColor = Color.Green;
            this.twoWayReplaceLabel.Location = new Point(38, 4);
            this.twoWayReplaceLabel.Name = "2WAYREPLACELABEL";
            this.twoWayReplaceLabel.Size = new Size(48, 13);
            this.twoWayReplaceLabel.TabIndex = 15;
            this.twoWayReplaceLabel.Text = "2-Way In";
            this.changedSample.BackColor = Color.Blue;
            this.changedSample.Enabled = false;
            this.changedSample.Location = new Point(3, 29);
            this.changedSample.Name = "0CHANGEDSAMPLE";
            this.changedSample.Size = new Size(35, 14);
            this.changedSample.TabIndex = 14;
            this.changedSample.TabStop = false;
            this.changedSample.UseVisualStyleBackColor = false;
            this.replaceTwoWaySample.BackColor = Color.Green;
            this.replaceTwoWaySample.BackgroundImageLayout = ImageLayout.None;
            this.replaceTwoWaySample.Enabled = false;
            this.replaceTwoWaySample.Location = new Point(3, 3);
            this.replaceTwoWaySample.Name = "0REPLACE2WAYSAMPLE";
            this.replaceTwoWaySample.Size = new Size(35, 14);
            this.replaceTwoWaySample.TabIndex = 12;
            this.replaceTwoWaySample.TabStop = false;
            this.replaceTwoWaySample.UseVisualStyleBackColor = false;
            this.isolateSample.BackColor = Color.Red;
            this.isolateSample.Enabled = false;
            this.isolateSample.Location = new Point(3, 15);
            this.isolateSample.Name = "0ISOLATESAMPLE";
            this.isolateSample.Size = new Size(35, 14);
            this.isolateSample.TabIndex = 13;
            this.isolateSample.TabStop = false;
            this.isolateSample.UseVisualStyleBackColor = false;
            this.previewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.previewButton.Location = new Point(460, 28);
            this.previewButton.Name = "PREVIEWBUTTON";
            this.previewButton.Size = new Size(75, 23);
            this.previewButton.TabIndex = 10;
            this.previewButton.Text = "Preview";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new EventHandler(this.PreviewButton_Click);
            this.runButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.runButton.Location = new Point(298, 28);
            this.runButton.Name = "RUNBUTTON";
            this.runButton.Size = new Size(75, 23);
            this.runButton.TabIndex = 7;
            this.runButton.Text = "OK";
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new EventHandler(this.RunButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(541, 28);
            this.cancelButton.Name = "CANCELBUTTON";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(617, 259);
            base.Controls.Add(this.homePanel);
            base.Controls.Add(this.headerToolbar);
            base.Controls.Add(this.helpStatusBar);
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.MinimumSize = new Size(633, 250);
            base.Name = "MainForm";
            this.Text = "Layer Boss 2018 - LIveSource Version - For testing purposes only";
            base.FormClosing += new FormClosingEventHandler(this.SetObjectLayerForm_FormClosing);
            base.FormClosed += new FormClosedEventHandler(this.SetObjectLayerForm_FormClosed);
            base.Shown += new EventHandler(this.SetObjectLayerForm_Shown);
            this.headerToolbar.ResumeLayout(false);
            this.headerToolbar.PerformLayout();
            this.helpStatusBar.ResumeLayout(false);
            this.helpStatusBar.PerformLayout();
            this.homePanel.ResumeLayout(false);
            this.homePanel.PerformLayout();
            this.spreadsheetPanel.ResumeLayout(false);
            ((ISupportInitialize)this.layerMappingGrid).EndInit();
            this.previewPanel.ResumeLayout(false);
            this.colorKeyPanel.ResumeLayout(false);
            this.colorKeyPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

/*
 * Handles the events of the layout dialog inside AutoCAD: saved settings are loaded when the form
 * opens and saved when it closes, and the buttons, links and help labels each route to a helper or
 * dialog. Moving to the second tab checks the drawing for the alignment, both print-area blocks
 * and layout polylines, then rebuilds the layout grid; any failed check cancels the switch. The
 * grid's selection handler is attached only while that tab is shown, and leaving the tab detaches
 * it and clears any highlight. On close, the form ends the command and disposes the license client
 * and transient graphics. Most handlers pass exceptions to Common.HandleException with the form as
 * owner; a few ignore them.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
    {
        private LayoutStorageType GetLayoutStorageType()
        {
            // Only the current-drawing radio button is checked; any other state, including neither
            // button checked, falls through to the sheet-set option.
            if (rbStoreInCurrentDrawing.Checked)
            {
                return LayoutStorageType.CurrentDrawing;
            }
            else
            {
                return LayoutStorageType.DrawingSheetSet;
            }
        }

        private void ZoomToRowPolyline(DataGridViewRow row)
        {
            // The cell holds the SheetGeneratorPolyline object itself, which tabControl_Selecting
            // adds as the first value of each row.
            object cellValue = row.Cells["clmDefPolyline"].Value;

            // A null or non-polyline cell value is skipped, so the call does nothing for such
            // rows.
            if (cellValue is SheetGeneratorPolyline polyline)
            {
                ZoomUtils.ZoomObject(polyline.PolylineId, 1.75, Point3d.Origin);
            }
        }

        private void ClearHighlight()
        {
            // This runs during FormClosed and when leaving the grid tab, so errors are ignored to
            // keep those paths from failing.
            try
            {
                transientGraphics.ClearTransientGraphics();

                // An empty array clears the editor's implied (pickfirst) selection as well as the
                // transient graphics.
                Document.Editor.SetImpliedSelection(new ObjectId[] { });

                // The screen is refreshed last so both clearings show at once.
                Document.Editor.UpdateScreen();
            }
            catch
            {
            }
        }

        #region Form events
        private void CreateLayoutsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Controls are set up before the saved settings are loaded. A failure in either
                // step is reported, and the form still opens.
                InitializeControls();

                LoadSettings();

                Refresh();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Form load", this);
            }
        }

        private void CreateLayoutsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Every close path, including btnClose and btnCancel, comes through here, so
                // settings are saved however the dialog is dismissed. A save failure is reported
                // but does not set e.Cancel, so the form still closes.
                SaveSettings();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Form closing", this);
            }
        }

        private void CreateLayoutsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The command ends first, before the form's own resources are released.
            Common.EndCommand();

            if (licenseClient != null)
            {
                licenseClient.Dispose();
                // The field is nulled after disposal so this null check will not dispose the
                // client twice.
                licenseClient = null;
            }

            // ClearHighlight still uses transientGraphics, so it must run before the Dispose
            // below.
            ClearHighlight();

            transientGraphics.Dispose();
        }

        private void CreateLayoutsForm_HelpRequested(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelp();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "HandleHelpRequested", this);
            }
        }

        private void lnkContactUs_Click(object sender, EventArgs e)
        {
            Common.OpenSupportLink(TELBEZOSupportType.Contact_Us_Link, this);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowAbout(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnCancel_Click", this);
            }
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowAbout(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnCancel_Click", this);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "button1_Click", this);
            }
        }

        /// <summary>
        /// Activated and Deactivate share the same call, so the border style is updated whenever
        /// focus enters or leaves the form.
        /// </summary>
        private void CreateLayoutsForm_Activated(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.UpdateFormBorderStyle(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.FormBorderStyle", this);
            }
        }

        private void CreateLayoutsForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.UpdateFormBorderStyle(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.FormBorderStyle", this);
            }
        }

        /// <summary>
        /// The link label and the picture both open the same page through OpenLearnMoreLink.
        /// </summary>
        private void lnkLearnMore_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                OpenLearnMoreLink();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.LinkClicked", this);
            }
        }

        private void picLearnMore_Click(object sender, EventArgs e)
        {
            try
            {
                OpenLearnMoreLink();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.LinkClicked", this);
            }
        }

        private void lnkChangeLicense_Click(object sender, EventArgs e)
        {
            try
            {
                licenseClient.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Form1_Load", this);
            }
        }

        private void pbWarning_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowWarningDetails(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.pbWarning_HelpRequested", this);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.OpenHelp(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnHelp_Click", this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // When the license check fails, this handler does nothing further.
                if (licenseValidator.IsLicenseValid())
                {
                    btnCreate.Enabled = true;

                    // Directory.Exists also returns false for an empty or malformed path, so a
                    // blank folder box with saving turned on shows the same message.
                    if (chkSaveToFolder.Checked == true && System.IO.Directory.Exists(txtOutputFolder.Text) == false)
                    {
                        System.Windows.MessageBox.Show("The output folder does not exist.", "CIM Sheet Generator", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                        // The button is disabled here and is not turned back on within this
                        // method.
                        btnCreate.Enabled = false;
                    }
                    else
                    {
                        CreateLayouts();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "button1_Click", this);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.BrowseForFolder(this, txtFolderPath);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnBrowse_Click", this);
            }
        }

        private void btnHelpLayoutDefinitions_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves both help buttons. The sender picks the label the balloon
                // points at, and any other sender does nothing.
                if (sender == btnHelpPlanLayoutDefinitions)
                {
                    ControlsHelpers.ShowHelpBalloon(this, lblPlanLayoutDefinitions, true);
                }
                else if (sender == btnHelpProfileLayoutDefinitions)
                {
                    ControlsHelpers.ShowHelpBalloon(this, lblProfileLayoutDefinitions, true);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.btnHelpLayoutDefinitions_Click", this);
            }
        }

        private void lblHelpPlanTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelpTip(this, lblHelpPlanTemplate, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.lblHelpPlanTemplate_Click", this);
            }
        }

        private void lblHelpProfileTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelpTip(this, lblHelpProfileTemplate, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.lblHelpPlanTemplate_Click", this);
            }
        }

        private void lblHelpLayoutStorage_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelpTip(this, lblHelpLayoutStorage, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.lblHelpPlanTemplate_Click", this);
            }
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Only a move to the tab at index 1 builds the grid. A move to any other tab takes
                // the else branch.
                if (e.TabPageIndex == 1)
                {
                    // The heading reflects the action chosen on the first tab: "Create Layouts"
                    // when rbCreateLayouts is checked, otherwise the un-nest text.
                    lblCreateAction.Text = rbCreateLayouts.Checked ? "Create Layouts" : "Un-Nest Pipe Network";

                    // The grid is emptied first so rows from an earlier visit do not remain, even
                    // when a check below cancels the switch.
                    dgvLayouts.Rows.Clear();

                    CreateLayoutsSettings layoutSettings;
                    GeneralSettings generalSettings;
                    layoutSettings = GetSettings(out generalSettings);

                    Civil3DAlignment alignment = SheetGenerator.GetAlignmentByName(Document.Database, layoutSettings.AlignmentName);

                    // The existing-layouts combo is filled before any check, so it is updated even
                    // when the switch is cancelled.
                    ControlsHelpers.FillComboBox(cmbExistingLayouts, Layouts.GetLayouts(Document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName).Select(layout => layout.Name).ToList(), false);

                    // The checks run in order: alignment, then both print-area blocks, then at
                    // least one polyline. The first that fails shows its warning and cancels the
                    // switch.
                    if (alignment == null)
                    {
                        Common.ShowWarning("Alignment not found in drawing", true);

                        e.Cancel = true;
                    }
                    else
                    {
                        AutoCADBlockDefinition planPrintArea = SheetGenerator.GetBlockDefinitionByName(Document.Database, generalSettings.PlanPrintAreaBlockName);
                        AutoCADBlockDefinition profilePrintArea = SheetGenerator.GetBlockDefinitionByName(Document.Database, generalSettings.ProfilePrintAreaBlockName);

                        // Both block definitions must exist, so one missing definition is enough
                        // to cancel.
                        if (planPrintArea == null || profilePrintArea == null)
                        {
                            Common.ShowWarning("One or more required print area templates was not found in drawing", true);

                            e.Cancel = true;
                        }
                        else
                        {
                            List<SheetGeneratorPolyline> layoutPolylines = SheetGenerator.GetLayoutPolylines(Document.Database, generalSettings, layoutSettings);

                            if (layoutPolylines.Count == 0)
                            {
                                Common.ShowWarning("No layout polylines found." + Environment.NewLine + Environment.NewLine + "You will be unable to create layouts in this drawing until suitable layout polyline(s) are added.", true);

                                e.Cancel = true;
                            }
                            else
                            {
                                foreach (SheetGeneratorPolyline layoutPolyline in layoutPolylines)
                                {
                                    // Values follow the column order: the polyline object, the
                                    // create flag (true, so every row starts ticked), the display
                                    // name, and the layout definition name.
                                    dgvLayouts.Rows.Add(new object[] { layoutPolyline, true, layoutPolyline.GetName(), layoutPolyline.GetLayoutDefinition().Name });
                                }

                                // Rows are added in the order the polylines were found, then
                                // sorted by name. Example: polylines named C, A, B end up as A, B,
                                // C.
                                dgvLayouts.Sort(clmName, System.ComponentModel.ListSortDirection.Ascending);
                            }
                        }
                    }

                    // On success, the first row after sorting is selected so the grid never opens
                    // with nothing selected.
                    dgvLayouts.Rows[0].Selected = true;

                    // The handler is attached only after the rows are cleared, filled, sorted and
                    // selected, so building the grid does not trigger it.
                    dgvLayouts.SelectionChanged += dgvLayouts_SelectionChanged;

                    // A direct call applies the first row's selection at once. It passes null
                    // event args.
                    dgvLayouts_SelectionChanged(dgvLayouts, null);
                }
                else
                {
                    // Detaching the handler means later selection changes in the hidden grid do
                    // nothing. Returning to this tab attaches it again.
                    dgvLayouts.SelectionChanged -= dgvLayouts_SelectionChanged;

                    ClearHighlight();
                }
            }
            catch (Exception ex)
            {
                // The cancelled checks above end here too (the empty grid has no first row), and
                // have shown their message already.
                if (!e.Cancel)
                {
                    // Cancelling keeps the grid tab closed after an unexpected error that happens
                    // before any check has cancelled.
                    e.Cancel = true;
                    Common.HandleException(ex, "tabControl_Selecting", this);
                }
            }
        }

        private void btnSelectOrDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves both buttons. Only btnSelectAll sets true, and every other
                // sender clears the flag.
                bool select = sender == btnSelectAll;

                // With two or more rows selected, only those rows change. With zero or one
                // selected, every row changes. Example: 3 of 10 rows selected ticks just those 3,
                // while 1 of 10 selected ticks all 10.
                if (dgvLayouts.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow row in dgvLayouts.SelectedRows)
                    {
                        row.Cells[clmCreate.Name].Value = select;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in dgvLayouts.Rows)
                    {
                        row.Cells[clmCreate.Name].Value = select;
                    }
                }
            }
            catch
            {
            }
        }

        private void btnBrowseDSD_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                // Only .dsd files are offered. Cancelling the dialog loads nothing.
                openFileDialog.Filter = "DSD Files (*.dsd)|*.dsd";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    LoadDsdFile(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnBrowseDSD_Click", this);
            }
        }

        private void Settings_Changed(object sender, EventArgs e)
        {
            try
            {
                // The settings controls share this handler, so any change re-runs EnableControls.
                // Errors are ignored so an input event never shows an error dialog.
                EnableControls(true);
            }
            catch
            {
            }
        }

        private void btnEditPlanTplFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The editor is shown with the current path already loaded, as a modal child
                // centred on this form.
                TemplateEditorForm templateEditor = new TemplateEditorForm(false);

                templateEditor.LoadTemplate(txtPlanTemplate.Text);

                templateEditor.StartPosition = FormStartPosition.CenterParent;

                var editor = templateEditor;

                // The template path is written back only on OK. Cancelling leaves the text box
                // unchanged.
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    txtPlanTemplate.Text = editor.GetTemplatePath();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnEditPlanTplFile_Click", this);
            }
        }

        private void btnEditProfileTplFile_Click(object sender, EventArgs e)
        {
            try
            {
                // This mirrors the plan template handler, but it reads and writes the profile
                // template box.
                TemplateEditorForm templateEditor = new TemplateEditorForm(false);

                templateEditor.LoadTemplate(txtProfileTemplate.Text);

                templateEditor.StartPosition = FormStartPosition.CenterParent;

                var editor = templateEditor;

                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    txtProfileTemplate.Text = editor.GetTemplatePath();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "btnEditPlanTplFile_Click", this);
            }
        }

        private void lblHelpOutputFolder_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelpTip(this, lblHelpOutputFolder, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "CreateLayoutsForm.lblHelpPlanTemplate_Click", this);
            }
        }

        #endregion
    }
}

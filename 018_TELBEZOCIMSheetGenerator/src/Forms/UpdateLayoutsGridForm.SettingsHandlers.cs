/*
 * Gathers this form's settings from its controls, saves them, and runs the sheet generator to
 * build or update AutoCAD layouts from the selected grid rows. GetLayoutSettings is the single
 * mapping from controls to an UpdateSiteLayoutsSettings plus the shared SiteSettings. Both
 * SaveSettingsAndUpdateLayouts and CLEANUP_ALL_LAYOUTS_ClickEvent call it before touching the
 * drawing. LoadComboBoxes fills the pickers from the open drawing's database, and
 * GetLayoutSettings needs cmbViewportScale to have a selected item by then. Long work reports
 * through ShowProgressBar, and most handlers report failures through Common.ShowException instead
 * of rethrowing.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;

#endregion

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public partial class UpdateLayoutsGridForm: Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Opens the options dialog preloaded with the remember-window-position flag. Only an OK
        /// result copies Autoplace back and writes the settings, so Cancel leaves the stored flag
        /// and file unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptionsForm()
        {
            try
            {
                OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastUpdateSiteLayoutsFormWindowSizeAndPosition);

                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastUpdateSiteLayoutsFormWindowSizeAndPosition = optionsForm.Autoplace;

                    UserSettings.GetInstance().WriteSettings();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ShowOptionsForm Failed", this);
            }
        }

        /// <summary>
        /// Order matters: it collects settings, stores them with the window geometry, and writes
        /// them to disk before any drawing work. A failure during cleanup or layout update is
        /// reported, but the new settings stay saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettingsAndUpdateLayouts()
        {
            try
            {
                SiteSettings siteSettings;

                UserSettings.GetInstance().UpdateSiteLayoutsSettings = GetLayoutSettings(out siteSettings);

                UserSettings.GetInstance().SiteSettings = siteSettings;

                // Geometry is saved only in Normal state. A minimized form reports placeholder
                // coordinates and a maximized one reports screen-filling bounds, and either would
                // restore the window wrongly next time.
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().UpdateSiteLayoutsFormWindowPosition = Location;
                    UserSettings.GetInstance().UpdateSiteLayoutsFormWindowSize     = Size;
                }

                UserSettings.GetInstance().WriteSettings();

                SheetGenerator.CLEANUP_ALL_LAYOUTS(Document.Database, UserSettings.GetInstance());
            
                // The document lock covers both matchline block creation and the layout update,
                // and the using block releases it even if either call throws. Cleanup runs before
                // the lock is taken.
                using (Document.LockDocument())
                {
                    SheetGenerator.CREATE_MATCHLINE_BLOCKS(Document.Database, siteSettings);
                    SheetGenerator.UPDATE_ALL_LAYOUTS(Document.Database, SelectedLayouts());
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "SaveSettingsAndUpdateLayouts Failed", this);
            }
        }
        
        /// <summary>
        /// Returns a new UpdateSiteLayoutsSettings and, through the out parameter, the stored
        /// SiteSettings with its control-backed fields overwritten. Fields not assigned here keep
        /// whatever value UserSettings already held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private UpdateSiteLayoutsSettings GetLayoutSettings(out SiteSettings siteSettings)
        {
            UpdateSiteLayoutsSettings siteLayoutsSettings = new UpdateSiteLayoutsSettings();
            
            siteSettings = UserSettings.GetInstance().SiteSettings;
        
            // Only the current-drawing radio is tested, so any other state, including neither
            // radio checked, yields ExternalDrawing.
            if (uiRadioButtonViewportCurrentDrawing.Checked)
            {
                siteLayoutsSettings.ViewshapeAndPrintBlockSource = PrintAreaAndViewShapeSource.CurrentDrawing;
            }
            else
            {
                siteLayoutsSettings.ViewshapeAndPrintBlockSource = PrintAreaAndViewShapeSource.ExternalDrawing;
            }
        
            // Most values come from the combo Text, so a name typed into a combo is accepted even
            // if it is not one of the listed items.
            siteSettings.PlanViewshapeLayer       = cmbPlanViewshapeLayer.Text;
            siteSettings.PlanPrintAreaBlockName   = cmbPlanPrintAreaBlockName.Text;
            siteLayoutsSettings.NorthArrowBlockName  = cmbNorthArrowBlockName.Text;
            siteLayoutsSettings.NorthArrowBlockLayer = cmbNorthArrowBlockLayer.Text;
            siteSettings.CreateMatchlineBlocks            = chkCreateMatchlineBlocks.Checked;
            siteSettings.MatchlineBlockName               = cmbMatchlineBlockName.Text;
            siteSettings.MatchlineBlockAdjacentSheetNumberAttribute = cmbMatchlineAdjacentSheetNumberAttribute.Text;
            siteSettings.MatchlineBlockFlipStateAttribute           = cmbMatchlineFlipStateAttribute.Text;
            siteSettings.MatchlineBlockLayer = cmbMatchlineBlockLayer.Text;
            // The scale must come from the list. If no item is selected, SelectedItem is null and
            // ToString throws, and the caller's catch reports the exception.
            siteSettings.ViewportScale                    = cmbViewportScale.SelectedItem.ToString();
            siteSettings.LayoutNameTemplate               = txtLayoutNameTemplate.Text;
            siteSettings.LayoutStorageMode                = GetStorageMode();
            // Passes the form's _sheetSetPath field through unchanged.
            siteSettings.SheetSetFile                     = _sheetSetPath;
            return siteLayoutsSettings;

        }

        /// <summary>
        /// Maps the storage radio to a mode. rbFemaleGen checked gives CurrentDrawing, and any
        /// other state falls back to DrawingSheetSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LayoutStorageType GetStorageMode()
        {
            if (rbFemaleGen.Checked)
            {
                return LayoutStorageType.CurrentDrawing;
            }

            return LayoutStorageType.DrawingSheetSet;
        }
        /// <summary>
        /// Fills every picker from the current document's database. One block-name list feeds both
        /// the north-arrow and matchline block combos, and one layer list feeds both layer combos.
        /// The site layout combo gets the names from SelectedLayouts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadComboBoxes()
        {
            ControlsHelpers.SetComboboxItems(cbSiteLayoutName, SelectedLayouts().Select(l => l.Name).ToList(), false);

            List<string> blockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All).Select(b => b.DisplayName).ToList();

            ControlsHelpers.SetComboboxItems(cmbNorthArrowBlockName, blockNames, false);
            ControlsHelpers.SetComboboxItems(cmbMatchlineBlockName, blockNames, false);

            List<string> layerNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select(l => l.DisplayName).ToList();

            ControlsHelpers.SetComboboxItems(cmbMatchlineBlockLayer, layerNames, false);
            ControlsHelpers.SetComboboxItems(cmbNorthArrowBlockLayer, layerNames, false);

            List<string> viewportScales = SheetGenerator.GetScales(Document.Database);
            ControlsHelpers.SetComboboxItems(cmbViewportScale, viewportScales, false);

            // After checking the current-drawing radio, the populate routine is called directly.
            // That way the print-area and viewshape lists are filled even if the radio was already
            // checked and raised no change event.
            uiRadioButtonViewportCurrentDrawing.Checked = true;
            PopulatePrintAreaAndViewshapeComboBoxes(uiRadioButtonViewportCurrentDrawing, null);

        }

        /// <summary>
        /// Creates or updates sheets for the checked grid rows. It stops silently if the license
        /// check fails, then locks the UI and shows an indeterminate progress bar. It validates the
        /// selection and branches on the storage mode. The form closes only when the generator
        /// reports success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CLEANUP_ALL_LAYOUTS_ClickEvent()
        {
            if (!Common.LicenseIsStillValid(_licenseManager))
            {
                return;
            }

            // Both variables are declared outside the try so that the finally block can delete the
            // temporary sheet set file and decide whether to close the form.
            string tempSheetSetFile = string.Empty;
            bool doClose = false;

            try
            {
                EnableControls(false);

                ShowProgressBar(-1);

                bool duplicateFileNames = false;
                
                List<AutoCADLayoutBase> selectedFiles = new List<AutoCADLayoutBase>();

                foreach (DataGridViewRow dataGridViewRow in uiDataGridViewSheets.Rows)
                {
                    // Every row's select cell must hold a boxed bool. A null value cannot be
                    // unboxed and throws, which the outer catch reports.
                    if ((bool)dataGridViewRow.Cells[columnSelect.Name].Value == true)
                    {
                        AutoCADLayoutBase newAutoCADFile = new AutoCADLayoutBase(dataGridViewRow.Cells[columnLayoutName.Name].Value.ToString(), dataGridViewRow.Cells[columnSavedFileName.Name].Value.ToString(), string.Empty);
                        
                        // List.Contains compares against the entries added so far using
                        // AutoCADLayoutBase's equality. The first repeat sets the flag, and the OR
                        // keeps it set for the rest of the loop.
                        duplicateFileNames = duplicateFileNames || selectedFiles.Contains(newAutoCADFile);
                        
                        selectedFiles.Add(newAutoCADFile);
                    }
                }

                // An empty selection is checked before duplicates, so a run with no checked rows
                // never reaches the duplicate message.
                if (selectedFiles.Count == 0)
                {
                    Common.ShowError("Please select the layouts you with to update.", true);
                }
                else if (duplicateFileNames)
                {
                    Common.ShowError("Please select unique file names for all layouts.", true);
                }
                else
                {
                    UpdateSiteLayoutsSettings layoutProperties;
                    SiteSettings              siteSettings;

                    layoutProperties = GetLayoutSettings(out siteSettings);

                    if (layoutProperties.ViewshapeAndPrintBlockSource == PrintAreaAndViewShapeSource.CurrentDrawing)
                    {
                        // The progress handler is attached before any SiteLayouts work, so every
                        // percentage the generator raises moves this form's progress bar.
                        SiteLayouts siteLayouts = new SiteLayouts(Document, siteSettings, layoutProperties);

                        siteLayouts.Progress += SiteLayoutsProgressEvent;

                        // If the existing sheets cannot be gathered, nothing else runs, thisResult
                        // stays null and the form remains open.
                        if (siteLayouts.GetAllExistingSheets())
                        {
                            // The print-area block must have valid geometry. The north arrow is
                            // optional: a name with no block definition passes, but a block that
                            // exists must also have valid geometry.
                            if (SheetGenerator.IsBlockGeometryValid(Document.Database, siteSettings.PlanPrintAreaBlockName, true) &&
                                (SheetGenerator.GetBlockDefinition(Document.Database, layoutProperties.NorthArrowBlockName) == null ||
                                 SheetGenerator.IsBlockGeometryValid(Document.Database, layoutProperties.NorthArrowBlockName, true)) )
                            {
                                ProcessResult thisResult = null;

                                if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
                                {
                                    // Sheet-set mode reads the grid again to pair each checked
                                    // layout with the value in its group column. The group name
                                    // rides along as the first tuple item.
                                    List<Tuple<string, AutoCADLayoutBase>> autoCadFiles = new List<Tuple<string, AutoCADLayoutBase>>();

                                    foreach (DataGridViewRow dataGridViewRow in uiDataGridViewSheets.Rows)
                                    {
                                        if ((bool)dataGridViewRow.Cells[columnSelect.Name].Value == true)
                                        {
                                            AutoCADLayoutBase newAutoCADFile = new AutoCADLayoutBase(dataGridViewRow.Cells[columnLayoutName.Name].Value.ToString(),
                                                                                                     dataGridViewRow.Cells[columnSavedFileName.Name].Value.ToString(), string.Empty);

                                            duplicateFileNames = duplicateFileNames || selectedFiles.Contains(newAutoCADFile);

                                            autoCadFiles.Add(new Tuple<string, AutoCADLayoutBase>(dataGridViewRow.Cells[columnGroupName.Name].Value.ToString(), newAutoCADFile));
                                        }
                                    }

                                    // The DST path calls UpdateSiteLayoutsInDST with false and an
                                    // empty path, while the other branch passes true and a
                                    // temporary sheet set file.
                                    thisResult = siteLayouts.UpdateSiteLayoutsInDST(autoCadFiles, selectedPlanGroup, false, "");
                                }
                                else
                                {
                                    // In current-drawing mode, a copy of the default DST is made
                                    // in the temp folder to serve as a working sheet set. A blank
                                    // return means the copy failed, so an error is shown and no
                                    // update runs.
                                    tempSheetSetFile = Common.CopyDefaultDSTToTempFolder();

                                    if (!string.IsNullOrWhiteSpace(tempSheetSetFile))
                                    {
                                        thisResult = siteLayouts.UpdateSiteLayouts(selectedFiles, selectedPlanGroup, true, tempSheetSetFile);
                                    }
                                    else
                                    {
                                        Common.ShowError("Unable to create sheet set file.  Check that the sheet set file specified in the settings file can be created or written to.", true);
                                    }
                                }

                                if (thisResult != null)
                                {
                                    // doClose becomes true only when a result exists and reports
                                    // Success. Every other path, including validation errors and
                                    // exceptions, leaves the form open.
                                    doClose = thisResult.Success;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An external-drawing source does no work and only shows this notice.
                        MessageBox.Show("Only sheets based on current drawing with plan print area blocks are currently supported.", Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Create sheets from layouts failed", this);
            }
            finally
            {
                // Passing 100 hides the progress bar, and the controls are re-enabled even after
                // an exception, so the form never stays locked.
                ShowProgressBar(100);
                EnableControls(true);
                
                // Temporary file deletion errors are swallowed so that they cannot stop the close
                // that follows.
                try
                {
                    if ( !string.IsNullOrWhiteSpace(tempSheetSetFile) && File.Exists(tempSheetSetFile) )
                    {
                        File.Delete(tempSheetSetFile);
                    }
                }
                catch { }

                // Close is the last step, after the temporary file has been handled.
                if ( doClose )
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Forwards each SiteLayouts progress report to the progress bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SiteLayoutsProgressEvent(object sender, ProgressEventArgs e)
        {
            ShowProgressBar(e.ProgressPercent);
        }

        /// <summary>
        /// Progress contract: a negative value shows an indeterminate marquee, 100 or more hides
        /// the bar, and anything in between shows a continuous bar. For example, -1 gives a
        /// marquee, 45 gives a bar at 45, and 100 hides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProgressBar(int percentCompleted)
        {
            if (percentCompleted < 0)
            {
                toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
                toolStripProgressBar1.Visible = true;
            }
            else if (percentCompleted >= 100)
            {
                toolStripProgressBar1.Visible = false;
            }
            else
            {
                toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
                toolStripProgressBar1.Value = percentCompleted;
                toolStripProgressBar1.Visible = true;
            }

            // DoEvents lets the bar repaint while long work runs on the UI thread. It also
            // processes other pending input, which is one reason callers disable the controls
            // first.
            Application.DoEvents();
        }

        /// <summary>
        /// Each handler below wraps a single helper call. Exceptions are reported through
        /// Common.ShowException under the name given in the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnAboutClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowAboutBox();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnAboutClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LicenseLinkLabelLinkClicked(object sender, EventArgs e)
        {
            // Unlike its neighbours, this handler has no try/catch, so any exception from
            // ContactSupport escapes to the WinForms event dispatch.
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpLinkLabelLinkClicked(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.Help(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "HelpLinkLabelLinkClicked Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpButtonClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.Help(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "HelpLinkLabelLinkClicked Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnCloseClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnCloseClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UIButtonAllClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ToggleAllDataGridViewCheckBoxes(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UIButtonSelectAllClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UIButtonNoneClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ToggleAllDataGridViewCheckBoxes(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UIButtonSelectAllClick Failed", this);
            }
        }

        /// <summary>
        /// Both of these handlers open the options dialog. ShowOptionsForm already catches and
        /// reports its own failures, so the outer catch is rarely reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadioButtonOptionsForm(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnOptionsClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnOptionsClick(object sender, EventArgs e)
        {
            try
            {
                ShowOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "BtnOptionsClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UIButtonSelectDeselectNoneClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ClearAllDataGridViewCheckBoxes(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UIButtonSelectDeselectNoneClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UIButtonInvertSelectionClick(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.InvertDataGridViewCheckBoxes(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UIButtonInvertSelectionClick Failed", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonChangeLicenseClick(object sender, EventArgs e)
        {
            try
            {
                _licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "ButtonChangeLicenseClick Failed", this);
            }
        }

        /// <summary>
        /// Closes the form, and any exception from Close is discarded without a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdRefLinkeRemoveDwgDropDownItemClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        /// <summary>
        /// Fills the print-area block combo only with block definitions whose source name includes
        /// the current-drawing label, so blocks from other sources are left out. The layer list is
        /// not filtered. Sender and e are unused, which lets LoadComboBoxes call it with null
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulatePrintAreaAndViewshapeComboBoxes(object sender, EventArgs e)
        {
            try
            {
                string sourceName = "<Current Drawing>";

                List<string> printAreaBlockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All).Where(b => b.DatabaseInfo.SourceNameIncludesThisDatabase(sourceName)).Select(b => b.DisplayName).ToList();
                ControlsHelpers.SetComboboxItems(cmbPlanPrintAreaBlockName, printAreaBlockNames, false);

                List<string> layerNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select(l => l.DisplayName).ToList();
                ControlsHelpers.SetComboboxItems(cmbPlanViewshapeLayer, layerNames, false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "CbMatchlineNumLayerNamesPaletteClick Failed", this);
            }
        }

        /// <summary>
        /// Hands the print-area block combo to ControlsHelpers.SelectBlock with the flag set to
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadioButtonViewportCurrentDrawingCheckChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlock(this, cmbPlanPrintAreaBlockName, true );
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "PrintAreaSelectionChanged Failed", this);
            }
        }

        /// <summary>
        /// Hands the viewshape layer combo to ControlsHelpers.SelectLayer with the flag set to
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadioButtonViewportExternalDrawingPaletteCheckChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, cmbPlanViewshapeLayer, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "PrintAreaSelectionChanged Failed", this);
            }
        }
    }
}

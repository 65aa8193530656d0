/*
 * Handles the events of a WinForms dialog that creates layouts from a grid of sites. Most handlers
 * wrap one helper call in try/catch and pass any failure to Common.HandleException with a message
 * key and this form. MainTabControl_Selecting drives the workflow. Entering tab 1 reads the
 * settings, makes sure a print area block is available and fills the sites grid. Entering tab 2
 * writes edited layout names back onto the selected site polylines. The grid's SelectionChanged
 * handler is attached only while tab 1 holds freshly loaded rows and is detached when another tab
 * is chosen.
 */
using TELBEZO.CIM.SheetGenerator.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    internal partial class CreateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        #region Event Handlers

        /// <summary>
        /// Each handler of this shape makes a single helper call, and any exception goes to
        /// Common.HandleException with a message key and this form as owner, so a failure is
        /// reported and does not escape the WinForms event loop.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelp(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ConfigHelpHasBeenCalled", this);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ConfigOkHasBeenCalled", this);
            }
        }

        private void WebPageButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.OpenWebPage(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.WebPageHasBeenCalled", this);
            }
        }

        /// <summary>
        /// The menu item and WebPageButton_Click call the same helper with the same message key, so
        /// both entry points behave alike.
        /// </summary>
        private void WebPageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.OpenWebPage(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.WebPageHasBeenCalled", this);
            }
        }

        private void ValidateButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowValidation();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ValidatePageHasBeenCalled", this);
            }
        }

        /// <summary>
        /// Shares ShowValidation and its error key with ValidateButton_Click.
        /// </summary>
        private void ValidateMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowValidation();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ValidatePageHasBeenCalled", this);
            }
        }

        private void LicensingButton_Click(object sender, EventArgs e)
        {
            try
            {
                AddInApplication.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.LicensingHasBeenCalled", this);
            }
        }

        private void ReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowReport(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ConfigReportHasBeenCalled", this);
            }
        }

        private void Report3DButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.Show3DReport(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.Config3DReportHasBeenCalled", this);
            }
        }

        /// <summary>
        /// Passes the current value from the progress event to UpdateProgressBar; with no try/catch
        /// here, an exception leaves the handler and reaches whatever raised the event.
        /// </summary>
        private void ProgressChanged(object sender, ProgressEventArgs e)
        {
            UpdateProgressBar(e.GetCurrentValue());
        }

        /// <summary>
        /// Calls Close like OkButton_Click, but any exception is swallowed silently instead of
        /// reported.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }// Just ignore this exception
        }

        /// <summary>
        /// Does nothing unless LayoutValidator.CanPreview() is true; when PDFs are to be saved into
        /// a folder that does not exist, it warns and disables the preview button instead of
        /// previewing.
        /// </summary>
        private void PreviewButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (LayoutValidator.CanPreview())
                {
                    previewButton.Enabled = true;

                    // Directory.Exists also returns false for an empty or malformed path, so a
                    // blank folder box blocks the preview whenever the PDF check box is ticked.
                    if ((savePdfCheckBox.Checked) && (!Directory.Exists(pdfFolderTextBox.Text)))
                    {
                        // This is the WPF MessageBox from System.Windows, shown here with no owner
                        // window.
                        System.Windows.MessageBox.Show("The directory for saving PDF files does not exist", "Save PDFs", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                        // The button stays disabled until UpdatePdfControls or a new entry to tab
                        // 1 enables it again.
                        previewButton.Enabled = false;
                    }
                    else
                    {
                        ShowPreview();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PreviewHasBeenCalled", this);
            }
        }

        private void PrintAreaBlockSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlockFromDrawing(this, printAreaBlockComboBox, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PDFOutputSizeHasBeenCalled", this);
            }
        }

        private void PlanViewLayerSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayerFromDrawing(this, planViewLayerComboBox, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PlanViewPageHasBeenCalled", this);
            }
        }

        private void ViewBlockSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlockFromDrawing(this, viewBlockComboBox, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PDFOutputSizeHasBeenCalled", this);
            }
        }

        private void ViewLayerSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayerFromDrawing(this, viewLayerComboBox, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PlanViewPageHasBeenCalled", this);
            }
        }

        private void PlanViewLayerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The same three layer combo boxes are passed in both layer handlers, but the
                // order differs: here the view layer box comes first, in
                // IndicatorLayerComboBox_SelectedIndexChanged the indicator box does.
                ControlsHelpers.SynchronizeLayerComboBoxes(this, new List<ComboBox> { viewLayerComboBox, planViewLayerComboBox, indicatorLayerComboBox }, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.FDPViewPageHasBeenCalled", this);
            }
        }

        private void IndicatorLayerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SynchronizeLayerComboBoxes(this, new List<ComboBox> { indicatorLayerComboBox, viewLayerComboBox, planViewLayerComboBox }, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.FDPViewPageHasBeenCalled", this);
            }
        }

        private void AnnotationBlockComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FindBlockDefinition can return null (MainTabControl_Selecting tests for it);
                // here a null result makes blockDefinition.BlockId throw, and the catch reports
                // Error.ANBlockChanged with neither dependent box refilled.
                AutoCADBlockDefinition blockDefinition = SheetGenerator.FindBlockDefinition(Document.Database, annotationBlockComboBox.Text);

                List<string> visibilityStates = SheetGenerator.GetVisibilityStates(Document, blockDefinition.BlockId);

                // Visibility states are filled first, outside the lock, then attribute tags are
                // read under the lock.
                ControlsHelpers.FillComboBox(annotationVisibilityComboBox, visibilityStates, true);

                // If there are any attribute options, update the attribute name drop-down to reflect block selection
                using (Document.LockDocument())
                {
                    // The document lock is held only while the tags are read and the box is
                    // filled, and the using block releases it even if either call throws.
                    ControlsHelpers.FillComboBox(annotationAttributeComboBox, SheetGenerator.GetAttributeTags(Document, blockDefinition.BlockId, null), true);
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.ANBlockChanged", this);
            }
        }

        private void AnnotationBlockSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlockFromDrawing(this, annotationBlockComboBox, true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.PDFOutputSizeHasBeenCalled", this);
            }
        }

        private void IndicatorLayerSelectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayerFromDrawing(this, indicatorLayerComboBox, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.IndicatorBlockChanged", this);
            }
        }

        private void MainTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Tab 1 is the sites grid; its rows are cleared first so that returning to the tab
                // does not duplicate them.
                if (e.TabPageIndex == 1)
                {
                    sitesDataGridView.Rows.Clear();

                    // ReadSettings returns the create-layouts settings and gives the site settings
                    // through the out parameter; both are later passed to GetSitePolylines.
                    CreateLayoutsSiteSettings createLayoutsSiteSettings = ReadSettings(out SiteSettings siteSettings);

                    // The template box lists the names of layouts that SiteLayouts.GetLayouts
                    // finds for the configured print area block, viewshape layer and layout
                    // filter.
                    ControlsHelpers.FillComboBox(layoutTemplateComboBox, SiteLayouts.GetLayouts(Document.Database, siteSettings.PlanPrintAreaBlockName, siteSettings.PlanViewshapeLayer, GetLayoutFilter()).Select(layout => layout.Name).ToList(), false);

                    // Only when the configured print area block is missing from the drawing: a
                    // name equal to "Default PAB" (case ignored) is loaded from the support
                    // drawing, and any other name cancels the tab switch.
                    if (SheetGenerator.FindBlockDefinition(Document.Database, siteSettings.PlanPrintAreaBlockName) == null)
                    {
                        if (siteSettings.PlanPrintAreaBlockName.Equals("Default PAB", StringComparison.OrdinalIgnoreCase))
                        {
                            string fileFullName = Common.GetSupportFilePath("U.S FOOT EXPANDABLE-FIXED PRINT AREA BLOCKS.dwg");
                            string blockName = "Default PAB";

                            // If loading fails, a warning is shown and the switch is cancelled,
                            // leaving the grid empty.
                            if (!AcadBlockLoader.LoadBlock(Document, blockName, fileFullName, estimateFileName: true, handleMissingBlockDefinition: true))
                            {
                                Common.ShowMessage("Error.NoPrintAreaBlockAvailable", showAsWarning: true);
                                e.Cancel = true;
                            }
                            else
                            {
                                // Only sites that have layouts tied to the print area block are
                                // returned, because onlyShowSitesWithPABLayouts is true.
                                List<SheetGeneratorSitePolyline> sitePolylines = SheetGenerator.GetSitePolylines(Document.Database, siteSettings, createLayoutsSiteSettings, GetLayoutFilter(), onlyShowSitesWithPABLayouts: true);

                                // No matching sites cancels the switch; the warning text joins the
                                // message key, two line breaks and a second key.
                                if (sitePolylines.Count == 0)
                                {
                                    Common.ShowMessage("Error.NoItemsMatchingLayout" + Environment.NewLine + Environment.NewLine + "SheetGenerator.Create2DLayouts", showAsWarning: true);
                                    e.Cancel = true;
                                }
                                else
                                {
                                    foreach (SheetGeneratorSitePolyline current in sitePolylines)
                                    {
                                        // Column values in order: the site polyline object, the
                                        // selected flag (each site starts ticked), its current
                                        // layout name, and null for the fourth column.
                                        sitesDataGridView.Rows.Add(new object[]
                                        {
                        current,
                        true,
                        current.GetLayoutName(),
                        null
                                        });
                                    }

                                    // Rows are shown in ascending order of layout name regardless
                                    // of the order GetSitePolylines returned them.
                                    sitesDataGridView.Sort(layoutNameColumn, ListSortDirection.Ascending);
                                }
                            }
                        }
                        else
                        {
                            Common.ShowMessage("Error.NoPrintAreaBlockAvailable", showAsWarning: true);
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Same grid filling as after a successful block load, used when the print
                        // area block already exists in the drawing.
                        List<SheetGeneratorSitePolyline> sitePolylines = SheetGenerator.GetSitePolylines(Document.Database, siteSettings, createLayoutsSiteSettings, GetLayoutFilter(), onlyShowSitesWithPABLayouts: true);

                        if (sitePolylines.Count == 0)
                        {
                            Common.ShowMessage("Error.NoItemsMatchingLayout" + Environment.NewLine + Environment.NewLine + "SheetGenerator.Create2DLayouts", showAsWarning: true);
                            e.Cancel = true;
                        }
                        else
                        {
                            foreach (SheetGeneratorSitePolyline current in sitePolylines)
                            {
                                sitesDataGridView.Rows.Add(new object[]
                                {
                        current,
                        true,
                        current.GetLayoutName(),
                        null
                                });
                            }

                            sitesDataGridView.Sort(layoutNameColumn, ListSortDirection.Ascending);
                        }
                    }

                    // These lines also run after a cancelled branch, when the grid has no rows.
                    // Indexing row 0 then throws, and the catch below, seeing the switch already
                    // cancelled, shows nothing, so the handler is neither hooked nor called.
                    previewButton.Enabled = true;

                    sitesDataGridView.Rows[0].Selected = true;

                    // Attached only after the rows are added and row 0 selected; the tab 2 and
                    // other-tab branches remove it, so each entry to tab 1 attaches it once.
                    sitesDataGridView.SelectionChanged += SitesDataGridView_SelectionChanged;

                    // Called directly with null EventArgs so the first row is handled at once
                    // without waiting for a selection change.
                    SitesDataGridView_SelectionChanged(sitesDataGridView, null);
                }
                else if (e.TabPageIndex == 2)
                {
                    // Detaching first stops selection changes from firing while the rows are read
                    // and written below.
                    sitesDataGridView.SelectionChanged -= SitesDataGridView_SelectionChanged;

                    ClearPreview();

                    for (int i = 0; i < sitesDataGridView.RowCount; i++)
                    {
                        DataGridViewRow row = sitesDataGridView.Rows[i];

                        // The selected cell is cast straight to bool; the grid code here only ever
                        // stores bool values in it.
                        if ((bool)row.Cells[selectedColumn.Name].Value)
                        {
                            SheetGeneratorSitePolyline sitePolyline = row.Cells[siteColumn.Name].Value as SheetGeneratorSitePolyline;

                            string layoutName = row.Cells[layoutNameColumn.Name].Value.ToString();

                            // Only a name edited in the grid is applied and flagged: if the
                            // polyline's name is "North" and the cell reads "North-2",
                            // SetLayoutName("North-2") runs and LayoutNameChanged becomes true,
                            // while an unchanged row keeps its flag as it was.
                            if (!sitePolyline.GetLayoutName().Equals(layoutName))
                            {
                                sitePolyline.SetLayoutName(layoutName);
                                sitePolyline.LayoutNameChanged = true;
                            }

                            // Writes the string form of the name back into the cell for every
                            // selected row, edited or not.
                            row.Cells[layoutNameColumn.Name].Value = layoutName;
                        }
                    }
                }
                else
                {
                    // Any other tab stops selection tracking and clears the preview.
                    sitesDataGridView.SelectionChanged -= SitesDataGridView_SelectionChanged;
                    ClearPreview();
                }
            }
            catch (Exception ex)
            {
                // If a branch had already cancelled the switch before the exception, nothing is
                // reported; otherwise the switch is cancelled and the error reported under
                // "MainTabControl_Selecting".
                if (!e.Cancel)
                {
                    e.Cancel = true;
                    Common.HandleException(ex, "MainTabControl_Selecting", this);
                }
            }
        }

        private void CustomTemplateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The editor starts from the current custom template text, and that text is
                // replaced only when the dialog returns OK; Cancel leaves the box unchanged.
                TemplateEditorForm templateEditorForm = new TemplateEditorForm(pageIsCustomLayouts: true);

                templateEditorForm.SetTemplate(customTemplateTextBox.Text);

                templateEditorForm.StartPosition = FormStartPosition.CenterParent;

                TemplateEditorForm editorForm = templateEditorForm;

                if (editorForm.ShowDialog(this) == DialogResult.OK)
                {
                    customTemplateTextBox.Text = editorForm.GetTemplate();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error.CustTempEdIsShownByUser", this);
            }
        }

        /// <summary>
        /// Re-enables the form's controls when processing finishes, and any exception from
        /// EnableControls is ignored.
        /// </summary>
        private void ProcessCompleted(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch
            {
            }// Just ignore this exception
        }

        private void SelectAllNoneButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Both selection buttons share this handler; clicks from selectAllButton set true,
                // and clicks from any other sender set false.
                bool selected = sender == selectAllButton;

                // With more than one row highlighted only those rows change; with one or none
                // highlighted every row changes, so highlighting 3 of 10 rows ticks 3, but
                // highlighting 1 ticks all 10.
                if (sitesDataGridView.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow row in sitesDataGridView.SelectedRows)
                    {
                        row.Cells[selectedColumn.Name].Value = selected;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in sitesDataGridView.Rows)
                    {
                        row.Cells[selectedColumn.Name].Value = selected;
                    }
                }
            }
            catch
            {
            }
        }

        private void SavePdfCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePdfControls();
        }

        /// <summary>
        /// Enables or disables all seven PDF controls together to match the save-PDF check box.
        /// </summary>
        private void UpdatePdfControls()
        {
            bool enabled = false;

            if (savePdfCheckBox.Checked)
            {
                enabled = true;
            }

            pdfFolderLabel.Enabled = enabled;
            pdfFolderBrowseButton.Enabled = enabled;
            pdfPageSetupLabel.Enabled = enabled;
            pdfPageSetupComboBox.Enabled = enabled;
            pdfPlotStyleLabel.Enabled = enabled;
            pdfPlotStyleComboBox.Enabled = enabled;
            pdfFolderTextBox.Enabled = enabled;

            // This only ever enables the preview button, when previewing is ticked and the
            // validator allows it; it never disables it.
            if (previewCheckBox.Checked && LayoutValidator.CanPreview())
            {
                previewButton.Enabled = true;
            }
        }
        #endregion
    }
}

/*
 * Event handlers for the view-shapes form: on load it fills the alignment, block and layer combo
 * boxes from the current drawing's database and then loads settings; on closing it saves settings,
 * and once closed it releases resources and disposes the license client. Apply either builds the
 * view shapes or recalculates the shape length from the chosen block's width and the scale. Most
 * handlers wrap one helper call in try/catch and pass any exception, with this form as owner, to
 * Common.HandleException. A few catch and discard exceptions without reporting them. The handlers
 * share the Document, licenseClient and viewShapesRequest fields.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using TELBEZO;
    using TELBEZO.Util.CommonDialogs;

    internal partial class ViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
    {
        /// <summary>
        /// Alignments are read with ObjectHostStatus.All, while block definitions and layers are
        /// read with ObjectHostStatus.Direct. One layer-name list is built and passed to all three
        /// layer combo boxes, so they start with the same entries.
        /// </summary>
        private void PopulateComboBoxes()
        {
            ControlsHelpers.FillComboBox(AlignmentComboBox, SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All).Select(alignment => alignment.Name).ToList(), false);
            List<string> blockNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(blockDefinition => blockDefinition.Name).ToList();
            ControlsHelpers.FillComboBox(BlockDefinitionComboBox, blockNames, false);
            List<string> layerNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(layer => layer.Name).ToList();
            ControlsHelpers.FillComboBox(LabelLayerComboBox, layerNames, false);
            ControlsHelpers.FillComboBox(MatchLineLayerComboBox, layerNames, false);
            ControlsHelpers.FillComboBox(ShapeLayerComboBox, layerNames, false);
        }

        /// <summary>
        /// Checks the license, reads the form's settings, then runs validation, block-definition
        /// setup and creation in that order, closing the form only when all three succeed.
        /// </summary>
        private void CreateViewShapes()
        {
            // The license check comes before the try block, so a failed check returns without
            // disabling or re-enabling any controls.
            if (!Common.CheckLicense(licenseClient))
            {
                return;
            }

            try
            {
                // Controls stay disabled while the work runs, and the finally block turns them
                // back on whether the chain fails, succeeds or throws.
                EnableControls(false);
                GeneralSettings generalSettings;
                // GetSettings returns the view-shapes settings and gives the general settings
                // through the out parameter, so one call supplies both arguments for ViewShapes.
                ViewShapesSettings viewShapesSettings = GetSettings(out generalSettings);
                ViewShapes viewShapes = new ViewShapes(Document, generalSettings, viewShapesSettings);
                // The && operators short-circuit: Validate runs first, EnsureBlockDefinition runs
                // only if validation passes, and Create runs only if the print-area block named in
                // the general settings is ensured. A false result at any step leaves the form
                // open.
                if (viewShapes.Validate() && SheetGenerator.EnsureBlockDefinition(Document.Database, generalSettings.PlanPrintAreaBlockName, true) && viewShapes.Create().Success)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17770), this);
            }
            finally
            {
                EnableControls(true);
            }
        }

        /// <summary>
        /// Opens the options dialog, seeded with the stored remember-window-size-and-position flag.
        /// The flag is written back and saved only when the dialog returns OK, so cancelling leaves
        /// the stored setting unchanged.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition = optionsForm.GetRememberWindowSizeAndPosition();
                    UserSettings.GetInstance().Save();
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19872), this);
            }
        }

        /// <summary>
        /// Copies the selected alignment's start and end stations into the station text boxes and
        /// enables both pick buttons. If no alignment matches the combo box text, the pick buttons
        /// are disabled but the station boxes keep their old text.
        /// </summary>
        private void UpdateAlignmentStations()
        {
            Civil3DAlignment alignment = SheetGenerator.GetAlignment(Document.Database, AlignmentComboBox.Text);
            if (alignment != null)
            {
                StartStationTextBox.Text = alignment.StartStation;
                EndStationTextBox.Text = alignment.EndStation;
                PickStartStationButton.Enabled = true;
                PickEndStationButton.Enabled = true;
                return;
            }

            PickStartStationButton.Enabled = false;
            PickEndStationButton.Enabled = false;
        }

        /// <summary>
        /// The combo boxes are filled before LoadSettings runs, and the form is repainted last.
        /// </summary>
        private void ViewShapesForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.PopulateComboBoxes();
                this.LoadSettings();
                this.Refresh();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19956), this);
            }
        }

        /// <summary>
        /// Saves the form's settings each time the form starts to close, whether from Cancel, Exit,
        /// the window frame, or after a successful create.
        /// </summary>
        private void ViewShapesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(19992), this);
            }
        }

        /// <summary>
        /// Clearing licenseClient after disposing it means the null check skips a second dispose if
        /// this handler runs again.
        /// </summary>
        private void ViewShapesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.ReleaseResources();
            if (licenseClient != null)
            {
                licenseClient.Dispose();
                licenseClient = null;
            }
        }

        private void HelpMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowHelp();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20054), this);
            }
        }

        private void SupportMenuItem_Click(object sender, EventArgs e)
        {
            Common.ShowSupport(TELBEZOSupportType.ContactSupport, this);
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowAbout(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20086), this);
            }
        }

        /// <summary>
        /// Does the same as the About menu item and passes the same message argument to
        /// HandleException.
        /// </summary>
        private void AboutButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowAbout(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20086), this);
            }
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20174), this);
            }
        }

        private void ReleaseNotesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowReleaseNotes(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20226), this);
            }
        }

        /// <summary>
        /// Does the same as the Release Notes menu item.
        /// </summary>
        private void ReleaseNotesButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowReleaseNotes(this);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20226), this);
            }
        }

        private void OptionsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20296), this);
            }
        }

        /// <summary>
        /// Does the same as the Options menu item. ShowOptions already catches its own exceptions,
        /// so this outer catch only sees failures that escape it.
        /// </summary>
        private void OptionsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20296), this);
            }
        }

        private void ChangeLicensingMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                licenseClient.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20384), this);
            }
        }

        private void WebsiteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.OpenWebsite();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20470), this);
            }
        }

        private void CheckForUpdatesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CheckForUpdates();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20514), this);
            }
        }

        /// <summary>
        /// Exceptions thrown while closing are discarded here and are not reported.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        /// <summary>
        /// Apply has two roles. When viewShapesRequest reports a request, it creates the view
        /// shapes. Otherwise it only recalculates the shape length, and the spacing as well when
        /// the same-spacing box is checked.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (viewShapesRequest.IsRequested())
                {
                    CreateViewShapes();
                }
                else
                {
                    // TryParse parses with the current culture and writes 0 to scale when it
                    // fails, so the starting value of 1 is never used in the product below.
                    double scale = 1d;
                    if (double.TryParse(ScaleTextBox.Text, out scale))
                    {
                        // Shape length is the selected block definition's X size times the scale,
                        // then rounded by RoundLength. For example, a block 100 wide at scale 2.5
                        // gives 250 before rounding.
                        ShapeLengthTextBox.Text = SheetGenerator.RoundLength(SheetGenerator.GetBlockDefinition(Document.Database, BlockDefinitionComboBox.Text).GetSize().X * scale).ToString();
                    }
                    else
                    {
                        ShapeLengthTextBox.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(34066);
                    }
                    // When this box is checked, spacing copies the text just written, which may be
                    // the fallback text from a failed parse.
                    if (SameSpacingCheckBox.Checked)
                    {
                        ShapeSpacingTextBox.Text = ShapeLengthTextBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27156), this);
            }
        }

        private void SelectAlignmentButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectAlignment(this, AlignmentComboBox);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27224), this);
            }
        }

        /// <summary>
        /// After a station is picked, the text box is reformatted the same way as when the user
        /// leaves it.
        /// </summary>
        private void PickStartStationButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.PickStation(this, AlignmentComboBox, StartStationTextBox, false);
                FormatStationTextBox(StartStationTextBox);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41656), this);
            }
        }

        private void PickEndStationButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.PickStation(this, AlignmentComboBox, EndStationTextBox, false);
                FormatStationTextBox(EndStationTextBox);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41702), this);
            }
        }

        private void SelectBlockDefinitionButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlockDefinition(this, BlockDefinitionComboBox, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41744), this);
            }
        }

        private void SelectShapeLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, ShapeLayerComboBox, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20548), this);
            }
        }

        private void SelectMatchLineLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, MatchLineLayerComboBox, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41796), this);
            }
        }

        /// <summary>
        /// Each New...Layer button passes all three layer combo boxes, listing its own combo box
        /// first. The other two buttons use the same pattern with their own combo box first.
        /// </summary>
        private void NewShapeLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CreateLayer(this, new List<ComboBox>() { ShapeLayerComboBox, LabelLayerComboBox, MatchLineLayerComboBox }, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41874), this);
            }
        }

        private void NewMatchLineLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CreateLayer(this, new List<ComboBox>() { MatchLineLayerComboBox, ShapeLayerComboBox, LabelLayerComboBox }, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41940), this);
            }
        }

        /// <summary>
        /// RefreshDrawingData is run through ControlsHelpers.ExecuteCommand instead of being called
        /// directly.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ExecuteCommand(this, new Action(RefreshDrawingData));
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(35926), this);
            }
        }

        private void SelectLabelLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, LabelLayerComboBox, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(42006), this);
            }
        }

        private void NewLabelLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CreateLayer(this, new List<ComboBox>() { LabelLayerComboBox, ShapeLayerComboBox, MatchLineLayerComboBox }, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28630), this);
            }
        }

        /// <summary>
        /// Reformats the start station when focus leaves the box. Any exception is discarded, so
        /// bad input stays as typed and no message is shown.
        /// </summary>
        private void StartStationTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                FormatStationTextBox(StartStationTextBox);
            }
            catch { }
        }

        private void EndStationTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                FormatStationTextBox(EndStationTextBox);
            }
            catch { }
        }

        /// <summary>
        /// Re-enables the controls every time the form becomes active. Exceptions here are
        /// discarded.
        /// </summary>
        private void ViewShapesForm_Activated(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch { }
        }

        /// <summary>
        /// Updates the stations and pick buttons whenever a different alignment is selected.
        /// Exceptions are discarded, so a failed lookup leaves the station boxes as they were.
        /// </summary>
        private void AlignmentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateAlignmentStations();
            }
            catch { }
        }
    }
}

using Autodesk.AutoCAD.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.Util;
using static System.Windows.Forms.LinkLabel;
using System.Windows.Markup;
using static System.Collections.Specialized.BitVector32;
using TELBEZO.Authentication.Shared;
using System.Drawing;
using System.Runtime.CompilerServices;
using TextBox = System.Windows.Forms.TextBox;
using TELBEZO.CIM.SheetGenerator.Classes;
using static TELBEZO.CIM.SheetGenerator.Common;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class ViewShapesForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Settings are applied to the controls here, and stored avoid-object handles and filters
        /// are copied into the form's working object so the controls can edit them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI(GeneralSettings generalSettings, ViewShapesSettings viewShapesSettings)
        {
            ControlsHelpers.SetComboboxValue(this.comboBoxAlignment, viewShapesSettings.AlignmentName, false);

            ControlsHelpers.SetComboboxValue(this.comboBoxPlanPrintAreaBlockName, generalSettings.PlanPrintAreaBlockName, true);

            ControlsHelpers.SetComboboxValue(this.comboBoxPlanPrintAreaBlockLayer, generalSettings.PlanPrintAreaBlockLayer, true);

            ControlsHelpers.SetComboboxValue(this.comboBoxTickMarkLayer, viewShapesSettings.TickMarkLayer, false);

            ControlsHelpers.SetComboboxValue(this.comboBoxViewshapeLayer, generalSettings.PlanViewshapeLayer, true);

            this.txtViewPortScale.Text = generalSettings.ViewportScale;
            this.txtStartSta.Text = viewShapesSettings.StartStation;
            this.txtEndSta.Text = viewShapesSettings.EndStation;
            this.txtPositionOffset.Text = viewShapesSettings.PositioningOffset;
            this.txtDistBwMatchLines.Text = viewShapesSettings.DistanceBetweenMatchLines;
            this.txtRoundSttNrst.Text = viewShapesSettings.RoundStationToNearest;
            this.txtVertexBuffer.Text = viewShapesSettings.VertexBuffer;

            this.chkAutoDistCalc.Checked = viewShapesSettings.AutoDistanceBetweenMatchLines;
            this.chkStartSta.Checked = viewShapesSettings.StartStationTickMarkClipping;
            this.chkEndStt.Checked = viewShapesSettings.EndStationTickMarkClipping;
            this.rbOffsetCntr.Checked = viewShapesSettings.PositioningCentered;
            // The two offset radio buttons form one pair, so only PositioningCentered is stored
            // and the adjacent option is always its opposite. Setting the second button from the
            // first keeps the pair consistent even if the designer state had both unchecked.
            this.rbOffsetAdj.Checked = !this.rbOffsetCntr.Checked;

            this.rbClippMatchLine.Checked = viewShapesSettings.ClippingAtMatchLine;
            // Clipping uses the same rule: only ClippingAtMatchLine is stored, and the
            // match-line-offset option is derived as its negation.
            this.rbClippMatchLineOffset.Checked = !this.rbClippMatchLine.Checked;

            this.chkCreateTickMarks.Checked = viewShapesSettings.CreateTickMarks;
            this.chkAvoidVert.Checked = viewShapesSettings.AvoidVertices;

            this.txtBlockAvoidVertexBuffer.Text = viewShapesSettings.MatchlineAvoidObjectType.VertexBufferBlock;
            this.txtNFGAvoidVertBuffer.Text = viewShapesSettings.MatchlineAvoidObjectType.VertexBufferCogoPoint;
            this.txtAlignAvoidVertBuffer.Text = viewShapesSettings.MatchlineAvoidObjectType.VertexBufferAlignment;
            this.txtPipeAvoidVertBuffer.Text = viewShapesSettings.MatchlineAvoidObjectType.VertexBufferPipe;
            this.txtStructAvoidVertBuffer.Text = viewShapesSettings.MatchlineAvoidObjectType.VertexBufferPressure;
            this.chkBlockAvoid.Checked = viewShapesSettings.MatchlineAvoidObjectType.AvoidBlockVertices;
            this.chkAlignAvoid.Checked = viewShapesSettings.MatchlineAvoidObjectType.AvoidCrossAlignmentVertices;
            this.chkNFGAvoid.Checked = viewShapesSettings.MatchlineAvoidObjectType.AvoidCogoVertices;
            this.chkPipeAvoid.Checked = viewShapesSettings.MatchlineAvoidObjectType.AvoidPipeVertices;
            this.chkStructAvoid.Checked = viewShapesSettings.MatchlineAvoidObjectType.AvoidPressureVertices;

            this.matchlineAvoidObjectType.BlockHandles = viewShapesSettings.MatchlineAvoidObjectType.BlockHandles;
            // Each filter starts as a fresh FilterSettings and is replaced only when a saved one
            // exists. A null in the stored settings therefore becomes an empty filter rather than
            // a null, and the handle list is copied as-is, null included.
            this.matchlineAvoidObjectType.FilterSettingsBlocks = new FilterSettings();
            if (viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsBlocks != null)
            {
                this.matchlineAvoidObjectType.FilterSettingsBlocks = viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsBlocks;
            }
            this.matchlineAvoidObjectType.CogoPointHandles = viewShapesSettings.MatchlineAvoidObjectType.CogoPointHandles;
            this.matchlineAvoidObjectType.FilterSettingsCogoPoints = new FilterSettings();
            if (viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsCogoPoints != null)
            {
                this.matchlineAvoidObjectType.FilterSettingsCogoPoints = viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsCogoPoints;
            }

            this.matchlineAvoidObjectType.PipeHandles = viewShapesSettings.MatchlineAvoidObjectType.PipeHandles;
            this.matchlineAvoidObjectType.FilterSettingsPipe = new FilterSettings();
            if (viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPipe != null)
            {
                this.matchlineAvoidObjectType.FilterSettingsPipe = viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPipe;
            }

            this.matchlineAvoidObjectType.PressureHandles = viewShapesSettings.MatchlineAvoidObjectType.PressureHandles;
            this.matchlineAvoidObjectType.FilterSettingsPressure = new FilterSettings();
            if (viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPressure != null)
            {
                this.matchlineAvoidObjectType.FilterSettingsPressure = viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPressure;
            }

            this.matchlineAvoidObjectType.AlignmentHandles = viewShapesSettings.MatchlineAvoidObjectType.AlignmentHandles;
            this.matchlineAvoidObjectType.FilterSettingsAlignments = new FilterSettings();
            if (viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsAlignments != null)
            {
                this.matchlineAvoidObjectType.FilterSettingsAlignments = viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsAlignments;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSettings()
        {
            // Failures here are swallowed on purpose. This runs while the form closes, and an
            // error while saving must not stop the close. The cost is that a failed save gives no
            // message.
            try
            {
                // The returned view-shapes settings and the out general settings are assigned
                // together, so both parts reflect the same snapshot of the controls.
                GeneralSettings generalSettings;

                UserSettings.GetInstance().ViewShapesSettings = GetVewShapesSettingsFromControls(out generalSettings);
                UserSettings.GetInstance().GeneralSettings = generalSettings;

                // Position and size are recorded only in the Normal state. Saving them while
                // minimized or maximized would store the shrunk or screen-filling bounds, and the
                // next opening would restore those instead.
                if (this.WindowState == FormWindowState.Normal)
                {
                    UserSettings.GetInstance().ViewShapesFormWindowPosition = this.Location;
                    UserSettings.GetInstance().ViewShapesFormWindowSize = this.Size;
                }

                UserSettings.GetInstance().WriteSettings();

                // This runs after Save, so the script environment is built from the general
                // settings just written. If Save throws, the environment is not updated.
                SheetGenerator.StoreGeneralSettingsInDrawing(this.Document.Database, generalSettings);
            }
            catch
            {
                //Nothing to do. 
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ViewShapesSettings GetVewShapesSettingsFromControls(out GeneralSettings generalSettings)
        {
            // A new ViewShapesSettings is built on every call. Any field not copied from a control
            // below keeps its constructor default, not the previously saved value.
            ViewShapesSettings viewShapesSettings = new ViewShapesSettings();
            // The general settings object is fetched from the user settings and edited field by
            // field. Values this dialog does not show are carried through unchanged, while the
            // shown fields overwrite whatever was stored before.
            generalSettings = UserSettings.GetInstance().GeneralSettings;

            viewShapesSettings.AlignmentName = this.comboBoxAlignment.Text;
            generalSettings.PlanPrintAreaBlockName = this.comboBoxPlanPrintAreaBlockName.Text;
            generalSettings.PlanPrintAreaBlockLayer = this.comboBoxPlanPrintAreaBlockLayer.Text;
            viewShapesSettings.TickMarkLayer = this.comboBoxTickMarkLayer.Text;
            generalSettings.PlanViewshapeLayer = this.comboBoxViewshapeLayer.Text;
            viewShapesSettings.VertexBuffer = this.txtVertexBuffer.Text;

            generalSettings.ViewportScale = this.txtViewPortScale.Text;
            viewShapesSettings.StartStation = this.txtStartSta.Text;
            viewShapesSettings.EndStation = this.txtEndSta.Text;
            viewShapesSettings.PositioningOffset = this.txtPositionOffset.Text;
            viewShapesSettings.DistanceBetweenMatchLines = this.txtDistBwMatchLines.Text;
            viewShapesSettings.RoundStationToNearest = this.txtRoundSttNrst.Text;

            viewShapesSettings.AutoDistanceBetweenMatchLines = this.chkAutoDistCalc.Checked;
            viewShapesSettings.StartStationTickMarkClipping = this.chkStartSta.Checked;
            viewShapesSettings.EndStationTickMarkClipping = this.chkEndStt.Checked;
            // The start and end tick-mark checkboxes each feed two settings. The clipping flag and
            // the matchline-and-tick-mark flag always hold the same value here, so they cannot be
            // set separately from this dialog.
            viewShapesSettings.StartStationMatchlineAndTickMark = chkStartSta.Checked;
            viewShapesSettings.EndStationMatchlineAndTickMark = chkEndStt.Checked;
            viewShapesSettings.PositioningCentered = this.rbOffsetCntr.Checked; 
            viewShapesSettings.ClippingAtMatchLine = this.rbClippMatchLine.Checked;
            viewShapesSettings.AvoidVertices = this.chkAvoidVert.Checked;
            viewShapesSettings.CreateTickMarks = this.chkCreateTickMarks.Checked;

            viewShapesSettings.MatchlineAvoidObjectType.CogoPointHandles = this.matchlineAvoidObjectType.CogoPointHandles;
            viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsCogoPoints = this.matchlineAvoidObjectType.FilterSettingsCogoPoints;
            viewShapesSettings.MatchlineAvoidObjectType.VertexBufferCogoPoint = this.txtNFGAvoidVertBuffer.Text;
            viewShapesSettings.MatchlineAvoidObjectType.AvoidCogoVertices = this.chkNFGAvoid.Checked;
            viewShapesSettings.MatchlineAvoidObjectType.BlockHandles = this.matchlineAvoidObjectType.BlockHandles;
            viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsBlocks = this.matchlineAvoidObjectType.FilterSettingsBlocks;
            viewShapesSettings.MatchlineAvoidObjectType.VertexBufferBlock = this.txtBlockAvoidVertexBuffer.Text;
            viewShapesSettings.MatchlineAvoidObjectType.AvoidBlockVertices = this.chkBlockAvoid.Checked;
            viewShapesSettings.MatchlineAvoidObjectType.AlignmentHandles = this.matchlineAvoidObjectType.AlignmentHandles;
            viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsAlignments = this.matchlineAvoidObjectType.FilterSettingsAlignments;
            viewShapesSettings.MatchlineAvoidObjectType.VertexBufferAlignment = this.txtAlignAvoidVertBuffer.Text;
            viewShapesSettings.MatchlineAvoidObjectType.AvoidCrossAlignmentVertices = this.chkAlignAvoid.Checked;
            viewShapesSettings.MatchlineAvoidObjectType.PipeHandles = this.matchlineAvoidObjectType.PipeHandles;
            viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPipe = this.matchlineAvoidObjectType.FilterSettingsPipe;
            viewShapesSettings.MatchlineAvoidObjectType.VertexBufferPipe = this.txtPipeAvoidVertBuffer.Text;
            viewShapesSettings.MatchlineAvoidObjectType.AvoidPipeVertices = this.chkPipeAvoid.Checked;
            viewShapesSettings.MatchlineAvoidObjectType.PressureHandles = this.matchlineAvoidObjectType.PressureHandles;
            viewShapesSettings.MatchlineAvoidObjectType.FilterSettingsPressure = this.matchlineAvoidObjectType.FilterSettingsPressure;
            viewShapesSettings.MatchlineAvoidObjectType.VertexBufferPressure = this.txtStructAvoidVertBuffer.Text;
            viewShapesSettings.MatchlineAvoidObjectType.AvoidPressureVertices = this.chkStructAvoid.Checked;

            return viewShapesSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OffsetTextBox_LostFocus(TextBox textBox)
        {
            // The offset text is rewritten only when an alignment with the selected name exists
            // and the text parses against it. Otherwise the user's text is left untouched and
            // nothing is reported.
            Civil3DAlignment alignment = SheetGenerator.GetAlignment(this.Document.Database, this.comboBoxAlignment.Text);
            if (alignment != null && alignment.TryGetDistanceAtStation(textBox.Text, out double value))
            {
                // The parsed value is written back in the alignment's own station format, so
                // equivalent entries end up as one canonical text.
                textBox.Text = alignment.GetStationStringWithEquationsAtDistance(value, false);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateControls()
        {
            // Alignments are listed whatever their host status, but blocks and layers come only
            // from objects hosted directly in this drawing.
            ControlsHelpers.SetComboboxItems(this.comboBoxAlignment, SheetGenerator.GetAlignments(this.Document.Database, ObjectHostStatus.All).Select(x => x.DisplayName).ToList(), false);
            List<string> blockNames = SheetGenerator.GetBlockDefinitions(this.Document.Database, ObjectHostStatus.Direct).Select(x => x.DisplayName).ToList();

            ControlsHelpers.SetComboboxItems(this.comboBoxPlanPrintAreaBlockName, blockNames, false);

            // One layer list fills all three layer combos, so they always offer the same choices.
            List<string> layerNames = SheetGenerator.GetLayers(this.Document.Database, ObjectHostStatus.Direct).Select(x => x.DisplayName).ToList();

            ControlsHelpers.SetComboboxItems(this.comboBoxPlanPrintAreaBlockLayer, layerNames, false);
            ControlsHelpers.SetComboboxItems(this.comboBoxTickMarkLayer, layerNames, false);
            ControlsHelpers.SetComboboxItems(this.comboBoxViewshapeLayer, layerNames, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UI_ControlChanged()
        {
            // Choosing an alignment resets the start and end stations to that alignment's full
            // range and overwrites any stations typed earlier. With no matching alignment the
            // station fields keep their text, and only the two pick buttons are disabled.
            Civil3DAlignment alignment = SheetGenerator.GetAlignment(this.Document.Database, this.comboBoxAlignment.Text);
            if (alignment != null)
            {
                this.txtStartSta.Text = alignment.StartStationString;
                this.txtEndSta.Text = alignment.EndStationString;
                this.btnGetStation.Enabled = true;
                this.btnPickFromMap.Enabled = true;
            }
            else
            {
                this.btnGetStation.Enabled = false;
                this.btnPickFromMap.Enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewShapesForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Controls are filled before the settings are applied. The saved names can only
                // select entries that already exist in the combo lists.
                this.PopulateControls();
                this.RestoreSettings();
                this.Refresh();
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(787), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewShapesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.UpdateSettings();
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(788), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ViewShapesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Event handlers are removed when the form closes. The running timer is disposed and
            // cleared so a later check sees no run in progress.
            Common.EndSession();
            if (this.RunningTimer != null)
            {
                this.RunningTimer.Dispose();
                this.RunningTimer = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnGetStationsFromAlignment_Click(object sender, EventArgs e)
        {
            try
            {
                // The stations of the alignment chosen, as choosing it sets them (UI_ControlChanged).
                this.UI_ControlChanged();
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(789), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.Support, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptions()
        {
            try
            {
                // The options dialog starts from the current remember-window flag. Settings are
                // saved only when the user confirms with OK, and a cancel leaves them unchanged.
                OptionsForm form = new OptionsForm(UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition = form.Autoplace;
                    UserSettings.GetInstance().WriteSettings();
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(790), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunViewShapes()
        {
            // Only one run at a time is allowed. If a timer shows a run is active, this returns
            // before any controls are disabled.
            if (!Common.EnsureNotRunning(this.RunningTimer))
            {
                return;
            }

            try
            {
                // Controls stay disabled for the whole run. The finally block turns them back on
                // even when validation fails or an exception is raised.
                this.EnableControls(false);

                ViewShapesSettings viewShapesSettings;
                GeneralSettings generalSettings;

                // The run uses the current control values directly. Nothing is saved here, so
                // these values are persisted only when the form closes.
                viewShapesSettings = GetVewShapesSettingsFromControls(out generalSettings);

                ViewShapes viewShapes = new ViewShapes(this.Document, generalSettings, viewShapesSettings);

                // Three gates run in order: the objects must validate, then the print-area block
                // must exist at the model-space origin, and only then does the run start. A
                // failure at any gate ends the run quietly.
                if (viewShapes.IsValid == true)
                {
                    if (SheetGenerator.IsBlockGeometryValid(this.Document.Database, generalSettings.PlanPrintAreaBlockName, true) == true)
                    {
                        // The form closes only when the run reports that the created drawing is
                        // being opened. Otherwise the dialog stays open for another run.
                        if (viewShapes.CreateOrUpdate().Success == true)
                        {
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(791), this);
            }
            finally
            {
                this.EnableControls(true);
            }
        }

// comboBoxFormatLine_LostFocus and comboBoxTextStyle_LostFocus are handlers of another version's window (a format-line and a
// text-style combo that no piece of this one declares, and a format-line check no piece holds): they stay out.
#if VIEWSHAPESFORM_FORMAT_LINE
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxFormatLine_LostFocus(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ValidateFormatLine(this);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(792), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void comboBoxTextStyle_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Text-style changes go through the same format-line check as the format-line
                // combo.
                ControlsHelpers.ValidateFormatLine(this);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(792), this);
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(793), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // All checkbox and radio-button changes go through one routine, which recomputes
                // the enabled state of the dependent controls.
                ControlsHelpers.UpdateControls(this);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(794), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.UpdateControls(this);
            }
            catch (Exception exc)
            {
                Common.ShowException(exc, MiscHelpers.GetText(794), this);
            }
        }
    }
}

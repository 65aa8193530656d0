/*
 * Turns form actions into Revit document operations for occupant flow analysis and keeps the
 * form's controls and progress display in step with them. RunCommand disables the form and shows a
 * marquee. It then either stores the command and raises the external event (modeless), or calls
 * ExecuteCommand directly. ExecuteCommand checks the license, fetches the active document and
 * switches on the command to the matching handler, and its finally block always re-enables the
 * form, which also resets progress. StartProgress, UpdateProgress and ResetProgress share the
 * label, the progress bar and a periodic timer. The fill methods populate parameter combo boxes
 * from the document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Timers;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
  internal partial class MainForm : Form
  {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ExecuteCommand(AddInRevitCommand command)
        {
            try
            {
                // None is a no-op, but the finally block still re-enables the controls that
                // RunCommand disabled.
                if (command == AddInRevitCommand.None)
                    return;
                // An expired license also exits early without BeginCommand; the form is still
                // re-enabled by finally.
                if (!Common.IsLicenseStillValid(this.licenseManager))
                    return;
                Common.BeginCommand();
                Autodesk.Revit.DB.Document document = Common.GetActiveDocument(true);
                // With no active document nothing is dispatched, including the quick-select
                // commands, which never use the document.
                if (document != null)
                {
                    // Every command starts with a marquee bar, since UpdateProgress treats -1 as
                    // indeterminate.
                    this.UpdateProgress(-1, "Searching for exits...");
                    switch (command)
                    {
                      case AddInRevitCommand.FindPath:
                        this.FindPath(document);
                        break;
                      case AddInRevitCommand.FindPaths:
                        this.FindPaths(document);
                        break;
                      case AddInRevitCommand.DeletePaths:
                        this.DeletePaths(document);
                        break;
                      case AddInRevitCommand.FindExits:
                        this.FindExits(document);
                        break;
                      // Both point commands share one handler; the index picks which stored point
                      // is replaced.
                      case AddInRevitCommand.GetFirstPoint:
                        this.PickPoint(0);
                        break;
                      case AddInRevitCommand.GetSecondPoint:
                        this.PickPoint(1);
                        break;
                      case AddInRevitCommand.AddParameter:
                        this.AddParameter(document);
                        break;
                      case AddInRevitCommand.CalculateLoads:
                        this.CalculateLoads(document);
                        break;
                      case AddInRevitCommand.SelectImpassableElementsUsingQuickSelect:
                        MainForm.SelectUsingQuickSelect(this.impassableElementCollection);
                        break;
                      case AddInRevitCommand.SelectTargetElementsUsingQuickSelect:
                        MainForm.SelectUsingQuickSelect(this.targetElementCollection);
                        break;
                      // Unknown commands throw here so the catch below reports them through the
                      // common exception handler instead of silently doing nothing.
                      default:
                        throw new NotImplementedException(string.Format("{0} has not been implemented.", (object) command.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                string embeddedMessage = string.Format("Exception encountered during {0}", (object) command.ToString(), (object) ex.Message);
                // The exception is reported against this form rather than rethrown, so control
                // always reaches the finally block.
                Common.HandleException(ex, embeddedMessage, this);
            }
            finally
            {
                // Runs on success, early return and exception alike, so the form never stays
                // locked after a command.
                this.SetControlsEnabled(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SelectUsingQuickSelect(ElementCollectionInterface elementCollection)
        {
            // Whatever the selection returns replaces the collection's contents through
            // SetElements.
            List<RevitElement> revitElements = ElementSelection.SelectElements();
            elementCollection.SetElements(revitElements);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetControlsEnabled(bool enabled)
        {
            try
            {
                // The wait cursor marks the form as busy while its controls are disabled; cursor
                // errors are swallowed so they cannot stop the controls from being toggled.
                if (!enabled)
                    Cursor.Current = Cursors.WaitCursor;
                else
                    Cursor.Current = Cursors.Default;
                Cursor.Show();
            }
            catch
            {
            }
            // Only the form's direct children are toggled; each one is set inside its own try so a
            // control that throws does not leave later controls in the old state.
            foreach (System.Windows.Forms.Control control in this.Controls)
            {
                try
                {
                    control.Enabled = enabled;
                }
                catch
                {
                }
            }
            // Disabling ends here; the steps below only apply when the form becomes usable again.
            if (!enabled)
                return;
            // Re-enabling also clears progress, so the bar and label return to idle after every
            // command.
            this.ResetProgress();
            // The loop above enabled every control, so each dependent control is put back to
            // follow its checkbox or radio buttons; for example an unchecked roomCheckbox leaves
            // the room element, name and area boxes disabled.
            this.roomOccupantCountComboBox.Enabled = this.roomOccupantCountCheckBox.Checked;
            this.combineADAandInaccessibleCheckBox.Enabled = this.adaCheckbox.Checked;
            this.adaVsInaccessibleExclusionRadioGroupBox.Enabled = this.adaCheckbox.Checked;
            this.customFactorsComboBox.Enabled = this.eliminationFactorsCheckbox.Checked;
            this.defaultsNumericUpDown.Enabled = this.forceDefaultsCheckbox.Checked;
            this.targetLabelParameterComboBox.Enabled = this.targetLabelParameterCheckBox.Checked;
            this.scEquipFactorTextBox.Enabled = this.scEquipFactorCheckbox.Checked;
            this.matrixParameterNameComboBox.Enabled = this.matrixParameterNameCheckBox.Checked;
            this.roomOccupiedAreaComboBox.Enabled = this.roomOccupiedAreaCheckBox.Checked;
            this.roomElementComboBox.Enabled = this.roomCheckbox.Checked;
            this.roomNameComboBox.Enabled = this.roomCheckbox.Checked;
            this.roomAreaComboBox.Enabled = this.roomCheckbox.Checked;
            this.parameterDefinitionGroupBox.Enabled = this.projectParameterRadioButton.Checked || this.sharedParameterRadioButton.Checked;
            // Parameter writing stays available if any one of the three write options is checked.
            this.writeParametersGroupBox.Enabled = this.roomsCheckBox.Checked || (this.traversedTargetsCheckBox.Checked || this.calculatedParametersCheckBox.Checked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartProgress()
        {
            // OFA's progress fields are seeded from the form's current label and bar so a run
            // starts from what is already shown.
            OFA.ResetResults();
            OFA.ProgressText = this.currentElementLabel.Text;
            OFA.ProgressValue = this.totalProgressBar.Value;
            // Enabling and then calling Stop before Start restarts the timer's interval from zero
            // even if it was already running.
            this.periodicResetProgressTimer.Enabled = true;
            this.periodicResetProgressTimer.Stop();
            this.periodicResetProgressTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetProgress()
        {
            // Stopping the timer first keeps it from acting on the idle state set below.
            this.periodicResetProgressTimer.Enabled = false;
            this.periodicResetProgressTimer.Stop();
            this.currentElementLabel.Text = "Idle.";
            this.totalProgressBar.Visible = false;
            this.totalProgressBar.Value = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgress(int percent, string message)
        {
            this.currentElementLabel.Text = message;
            // Values 0 to 100 draw a solid bar at that percent; -1 switches to marquee; anything
            // else, such as 150 or -5, hides the bar and zeroes it.
            if (percent > -1 && percent < 101)
            {
                this.totalProgressBar.Style = ProgressBarStyle.Continuous;
                this.totalProgressBar.Visible = true;
                this.totalProgressBar.Value = percent;
            }
            else if (percent == -1)
            {
                this.totalProgressBar.Style = ProgressBarStyle.Marquee;
                this.totalProgressBar.Visible = true;
            }
            else
            {
                this.totalProgressBar.Visible = false;
                this.totalProgressBar.Value = 0;
            }
            // Pumps the message queue so the label and bar repaint while the long-running work
            // blocks the UI thread.
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunCommand(AddInRevitCommand command)
        {
            this.SetControlsEnabled(false);
            this.UpdateProgress(-1, "Obtaining license...");
            // In modeless mode the command is recorded on commandInfo and run later through the
            // external event, so ExecuteCommand is not called here.
            if (Common.IsModeless)
            {
                this.commandInfo.SetCmdStatus(command);
                this.externalEvent.Raise();
            }
            else
                this.ExecuteCommand(command);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindPath(Autodesk.Revit.DB.Document document)
        {
            this.StartProgress();
            // The path is found from the user's click using the form's distances, settings and
            // sprinkler option; a null result means no dialog is shown.
            OccupantPath pathFromClick = OFA.FindPathFromClick(document, this.GetNonContiguousDistance(), this.GetRoundUpDistance(), this.GetOFASettings(), this.avoidSprinklersCheckBox.Checked);
            if (pathFromClick != null)
            {
                // The single path is wrapped in a one-item list because GetPathCurves takes a
                // collection.
                OFA.DrawPaths(document, OFA.GetPathCurves(new List<OccupantPath>(){ pathFromClick }, false), 3.0);
                TaskDialog taskDialog = new TaskDialog("Occupant Flow Analyzer")
                {
                    MainInstruction = string.Format("Longest distance = {0}", (object) UnitFormatUtils.Format(document.GetUnits(), SpecTypeId.Length, pathFromClick.GetLength(), false)),
                    CommonButtons = TaskDialogCommonButtons.Ok
                };
                // Unreachable and flagged rooms are counted together; the link appears only when
                // at least one exists, e.g. 2 + 1 gives "View 3 rooms".
                int num = OFA.GetUnreachableRoomCount() + OFA.GetFlaggedRoomCount();
                if (num > 0)
                    taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, string.Format("View {0} rooms", (object) num));
                // Pressing OK or closing the dialog skips the room list; only the command link
                // opens it.
                if (taskDialog.Show() != TaskDialogResult.CommandLink1)
                    return;
                OFA.ShowRooms(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindPaths(Autodesk.Revit.DB.Document document)
        {
                OFASettings ofaSettings = this.GetOFASettings();
                // Invalid settings end the command before any progress or search starts.
                if (!ofaSettings.Validate(false, false))
                    return;
                // Targets are collected in the phase selected in the settings; with none, an error
                // is shown instead.
                if (ofaSettings.TargetElementCollection.GetElements(document, OFA.GetPhase(document, ofaSettings.CurrentPhase)).Count<RevitElement>() > 0)
                {
                    this.StartProgress();
                    if (OFA.GetExits(document, ofaSettings).Count > 0)
                    {
                        // The warning is only relevant when max flow loads are observed and the
                        // selection is not All.
                        bool doTest = ofaSettings.PathSelection != PathSelection.All && ofaSettings.ObserveMaxFlowLoads;
                        // Answering Yes clears doTest so the search goes ahead; any other answer
                        // leaves it set and the search is skipped.
                        if (doTest && OFA.ShowMessage(SeverityLevel.Critical, "Warning", "Max Flow can take some time to execute.\n\nContinue?", "Uncheck the \"Calculate Max\" checkbox to calculate flow for single paths", null, false) == TaskDialogResult.Yes)
                            doTest = false;
                        if (!doTest)
                        {
                            List<TargetElement> stairwellTargetElements;
                            IEnumerable<OccupantPath> source = OFA.FindPaths(document, ofaSettings, this.avoidSprinklersCheckBox.Checked, out stairwellTargetElements);
                            // The second argument is true for every selection except Longest.
                            OFA.DrawPaths(document, OFA.GetPathCurves(source, !(ofaSettings.PathSelection == PathSelection.Longest)), 3.0);
                            // The report opens only when at least one path was found, but any
                            // drawing call above has already run.
                            if (source.Count<OccupantPath>() > 0)
                            {
                                // The report receives the stairwell targets returned by the search
                                // through its out parameter.
                                ReportForm reportForm = new ReportForm(document, stairwellTargetElements, string.Empty);
                                reportForm.ShowDialog(this);
                            }
                        }
                    }
                    else
                        OFA.ShowError("No elements matching the exit selection criteria exist in the current view.", "Error", "Click OK to exit the command.", null, false);
                }
                else
                    OFA.ShowError("No elements matching the target element selection criteria exist in the current view.", "Error", "Click OK to exit the command.", null, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProgress(ProgressEventArgs e)
        {
            // Forwards OFA's percent and message unchanged, so the percent ranges handled by
            // UpdateProgress apply.
            this.UpdateProgress(e.GetPercent(), e.GetMessage());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindExits(Autodesk.Revit.DB.Document document)
        {
            // Found exit elements replace the target collection, using the phase name currently
            // shown in the combo box.
            this.targetElementCollection.SetElements(OFA.FindExitElements(document, this.phaseComboBox.Text));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PickPoint(int pointIndex)
        {
            // A null point leaves both stored points unchanged.
            LevelPoint levelPoint = this.PickPoint();
            if (levelPoint == null)
                return;
            // Index 0 sets the first point; any other index sets the second.
            if (pointIndex == 0)
                this.SetFirstPoint(levelPoint);
            else
                this.SetSecondPoint(levelPoint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddParameter(Autodesk.Revit.DB.Document document)
        {
            // A null definition means no parameter was added, so the combo boxes stay as they are.
            Definition definition = OFA.AddParameter(document);
            if (definition == null)
                return;
            this.projectParameterNameCombobox.Items.Add((object) definition);
            this.calculatedParamtersComboBox.Items.Add((object) definition);
            this.roomNameComboBox.Items.Add((object) definition);
            // The material box holds names rather than definitions, matching how
            // FillParameterComboBoxes fills it.
            this.materialComboBox.Items.Add((object) definition.Name);
            // Selecting by name makes the new parameter the current calculated parameter.
            ControlsTools.SelectItem(this.calculatedParamtersComboBox, definition.Name, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateLoads(Autodesk.Revit.DB.Document document)
        {
            OLCSettings olcSettings = this.GetOLCSettings();
            // Invalid load settings end the command before any results are reset.
            if (!olcSettings.Validate(false))
                return;
            OFA.ResetResults();
            Dictionary<ElementId, double> dictionary = OFA.CalculateOccupantLoads(document, olcSettings);
            // Loads are written only when calculation returns a dictionary, but the room check
            // below runs either way.
            if (dictionary != null)
                OFA.WriteOccupantLoads(document, olcSettings, dictionary);
            // The room list opens on its own here whenever unreachable or flagged rooms remain,
            // with no prompt.
            if (OFA.GetUnreachableRoomCount() + OFA.GetFlaggedRoomCount() <= 0)
                return;
            OFA.ShowRooms(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeletePaths(Autodesk.Revit.DB.Document document)
        {
            TaskDialog taskDialog = new TaskDialog("Deleting OFA Paths")
            {
                MainInstruction = "Which paths do you want to delete?"
            };
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "Delete ALL paths in the document");
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, "Delete paths in the current view");
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink3, "Cancel");
            // Cancel or closing the dialog falls to default and deletes nothing.
            switch (taskDialog.Show())
            {
                case TaskDialogResult.CommandLink1:
                    // A null view applies the deletion to the whole document; the next case passes
                    // the active view instead.
                    OFA.DeletePaths(document, null);
                    break;
                case TaskDialogResult.CommandLink2:
                    OFA.DeletePaths(document, Common.GetCommandData().Application.ActiveUIDocument.ActiveView);
                    break;
                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillParameterComboBoxes(Autodesk.Revit.DB.Document document)
        {
            ControlsTools.FillComboBox(this.phaseComboBox, OFA.GetPhaseNames(document));
            // Double and integer number parameters are merged; Union drops duplicates that appear
            // in both lists.
            ControlsTools.FillComboBox(this.projectParameterNameCombobox, OFA.GetParameterDefinitions(document, StorageType.Double, SpecTypeId.Number, true).Union<Definition>(OFA.GetParameterDefinitions(document, StorageType.Integer, SpecTypeId.Number, true)));
            ControlsTools.FillComboBox(this.roomOccupantCountComboBox, OFA.GetRoomParameterDefinitions(document));
            this.FillTargetParameterComboBoxes(document);
            ControlsTools.FillComboBox(this.roomOccupiedAreaComboBox, OFA.GetParameterDefinitions(document, StorageType.Double, SpecTypeId.Area, true));
            ControlsTools.FillComboBox(this.roomNameComboBox, OFA.GetParameterDefinitions(document, StorageType.String, null, true));
            ControlsTools.FillComboBox(this.calculatedParamtersComboBox, OFA.GetParameterDefinitions(document, StorageType.Double, SpecTypeId.Number, false));
            this.materialComboBox.Items.Clear();
            // Every definition found with StorageType.None is listed in the material box by name
            // only, after the earlier items are cleared.
            foreach (Definition definition in OFA.GetParameterDefinitions(document, StorageType.None, null, true))
                this.materialComboBox.Items.Add((object) definition.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillTargetParameterComboBoxes(Autodesk.Revit.DB.Document document)
        {
            // Only string-storage parameters of target elements in the selected phase are offered
            // as labels; the target collection is rebuilt through CreateCollection before elements
            // are gathered.
            IEnumerable<Definition> source = OFA.GetParameters(this.targetElementCollection.CreateCollection(false, true, true, true).GetElements(document, OFA.GetPhase(document, this.phaseComboBox.Text)).Select<RevitElement, Element>(revitElement => revitElement.Element)).Where<Autodesk.Revit.DB.Parameter>(parameter => parameter.StorageType == StorageType.String).Select<Autodesk.Revit.DB.Parameter, Definition>(parameter => parameter.Definition);
            // The same query feeds both boxes, so its Where and Select steps run again for each
            // fill.
            ControlsTools.FillComboBox(this.targetLabelParameterComboBox, source);
            ControlsTools.FillComboBox(this.matrixParameterNameComboBox, source);
        }
    }
}

/*
 * These are the event handlers for a wizard form that updates layouts in the active drawing's
 * database. Nearly every handler runs a helper call inside try/catch and reports a failure through
 * Common.DisplayError with a localized message, so no exception leaves the event. The handlers for
 * Cancel, Shown and Activated discard exceptions without a message. The closingStarted field links
 * FormClosing to FormClosed. WizardControl_Selecting checks the drawing before wizard page 2 can
 * open, cancels the tab change when data is missing, and fills the layout and station combo boxes
 * that the later handlers work with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.Util.CommonDialogs;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Products.Data;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Set to true in FormClosing and never reset in these handlers, so once a close has begun,
        /// FormClosed no longer calls Close.
        /// </summary>
        private bool closingStarted;

        private void UpdateLayoutsForm_Load(object a, EventArgs b)
        {
            try
            {
                // Centering runs on Load, before the form is first shown.
                ControlsHelpers.CenterForm(this);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20086, this);
            }
        }

        private void UpdateLayoutsForm_FormClosed(object a, EventArgs b)
        {
            try
            {
                // Close is called from FormClosed only when no close is already under way; any
                // exception is reported rather than allowed to escape the event.
                if (!closingStarted)
                {
                    Close();
                }
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20174, this);
            }
        }

        private void ConfigureWizardPages(object a, EventArgs b)
        {
            try
            {
                // This handler and BaseFileBrowseButton_Click run the same OpenHelp call and
                // report errors with the same LOC_20226 message.
                ControlsHelpers.OpenHelp(this);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20226, this);
            }
        }

        private void BaseFileBrowseButton_Click(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.OpenHelp(this);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20226, this);
            }
        }

        private void NextButton_Click(object a, EventArgs b)
        {
            try
            {
                // Next and Back both run ShowModuleInformation, so this handler does the same
                // thing in either direction.
                ShowModuleInformation();
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20296, this);
            }
        }

        private void BackButton_Click(object a, EventArgs b)
        {
            try
            {
                ShowModuleInformation();
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20296, this);
            }
        }

        private void ModuleInformationLinkLabel_Click(object a, EventArgs b)
        {
            try
            {
                // Failures here are reported with LOC_20384 and do not close the form.
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20384, this);
            }
        }

        private void UpdateLayoutsForm_SizeChanged(object a, EventArgs b)
        {
            try
            {
                // SizeChanged can fire many times during one drag resize, and the module labels
                // are refreshed each time.
                ControlsHelpers.UpdateModuleLabels();
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20470, this);
            }
        }

        private void UpdateLayoutsForm_FormClosing(object a, EventArgs b)
        {
            try
            {
                // The flag is set before the labels are cleared, so FormClosed still sees the
                // close as started even if ClearModuleLabels throws.
                closingStarted = true;
                ControlsHelpers.ClearModuleLabels();
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_20514, this);
            }
        }

        private void CancelButton_Click(object a, EventArgs b)
        {
            try
            {
                // Any exception from Close is discarded without a message.
                Close();
            }
            catch
            {
            }
        }

        private void OKButton_Click(object a, EventArgs b)
        {
            try
            {
                // OK only acts on the last wizard page; on any other page the click does nothing.
                if (FJINHDOGFKOHCCFPAPABEKHAEGPGHONLKODG.IsLastWizardPage())
                {
                    PerformUpdateLayouts();
                }
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_27156, this);
            }
        }

        private void WizardControl_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                // MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL is the same control whose Text decides
                // whether the start-station handlers below act.
                ControlsHelpers.UpdateWizardPage(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_27224, this);
            }
        }

        private void UpdateLayoutsForm_Shown(object a, EventArgs b)
        {
            try
            {
                EnableControls(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selecting fires before the tab actually changes, and setting b.Cancel to true keeps the
        /// current page. Page 1 only sets a label, while page 2 runs a chain of checks. The first
        /// check that fails shows its own message and blocks the move.
        /// </summary>
        private void WizardControl_Selecting(object a, TabControlCancelEventArgs b)
        {
            try
            {
                if (b.TabPageIndex == 1)
                {
                    {
                        // The label text depends on the checkbox state at the moment page 1 is
                        // selected, so it follows any change made since the last visit.
                        NDMIDEBKPLCHDGOGPDAPKJMHMDMHJGINMOGI.Text = ABIKFMFGCACIIHJPPKPPEOFJNOKKJAJJCLHA.Checked ? WizardControlText.LOC_27456 : WizardControlText.LOC_27372;
                    }
                }
                else if (b.TabPageIndex == 2)
                {
                    {
                        GeneralSettings setsub;
                        // The update options are returned and the general settings come back
                        // through the out parameter; both feed every check that follows.
                        var upop = GetSettingsAndUpdates(out setsub);
                        // The control is shown when either PlanAndPlan or ProfileAndProfile is
                        // set.
                        BLPEPPBCKFPIHJFIFPPFHMOIGMKDJPEHNBMB.Visible = upop.PlanAndPlan || upop.ProfileAndProfile;
                        // The checks run in order: the named alignment, then the background
                        // polylines, then matching layouts. Each failure has its own message,
                        // starting with LOC_18044 when the alignment is not found.
                        if (SheetGenerator.GetAlignmentByName(Document.Database, upop.AlignmentName) != null)
                        {
                            var backgroundPolys = SheetGenerator.GetPolylines(Document.Database, setsub, upop);
                            if (backgroundPolys.Count > 0)
                            {
                                // Layouts are looked up by the plan and profile print-area block
                                // names from the settings. The result is stored in a form field
                                // rather than a local, so other members of the form can use it.
                                JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM = Layouts.GetLayouts(Document.Database, setsub.PlanPrintAreaBlockName, setsub.ProfilePrintAreaBlockName);
                                if (JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM.Count > 0)
                                {
                                    // The counts are shown as text; for example, 3 layouts and 5
                                    // polylines display "3" and "5".
                                    MFFGCJODKBNAECGJNIHMACKAEGIINOHIIFAN.Text = JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM.Count.ToString();
                                    HEDOEAJKLHGACKKOBFIJELEILNLBFACDCDKL.Text = backgroundPolys.Count().ToString();
                                    ControlsHelpers.PopulateComboBox(DOMBJGMLGCDKHPJHGKGPDDOLLMCFOELHLJFO, JBGDHMEMPIIOJMAMDCAAGFPNEOBOPFFMDAEM.Select(lay => lay.Name).ToList(), false);
                                    // Index 0 exists here because the layout count was checked to
                                    // be above zero, so the first layout is preselected.
                                    DOMBJGMLGCDKHPJHGKGPDDOLLMCFOELHLJFO.SelectedIndex = 0;
                                    List<AlignmentStation> planStartAndEnds = new List<AlignmentStation>();
                                    List<AlignmentStation> profileStartAndEnds = new List<AlignmentStation>();
                                    // Each polyline adds one plan entry and one profile entry, so
                                    // both lists end with as many items as backgroundPolys.
                                    foreach (var poly in backgroundPolys)
                                    {
                                        planStartAndEnds.Add(poly.PlanStartAndEnd());
                                        profileStartAndEnds.Add(poly.ProfileStartAndEnd());
                                    }
                                    if (planStartAndEnds.Count() > 0 && profileStartAndEnds.Count() > 0)
                                    {
                                        // Sorting is ascending by Station. For stations 250, 0 and
                                        // 100 the order becomes 0, 100, 250; the plan combo then
                                        // selects the first item (0) and the profile combo the
                                        // last (250), each matched by its ElevationString.
                                        var allPlanStations = planStartAndEnds.OrderBy(alstat => alstat.Station).ToList();
                                        var allProfileStations = profileStartAndEnds.OrderBy(alstat => alstat.Station).ToList();
                                        ControlsHelpers.PopulateComboBox(ELAMGKHBAPAJNHDGJOKFPGJNGFDAHONLLELP, allPlanStations);
                                        ControlsHelpers.PopulateComboBox(NHGJNHKLGNKPEKGKIFEDGHIADFJFFCGMMDOG, allProfileStations);
                                        ControlsHelpers.SelectComboItemByValue(ELAMGKHBAPAJNHDGJOKFPGJNGFDAHONLLELP, allPlanStations.First().ElevationString, false);
                                        ControlsHelpers.SelectComboItemByValue(NHGJNHKLGNKPEKGKIFEDGHIADFJFFCGMMDOG, allProfileStations.Last().ElevationString, false);
                                        // Called with null arguments to sync the station combo
                                        // boxes after the selections above were made in code
                                        // rather than by the user.
                                        UpdateStationComboBoxes(null, null);
                                    }
                                    else
                                    {
                                        Common.DisplayMessage(WizardControlText.LOC_39382, true);
                                        b.Cancel = true;
                                    }
                                }
                                else
                                {
                                    Common.DisplayMessage(WizardControlText.LOC_39512, true);
                                    b.Cancel = true;
                                }
                            }
                            else
                            {
                                Common.DisplayMessage(WizardControlText.LOC_39608, true);
                                b.Cancel = true;
                            }
                        }
                        else
                        {
                            Common.DisplayMessage(WizardControlText.LOC_18044, true);
                            b.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during validation also blocks the page change and shows the raw
                // exception message instead of a localized one.
                b.Cancel = true;
                Common.DisplayMessage(e.Message, true);
            }
        }

        private void UpdateLayoutsForm_Activated(object a, EventArgs b)
        {
            try
            {
                // Activated fires each time the form regains focus, so the list box is refilled
                // with names of directly hosted block definitions that pass IsDynamicBlockMatch.
                // Failures leave the list as it was, with no message.
                ControlsHelpers.PopulateListBox(OHCCPFHLJALOGMGOPDDHFMGBGADPPONIIKOH, SheetGenerator.GetAutoCADBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(blk => blk.Name).Where(IsDynamicBlockMatch).ToList(), false);
            }
            catch
            {
            }
        }

        private void PlanAlignmentComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                // The plan and profile handlers share one helper and differ only in the combo box
                // they pass.
                ControlsHelpers.UpdateComboBoxSelection(this, GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB, true);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_27334, this);
            }
        }

        private void ProfileAlignmentComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.UpdateComboBoxSelection(this, BNHGPBMADOINNPDHNDNIALBJAFHOKOBGCHNG, true);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_27334, this);
            }
        }

        private void PlanProfileComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                // The plan and profile handlers share one helper, pass their own combo box, and
                // report with the same LOC_39742 message.
                ControlsHelpers.UpdateAlignmentStartEndComboBoxes(this, FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM, true);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39742, this);
            }
        }

        private void ProfileProfileComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.UpdateAlignmentStartEndComboBoxes(this, JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL, true);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39742, this);
            }
        }

        // Events raised by controls on the form
        private void RefreshButton_Click(object a, EventArgs b)
        {
            try
            {
                // The sender tells the two refresh buttons apart:
                // FFFIDJIDBPBCODELJDAEIDDMAKDGKHJCAHBN refreshes the plan pair, and any other
                // sender refreshes the profile pair.
                if (a == FFFIDJIDBPBCODELJDAEIDDMAKDGKHJCAHBN)
                {
                    ControlsHelpers.UpdateListOfProfilesAndStationRanges(this, GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB, FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM, true);
                    // When this checkbox is checked, the profile combo boxes take on the plan
                    // texts that were just refreshed, so both pairs stay the same.
                    if (GKKADGADGDDFEIKOICGLMPAHCJEJHCCDPACP.Checked)
                    {
                        BNHGPBMADOINNPDHNDNIALBJAFHOKOBGCHNG.Text = GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB.Text;
                        JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL.Text = FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM.Text;
                    }
                }
                else
                {
                    ControlsHelpers.UpdateListOfProfilesAndStationRanges(this, BNHGPBMADOINNPDHNDNIALBJAFHOKOBGCHNG, JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL, true);
                }
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39780, this);
            }
        }

        private void PlanAlignmentStartComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                // Nothing happens while that control's text is empty or whitespace, so an ending
                // station is only chosen once a value is present.
                if (!string.IsNullOrWhiteSpace(MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL.Text))
                {
                    ControlsHelpers.SetEndingAlignmentStationComboSelection(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, ELAMGKHBAPAJNHDGJOKFPGJNGFDAHONLLELP, true);
                }
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39870, this);
            }
        }

        private void ProfileAlignmentStartComboBox_SelectedIndexChanged(object a, EventArgs b)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL.Text))
                {
                    ControlsHelpers.SetEndingAlignmentStationComboSelection(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, NHGJNHKLGNKPEKGKIFEDGHIADFJFFCGMMDOG, true);
                }
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39870, this);
            }
        }

        private void FromLayoutRadioButton_CheckedChanged(object a, EventArgs b)
        {
            try
            {
                // The source name is read once. Both queries below drop every entry with exactly
                // that name, so the source cannot be offered as its own target.
                string sourceName = FOJCKALBEHLNJCEEADJOIJCICFCKCDAAKBBN.Text;
                List<string> blockNames = SheetGenerator.GetAutoCADBlockDefinitions(Document.Database, ObjectHostStatus.All).Where(blk => blk.Name != sourceName).Select(blk => blk.Name).ToList();
                // The same filtered block-name list fills both the plan and the profile combo box.
                ControlsHelpers.PopulateComboBox(GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB, blockNames, false);
                ControlsHelpers.PopulateComboBox(BNHGPBMADOINNPDHNDNIALBJAFHOKOBGCHNG, blockNames, false);
                List<string> objectNames = SheetGenerator.GetNamedObjects(Document.Database, ObjectHostStatus.All).Where(obj => obj.Name != sourceName).Select(obj => obj.Name).ToList();
                ControlsHelpers.PopulateComboBox(FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM, objectNames, false);
                ControlsHelpers.PopulateComboBox(JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL, objectNames, false);
            }
            catch (Exception e)
            {
                Common.DisplayError(e, LocalizedStrings.LOC_39908, this);
            }
        }
    }
}

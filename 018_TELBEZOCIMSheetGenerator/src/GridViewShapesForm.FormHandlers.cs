using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SheetGenerator
{ 
    internal partial class GridViewShapesForm : Form, ISheetGeneratorForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InjectShapes()
        {
            if (!Common.LicenseIsStillValid(EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI))
            {
                return;
            }
            try
            {
                // Controls stay disabled for the whole generation so the user cannot start a
                // second run or change settings mid-way; the finally block turns them back on even
                // when generation throws.
                EnableControls(false);
                // Defaults to OK so generation goes ahead without a prompt when the table has no
                // block references and no view shapes, or when at least one plan group entry is
                // active.
                var result = DialogResult.OK;
                if (CurrentPlanGroup.BlockReferences.Count > 0 || CurrentPlanGroup.ViewShapes.Count > 0)
                {
                    // With table content but an empty active list, only block references would be
                    // produced, so the user must confirm with OK; Cancel skips generation
                    // entirely.
                    if (activePlanEntries.Count == 0)
                    {
                        result = MessageBox.Show("Since you don't have an active site plan view shape, ONLY block references will be generated at the locations specified in the view shape injection file, no 3D objects, no plots, no sheets, (view shape injection file defaults to \\\\ctccoin\\projects\\Library\\CAD\\TELBEZO_Standards\\Library\\Toolsets\\Civil_3D\\TELBEZO_CIM_Toolset\\AFE_Supporting_Files\\CIM_Supplemental_Info.xlsx).  If you do have an active plan view shape, please obtain another AFE code that includes it.", "Inject Block References", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                }
                if (result == DialogResult.OK)
                {
                    // Settings are read back from the combo boxes before ViewShapes is built, so
                    // the generator sees the values currently shown in the dialog rather than the
                    // ones last stored.
                    CurrentPlanGroup.SiteSettings = ReadSiteSettings(CurrentPlanGroup.SiteSettings);
                    var viewShape = new ViewShapes(Document, CurrentPlanGroup);
                    // Nothing is generated unless the view shapes are valid and the plan print
                    // extents can be found through the configured print area block name; the
                    // second check only runs when the first passes.
                    if (viewShape.IsValid && SheetGenerator.IsBlockGeometryValid(Document.Database, CurrentPlanGroup.SiteSettings.PlanPrintAreaBlockName, true))
                    {
                        // Only the 3D and 2D sheet output types start generation here; any other
                        // selected output type falls through and produces nothing.
                        if (cmbOutputType.SelectedItem.Equals(CfgOutputTypes.Sheet3D))
                        {
                            viewShape.CreateOrUpdateGrid(this, CurrentPlanGroup);
                        }
                        else if (cmbOutputType.SelectedItem.Equals(CfgOutputTypes.Sheet2D))
                        {
                            viewShape.CreateOrUpdateGrid(this, CurrentPlanGroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Insert/Replace", this);
            }
            finally
            {
                EnableControls(true);
                // After a run with no active entries, the current-plan and update buttons stay
                // disabled even though EnableControls(true) has just turned the rest of the dialog
                // back on.
                if (activePlanEntries.Count == 0)
                {
                    btnCurrPlan.Enabled = false;
                    btnClearPlan.Enabled = false;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OpenOptionsForm()
        {
            try
            {
                var showOptionsForm = UserSettings.GetInstance();
                // The dialog opens with the stored flag for remembering the window size and
                // position, and the new value is written to user settings only when the user
                // confirms with OK.
                var optionsForm = new OptionsForm(showOptionsForm.RememberLastViewShapesFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastViewShapesFormWindowSizeAndPosition = optionsForm.Autoplace;
                    UserSettings.GetInstance().WriteSettings();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Options add-ins version:", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GridViewShapesForm_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // Plan groups are read again from the drawing database on every activation, so
                // changes made in the drawing while the dialog was in the background show up here.
                ViewShapes = SheetGenerator.ReadPlanGroupsFromDrawing(Document.Database);

                // A null result is replaced by an empty list so the lookups below can enumerate it
                // without a null check.
                if (ViewShapes == null)
                {
                    ViewShapes = new List<PlanGroup>();
                }

                string selectedPlanGroupName = SheetGenerator.ReadLastSelectedPlanGroupFromDrawing(Document.Database).PlanGroupName;
                if (!string.IsNullOrEmpty(selectedPlanGroupName))
                {
                    // The saved plan group name is matched ignoring case; if no group matches,
                    // FirstOrDefault yields null and that null becomes the selected plan group.
                    CurrentPlanGroup = ViewShapes.FirstOrDefault(pg => string.Compare(pg.PlanGroupName, selectedPlanGroupName, comparisonType: StringComparison.OrdinalIgnoreCase) == 0);
                }

                // The filter combo box is filled before its change handler is attached, so loading
                // it does not raise cmbCfgFilter_SelectedValueChanged.
                LoadCfgFilterComboBox();
                PopulateControls();
                Refresh();
                // This runs on every activation and nothing shown here removes the handler, so
                // each activation adds another subscription and one selection change can run the
                // handler several times.
                this.PlanGroupComboBox.SelectedValueChanged += new System.EventHandler(PlanGroupComboBox_SelectedIndexChanged);
                // Stores the current filter selection after loading, giving later change handling
                // a previous value to compare against.
                previousPlanGroupItem = PlanGroupComboBox.SelectedItem;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "GridViewShapesForm_activated", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GridViewShapesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveFormSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "GridViewShapesForm_closing", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GridViewShapesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shared cleanup runs first; the object then gets disposed and nulled so a second
            // close, or any later use, does not touch a disposed instance.
            Common.EndSession();
            if (EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI != null)
            {
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.Dispose();
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI = null;
            }
        }

// dgvOpt_MouseUp is a handler of another version's window (an options grid this one lacks, and a mouse-up clean-up no
// piece holds): it stays out, as do the other version's combo and rotation handlers further down.
#if GRIDVIEWSHAPESFORM_OPTIONS_GRID
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void dgvOpt_MouseUp(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ClearSelectionOnMouseUp();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "un-select when mouse up", this);
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnHelp_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.GoToPreviousTab(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Back button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void backMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.GoToPreviousTab(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Back button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Cancel button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnClearSelection_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ClearGridSelection(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Clear Selection Button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void clearSelectionMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ClearGridSelection(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Clear Selection Button", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                OpenOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex
                    , "PopUpForm_OpenOptionsForm", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void optionsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenOptionsForm();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex
                    , "PopUpForm_OpenOptionsForm", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void accountMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Account", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectAllInDataGrid(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Select all", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void clearAllMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ClearSelectAll(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Clear All", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnClearPlan_Click(object sender, EventArgs e)
        {

            try
            {
                var viewShape = new ViewShapes(Document, CurrentPlanGroup);
                // Clearing the plan analysis data and committing happen in one transaction, so the
                // database changes are saved together.
                using (var planDatabaseTransaction = ((TransactionManager)Document.TransactionManager).StartTransaction())
                {
                    // The result collects failure reasons reported to the editor; it starts as
                    // false.
                    var result = new ProcessResult(false, Document.Editor);         // Holds reason for ProcessResult failure and/or true
                    var db = Document.Database;

                    // Plan analysis tables and metadata are cleared only when active entries
                    // exist, and the list is emptied afterwards so the dialog state matches the
                    // database.
                    if (activePlanEntries.Count > 0)
                    {
                        viewShape.CleanUpOldSGObjects(db, planDatabaseTransaction, result, CurrentPlanGroup);
                        activePlanEntries.Clear();
                    }
                    // The commit runs even when nothing was cleared, which just ends an empty
                    // transaction.
                    planDatabaseTransaction.Commit();               // Save changes to the database
                }
                // The dialog closes only after a successful commit. Any exception is reported,
                // and the dialog stays open.
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Clear plan", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReturnToFirstTab_Click(object sender, EventArgs e)
        {
            try
            {
                // Resetting to the first tab also hides the second-tab buttons and restores the
                // button's first-step caption and enabled state, undoing what btnCurrPlan_Click
                // sets.
                wizardControl1.SelectedTab = wizardControl1.TabPages[0];
                btnClearPlan.Hide();
                btnReturnToFirstTab.Hide();
                btnCurrPlan.Text = "&Select Current Plan";
                btnCurrPlan.Enabled = true;
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnCurrPlan_Click(object sender, EventArgs e)
        {
            try
            {
                // plan has been selected before
                if (wizardControl1.SelectedTab == wizardControl1.TabPages[1])
                {
                    Close();
                    this.Document.SendStringToExecute(CfgCommands.BookMark + CfgGBSCommands.ClearBookMarks, true, false, false);

                }
                else if ((string)PlanGroupComboBox.SelectedItem == GRIDVIEW_NO_INJECTION) // no post group selected
                {
                    MessageBox.Show("Please select a plan name for generating plan.", "Site plan sheet generator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else // Go to tab2 and Current plan button has not been clicked yet
                {
                    // Moving to the second tab shows its buttons and renames this button to
                    // "Update", so the next click takes the first branch above.
                    wizardControl1.SelectedTab = wizardControl1.TabPages[1];
                    btnReturnToFirstTab.Show();

                    btnClearPlan.Show();
                    btnCurrPlan.Text = "Update";


                    // The update buttons are enabled only when there is at least one active entry,
                    // the same rule InjectShapes applies when it finishes.
                    if (activePlanEntries.Count == 0)   // no post group selected
                    {
                        btnCurrPlan.Enabled = false;
                        btnClearPlan.Enabled = false;
                    }
                    else
                    {
                        btnCurrPlan.Enabled = true;
                        btnClearPlan.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Open_plan", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void WizardCloseRequested(object sender, EventArgs e)
        {
            try
            {
                // The wizard control decides whether closing is allowed; when it refuses, the
                // request is ignored and no message is shown.
                if (wizardControl1.CanClose())
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "FormClose", this);
            }
        }

// cmbPlanGroup_TextChanged to VertPlaneRotationDegreeInverted_Changed: handlers of another version's window (output type,
// builder plane rotation and rotation degree controls this one lacks, and dialogs on their change no piece holds).
#if GRIDVIEWSHAPESFORM_OPTIONS_GRID
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void cmbPlanGroup_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // isCellDirty is false because this change comes from a combo box, not from an
                // edited grid cell.
                ControlsHelpers.ShowDialogOnPlanGroupChanged(this, HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Plan group change", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void cmbOutputType_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowDialogOnTextChanged(this, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Output type change", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UseBuilderPlaneRotationDegree_Changed(object sender, EventArgs e)
        {
            try
            {

                // Both rotation checkboxes pass the same two combo boxes to the helper;
                // VertPlaneRotationDegreeInverted_Changed passes the same two in reverse order,
                // and that order may matter to the helper.
                ControlsHelpers.ShowDialogOnCheckedChanged(
                    this,
                    new List<ComboBox>() { KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME },
                    isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UseBuilderPlaneRotationDegree checkbox change", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UseDifferentRotationDegreePerSheet_Changed(object sender, EventArgs e)
        {
            try
            {

                ControlsHelpers.ShowDialogOnCheckedChanged(
                    this,
                    new List<ComboBox>() { KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME },
                    isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UseDifferentRotationDegreePerSheet checkbox change", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RotationDegree_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowDialogOnTextChanged(this, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Rotation degree change", this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void VertPlaneRotationDegreeInverted_Changed(object sender, EventArgs e)
        {
            try
            {

                ControlsHelpers.ShowDialogOnCheckedChanged(
                    this,
                    new List<ComboBox>() { DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO },
                    isCellDirty: false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "UseBuilderPlaneRotationDegree checkbox change", this);
            }
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReenableControls(object sender, EventArgs e)
        {
            try
            {
                // Exceptions are swallowed, so a failure while re-enabling controls is never
                // reported and may leave some controls disabled.
                EnableControls(true);
            }
            catch { }
        }
    }
}

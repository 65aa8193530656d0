using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using Color = System.Drawing.Color;
using TELBEZO.Util.CommonDialogs;
using System.Diagnostics;
using SpreadsheetGear;
using TELBEZO.Products;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        #region Event Handlers

        /// <summary>
        /// Opens the browser at the page for reporting a bug
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenReportBugPage()
        {
            Process.Start(AboutForm.UpdateReportBugURL("vnbgal-OBXZVe4u_VinOPU1rmRsm.tli", Common.GetProductName(), Common.GetProductVersion(), System.Reflection.Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Displays browser to open training and how to videos
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenVideosPage()
        {
            Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
        }

        /// <summary>
        /// Disables the form and shows the progress bar while loading
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowProgress()
        {
            // EndEdit commits any cell still being edited before the form is disabled. A
            // half-typed value would otherwise be lost or keep editing going during the run.
            mWorkbookView.EndEdit();  // Stop user tampering
            this.Enabled = false;
            // The bar is reset each run so an earlier 99 does not show as already finished.
            pbar.Value = 0;
            pbar.Visible = true;
        }

        /// <summary>
        /// Allows the user to use the pipe designer again after completed
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HideProgress()
        {
            this.Enabled = true;
            pbar.Visible = false;
        }

        /// <summary>
        /// Event Handler that displays setting up profile based off of imported data
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Shown(System.Object e, System.EventArgs g)
        {
            try
            {
                // Config is refreshed on every show. The grid is refilled only while mActive is
                // set, which happens on first load and after a re-pick.
                UpdateConfig();

                // The last argument true marks this as the initial fill, unlike the refill after a
                // profile is generated.
                if (mActive == true)
                {
                    // Show user the fitting data
                    SpreadsheetGearFunctions.FillPSheet(
                        mWorkbookView, mPartList, mPartPropertiesList, mDesignMethod, mConstantMethod, mStructureMethod,
                        mPipeMethod, mUnload, numLookAhead.Value, numLookBack.Value, true);

                    // Formatting and unprotect/protect run under the workbook view lock. The
                    // finally block must release it even when a step fails, or the view stays
                    // locked.
                    mWorkbookView.GetLock();

                    try
                    {
                        // any actions to the workbook would go in here
                        ApplyWorksheetFormatting();
                        // The sheet is protected, so it has to be unprotected before hidden
                        // columns can change. The password passed here must match the one used by
                        // Protect below.
                        mWorkbookView.ActiveWorksheet.Unprotect("12345");
                        SpreadsheetGearFunctions.HideOffColumn(mWorkbookView.ActiveWorksheet, mWorkbookView.ActiveWorksheet.UsedRange);
                        // Re-protect right after the column change so the sheet is back under
                        // protection before the lock is released; if formatting or hiding throws
                        // first, the empty catch swallows it and the sheet may stay unprotected.
                        mWorkbookView.ActiveWorksheet.Protect("12345");
                    }
                    catch
                    {
                        // do nothing
                    } // end try-catch
                    finally
                    {
                        // ensures the lock is released even if there is an exception thrown
                        mWorkbookView.ReleaseLock();
                    } // end try-catch-finally

                    // Clearing the flag stops the sheet from being refilled the next time the form
                    // is shown, unless a re-pick sets it again.
                    mActive = false;
                } // end if

                // Controls are re-enabled whether or not the sheet was refilled.
                SetControlState(this, true);
                Refresh();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.MainForm_Shown", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that checks if user has modified the workbook and proceeds onward with either saving or not saving data and to how the information is disposed
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(System.Object e, System.Windows.Forms.FormClosingEventArgs g)
        {
            try
            {
                // The save prompt only comes up for user edits made after the first fill. If the
                // prompt was already answered Yes in Submit, it is skipped so the user is not
                // asked twice.
                if (mWorkbookView.ActiveWorkbook.IsModified && mActive == false && cClosingQuestion == false)
                {
                    var message = "Do you want to save your changes to the workbook?";
                    var title = "Pipe Designer";
                    var buttons = MessageBoxButtons.YesNo;
                    if (MessageBox.Show(message, title, buttons) == DialogResult.Yes)
                    {
                        // Answering Yes keeps the edits but still resets the profile selection and
                        // removes the override before closing.
                        CenterInvertHydraulicProfile();
                        RemovePartPropertiesOverride();
                    }
                    else
                    {
                        // Answering No keeps the form open. Cancelling the close leaves the
                        // pending changes flag set so they are not lost.
                        SetPendingChanges(true);
                        g.Cancel = true;
                    } // end if-else
                }
                else
                {
                    // Every close that is not cancelled resets the profile selection and removes
                    // the part property override.
                    CenterInvertHydraulicProfile();
                    RemovePartPropertiesOverride();
                } // end if-else
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.MainForm_FormClosing", this);
            } // end try-catch
        }

        /// <summary>
        /// Resets inputted variables and removes the profile and part properties override
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CenterInvertHydraulicProfile()
        {
            // Clearing the offsets, profile, view and alignment returns the form to a state with
            // no profile selected. Pending changes are cleared last, once that reset is done.
            SetStartOffset(0.0);
            SetEndOffset(0.0);
            SetSelectedProfile(null);
            // Tooltips can point at the cleared profile controls, so they are removed along with
            // them.
            Tip.RemoveAll();
            SetSelectedProfileView(null);
            SetSelectedAlignment(null);

            SetPendingChanges(false);
        }

        /// <summary>
        /// Event Handler that Opens "How to use this tool" instructions to user
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnHowToUseThisTool_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                ShowHowToUse();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnHowToUseThisTool_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that Opens Manual PDF to user
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnManual_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                ShowHowToUse();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnHowToUseThisTool_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that closes the form
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnCancel_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                Close();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnCancel_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler for visibility status on both options to either lock all of the look back and look ahead parts or select them invididuaally
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkLockAheadBackParts_CheckedChanged(System.Object e, System.EventArgs g)
        {
            try
            {
                // Both checkboxes share one handler so the look ahead and look back controls stay
                // in step with whichever option is chosen.
                DisabledLookAheadLookBack();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.chkLockAheadBackParts_CheckedChanged", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler for visibility status on both options to either lock all of the look back and look ahead parts or select them invididuaally
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void chkSelectAheadBackParts_CheckedChanged(System.Object e, System.EventArgs g)
        {
            try
            {
                DisabledLookAheadLookBack();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.chkLockAheadBackParts_CheckedChanged", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler for when user changes either look ahead or look back
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void numLookAhead_ValueChanged(System.Object e, System.EventArgs g)
        {
            try
            {
                // Changing either count rebuilds the parts in view. Both spinners use the same
                // path.
                ContinuePartChange();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.numbLookAheadBack_ValueChanged", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler for when user changes either look ahead or look back
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void numLookBack_ValueChanged(System.Object e, System.EventArgs g)
        {
            try
            {
                ContinuePartChange();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.numbLookAheadBack_ValueChanged", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that lets the user change the licensing
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnCheckLic_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                // check license
                Common.License.ChangeLicensing();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnCheckLic_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// opens notes which highlights important things you need to know
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnNotes_Click(System.Object e, System.EventArgs g)
        {
            Common.ShowNotes(Common.License);
        }

        /// <summary>
        /// Event Handler that does nearly everything the button itself has to do with updating the profile
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnUpdateProfile_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                UpdateProfile();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.btnUpdateProfile_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that opens the page for reporting a bug
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnReportBug_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                OpenReportBugPage();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnReportBug_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler for when user presses apply changes to the profile
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnApplyChanges_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                SpreadsheetGearFunctions.MapWorkbookInformation(
                    mWorkbookView, mPartList, mPartPropertiesList, mDesignMethod);

                // ShowProfile decides whether changes are applied. When it returns false the user
                // stays on the form.
                if (ShowProfile())
                {
                    mUserCommand = UserCommand.ApplyChanges;

                    // mark the workbook as saved so closing does not ask about unsaved changes
                    mWorkbookView.GetLock();
                    // Clearing the modified flag before Close keeps FormClosing from asking to
                    // save again for changes that were just applied.
                    mWorkbookView.ActiveWorkbook.IsModified = false;
                    mWorkbookView.ReleaseLock();
                    // The form only closes when ShowProfile returns true. Otherwise it stays open
                    // with the mapped values kept.
                    Close();
                } // end if
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnApplyChanges_Click", this);
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that is for applying changes to cover both generate profile and apply changes as it looks the same
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnGenerateProfile_Click(System.Object e, System.EventArgs g)
        {
            // Let the user know the program is at least trying to do something
            ShowProgress();
            
            try
            {
                // The lock is taken once here and held through mapping, the DWG edit and the
                // refill. The finally block is the only place it is released.
                mWorkbookView.GetLock();
                
                // map data from the pipes to the part properties using Worksheet and Part Properties as a intermediaate
                SpreadsheetGearFunctions.MapWorkbookInformation(
                    mWorkbookView, mPartList, mPartPropertiesList, mDesignMethod);
                
                // DWG editing only happens after mapping succeeds and ShowProfile agrees. The
                // progress and refill steps below run either way.
                if (ShowProfile())
                {
                    // Generates Profile and / or returns cursor back to user after applying changes inputted
                    /****************************  DWG EDITING GOES IN HERE *****************************/
                    Commands.CIVIL_PIPE_DESIGN_BUTTON_CLICKED(mEditor, this);
                } // end if

                // Show the user its completed
                pbar.Value = 99;
                // This pause keeps the progress bar visible at 99 for a moment. DoEvents then
                // repaints the form, which is still disabled by ShowProgress, so clicks cannot
                // start a second run.
                System.Threading.Thread.Sleep(1000);
                System.Windows.Forms.Application.DoEvents();

                // recalculate & refresh - re-sheets old part properties and new part properties
                mPreviousPartPropertiesList.Clear();
                // A snapshot of the current properties becomes the baseline that Submit compares
                // against through SetPartPropertyValues.
                mPreviousPartPropertiesList.AddRange(mPartPropertiesList);
                // The last argument is false here but true on first show, so the refill differs
                // from the initial load.
                SpreadsheetGearFunctions.FillPSheet(
                    mWorkbookView, mPartList, mPartPropertiesList, mDesignMethod, mConstantMethod, mStructureMethod,
                    mPipeMethod, mUnload, numLookAhead.Value, numLookBack.Value, false);

                // Refresh Formulas - used for Lock Look Back and Ahead Parts
                SpreadsheetGearFunctions.ByPartFormulas.Clear();  // This will cause the program to reset Look Back and Look Ahead Values for pipes out of the range
                SpreadsheetGearFunctions.ByPartFormulasKeys.Clear();  // This will cause the program to reset Look Back and Look Ahead Values for pipes out of the range
                // This flag makes the grid reload values when a cell is clicked, so the next
                // generate does not send the same part properties again.
                cProfAppliedChanges = true; // This will refresh the values in the spreadsheet when the cells are clicked to avoid generating profile sending the same part properties

                // The sheet was just regenerated from the parts, so it is marked unmodified and
                // closing will not ask to save generated values.
                mWorkbookView.ActiveWorkbook.IsModified = false;
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnGenerateProfile_Click", this);
            }
            finally
            {
                // HideProgress runs in finally because the form was disabled in ShowProgress.
                // Without it, an error would leave the form unusable.
                mWorkbookView.ReleaseLock();
                HideProgress();
            } // end try
        }

        /// <summary>
        /// Event Handler that cancels left clicking pipes and allows you to click the part properties box again next to the profile apply changes and cancel box area
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnSelectPipes_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                // mUserCommand tells the caller what to do after the form closes. Here it asks for
                // a new pick of objects.
                mUserCommand = UserCommand.PickObjects;
                // Both part lists are emptied so the next pick starts fresh. mActive set to true
                // below makes MainForm_Shown refill the sheet for the new selection.
                mPartList.Clear();
                mPartPropertiesList.Clear();

                // return to original state
                SetPipesSelected(false);
                // The workbook event handler is attached again so the sheet responds to edits once
                // it is rebuilt after re-picking.
                SpreadsheetGearFunctions.AddEventHandler(mWorkbookView);
                mPreviousPartPropertiesList.Clear();

                // Here to load back up the pipe form if they have selected pipes but want to pick other pipes
                mActive = true;
                // Closing with PickObjects hands control back to the caller, which does the
                // picking and reopens the form.
                Close();
            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnSelectPipes_Click", this);
            } // end try
        }

        /// <summary>
        /// Event Handler that has a message box for "proceed from here"
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnProceedFromHereInfo_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                MessageBox.Show("Using “Proceed From Here” should only be used when a profile has errored within the Genearte Hydraulic Profile. For instance, bugs have been reported in the past which could crash the program. To troubleshoot this, the user can select this option and the program will run from this point. The main difference between “Proceed From Here” and ”Generate Hydraulic Profile” is “Generate Hydraulic Profile” wipes out static inverts with default profile generations and Proceed from here is a troublshooting function for your profile.", "Pipe Designer", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                // do nothing
            } // end try-catch
        }

        /// <summary>
        /// Event Handler that does the submission of input values then allows the user to setup input values for generating profiles
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BtnSubmit_Click(System.Object e, System.EventArgs g)
        {
            try
            {
                mWorkbookView.GetLock();
                // The modified flag is read before mapping so it reflects only what the user
                // changed. Mapping and SetPartPropertyValues may change it, so it is put back
                // afterwards.
                Boolean userChangedWorkbook = mWorkbookView.ActiveWorkbook.IsModified;

                // Set the mUserCommand to None to make sure the user does not see UI 
                mUserCommand = UserCommand.None;

                SpreadsheetGearFunctions.MapWorkbookInformation(
                    mWorkbookView, mPartList, mPartPropertiesList, mDesignMethod);

                // This carries the earlier snapshot into the newly mapped properties before the
                // modified check below.
                SetPartPropertyValues(mPreviousPartPropertiesList, mPartPropertiesList);

                mWorkbookView.ActiveWorkbook.IsModified = userChangedWorkbook;

                if (mWorkbookView.ActiveWorkbook.IsModified)
                {
                    var message = "Do you want to save your changes to the workbook?";
                    var title = "Pipe Designer";
                    var buttons = MessageBoxButtons.YesNo;
                    if (MessageBox.Show(message, title, buttons) == DialogResult.Yes)
                    {
                        // Setting this flag makes FormClosing skip its own save prompt, because
                        // the user has already answered Yes here.
                        cClosingQuestion = true;
                        Close();
                    }
                    else
                    {
                        // Answering No leaves the form open with the pending changes still marked.
                        SetPendingChanges(true);
                    } // end if-else
                }
                else
                {
                    Close();
                } // end if-else

            }
            catch (Exception error)
            {
                Common.ShowError(error, "MainForm.BtnSubmit_Click", this);
            }
            finally
            {
                // This release runs even if anything above throws, and also after Close has
                // already started.
                mWorkbookView.ReleaseLock();
            } // end try
        }

        #endregion // end Event Handlers
    } // end class
} // end namespace

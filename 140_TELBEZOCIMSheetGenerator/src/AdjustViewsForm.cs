/*
 * Shows a dialog for adjusting a chosen set of Civil 3D profile views: matching plan view
 * stations, adding a station buffer, and changing view heights by centering, fixed elevations or a
 * move amount. The constructor stores the document and selection and refuses to build the form
 * without licensing. On Shown the layer list is filled and saved settings are loaded; on closing,
 * the control values are written back to user settings and the drawing. Check boxes and radio
 * buttons all route through EnableControls, which works out which panels are usable. Apply checks
 * the selection, builds a ViewAdjustment from the form's values and closes the form only when the
 * adjustment reports success.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class AdjustViewsForm : Form, ISheetGeneratorForm
    {
        #region ========== Constructors and Methods ==========

        /// <summary>
        /// Constructor. Creates the form and performs initialization.
        /// </summary>
        /// <param name="document">AutoCAD drawing document involved.</param>
        /// <param name="selectedProfileViews">Profile views (to potentially modify).</param>
        internal AdjustViewsForm(
            Document document,
            List<SheetGeneratorBaseDBObject> selectedProfileViews)
        {
            //===== Initialize components =====

            InitializeComponent();

            //===== Store anything that needs storing =====

            Document = document;
            // The list must not be null, since its Count is read at once to fill the counter
            // label.
            ShowSelectedProfileViews(selectedProfileViews);

            //===== Show/hide certain controls based on licensing =====

            if (Common.UserNotLicensedForAnyAutoCAD())
            {
                // The Change License menu entry is shown or hidden from the AutoCAD licensing
                // state before the license manager is created below.
                ChangeLicenseMenuItem.Visible = false;
            }
            else
            {
                ChangeLicenseMenuItem.Visible = true;
            }

            // Starts false so that the form is rejected unless InitializeLicensing sets it to true
            // through the ref argument.
            bool themePickerIsAvailable = false;
            // Fills licenseManager through the ref argument; that instance is later checked before
            // Apply, used by Change License and disposed in FormClosed.
            Common.InitializeLicensing(ref licenseManager, ref themePickerIsAvailable, null);

            //===== Check licensing =====

            if (!themePickerIsAvailable)
            {
                // Throwing here means the caller never gets a form instance, so StartSession below
                // is never reached and no matching EndSession is needed.
                throw new System.Exception("Required licensing is unavailable.");
            }

            //===== Final initialization. =====

            Common.StartSession();
        }
        #endregion

        #region ========== Properties ==========

        // Standard stored values
        public Document Document { get; set; }
        /// <summary>
        /// Created in the constructor and disposed, then set to null, when the form closes.
        /// </summary>
        TELBEZO.Licensing.Client2.LicenseManager licenseManager;

        // Specific values
        List<SheetGeneratorBaseDBObject> SelectedProfileViews { get; set; }
        /// <summary>
        /// Stays null until a view is picked; it is used only when the manual "Match profile view"
        /// option is chosen.
        /// </summary>
        SheetGeneratorBaseDBObject ProfileViewToMatch { get; set; }
        #endregion

        #region ========== Methods ==========

        /// <summary>
        /// Stores the passed in SelectedProfileViews and shows their count.
        /// </summary>
        /// <param name="selectedProfileViews">any list of SelectedProfileViews</param>
        void ShowSelectedProfileViews(List<SheetGeneratorBaseDBObject> selectedProfileViews)
        {
            // Replaces the whole selection rather than merging, so a new pick from
            // SelectProfileViewsButton fully overrides the previous one.
            SelectedProfileViews = selectedProfileViews;

            // For example, three selected views show "3"; an empty list shows "0", and Apply then
            // refuses to run.
            ProfileViewCountLabel.Text = SelectedProfileViews.Count.ToString();
        }

        /// <summary>
        /// Stores the profile view to match and shows it.
        /// </summary>
        /// <param name="profileViewToMatch">Profile view to match, or null.</param>
        void ShowProfileViewToMatch(SheetGeneratorBaseDBObject profileViewToMatch)
        {
            // Setting null clears an earlier pick, and the label goes back to "(none selected)".
            ProfileViewToMatch = profileViewToMatch;

            // Displays the object's Id, not a name, since that is the only identifying value used
            // here.
            ProfileViewToMatchLabel.Text = ProfileViewToMatch == null
                ? "(none selected)"
                : "Object: " + profileViewToMatch.Id.ToString();
        }

        /// <summary>
        /// Loads the stored settings into the form and restores its window position.
        /// </summary>
        void LoadSettings()
        {
            // Any exception below is swallowed, so a bad stored setting leaves the designer
            // defaults and the default window location in place instead of stopping the form.
            try
            {
                // General settings are read through the drawing first, so a layer stored in the
                // drawing takes priority over the user-level value that is passed in as a
                // fallback.
                ShowCurrentOptions(
                    SheetGenerator.ReadGeneralSettingsFromDrawing(Document.Database, UserSettings.GetInstance().GeneralSettings),
                    UserSettings.GetInstance().ViewAdjustmentSettings);

                // When remembering is off, the stored bounds are ignored and the form always opens
                // at (200, 200).
                if (UserSettings.GetInstance().RememberLastAdjustViewsFormWindowSizeAndPosition == true)
                {
                    // On a single monitor the saved bounds are checked against the primary screen;
                    // on several monitors any saved position is trusted as is.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 &&
                        System.Windows.Forms.Screen.PrimaryScreen != null) // Only one monitor
                    // Detect when we are off the primary screen and move to the center of the screen
                    {
                        // Only the horizontal coordinate is tested. With a working width of 1920,
                        // a saved X of 2500 fails the first test; a saved X of -700 with width 580
                        // gives -120 < 0 and fails the second; both cases reset to (200, 200).
                        if ((UserSettings.GetInstance().AdjustViewsFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width) || (UserSettings.GetInstance().AdjustViewsFormWindowPosition.X + UserSettings.GetInstance().AdjustViewsFormWindowSize.Width < 0))
                        {
                            // A fixed spot that lies on any primary screen wide and tall enough to
                            // hold it.
                            this.Location = new Point(200, 200);
                        }
                        else
                        {
                            // A saved (0, 0) is treated as "never saved", so the designer's
                            // default location is kept.
                            if (UserSettings.GetInstance().AdjustViewsFormWindowPosition.X != 0 || UserSettings.GetInstance().AdjustViewsFormWindowPosition.Y != 0)
                            {
                                this.Location = UserSettings.GetInstance().AdjustViewsFormWindowPosition;
                            }

                            // Likewise a saved 0 x 0 size keeps the designer size; the form's
                            // minimum and maximum sizes still limit any value applied.
                            if (UserSettings.GetInstance().AdjustViewsFormWindowSize.Width != 0 || UserSettings.GetInstance().AdjustViewsFormWindowSize.Height != 0)
                            {
                                this.Size = UserSettings.GetInstance().AdjustViewsFormWindowSize;
                            }
                        }
                    }
                    else // Multi-monitor setup
                    {
                        // Same "(0, 0) means unset" rule as on a single monitor, but with no
                        // off-screen check.
                        if (UserSettings.GetInstance().AdjustViewsFormWindowPosition.X != 0 || UserSettings.GetInstance().AdjustViewsFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.GetInstance().AdjustViewsFormWindowPosition;
                        }

                        // Same zero-size rule as the single-monitor branch.
                        if (UserSettings.GetInstance().AdjustViewsFormWindowSize.Width != 0 || UserSettings.GetInstance().AdjustViewsFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.GetInstance().AdjustViewsFormWindowSize;
                        }
                    }
                }
                else
                {
                    // Used when the user has turned off remembering the window bounds.
                    this.Location = new Point(200, 200);
                }

            }
            catch { }
        }

        /// <summary>
        /// Builds the form UI from Options.
        /// </summary>
        /// <param name="general">General settings to show.</param>
        /// <param name="viewAdjust">View adjustment settings to show.</param>
        void ShowCurrentOptions(GeneralSettings general, ViewAdjustmentSettings viewAdjust)
        {
            // General form controls
            ControlsHelpers.SetComboboxValue(ViewshapeLayerComboBox, general.PlanViewshapeLayer, true);

            // Match Plan View Stations
            MatchPlanViewStationsCheckBox.Checked = viewAdjust.MatchPlanViewStations;

            // Add station buffer controls
            AddStationsBufferCheckBox.Checked = viewAdjust.AddStationBuffer;

            // Adjust view profile heights controls
            AdjustViewProfileHeightsCheckBox.Checked = viewAdjust.AdjustViewProfileHeights;

            // Round adjustments controls
            RoundAdjustmentsCheckBox.Checked = viewAdjust.AdjustmentRound;

            // Numeric fields are kept and shown as raw text; any parsing happens later, outside
            // this form.
            BufferAtStartTextBox.Text = viewAdjust.BufferAtStart;
            BufferAtEndTextBox.Text = viewAdjust.BufferAtEnd;
            // Both radio buttons are set explicitly, as complements, so exactly one of them ends
            // up checked whatever the stored value.
            FirstPlanRadioButton.Checked = viewAdjust.AutoMatchFirstViewshape;
            // ManualPlanRadioButton_CheckedChanged fires on this change and calls EnableControls,
            // so the pick button follows the loaded value.
            ManualPlanRadioButton.Checked = !viewAdjust.AutoMatchFirstViewshape;

            // These three radio buttons share AdjustHeightsPanel as one group; each assignment
            // raises Option_CheckedChanged, which refreshes which height panel is enabled.
            AdjustmentCenteredRadioButton.Checked = viewAdjust.AdjustmentCentered;
            AdjustmentFixedRadioButton.Checked = viewAdjust.AdjustmentFixedHeight;
            AdjustmentMoveUpOrDownfRadioButton.Checked = viewAdjust.AdjustmentMoveUpOrDown;

            // These three share CenteredPanel as their group, apart from the mode buttons above.
            CenteredHighestRadioButton.Checked = viewAdjust.AdjustmentCenteredHighest;
            CenteredMedianRadioButton.Checked = viewAdjust.AdjustmentCenteredMedian;
            CenteredLowestRadioButton.Checked = viewAdjust.AdjustmentCenteredLowest;
            CenteredSurfaceProfilesCheckBox.Checked = viewAdjust.AdjustmentCenteredSurfaceProfiles;
            CenteredLayoutProfilesCheckBox.Checked = viewAdjust.AdjustmentCenteredLayoutProfiles;
            CenteredPipeNetworksCheckBox.Checked = viewAdjust.AdjustmentCenteredPipeNetworks;
            CenteredPressureNetworksCheckBox.Checked = viewAdjust.AdjustmentCenteredPressureNetworks;
            // Raises Option_CheckedChanged, which disables the height text box when Auto is
            // checked.
            CenteredAutoDetectHeightCheckBox.Checked = viewAdjust.AdjustmentCenteredAutoHeight;
            CenteredProfileViewHeightTextBox.Text = viewAdjust.AdjustmentCenteredProfileViewHeight;
            CenteredUpOrDownTextBox.Text = viewAdjust.AdjustmentCenteredUpOrDown;
            FixedHeightUpperElevationsTextBox.Text = viewAdjust.AdjustmentFixedHeightUpperElevation;
            FixedHeightLowerElevationsTextBox.Text = viewAdjust.AdjustmentFixedHeightLowerElevation;
            ManualHeightAdjustmentAmountTextBox.Text = viewAdjust.AdjustmentMoveUpOrDownAmount;
        }

        /// <summary>
        /// Saves the form settings and window position.
        /// </summary>
        private void SaveCurrentSettings()
        {
            // Errors are swallowed so that closing the form can never be blocked by a failed save.
            try
            {
                // Builds the new options object and saves.
                UserSettings.GetInstance().ViewAdjustmentSettings = GetCurrentUserInterfaceSettings(out var general);
                // Both objects come from the same GetCurrentUserInterfaceSettings call, so they
                // always reflect the same snapshot of the controls.
                UserSettings.GetInstance().GeneralSettings = general;

                // Bounds are saved only in the Normal state, so a minimized or maximized window
                // does not overwrite the last restored position and size.
                if (WindowState == FormWindowState.Normal)
                {
                    // LoadSettings reads these back on the next open when remembering is on.
                    UserSettings.GetInstance().AdjustViewsFormWindowPosition = Location;
                    // Saving happens on FormClosing, so the bounds are read while the window still
                    // exists.
                    UserSettings.GetInstance().AdjustViewsFormWindowSize = Size;
                }

                // Save the new options object to file.
                UserSettings.GetInstance().WriteSettings();
                // Runs after the file write; if it throws, the user-level settings have already
                // been saved.
                SheetGenerator.StoreGeneralSettingsInDrawing(Document.Database, general);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the Options from the form UI.
        /// </summary>
        /// <param name="generalSettings">New user general settings (output variable).</param>
        /// <returns>The resulting options object.</returns>
        ViewAdjustmentSettings GetCurrentUserInterfaceSettings(
            out GeneralSettings generalSettings)
        {
            // A new object on every call, so no earlier state carries over between saves or
            // applies.
            ViewAdjustmentSettings viewAdjustment = new ViewAdjustmentSettings();

            // Starts from the stored general settings and overwrites only the viewshape layer, so
            // general values this form does not show are kept.
            generalSettings = UserSettings.GetInstance().GeneralSettings;

            // Uses the combo's Text; with the DropDownList style this is the selected item, or
            // empty when nothing is selected.
            generalSettings.PlanViewshapeLayer = ViewshapeLayerComboBox.Text;
            // Three top-level switches; EnableControls uses the same check boxes to decide whether
            // Apply is enabled.
            viewAdjustment.MatchPlanViewStations = MatchPlanViewStationsCheckBox.Checked;
            viewAdjustment.AddStationBuffer = AddStationsBufferCheckBox.Checked;
            viewAdjustment.AdjustViewProfileHeights = AdjustViewProfileHeightsCheckBox.Checked;
            viewAdjustment.AdjustmentRound = RoundAdjustmentsCheckBox.Checked;
            // Text values are copied without validation; the ViewAdjustment built from them
            // reports IsValid.
            viewAdjustment.BufferAtStart = BufferAtStartTextBox.Text;
            viewAdjustment.BufferAtEnd = BufferAtEndTextBox.Text;
            // Only the first-viewshape radio is stored; the manual choice is its complement when
            // restored.
            viewAdjustment.AutoMatchFirstViewshape = FirstPlanRadioButton.Checked;

            // Radio states are copied one by one, so the stored flags mirror the groups'
            // one-checked rule.
            viewAdjustment.AdjustmentCentered = AdjustmentCenteredRadioButton.Checked;
            viewAdjustment.AdjustmentFixedHeight = AdjustmentFixedRadioButton.Checked;
            viewAdjustment.AdjustmentMoveUpOrDown = AdjustmentMoveUpOrDownfRadioButton.Checked;
            viewAdjustment.AdjustmentCenteredHighest = CenteredHighestRadioButton.Checked;
            viewAdjustment.AdjustmentCenteredMedian = CenteredMedianRadioButton.Checked;
            viewAdjustment.AdjustmentCenteredLowest = CenteredLowestRadioButton.Checked;
            viewAdjustment.AdjustmentCenteredSurfaceProfiles = CenteredSurfaceProfilesCheckBox.Checked;
            viewAdjustment.AdjustmentCenteredLayoutProfiles = CenteredLayoutProfilesCheckBox.Checked;
            viewAdjustment.AdjustmentCenteredPipeNetworks = CenteredPipeNetworksCheckBox.Checked;
            viewAdjustment.AdjustmentCenteredPressureNetworks = CenteredPressureNetworksCheckBox.Checked;
            viewAdjustment.AdjustmentCenteredAutoHeight = CenteredAutoDetectHeightCheckBox.Checked;
            // Copied even when Auto is checked and the box is disabled, so the typed value
            // survives between sessions.
            viewAdjustment.AdjustmentCenteredProfileViewHeight = CenteredProfileViewHeightTextBox.Text;
            viewAdjustment.AdjustmentCenteredUpOrDown = CenteredUpOrDownTextBox.Text;
            viewAdjustment.AdjustmentFixedHeightUpperElevation = FixedHeightUpperElevationsTextBox.Text;
            viewAdjustment.AdjustmentFixedHeightLowerElevation = FixedHeightLowerElevationsTextBox.Text;
            // Stored as text, like the other amounts.
            viewAdjustment.AdjustmentMoveUpOrDownAmount = ManualHeightAdjustmentAmountTextBox.Text;

            // The caller decides where the result goes: saved settings or a new ViewAdjustment.
            return viewAdjustment;
        }

        /// <summary>
        /// Fills the layer drop-down from the document's database; must run before LoadSettings so
        /// the stored layer can be selected among the items.
        /// </summary>
        void PopulateViewshapeLayerComboBox()
        {
            // ObjectHostStatus.All is passed to GetLayers, while profile view selection below uses
            // Direct.
            List<string> layerNames = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select(al => al.DisplayName).ToList();
            // The list replaces the combo's items; the combo is sorted, so display order follows
            // the names, not the order returned.
            ControlsHelpers.SetComboboxItems(ViewshapeLayerComboBox, layerNames, false);
        }

        /// <summary>
        /// Validates the selection, then builds and runs a ViewAdjustment from the current
        /// controls; controls are disabled for the whole run.
        /// </summary>
        void ApplyToViewsNow()
        {
            // Returns silently before touching the controls, so nothing is disabled or re-enabled
            // when the license is no longer valid.
            if (!Common.LicenseIsStillValid(licenseManager)) return;

            try
            {

                // Every early return below still passes through the finally block, which
                // re-enables the controls.
                EnableControls(false);

                // An empty selection is refused before any transaction is opened.
                if (SelectedProfileViews.Count == 0)
                {
                    // Alert the user and stop
                    Common.ShowError("Please select at least one profile view to update.", true);
                    return;
                }

                // We need to ensure we don't allow the modifications on any
                // reference objects (i.e. Xrefs).
                bool foundXref = false;
                // A read-only pass over the selection; it stops at the first reference object
                // found.
                using (Transaction t = Document.TransactionManager.StartTransaction())
                {
                    // Parse all the stations
                    foreach (SheetGeneratorBaseDBObject view in SelectedProfileViews)
                    {
                        // Each object is opened for read only, so the check itself never changes
                        // the drawing.
                        using (ProfileView dbPVObject = t.GetObject(view.Id, OpenMode.ForRead) as ProfileView)
                        {
                            if (dbPVObject.IsReferenceObject)
                            {
                                foundXref = true;
                                // One reference object is enough to refuse the whole run, so the
                                // rest are not opened.
                                break;
                            }
                        }
                    }

                    // Committed even though nothing was changed, which closes the transaction
                    // normally.
                    t.Commit();
                }

                // Refusing here keeps the adjustment from running on a partly valid selection.
                if (foundXref)
                {
                    // Alert the user and stop
                    Common.ShowError("This feature does not currently work on Xrefs.  Please re-select items to exclude any Xrefs and try again.", true);
                    return;
                }

                // Reads the controls again, so edits made since the form was shown are used, not
                // the stored settings.
                var viewAdjust = GetCurrentUserInterfaceSettings(out var settings);

                // Build the new view adjust object
                ViewAdjustment newAdjustment = new ViewAdjustment(Document, settings, viewAdjust);
                // Adjustment works on object ids, not on the wrapper objects.
                List<Autodesk.AutoCAD.DatabaseServices.ObjectId> selectedIds = SelectedProfileViews.Select(s => s.Id).ToList();

                // CanAdjustStations is only called when IsValid is true; its out value, a shared
                // alignment, is passed on to Adjust.
                if (newAdjustment.IsValid &&
                    newAdjustment.CanAdjustStations(selectedIds, ProfileViewToMatch, out var sharedCLAlignment))
                {
                    // The view to match is passed only in manual mode; with "Match first
                    // viewshape" null is passed even if a view was picked earlier.
                    ProcessResult adjustmentResult =
                        newAdjustment.Adjust(
                        selectedIds,
                        sharedCLAlignment,
                        viewAdjust.AutoMatchFirstViewshape ? null : ProfileViewToMatch);

                    // On failure the form stays open with its values, so the user can correct them
                    // and try again.
                    if (adjustmentResult.Success)
                    {
                        // All done
                        Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The same title as ApplyButton_Click, so errors caught here or there look the
                // same to the user.
                Common.ShowException(ex, "Modify Profile Views  Failed", this);
            }
            finally
            {
                // Re-enabling recomputes every panel from the current check boxes instead of just
                // turning everything on.
                EnableControls(true);
            }

        }

        /// <summary>
        /// Shows the options dialog with the current "remember window" flag and saves the new value
        /// only when the dialog returns OK.
        /// </summary>
        private void ShowAdvancedOptions()
        {
            try
            {
                // The dialog gets the current flag so it opens showing the stored choice.
                OptionsForm optionsDialog = new OptionsForm(UserSettings.GetInstance().RememberLastAdjustViewsFormWindowSizeAndPosition);
                // Cancelling leaves the stored setting unchanged.
                if (optionsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Written to the file straight away, so the change holds even if this form
                    // later fails to save.
                    UserSettings.GetInstance().RememberLastAdjustViewsFormWindowSizeAndPosition = optionsDialog.Autoplace;
                    UserSettings.GetInstance().WriteSettings();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying advanced options.", this);
            }
        }

        /// <summary>
        /// Turns the form's top-level controls on or off together and, when enabling, re-derives
        /// each nested panel from the option that governs it.
        /// </summary>
        public void EnableControls(bool Enable)
        {
            // Intentionally ignore any errors.
            try
            {
                // A wait cursor marks the busy period during Apply.
                if (Enable == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                // Cursor errors are ignored so the enable logic below always runs.
                Cursor.Show();
            }
            catch { }


            // Only the form's direct children are touched (main panel, buttons, tool strip, status
            // strip); disabling MainPanel also disables everything inside it.
            foreach (Control myControl in this.Controls)
            {
                try
                {
                    // Each control is set in its own try, so one failure does not stop the rest.
                    myControl.Enabled = Enable;
                }
                catch { }
            }


            // Disabling needs no further rules; enabling must undo the blanket setting for panels
            // whose option is off.
            if (Enable == true)
            {
                // Parse out what we can enabled
                MatchPlanViewPanel.Enabled = MatchPlanViewStationsCheckBox.Checked;
                // Example: with only "Add station buffer" checked, this panel is enabled, the
                // match and height panels are disabled, and Apply stays enabled.
                StationBufferPanel.Enabled = AddStationsBufferCheckBox.Checked;
                AdjustHeightsPanel.Enabled = AdjustViewProfileHeightsCheckBox.Checked;
                // Inside AdjustHeightsPanel, only the panel or text box of the chosen height mode
                // is enabled.
                CenteredPanel.Enabled = AdjustmentCenteredRadioButton.Checked;
                FixedHeightPanel.Enabled = AdjustmentFixedRadioButton.Checked;
                ManualHeightAdjustmentAmountTextBox.Enabled = AdjustmentMoveUpOrDownfRadioButton.Checked;

                // With all three top-level options unchecked there is nothing to apply, so Apply
                // is disabled.
                ApplyButton.Enabled = MatchPlanViewStationsCheckBox.Checked || AddStationsBufferCheckBox.Checked || AdjustViewProfileHeightsCheckBox.Checked;

                // Auto height makes the typed height unused, so the box is locked while Auto is
                // checked.
                CenteredProfileViewHeightTextBox.Enabled = !CenteredAutoDetectHeightCheckBox.Checked;
                // A view can be picked only when matching a chosen profile view.
                PickProfileViewButton.Enabled = ManualPlanRadioButton.Checked;
            }
        }

        #endregion

        #region ========== Event Handlers ==========

        /// <summary>
        /// The layer list is filled before the settings are loaded, so the stored layer can be
        /// selected; doing it in Shown means the form is already visible when errors are reported.
        /// </summary>
        void AdjustViewsForm_Shown(object sender, EventArgs e)
        {
            try
            {
                PopulateViewshapeLayerComboBox();
                LoadSettings();
                // Repaints after the settings have changed control states and perhaps the window
                // bounds.
                this.Refresh();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error preparing form", this);
            }
        }

        /// <summary>
        /// Runs for every way of closing, including Apply's Close after success, Cancel and Exit,
        /// so settings are always saved.
        /// </summary>
        void AdjustViewsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveCurrentSettings();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error closing form", this);
            }
        }

        /// <summary>
        /// Ends the session opened in the constructor and releases the license manager once the
        /// form is gone.
        /// </summary>
        void AdjustViewsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndSession();
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                // Cleared after disposing so the null check above blocks a second Dispose.
                licenseManager = null;
            }
        }

        /// <summary>
        /// Shared by the News menu item and tool strip button.
        /// </summary>
        void NewsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ShowNews();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying news.", this);
            }
        }

        void HelpToolBarButton_Click(object sender, EventArgs e)
        {
            // Not wrapped in a try, unlike the other tool strip handlers.
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }

        /// <summary>
        /// The tool strip and menu About handlers do the same thing.
        /// </summary>
        void AboutToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.HelpAbout(this);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying product information.", this);
            }
        }

        void AboutMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.HelpAbout(this);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying product information.", this);
            }
        }

        /// <summary>
        /// Closing raises FormClosing, which saves the settings.
        /// </summary>
        void ExitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error exiting.", this);
            }
        }

        /// <summary>
        /// The four option handlers all open the same dialog; they differ only in their error
        /// titles.
        /// </summary>
        void OptionsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying options.", this);
            }
        }

        void OptionsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error displaying options.", this);
            }
        }

        void AdvancedOptionsToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error opening advanced options.", this);
            }
        }

        void AdvancedOptionsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedOptions();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error opening advanced options.", this);
            }
        }

        /// <summary>
        /// Uses the manager created in the constructor; it is null only after the form has closed.
        /// </summary>
        void ChangeLicenseMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                licenseManager.ChangeLicensing();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error changing licensing.", this);
            }
        }

        /// <summary>
        /// Errors from the helpers below are shown to the user, not rethrown.
        /// </summary>
        void WebsiteMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.OpenProductWebsite();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error opening website.", this);
            }
        }

        void UpdatesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CheckForUpdates();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error checking for updates.", this);
            }
        }

        /// <summary>
        /// The button also has DialogResult Cancel and is the form's CancelButton, so Escape
        /// triggers it too.
        /// </summary>
        private void CancelFormButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        /// <summary>
        /// ApplyToViewsNow already catches its own errors; this catch covers anything that escapes
        /// it.
        /// </summary>
        void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyToViewsNow();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Modify Profile Views  Failed", this);
            }
        }

        /// <summary>
        /// Runs the layer helper against the viewshape combo, passing this form as owner.
        /// </summary>
        void ViewshapeLayersRefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, ViewshapeLayerComboBox, true);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error reading layers from drawing.", this);
            }
        }

        /// <summary>
        /// Shared by every option check box and mode radio button, so any toggle re-derives all
        /// panel states.
        /// </summary>
        private void Option_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch { }
        }

        /// <summary>
        /// The current selection is passed in and the returned list replaces it; only directly
        /// hosted objects are asked for.
        /// </summary>
        private void SelectProfileViewsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSelectedProfileViews(ControlsHelpers.SelectProfileViews(this, SelectedProfileViews, ObjectHostStatus.Direct));
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error adjusting views", this);
            }
        }

        /// <summary>
        /// A null result, such as when nothing is picked, clears the view to match.
        /// </summary>
        private void PickPVFromDrawingButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowProfileViewToMatch(SheetGenerator.PickSingleProfileViewFromAutoCADDrawing(Document));
            }
            catch (System.Exception ex)
            {
                // Unlike the other handlers, no owner window is passed for the error message.
                Common.ShowException(ex, "Get Profile View From Drawing Failed.", null);
            }
        }

        /// <summary>
        /// Wired only to the manual radio; the first-viewshape radio changes together with it, so
        /// one handler covers both.
        /// </summary>
        private void ManualPlanRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch { }
        }
        #endregion
    }
}

/*
 * Drives a three-page wizard that turns the plan viewshape polylines of a chosen plan group into
 * AutoCAD layouts, stored either in the current drawing or through a sheet set file. When the form
 * is shown it fills the combo boxes from the drawing, then applies the group's SiteSettings and
 * the user-wide CreateLayoutsSiteSettings. The wizard's Selecting handler lists the creatable
 * viewshapes in a grid on page two and writes any edited layout IDs back to their polylines when
 * the final page is entered. Proceed on the final page runs CreateLayouts, which checks the
 * blocks, builds a SiteLayouts instance and shows its progress through ShowProgress.
 * GetLayoutsSettings is the one place that reads the controls back into settings, and layout
 * creation, page changes and the save on close all use it, while licensing is taken in the
 * constructor and released with the session in FormClosed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.CIM.SheetGenerator.Properties;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Point = System.Drawing.Point;
using LicenseManager = TELBEZO.Licensing.Client2.LicenseManager;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    /// <summary>
    /// A form for creating the layouts on a site map.
    /// </summary>
    internal class CreateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        #region fields

        /// <summary>
        /// Filled by Common.InitializeLicensing in the constructor and checked again by
        /// Common.LicenseIsStillValid before each layout run. The Suite Licensing menu also uses
        /// it, and FormClosed disposes it and sets it to null.
        /// </summary>
        private LicenseManager m_LicenseManager;

        /// <summary>
        /// Index of the group combo's selection when group settings were last applied; the combo's
        /// change handler compares against it so that reselecting the same index does not reload
        /// the controls and overwrite what the user entered.
        /// </summary>
        private int PreviouslySelectedGroupIndex;

        #endregion fields

        #region properties

        /// <summary>
        /// Gets or sets the document that this form belongs to.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Finds the plan group whose PlanGroupName equals the text of the selected group combo
        /// item, or null when no group has that name. SelectedItem is dereferenced, so an item must
        /// be selected, and every caller dereferences the result, so the combo must hold a valid
        /// group before settings are read or applied.
        /// </summary>
        private PlanGroup SelectedPlanGroup => PlanGroups.Where(p => p.PlanGroupName == cmbGroupIdName.SelectedItem.ToString()).FirstOrDefault();

        /// <summary>
        /// Gets or sets the plan groups that can be selected in this form.
        /// </summary>
        internal List<PlanGroup> PlanGroups { get; set; } = new List<PlanGroup>();

        /// <summary>
        /// Draws the transient outline around the viewshape selected in the grid; ClearHighlights
        /// erases it, and FormClosed disposes it after a final clear.
        /// </summary>
        internal TransientGraphicsHighlighter TransientGraphicsHighligher = new TransientGraphicsHighlighter();

        /// <summary>
        /// Gets or sets the full path of the .DST file to modify or create.
        /// </summary>
        private string SheetSetFile
        {
            // The full path lives in the label's Tag while its Text shows only the file name, so
            // the getter returns the last path the setter accepted, or null if none was accepted.
            get => lblSheetSetFile.Tag as string;

            // The setter accepts a path only in sheet set mode and only when the file exists;
            // otherwise the label text and Tag keep their earlier values. For that reason the
            // storage radio buttons must be set before this property, as SetLayoutsSettings does.
            set
            {
                // Proceed is re-enabled on every assignment, so a disable caused by an earlier bad
                // storage location is cleared before the new path is checked.
                btnProceed.Enabled = true;
                if (rbtDrawingSheetSet.Checked && File.Exists(value))
                {
                    lblSheetSetFile.Text = Path.GetFileName(value);
                    lblSheetSetFile.Tag = value;
                    // The storage location is read from the .dst file into its own label;
                    // btnProceed_Click tests this label's text again with Directory.Exists before
                    // creating layouts.
                    lblSheetStorageLocation.Text = Layouts.GetSheetSetStorageLocation(value);

                    // check for a bad path
                    if (!Directory.Exists(lblSheetStorageLocation.Text))
                    {
                        MessageBox.Show("The specified sheet set file contains invalid paths. These are typically noted by a " +
                            "question mark (?) when viewing the sheet set file in sheet set manager. " +
                            "Please fix before proceeding.", "Invalid sheet set location", MessageBoxButton.OK, MessageBoxImage.Information);

                        // Proceed is disabled only on the last wizard page, where it starts
                        // creation; on earlier pages it stays enabled so the user can still move
                        // forward.
                        if (wizardControl.IsInFinalStep)
                        {
                            btnProceed.Enabled = false;
                        }
                    }
                }
            }
        }

        #endregion properties

        #region constructors

        /// <summary>
        /// Initializes a new instance of the CreateLayoutsGridForm class
        /// </summary>
        /// <param name="document"></param>
        internal CreateLayoutsGridForm(Document document, List<PlanGroup> planGroups)
        {
            /* Click here for more information about forms:
             * https://docs.microsoft.com/en-us/dotnet/desktop-wpf/winforms-controls/how-to-create-and-inherit-windows-forms */

            // This call is required by the designer.
            InitializeComponent();

            // Set the document for this form
            Document = document;

            // Set the layout file for this form
            PlanGroups = planGroups;

            // The Suite Licensing menu item is hidden when Common.AmIFree is true and shown
            // otherwise.
            if (Common.AmIFree)
            {
                tsmiSuiteLicensing.Visible = false;
            }
            else
            {
                tsmiSuiteLicensing.Visible = true;
            }

            // Get and maintain a session for this application using licensing.
            bool licensed = false;
            // Both arguments go by ref: the helper fills the license manager the form keeps for
            // its lifetime and sets the flag tested next.
            Common.InitializeLicensing(ref m_LicenseManager, ref licensed);

            // If the product is not licensed, throw an exception.
            if (!licensed)
            {
                // Throwing here ends construction, so the caller gets no form and no session is
                // started for it.
                throw new Exception("License not found");
            }

            // Add this form to the AutoCAD window manager
            Common.StartSession();
        }

        #endregion constructors

        #region form handlers

        /// <summary>
        /// Runs once the form is first shown. It fills the lists from the drawing first and only
        /// then applies the saved settings, because SelectedPlanGroup reads the group combo that
        /// the first step fills.
        /// </summary>
        private void CreateLayoutsGridForm_Shown(object sender, EventArgs e)
        {
            try
            {
                GetAndDisplayDocumentInformation();
                LoadAndApplyMainFormUserSettings();

                this.Refresh();
                // The group change handler is attached only after the combo has been filled and
                // its first selection set, so setting up the form does not trigger a second reload
                // of the settings.
                cmbGroupIdName.SelectedIndexChanged += cmbGroupIdName_SelectedIndexChanged;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "showing the form", this);
            }
        }

        private void CreateLayoutsGridForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detached before saving, so nothing on the way out can reapply group settings to the
            // controls that are about to be read.
            cmbGroupIdName.SelectedIndexChanged -= cmbGroupIdName_SelectedIndexChanged;
            try
            {
                // Saving reads the controls through GetLayoutsSettings, so it must happen here
                // while the controls still exist, not in FormClosed.
                SaveMainFormUserSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "shutting down the main window", this);
            }
        }

        /// <summary>
        /// Releases what the constructor and the grid page started: the session, the license
        /// manager and the transient graphics.
        /// </summary>
        private void CreateLayoutsGridForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Remove this form from the AutoCAD window manager
            Common.EndSession();

            // clean up the licensing
            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }

            // Highlights are cleared while the highlighter still exists; the dispose on the next
            // line must stay after this call.
            ClearHighlights();
            TransientGraphicsHighligher.Dispose();
        }

        #endregion form handlers

        #region private methods

        private void ShowOptions()
        {
            try
            {
                // The dialog starts with the current remember-size-and-position flag. The new
                // value is stored and written to disk only when the user confirms with OK.
                OptionsForm optionsForm = new OptionsForm(UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition);
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition = optionsForm.Autoplace;
                    UserSettings.GetInstance().WriteSettings();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "showing the options for this application", this);
            }
        }

        /// <summary>
        /// Creates layouts for the rows ticked in the grid. Every early return still runs the
        /// finally block, which deletes temporary files, hides the progress bar and re-enables the
        /// form. The form closes only when the result reports success.
        /// </summary>
        private void CreateLayouts()
        {
            // Checked again because the license may have lapsed since the form opened; nothing is
            // disabled yet, so returning here needs no cleanup.
            if (!Common.LicenseIsStillValid(m_LicenseManager))
            {
                return;
            }
            // Declared outside the try so the finally block can delete the temporary copy of the
            // sheet set template.
            string templateFile = string.Empty;
            // Captured before creation because Document may be replaced by the active document
            // later in this method, while the cleanup must use the starting drawing's path.
            string DWGName = Document.Name;
            bool successfullyCreated = false;
            try
            {
                EnableControls(false);
                // A negative value switches the bar to marquee until SiteLayouts reports real
                // percentages through its Progress event.
                ShowProgress(-1);

                // Get the list of viewshapes that should be processed
                List<SheetGeneratorSitePolyline> sgPolylines = new List<SheetGeneratorSitePolyline>();
                foreach (DataGridViewRow row in dgvViewshapes.Rows)
                {
                    // Only rows with a ticked Create box are passed on; the hidden first column
                    // holds the polyline object itself.
                    if ((bool)row.Cells[dgvcCreate.Name].Value)
                    {
                        sgPolylines.Add(row.Cells[dgvcViewshapeObject.Name].Value as SheetGeneratorSitePolyline);
                    }
                }

                // ensure that the list is not now empty (because we don't want to zoom extents if none are actually updated)
                if (sgPolylines.Count == 0)
                {
                    Common.ShowError("The viewshapes selection set is empty.");
                    return;
                }

                // Get the settings for creating layouts
                CreateLayoutsSiteSettings settings = GetLayoutsSettings(out SiteSettings siteSettings);

                // Create an instance of this class with a progress monitor
                SiteLayouts siteLayouts = new SiteLayouts(Document, siteSettings, settings);
                siteLayouts.Progress += Layouts_ProgressEvent;

                // verify rectangle and north arrow block definitions exist and have required entities

                if (!siteLayouts.IsValid)
                {
                    return;
                }

                // The print area block must pass the geometry check. This method just returns, so
                // any message has to come from the helper.
                if (!SheetGenerator.IsBlockGeometryValid(Document.Database, siteSettings.PlanPrintAreaBlockName))
                {
                    return;
                }

                // The north arrow block is optional: its geometry is checked only when a
                // definition with that name exists in the drawing, so having no north arrow does
                // not stop creation.
                if (SheetGenerator.GetBlockDefinition(Document.Database, settings.NorthArrowBlockName) != null &&
                    !SheetGenerator.IsBlockGeometryValid(Document.Database, settings.NorthArrowBlockName))
                {
                    return;
                }

                if (!SiteLayouts.CheckLayoutBlocks(Document, siteSettings, new List<string> { settings.LayoutName }))
                {
                    return;
                }

                // Create the layouts
                ProcessResult result = null;

                // Sheet set mode hands the polylines and group straight to SiteLayouts; current
                // drawing mode first needs a temporary copy of the default .dst template.
                if (siteSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet)
                {
                    result = siteLayouts.CreateSiteLayouts(sgPolylines, SelectedPlanGroup);
                }
                else
                {
                    // Specify the name of the drawing template to use.
                    // The file must exist in the user data folder.

                    templateFile = Common.CopyDefaultDSTToTempFolder();
                    if (!string.IsNullOrWhiteSpace(templateFile))
                    {
                        // If a current drawing run fails, every layout it made is removed again
                        // through the references returned in the out list, so no partial set is
                        // left in the drawing.
                        result = siteLayouts.CreateSiteLayoutsInCurrentDrawing(sgPolylines, SelectedPlanGroup, templateFile, out List<SiteLayoutReference> allCreateLayoutReferences);
                        if (result != null && !result.Success)
                        {
                            siteLayouts.DeleteLayoutsIfExists(allCreateLayoutReferences);
                        }
                    }
                    else
                    {
                        // Without a template copy, result stays null, so no messages are posted
                        // and the form stays open.
                        Common.ShowError("The default sheet set file cannot be found.");
                    }
                }

                // Get the document again in case the instance of the one we were using is invalid now.
                Database startedIn = Document.Database;
                // Creation can change which document is active, so the form rebinds to the active
                // document. Every plan group that pointed at the starting database is moved to the
                // new one, so later saves and group lookups use a live database.
                Document = Application.DocumentManager.MdiActiveDocument;
                // The groups of the drawing the window started in stand in the drawing it ends in.
                PlanGroups.Where(p => p.Database == startedIn).ToList().ForEach(p => p.Database = Document.Database);

                // Let the user know how it all went
                if (result != null)
                {
                    // Messages go to the editor of the freshly fetched document, not the one the
                    // run started in.
                    result.PostMessages(Document.Editor);
                    successfullyCreated = result.Success;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "creating layouts", this);
            }
            finally
            {
                try
                {
                    // Deletes a copy drawing beside the source file if it exists. Its name is
                    // built by cutting the last four characters, the ".dwg" extension, off the
                    // drawing path and adding a fixed suffix, so "C:\Jobs\Site.dwg" becomes
                    // "C:\Jobs\Site" plus the suffix. Failures are ignored.
                    if (File.Exists(DWGName.Substring(0, DWGName.Length - 4) + " - SheetGenerator Copy.dwg"))
                    {
                        File.Delete(DWGName.Substring(0, DWGName.Length - 4) + " - SheetGenerator Copy.dwg");
                    }
                }
                catch { }
                // The temporary template copy is deleted whether or not creation succeeded, and a
                // failed delete is ignored so it cannot hide the result.
                try
                {
                    if (!string.IsNullOrWhiteSpace(templateFile) && File.Exists(templateFile))
                    {
                        File.Delete(templateFile);
                    }
                }
                catch { }
                // Reset the progress bar and make sure all the controls are enabled on the form
                ShowProgress(100);

                EnableControls(true);

                // Close this form if all the layouts were created
                if (successfullyCreated)
                {
                    // Closing here raises FormClosing, which saves the settings to the user file
                    // and to the drawing.
                    Close();
                }
            }
        }

        /// <summary>
        /// Enables or disables all the controls on the form.
        /// </summary>
        /// <param name="nowEnabled">Whether or not the controls should be enabled</param>
        public void EnableControls(bool nowEnabled)
        {
            // The wait cursor shows while the form is disabled and the default cursor once it is
            // enabled again. Cursor errors are ignored because they do not affect the work.
            try
            {
                if (!nowEnabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch { }

            // Walks only the form's direct children: the wizard control, toolbar, status strip and
            // the three bottom buttons. Everything on the wizard pages follows the wizard
            // control's state.
            foreach (Control ctrl in Controls)
            {
                try { ctrl.Enabled = nowEnabled; }
                catch { }
            }
            if (nowEnabled)
            {
                // When the form is re-enabled, the matchline panel follows the Insert Matchline
                // Blocks check box; that check box's change handler relies on this to keep the
                // panel in step.
                pnlMatchlineBlocks.Enabled = chkInsertMatchlineBlocks.Checked;
            }
        }

        /// <summary>
        /// Shows a progress indicator to the user
        /// </summary>
        /// <param name="progressPercent">The percentage of the progress bar to use.</param>
        private void ShowProgress(int progressPercent)
        {
            // Below zero shows a marquee, 100 or more hides the bar, and anything between shows
            // that percentage; for example, 40 gives a continuous bar at 40 out of the default
            // maximum of 100.
            if (progressPercent < 0)
            {
                tspbMain.Style = ProgressBarStyle.Marquee;
                tspbMain.Visible = true;
            }
            else if (progressPercent >= 100)
            {
                tspbMain.Visible = false;
            }
            else
            {
                tspbMain.Style = ProgressBarStyle.Continuous;
                tspbMain.Value = progressPercent;
                tspbMain.Visible = true;
            }

            // Processes pending window messages so the bar repaints while a long operation runs on
            // the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Writes the current choices to the per-user settings file and into the drawing: the last
        /// selected plan group, the site settings and all plan groups. Any exception is swallowed
        /// so a failed save cannot block closing.
        /// </summary>
        private void SaveMainFormUserSettings()
        {
            try
            {
                // GetLayoutsSettings needs a selected plan group; if none is found, the exception
                // lands in the catch and nothing at all is saved.
                UserSettings.GetInstance().CreateLayoutsSiteSettings = GetLayoutsSettings(out SiteSettings siteSettings);
                UserSettings.GetInstance().SiteSettings = siteSettings;
                // Save the window settings.
                if (WindowState == FormWindowState.Normal)
                {
                    // Position and size are stored only in the Normal window state, so the bounds
                    // of a minimized or maximized window are never remembered.
                    UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition = Location;
                    UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize = Size;
                }
                UserSettings.GetInstance().WriteSettings();
                // Save the settings to the document as well
                SheetGenerator.StoreLastSelectedPlanGroupToDrawing(Document.Database, SelectedPlanGroup);
                // The drawing is locked for these writes because this modeless form works outside
                // a command context.
                using (Document.LockDocument())
                {
                    SheetGenerator.StoreSiteSettingsInDrawing(Document.Database, siteSettings);
                    SheetGenerator.StorePlanGroupsToDrawing(Document.Database, PlanGroups);
                }
            }
            catch
            {
                // Ignore exceptions here
            }
        }

        /// <summary>
        /// Applies the selected group's site settings and the user's layout settings to the
        /// controls, then places the window. Exceptions are swallowed, so whatever was applied
        /// before a failure stays in place.
        /// </summary>
        private void LoadAndApplyMainFormUserSettings()
        {
            try
            {
                SetLayoutsSettings(SelectedPlanGroup.SiteSettings, UserSettings.GetInstance().CreateLayoutsSiteSettings);
                // Ensure the location is in a valid screen
                if (UserSettings.GetInstance().RememberLastCreateSiteLayoutsFormWindowSizeAndPosition)
                {
                    // With a single screen, a saved position is rejected when its left edge lies
                    // past the working area's width or its right edge lies left of zero. On a
                    // screen 1920 pixels wide, X = 2000, or X = -900 with a width of 800, both
                    // reset the window to (200, 200) and skip the saved size.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        if (UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X + UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Width < 0)
                        {
                            Location = new Point(200, 200);
                            return;
                        }
                    }

                    // Try applying the window settings.
                    if (UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.X != 0 ||
                        UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition.Y != 0)
                    {
                        // A saved position of exactly (0, 0) counts as never saved and leaves the
                        // designer's position in place.
                        Location = UserSettings.GetInstance().CreateSiteLayoutsFormWindowPosition;
                    }

                    if (UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Width != 0 ||
                        UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize.Height != 0)
                    {
                        // Likewise a 0 x 0 size keeps the designer size; the form's MinimumSize of
                        // 515 x 625 still limits any saved size.
                        Size = UserSettings.GetInstance().CreateSiteLayoutsFormWindowSize;
                    }
                }
                else
                {
                    // Without the remember option, the window opens at (200, 200) with its
                    // designer size.
                    Location = new Point(200, 200);
                }
            }
            catch
            {
                // Ignore exceptions here
            }
        }

        /// <summary>
        /// Builds a new CreateLayoutsSiteSettings and fills siteSettings, taken from the selected
        /// plan group's settings, with the current control values. The storage mode comes from the
        /// radio buttons. SheetSetFile comes from the label's Tag, so it is null until the setter
        /// has accepted a path.
        /// </summary>
        private CreateLayoutsSiteSettings GetLayoutsSettings(out SiteSettings siteSettings)
        {
            CreateLayoutsSiteSettings settings = new CreateLayoutsSiteSettings();
            siteSettings = SelectedPlanGroup.SiteSettings;
            // Needs an item selected in the group combo; the group is stored by name and matched
            // by name later.
            settings.PlanGroup = cmbGroupIdName.SelectedItem.ToString();
            siteSettings.PlanViewshapeLayer = cmbPlanViewshapeLayer.Text;
            siteSettings.PlanPrintAreaBlockName = cmbPlanPrintAreaBlock.Text;
            siteSettings.CreateMatchlineBlocks = chkInsertMatchlineBlocks.Checked;
            siteSettings.MatchlineBlockName = cmbMatchlineBlock.Text;
            siteSettings.MatchlineBlockAdjacentSheetNumberAttribute = cmbAdjacentSheetNumberAttributeName.Text;
            siteSettings.MatchlineBlockFlipStateAttribute = cmbFlipStateAttributeName.Text;
            siteSettings.MatchlineBlockLayer = cmbMatchlineBlockLayer.Text;
            // The scale uses SelectedItem rather than Text, so a scale must be chosen from the
            // list.
            siteSettings.ViewportScale = cmbViewportScale.SelectedItem.ToString();
            settings.LayoutName = cmbLayout.Text;
            settings.NorthArrowBlockName = cmbNorthArrowBlock.Text;
            settings.NorthArrowBlockLayer = cmbNorthArrowBlockLayer.Text;
            // The numeric box is limited to 1..255 in the designer, so the conversion to int
            // cannot overflow.
            settings.NumberOfLayoutsPerDrawing = Convert.ToInt32(nudLayoutsPerDrawing.Value);
            siteSettings.LayoutNameTemplate = txtLayoutNameTemplate.Text;
            siteSettings.LayoutStorageMode = GetLayoutStorageType();
            settings.DrawingNameTemplate = txtNewDrawingNameTemplate.Text;
            siteSettings.SheetSetFile = SheetSetFile;

            return settings;
        }

        /// <summary>
        /// Pushes a group's site settings and the user's layout settings into the controls. The
        /// order matters. The layout list is filled before its value is chosen. The storage radio
        /// buttons and the enabling of their controls come before SheetSetFile, whose setter reads
        /// the radio buttons.
        /// </summary>
        private void SetLayoutsSettings(SiteSettings siteSettings, CreateLayoutsSiteSettings settings)
        {
            string planViewshapeLayer = siteSettings.PlanViewshapeLayer;
            // When the group belongs to another database and its layer name has no "|" yet, the
            // layer is shown with that drawing's file name as a prefix: layer "VIEW" of a group
            // from "C:\Base\Site.dwg" becomes "Site|VIEW". The unprefixed name is still used to
            // list layouts below.
            if (SelectedPlanGroup.Database != Document.Database && !planViewshapeLayer.Contains("|"))
            {
                planViewshapeLayer = Path.GetFileName(SelectedPlanGroup.Database.Filename).Replace(".dwg", "|") + SelectedPlanGroup.SiteSettings.PlanViewshapeLayer;
            }
            ControlsHelpers.SetComboboxValue(cmbPlanViewshapeLayer, planViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(cmbPlanPrintAreaBlock, siteSettings.PlanPrintAreaBlockName, true);
            // The layout template list is rebuilt from the drawing for the group's print area
            // block and viewshape layer before the saved layout name is selected, so the selection
            // can only land on a listed name.
            ControlsHelpers.SetComboboxItems(cmbLayout, SiteLayouts.GetSiteLayouts(Document.Database, siteSettings.PlanPrintAreaBlockName, siteSettings.PlanViewshapeLayer, SelectedPlanGroup).Select(l => l.Name).ToList(), false);
            ControlsHelpers.SetComboboxValue(cmbLayout, settings.LayoutName, false);
            ControlsHelpers.SetComboboxValue(cmbNorthArrowBlock, settings.NorthArrowBlockName, false);
            ControlsHelpers.SetComboboxValue(cmbNorthArrowBlockLayer, settings.NorthArrowBlockLayer, false);

            // Setting this check box raises its CheckedChanged handler, which calls
            // EnableControls(true) and so brings the matchline panel in step.
            chkInsertMatchlineBlocks.Checked = siteSettings.CreateMatchlineBlocks;
            // Choosing a matchline block runs its SelectedIndexChanged handler, which refills both
            // attribute lists; that is why the attribute values are set only after the block.
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlock, siteSettings.MatchlineBlockName, true);
            ControlsHelpers.SetComboboxValue(cmbAdjacentSheetNumberAttributeName, siteSettings.MatchlineBlockAdjacentSheetNumberAttribute, false);
            ControlsHelpers.SetComboboxValue(cmbFlipStateAttributeName, siteSettings.MatchlineBlockFlipStateAttribute, false);
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlock, siteSettings.MatchlineBlockName, false);
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlockLayer, siteSettings.MatchlineBlockLayer, false);
            cmbViewportScale.SelectedItem = siteSettings.ViewportScale;

            // The saved number must lie in the box's 1..255 range, or the NumericUpDown throws;
            // LoadAndApplyMainFormUserSettings catches that, the group change handler does not.
            nudLayoutsPerDrawing.Value = settings.NumberOfLayoutsPerDrawing;
            if (siteSettings.LayoutStorageMode == LayoutStorageType.CurrentDrawing)
            {
                rbtCurrentDwg.Checked = true;
                rbtDrawingSheetSet.Checked = false;
            }
            else
            {
                rbtCurrentDwg.Checked = false;
                rbtDrawingSheetSet.Checked = true;
            }
            EnabledOrDisabledLayoutStorageCtrls();
            txtLayoutNameTemplate.Text = siteSettings.LayoutNameTemplate;
            txtNewDrawingNameTemplate.Text = settings.DrawingNameTemplate;
            // Applied last because the setter takes the path only when the sheet set radio button
            // is checked.
            SheetSetFile = siteSettings.SheetSetFile;

        }

        /// <summary>
        /// Fills every list on the first page from the drawing and selects the plan group last
        /// stored in the drawing. This must run before any settings are applied, because
        /// SelectedPlanGroup and the combo value setters depend on these lists.
        /// </summary>
        private void GetAndDisplayDocumentInformation()
        {
            // Put the plan group names in the group combobox
            ControlsHelpers.SetComboboxItems(cmbGroupIdName, PlanGroups.Select(i => i.PlanGroupName).ToList(), false);

            // The group stored in the drawing is selected by name, and the resulting index is
            // recorded so the change handler, attached later, can skip a reselection of the same
            // group.
            string previousGroupName = SheetGenerator.ReadLastSelectedPlanGroupFromDrawing(Document.Database).PlanGroupName;
            cmbGroupIdName.SelectedItem = previousGroupName;
            PreviouslySelectedGroupIndex = cmbGroupIdName.SelectedIndex;

            // The print area list is limited to block definitions that the group's model print
            // area block references actually use, with duplicates removed by Distinct, and then
            // mapped to their display names.
            List<ObjectId> printAreaBlockDefinitions = SheetGenerator.GetSheetGeneratorSiteBlockReferences(Document.Database, SheetGeneratorEntityType.ModelPrintAreaBlock, ObjectHostStatus.All, SelectedPlanGroup)
                .Select(pab => pab.BlockTableRecordId).Distinct().ToList();
            List<string> printAreaBlockDefinitionNames = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All)
                .Where(b => printAreaBlockDefinitions.Contains(b.Id)).Select(b => b.DisplayName).ToList();
            ControlsHelpers.SetComboboxItems(cmbPlanPrintAreaBlock, printAreaBlockDefinitionNames, false);

            // Matchline and north arrow blocks are listed with ObjectHostStatus.Direct, while
            // print area blocks use ObjectHostStatus.All; the north arrow list also adds the
            // definitions from GetNorthArrowBlockDefinitions through Union.
            ControlsHelpers.SetComboboxItems(cmbMatchlineBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).ToList(), false);
            ControlsHelpers.SetComboboxItems(cmbNorthArrowBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct)
                .Union(SheetGenerator.GetNorthArrowBlockDefinitions()).Select(b => b.DisplayName).ToList(), true);

            // The viewshape layer list uses ObjectHostStatus.All, like the print area blocks,
            // while the two insertion layer lists use only Direct layers.
            List<string> allLayers = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Select(l => l.DisplayName).ToList();
            ControlsHelpers.SetComboboxItems(cmbPlanViewshapeLayer, allLayers, false);

            List<string> directLayers = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(l => l.DisplayName).ToList();
            ControlsHelpers.SetComboboxItems(cmbMatchlineBlockLayer, directLayers, false);
            ControlsHelpers.SetComboboxItems(cmbNorthArrowBlockLayer, directLayers, false);

            // GetLayoutsSettings later reads the chosen scale through SelectedItem, so a scale
            // must be picked from this list.
            List<string> scaleList = SheetGenerator.GetScales(Document.Database);
            ControlsHelpers.SetComboboxItems(cmbViewportScale, scaleList, false);
        }

        /// <summary>
        /// Any state other than Current Drawing being checked counts as sheet set storage.
        /// </summary>
        private LayoutStorageType GetLayoutStorageType()
        {
            if (rbtCurrentDwg.Checked)
            {
                return LayoutStorageType.CurrentDrawing;
            }

            return LayoutStorageType.DrawingSheetSet;
        }

        /// <summary>
        /// Removes the transient outline, empties the editor's implied selection and redraws.
        /// Errors are swallowed because this also runs while the form is closing.
        /// </summary>
        private void ClearHighlights()
        {
            try
            {
                TransientGraphicsHighligher.ClearTransientGraphics();
                Document.Editor.SetImpliedSelection(new ObjectId[0]);
                Document.Editor.UpdateScreen();
            }
            catch
            {
                // sometimes the editor may have been shut down already, so don't throw an exception because it's no big deal
            }
        }

        #endregion private methods

        #region controls

        // Help, About, and View Videos
        private void tsbVideos_Click(object sender, EventArgs e)
        {
            // Each toolbar and menu handler wraps its helper call so that an exception is shown
            // through Common.ShowException with a short description instead of escaping the event.
            try
            {
                ControlsHelpers.ShowVideos();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "showing videos", this);
            }
        }

        private void tsbSupport_Click(object sender, EventArgs e)
        {
            Common.ContactSupport(TELBEZOSupportType.Support, this);
        }
        private void tsbAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar About button and the menu About item do the same thing.
                ControlsHelpers.HelpAbout(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.HelpAbout(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }

        // Exit this applicaiton
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "exiting this application", this);
            }
        }

        // "Help" menu item in the tool bar or help button in the button row at the bottom of the form
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar and menu Help entries both open the same help through
                // ControlsHelpers.Help.
                ControlsHelpers.Help(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }

        // "Help" menu item in the main menu
        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.Help(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }

        // "Options" in the tool bar
        private void tsbOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar and menu Options entries both go through ShowOptions, which has its
                // own error handling as well.
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }

        // "Options" in the main menu
        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }

        // "Suite Licensing" in the main menu
        private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
        {
            try
            {
                // The license manager exists for as long as the form is open; this menu item is
                // hidden when Common.AmIFree is true.
                m_LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the suite licensing information", this);
            }
        }

        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.RequestFeature(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "requesting a feature", this);
            }
        }

        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.ReportBug(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "reporting a bug", this);
            }
        }

        /// <summary>
        /// SiteLayouts raises this during creation. The percentage passes straight to ShowProgress,
        /// so a negative value switches back to marquee and 100 or more hides the bar.
        /// </summary>
        private void Layouts_ProgressEvent(object sender, ProgressEventArgs e)
        {
            // Check to see if we need to show progress
            ShowProgress(e.ProgressPercent);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing here runs the same FormClosing save as any other close; exceptions are
                // ignored because the form is going away.
                Close();
            }
            catch
            {
                // no worries here, we're closing anyway
            }
        }

        /// <summary>
        /// The designer also assigns this button as the wizard control's ForwardButton. This
        /// handler only acts on the final page, where it checks the storage location and starts
        /// creation.
        /// </summary>
        private void btnProceed_Click(object sender, EventArgs e)
        {
            try
            {
                if (wizardControl.IsInFinalStep)
                {
                    btnProceed.Enabled = true;

                    // check for a bad path
                    if (rbtDrawingSheetSet.Checked && !Directory.Exists(lblSheetStorageLocation.Text))
                    {
                        // The storage location is checked again at click time. If it fails,
                        // Proceed stays disabled until a new sheet set file is accepted or Current
                        // Drawing is chosen.
                        MessageBox.Show("The specified sheet set file contains invalid paths. These are typically noted by a " +
                            "question mark (?) when viewing the sheet set file in sheet set manager. " +
                            "Please fix before proceeding.", "Invalid sheet set location", MessageBoxButton.OK, MessageBoxImage.Information);

                        btnProceed.Enabled = false;
                        return;
                    }

                    // Reached only in sheet set mode with an existing storage folder, or in
                    // current drawing mode.
                    CreateLayouts();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "proceeding to create view shapes", this);
            }
        }

        private void btnPickPlanPrintAreaBlock_Click(object sender, EventArgs e)
        {
            try
            {
                // The pick handlers let ControlsHelpers fill the given combo from a selection in
                // the drawing; all of them pass true except the matchline layer pick, which passes
                // false.
                ControlsHelpers.SelectBlock(this, cmbPlanPrintAreaBlock, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting a block", this);
            }
        }

        private void btnPickPlanViewshapeLayer_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, cmbPlanViewshapeLayer, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting plan viewshapes layer", this);
            }
        }

        private void btnPickNorthArrowBlock_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlock(this, cmbNorthArrowBlock, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting a block", this);
            }
        }

        private void btnPickNorthArrowBlockLayer_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, cmbNorthArrowBlockLayer, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting North Arrow layer", this);
            }
        }

        private void btnCreateLayerForNorthArrowBlock_Click(object sender, EventArgs e)
        {
            try
            {
                // The new layer is offered to all three layer combos, with the north arrow layer
                // combo listed first.
                ControlsHelpers.SelectNewLayer(this, new List<ComboBox>() { cmbNorthArrowBlockLayer, cmbPlanViewshapeLayer, cmbMatchlineBlockLayer }, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "creating a layer for North Arrow blocks", this);
            }
        }

        private void btnCreateLayerForMatchlineBlock_Click(object sender, EventArgs e)
        {
            try
            {
                // Same three combos as for the north arrow layer, but with the matchline layer
                // combo listed first.
                ControlsHelpers.SelectNewLayer(this, new List<ComboBox>() { cmbMatchlineBlockLayer, cmbNorthArrowBlockLayer, cmbPlanViewshapeLayer }, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "creating a layer for Matchline blocks", this);
            }
        }

        private void cmbMatchlineLabelBlock_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills both attribute lists when the matchline block changes: text attribute
                // prompts for the adjacent sheet number, and dynamic bi-state attributes for the
                // flip state. If no definition has that name, the null result raises and the error
                // is shown.
                AutoCADBlockDefinition matchLineBlockDef = SheetGenerator.GetBlockDefinition(Document.Database, cmbMatchlineBlock.Text);
                // Get a list of attributes with text in the block
                List<string> attributes = SheetGenerator.GetAttributePrompts(Document, matchLineBlockDef.Id);

                // Enter each into a combobox
                ControlsHelpers.SetComboboxItems(cmbAdjacentSheetNumberAttributeName, attributes, true);

                // The drawing is locked for the dynamic attribute read, for the same modeless-form
                // reason as the settings save.
                using (Document.LockDocument())
                {
                    List<string> biStateAttributes = SheetGenerator.GetDynamicBiStateAttributes(Document, matchLineBlockDef.Id);
                    // Enter each into a combobox
                    ControlsHelpers.SetComboboxItems(cmbFlipStateAttributeName, biStateAttributes, true);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "updating list of block attributes", this);
            }
        }

        private void btnPickMatchlineBlock_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectBlock(this, cmbMatchlineBlock, true);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting a block", this);
            }
        }

        private void btnPickMatchlineBlockLayer_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SelectLayer(this, cmbMatchlineBlockLayer, false);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting matchline block layer", this);
            }
        }

        private void wizardControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Runs before the wizard switches pages, and setting e.Cancel keeps the current
                // page. Entering page two lists the viewshapes, entering the final page stores the
                // edited IDs, and any other page only removes highlighting.
                if (e.TabPageIndex == 1)
                {
                    // The grid is rebuilt every time page two is entered, so earlier ticks, order
                    // and typed IDs are replaced by fresh data from the drawing.
                    dgvViewshapes.Rows.Clear();
                    // Settings are read first so the listing uses the values currently on page
                    // one, even if they have not been saved yet.
                    CreateLayoutsSiteSettings layoutSettings = GetLayoutsSettings(out SiteSettings siteSettings);
                    ControlsHelpers.SetComboboxItems(cmbLayout, SiteLayouts.GetSiteLayouts(Document.Database, siteSettings.PlanPrintAreaBlockName, siteSettings.PlanViewshapeLayer, SelectedPlanGroup).Select(l => l.Name).ToList(), false);

                    // If the drawing has no print area block of the chosen name, only the default
                    // viewshape block can be recovered, by loading it from the site view blocks
                    // template; any other name cancels the page change.
                    if (SheetGenerator.GetBlockDefinition(Document.Database, siteSettings.PlanPrintAreaBlockName) == null)
                    {
                        if (siteSettings.PlanPrintAreaBlockName.Equals("_TELBEZO_PL_VIEWSHAPE", StringComparison.OrdinalIgnoreCase))
                        {
                            string filePath = Common.GetTemplateFilePath("TELBEZO-SG Site View Blocks.dwg");
                            string blockName = "_TELBEZO_PL_VIEWSHAPE";
                            if (!AcadBlockLoader.LoadBlock(Document, blockName, filePath))
                            {
                                Common.ShowError("The selected blocks are invalid.");
                                e.Cancel = true;
                            }
                            else
                            {
                                List<SheetGeneratorSitePolyline> viewshapePolylines = SheetGenerator.GetSiteLayoutCreateableViewshapePolylines(Document.Database, siteSettings, layoutSettings, SelectedPlanGroup);
                                if (viewshapePolylines.Count == 0)
                                {
                                    Common.ShowError("No viewshape could be found in this drawing with the specified properties." + Environment.NewLine + Environment.NewLine +
                                        "Depending on the settings, the viewshapes and print area blocks must have the specified properties.");
                                    e.Cancel = true;
                                }
                                else
                                {
                                    foreach (SheetGeneratorSitePolyline viewshape in viewshapePolylines)
                                    {
                                        // Each row gets the polyline in the hidden object column,
                                        // a ticked Create box, and the polyline's current range
                                        // display string as its layout ID; the Order and Zoom
                                        // columns receive no value.
                                        dgvViewshapes.Rows.Add(viewshape, true, viewshape.RangeDisplayString);
                                    }
                                    // Sorting compares the layout ID cells as text, so "Sheet 10"
                                    // comes before "Sheet 2".
                                    dgvViewshapes.Sort(dgvcViewshapeLayoutId, ListSortDirection.Ascending);
                                }
                            }
                        }
                        else
                        {
                            Common.ShowError("The selected blocks are invalid.");
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        List<SheetGeneratorSitePolyline> viewshapePolylines = SheetGenerator.GetSiteLayoutCreateableViewshapePolylines(Document.Database, siteSettings, layoutSettings, SelectedPlanGroup);
                        if (viewshapePolylines.Count == 0)
                        {
                            Common.ShowError("No viewshape could be found in this drawing with the specified properties." + Environment.NewLine + Environment.NewLine +
                                "Depending on the settings, the viewshapes and print area blocks must have the specified properties.");
                            e.Cancel = true;
                        }
                        else
                        {
                            foreach (SheetGeneratorSitePolyline viewshape in viewshapePolylines)
                            {
                                dgvViewshapes.Rows.Add(viewshape, true, viewshape.RangeDisplayString);
                            }
                            dgvViewshapes.Sort(dgvcViewshapeLayoutId, ListSortDirection.Ascending);
                        }
                    }

                    // After filling, Proceed is enabled, the first row is selected, and the
                    // selection handler is attached and then called directly so the first
                    // viewshape is highlighted at once.
                    btnProceed.Enabled = true;
                    dgvViewshapes.Rows[0].Selected = true;
                    dgvViewshapes.SelectionChanged += dgvViewshapes_SelectionChanged;
                    dgvViewshapes_SelectionChanged(dgvViewshapes, null);
                }
                else if (e.TabPageIndex == 2)
                {
                    // On entering the final page, the handler is detached first so no selection
                    // change redraws a highlight while the grid is read.
                    dgvViewshapes.SelectionChanged -= dgvViewshapes_SelectionChanged;
                    ClearHighlights();

                    // save the layout ids in the datagridview to the viewshapes in the plan group
                    for (int i = 0; i < dgvViewshapes.RowCount; i++)
                    {
                        DataGridViewRow row = dgvViewshapes.Rows[i];
                        // Only ticked rows are written back. A layout ID that differs from the
                        // polyline's string replaces it and marks the polyline IsUpdated, which
                        // tells creation which viewshapes were renamed.
                        if ((bool)row.Cells[dgvcCreate.Name].Value)
                        {
                            SheetGeneratorSitePolyline polyline = row.Cells[dgvcViewshapeObject.Name].Value as SheetGeneratorSitePolyline;
                            string viewshapeLayoutId = row.Cells[dgvcViewshapeLayoutId.Name].Value.ToString();
                            if (!polyline.RangeDisplayString.Equals(viewshapeLayoutId))
                            {
                                polyline.RangeDisplayString = viewshapeLayoutId;
                                polyline.IsUpdated = true;
                            }
                            row.Cells[dgvcViewshapeLayoutId.Name].Value = viewshapeLayoutId;
                        }
                    }
                }
                else
                {
                    // Going back to page one only stops highlighting.
                    dgvViewshapes.SelectionChanged -= dgvViewshapes_SelectionChanged;
                    ClearHighlights();
                }
            }
            catch (Exception ex)
            {
                // The cancelled checks above end here too (the empty grid has no first row), and
                // have shown their message already.
                if (!e.Cancel)
                {
                    e.Cancel = true;
                    Common.ShowException(ex, "listing the viewshapes", this);
                }
            }
        }

        private void btnEditLayoutNameTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Initialize a new instance of the TemplateEditorForm.
                TemplateEditorForm editWhereClauseForm = new TemplateEditorForm(true)
                {
                    NameTemplate = txtLayoutNameTemplate.Text,
                    StartPosition = FormStartPosition.CenterParent
                };

                // Show the form as a modal dialog box.
                if (editWhereClauseForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The user clicked OK, so use the settings they entered.
                    txtLayoutNameTemplate.Text = editWhereClauseForm.NameTemplate;
                }
            }
            catch (Exception ex)
            {
                // The layout name template changes only when the editor returns OK.
                Common.ShowException(ex, "editing the template", this);
            }
        }

        private void CheckBoxOrRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Shared by the matchline check box; running EnableControls(true) again makes the
                // matchline panel follow the box.
                EnableControls(true);
            }
            catch { }
        }

        private void btnCheckUncheckAll_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves both buttons, and the sender decides whether boxes are ticked
                // or cleared.
                bool check = (sender == btnCheckAll);
                // When more than one row is selected, only those rows change; otherwise every row
                // in the grid changes.
                if (dgvViewshapes.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow row in dgvViewshapes.SelectedRows)
                    {
                        row.Cells[dgvcCreate.Name].Value = check;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in dgvViewshapes.Rows)
                    {
                        row.Cells[dgvcCreate.Name].Value = check;
                    }
                }
            }
            catch { }
        }

        private void rbtDrawingSheetSet_CheckedChanged(object sender, EventArgs e)
        {
            // This radio button changes state in both directions when its partner is chosen, so
            // this one handler covers both choices.
            EnabledOrDisabledLayoutStorageCtrls();
        }

        /// <summary>
        /// The drawing name template, sheet set file and storage location controls are usable only
        /// in sheet set mode.
        /// </summary>
        private void EnabledOrDisabledLayoutStorageCtrls()
        {
            bool enabled = false;
            if (rbtDrawingSheetSet.Checked)
            {
                enabled = true;
            }

            // Update all of the related controls
            lblDrawingNameTemplate.Enabled = enabled;
            txtNewDrawingNameTemplate.Enabled = enabled;
            btnEditDrawingNameTemplate.Enabled = enabled;
            lblSheetSetFile.Enabled = enabled;
            btnBrowseSheetSetFile.Enabled = enabled;
            lblDrawingSheetStorageLocation.Enabled = enabled;
            lblSheetStorageLocation.Enabled = enabled;

            // Choosing Current Drawing on the final page re-enables Proceed, which a bad sheet set
            // location may have disabled, because that check no longer applies.
            if (rbtCurrentDwg.Checked && wizardControl.IsInFinalStep)
            {
                btnProceed.Enabled = true;
            }
        }

        private void btnBrowseSheetSetFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    Filter = "Sheet Set Files (*.dst)|*.dst"
                };
                // Only .dst files are offered, and the chosen path still goes through the
                // SheetSetFile setter, which checks it.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SheetSetFile = dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "selecting sheet set file", this);
            }

        }

        private void dgvViewshapes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom painting for the Zoom column: the default parts are painted first and the
            // zoom image is then drawn centered; header cells, row -1, keep their default
            // painting.
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex == dgvViewshapes.Columns["dgvcZoom"].Index)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                int cellHeight = Properties.Resources.Zoom_16x16.Width;
                int cellWidth = Properties.Resources.Zoom_16x16.Height;
                // Centering works from the image size; a 16 x 16 image in a 75 x 22 cell lands 29
                // pixels from the left, (75 - 16) / 2, and 3 from the top, (22 - 16) / 2.
                int x = e.CellBounds.Left + (e.CellBounds.Width - cellHeight) / 2;
                int y = e.CellBounds.Top + (e.CellBounds.Height - cellWidth) / 2;
                e.Graphics.DrawImage(Properties.Resources.Zoom_16x16, new Rectangle(x, y, cellHeight, cellWidth));
                // The column width is forced to 75 every time a zoom cell paints, replacing the
                // designer's 45.
                dgvViewshapes.Columns[e.ColumnIndex].Width = 75;
                // Marking the event handled stops the grid from painting the cell again over the
                // image.
                e.Handled = true;
            }
        }

        private void dgvViewshapes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on header cells are ignored; a click on a Zoom cell zooms to that row's
            // polyline by its handle.
            if (e.RowIndex < 0) return;

            if ((e.ColumnIndex == dgvViewshapes.Columns["dgvcZoom"].Index))
            {
                ZoomObject(dgvViewshapes.Rows[e.RowIndex]);
            }
        }
        private void ZoomObject(DataGridViewRow selectedRow)
        {
            SheetGeneratorSitePolyline poly = selectedRow.Cells["dgvcViewshapeObject"].Value as SheetGeneratorSitePolyline;
            // Only rows whose hidden object cell holds a polyline are zoomed; anything else is
            // skipped.
            if (poly != null)
                ZoomUtils.ZoomObject(poly.Handle);
        }
        private void btnMoveToTop_Click(object sender, EventArgs e)
        {
            int rowCount = dgvViewshapes.Rows.Count;
            // The move buttons act on the row that owns the first selected cell, so a row must be
            // selected.
            int selectedRowIndex = dgvViewshapes.SelectedCells[0].OwningRow.Index;
            if (selectedRowIndex == 0) // Do Nothing
                return;
            MoveRows(selectedRowIndex, 0);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            int selectedRowIndex = dgvViewshapes.SelectedCells[0].OwningRow.Index;
            if (selectedRowIndex == 0) // Do Nothing
                return;
            // Moving up swaps the row with the one above; the top row does not move.
            MoveRows(selectedRowIndex, selectedRowIndex - 1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int rowCount = dgvViewshapes.Rows.Count;
            int selectedRowIndex = dgvViewshapes.SelectedCells[0].OwningRow.Index;
            if (selectedRowIndex == rowCount - 1) // Do Nothing
                return;
            MoveRows(selectedRowIndex, selectedRowIndex + 1);
        }

        private void btnMoveToBottom_Click(object sender, EventArgs e)
        {
            int rowCount = dgvViewshapes.Rows.Count;
            int selectedRowIndex = dgvViewshapes.SelectedCells[0].OwningRow.Index;
            if (selectedRowIndex == rowCount - 1) // Do Nothing
                return;
            // After the row is removed the grid is one row shorter, so rowCount - 1 is its end:
            // with 5 rows and index 1 selected, 4 rows remain and inserting at 4 appends the row.
            MoveRows(selectedRowIndex, rowCount - 1);
        }

        /// <summary>
        /// Removes and reinserts the same row object, keeping its cells, then selects it at the new
        /// index. The selection handler is detached during the move so the changes in between do
        /// not clear and redraw the highlight. Errors are ignored and the handler is attached again
        /// in every case.
        /// </summary>
        private void MoveRows(int rowIndex, int newRowIndex)
        {
            dgvViewshapes.SelectionChanged -= dgvViewshapes_SelectionChanged;
            try
            {
                DataGridViewRow row = dgvViewshapes.Rows[rowIndex];
                dgvViewshapes.Rows.Remove(row);
                dgvViewshapes.Rows.Insert(newRowIndex, row);
                dgvViewshapes.ClearSelection();
                dgvViewshapes.Rows[newRowIndex].Selected = true;
            }
            catch { }
            dgvViewshapes.SelectionChanged += dgvViewshapes_SelectionChanged;
        }

        private void btnAddDefaultNorthArrowBlock_Click(object sender, EventArgs e)
        {
            string filePath = Common.GetTemplateFilePath("TELBEZO-SG Site View Blocks.dwg");
            string blockName = "_TELBEZO_NORTH_SYMBOL";
            // Loads the default north arrow block from the template drawing, then refreshes the
            // list and selects it; nothing changes if loading fails.
            if (AcadBlockLoader.LoadBlock(Document, blockName, filePath))
            {
                ControlsHelpers.SetComboboxItems(cmbNorthArrowBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).ToList(), false);
                ControlsHelpers.SetComboboxValue(cmbNorthArrowBlock, blockName, true);
            }
        }

        private void btnAddDefaultMatchLineBlock_Click(object sender, EventArgs e)
        {
            string filePath = Common.GetTemplateFilePath("TELBEZO-SG Site View Blocks.dwg");
            string blockName = "_TELBEZO_MATCH_BUBBLE";
            // Same as for the north arrow; selecting the loaded block also refills the attribute
            // lists through the matchline combo's change handler.
            if (AcadBlockLoader.LoadBlock(Document, blockName, filePath))
            {
                ControlsHelpers.SetComboboxItems(cmbMatchlineBlock, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).ToList(), false);
                ControlsHelpers.SetComboboxValue(cmbMatchlineBlock, blockName, true);
            }
        }

        private void dgvViewshapes_SelectionChanged(object sender, EventArgs e)
        {
            // Highlights the selected row's polyline. The old outline is cleared first. The entity
            // is then read for read only in a short transaction under a document lock, and
            // outlined in ACI color 1 with a 2.00 mm lineweight.
            ClearHighlights();
            if (dgvViewshapes.SelectedRows.Count == 0)
                return;
            // Column 0 is the hidden viewshape object column, the first in the grid's column list.
            SheetGeneratorSitePolyline poly = (dgvViewshapes.SelectedRows[0].Cells[0].Value as SheetGeneratorSitePolyline);

            using (Document.LockDocument())
            using (Transaction tr = Document.Database.TransactionManager.StartTransaction())
            {
                Entity highlightedEnt = tr.GetObject(poly.Id, OpenMode.ForRead) as Entity;
                TransientGraphicsHighligher.HighlightRegion(highlightedEnt, colorIndex: 1, LineWeight.LineWeight200);
            }
        }

        private void btnAutoFill_Click(object sender, EventArgs e)
        {
            // Renumbers layout IDs from the selected row downward, keeping the text before the
            // trailing number and counting up. The trimmed ID must end in a number matched by the
            // pattern; otherwise a message is shown and nothing changes.
            string name = dgvViewshapes.SelectedRows[0].Cells[dgvcViewshapeLayoutId.Name].Value.ToString().TrimEnd();
            // Optional digits, any dots, an optional comma, then at least one digit; only the last
            // match is used, and it must reach the end of the name.
            string pattern = @"[0-9]*\.*\,?[0-9]+";
            MatchCollection matches = Regex.Matches(name, pattern);
            if (matches.Count == 0)
            {
                MessageBox.Show($"Can't renumber, Invalid pattern!{Environment.NewLine}Last character should be number.", Common.GetApplicationDisplayName(), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            Match match = matches[matches.Count - 1];
            // "Sheet 12A" is rejected because its last match, "12", ends before the "A".
            if (!match.Success || (match.Index + match.Length != name.Length))
            {
                MessageBox.Show($"Can't renumber, Invalid pattern!{Environment.NewLine}Last character should be number.", Common.GetApplicationDisplayName(), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            int rowIndex = dgvViewshapes.SelectedCells[0].OwningRow.Index;
            decimal startValue = decimal.Parse(match.Value.ToString());
            // A whole start value counts up by 1, and a fractional one counts up by its fractional
            // part. With a dot as decimal separator, "A-12" gives A-12, A-13, A-14, while "A-1.5"
            // gives A-1.5, A-2.0, A-2.5.
            decimal increment = startValue % 1 == 0 ? 1 : startValue % 1;
            int increasedValue = 0;
            for (int i = rowIndex; i < dgvViewshapes.RowCount; i++)
            {
                DataGridViewRow row = dgvViewshapes.Rows[i];
                // Unticked rows are skipped and do not use up a number, so the ticked rows get
                // consecutive values.
                if ((bool)row.Cells[dgvcCreate.Name].Value)
                {
                    // Only the matched text at the end of the name is swapped for the new
                    // number.
                    var newViewShape = name.Substring(0, match.Index) + (startValue + increasedValue * increment).ToString();
                    SheetGeneratorSitePolyline poly = (row.Cells[dgvcViewshapeObject.Name].Value as SheetGeneratorSitePolyline);
                    // The polyline is marked IsUpdated only when its string actually changes, the
                    // same rule the final page uses.
                    if (!poly.RangeDisplayString.Equals(newViewShape))
                    {
                        poly.RangeDisplayString = newViewShape;
                        poly.IsUpdated = true;
                    }
                    row.Cells[dgvcViewshapeLayoutId.Name].Value = newViewShape;
                    increasedValue++;
                }
            }
        }

        private void cmbGroupIdName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the controls only when a different index is chosen, using the new group's
            // site settings together with the user-wide layout settings.
            if (PreviouslySelectedGroupIndex == cmbGroupIdName.SelectedIndex)
            {
                return;
            }
            SetLayoutsSettings(SelectedPlanGroup.SiteSettings, UserSettings.GetInstance().CreateLayoutsSiteSettings);
            PreviouslySelectedGroupIndex = cmbGroupIdName.SelectedIndex;
        }

        private void btnEditNewDrawingNameTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Initialize a new instance of the TemplateEditorForm.
                TemplateEditorForm editWhereClauseForm = new TemplateEditorForm(true)
                {
                    NameTemplate = txtNewDrawingNameTemplate.Text,
                    StartPosition = FormStartPosition.CenterParent
                };

                // Show the form as a modal dialog box.
                if (editWhereClauseForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The user clicked OK, so use the settings they entered.
                    txtNewDrawingNameTemplate.Text = editWhereClauseForm.NameTemplate;
                }
            }
            catch (Exception ex)
            {
                // The drawing name template changes only when the editor returns OK.
                Common.ShowException(ex, "editing the template", this);
            }
        }

        #endregion controls

        #region ISheetGeneratorForm Implementations

        /// <summary>
        /// The explicit interface members forward to the Form's own members, so code holding only
        /// ISheetGeneratorForm can show the form, set its window state and test whether it is
        /// disposed.
        /// </summary>
        void ISheetGeneratorForm.Show()
        {
            this.Show();
        }

        FormWindowState ISheetGeneratorForm.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }
        bool ISheetGeneratorForm.IsDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }

        #endregion ISheetGeneratorForm Implementations

        #region designer

        /// <summary>
        /// Holds designer components such as the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiVideos;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem requestFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportBugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSuiteLicensing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton tsbCut;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.ToolStripButton tsbVideos;
        private System.Windows.Forms.ToolStripButton tsbSupport;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        /// <summary>
        /// Three-page wizard whose Selecting event drives the viewshape listing; the designer sets
        /// its back and forward buttons.
        /// </summary>
        private WizardControl wizardControl;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar tspbMain;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Labelled "Next"; it is the wizard's forward button and, on the last page, the start of
        /// layout creation.
        /// </summary>
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Viewshape grid with full-row selection, no multi-select, and no rows added or deleted by
        /// the user; code relies on its column order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvViewshapes;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.Button btnCheckNone;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtLayoutNameTemplate;
        private System.Windows.Forms.Button btnEditLayoutNameTemplate;
        private System.Windows.Forms.NumericUpDown nudLayoutsPerDrawing;
        private System.Windows.Forms.ComboBox cmbLayout;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblLayoutsPerDwg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rbtDrawingSheetSet;
        private System.Windows.Forms.RadioButton rbtCurrentDwg;
        private System.Windows.Forms.Label lblDrawingNameTemplate;
        private System.Windows.Forms.TextBox txtNewDrawingNameTemplate;
        private System.Windows.Forms.Button btnBrowseSheetSetFile;
        /// <summary>
        /// Text shows the sheet set file name, while Tag holds the full path that SheetSetFile
        /// returns.
        /// </summary>
        private System.Windows.Forms.Label lblSheetSetFile;
        /// <summary>
        /// Shows the storage folder read from the sheet set file; its text is what Directory.Exists
        /// is tested against.
        /// </summary>
        private System.Windows.Forms.Label lblSheetStorageLocation;
        private System.Windows.Forms.Label lblDrawingSheetStorageLocation;
        private System.Windows.Forms.Button btnGoBack;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnPickPlanPrintAreaBlock;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPlanPrintAreaBlock;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbPlanViewshapeLayer;
        private System.Windows.Forms.Button btnPickPlanViewshapeLayer;
        private System.Windows.Forms.Button btnPickNorthArrowBlock;
        private System.Windows.Forms.ComboBox cmbNorthArrowBlock;
        private System.Windows.Forms.Button btnPickNorthArrowBlockLayer;
        private System.Windows.Forms.ComboBox cmbNorthArrowBlockLayer;
        private System.Windows.Forms.Button btnCreateLayerForNorthArrowBlock;
        private System.Windows.Forms.Button btnAddDefaultNorthArrowBlock;
        private System.Windows.Forms.CheckBox chkInsertMatchlineBlocks;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox cmbGroupIdName;
        private System.Windows.Forms.ComboBox cmbViewportScale;
        /// <summary>
        /// Holds every matchline control, so EnableControls can enable or disable them together
        /// from the check box.
        /// </summary>
        private System.Windows.Forms.Panel pnlMatchlineBlocks;
        private System.Windows.Forms.ComboBox cmbMatchlineBlock;
        private System.Windows.Forms.Button btnPickMatchlineBlock;
        private System.Windows.Forms.Button btnAddDefaultMatchLineBlock;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbAdjacentSheetNumberAttributeName;
        private System.Windows.Forms.ComboBox cmbFlipStateAttributeName;
        private System.Windows.Forms.ComboBox cmbMatchlineBlockLayer;
        private System.Windows.Forms.Button btnPickMatchlineBlockLayer;
        private System.Windows.Forms.Button btnCreateLayerForMatchlineBlock;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnMoveToTop;
        private System.Windows.Forms.Button btnMoveToBottom;
        /// <summary>
        /// Hidden read-only column that holds each row's polyline object; selection, zooming and
        /// write-back read it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcViewshapeObject;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvcCreate;
        /// <summary>
        /// Editable layout ID column; the final page copies its values back to the polylines.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcViewshapeLayoutId;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcOrder;
        private System.Windows.Forms.DataGridViewButtonColumn dgvcZoom;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnAutoFill;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnEditDrawingNameTemplate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and the base class
            // then releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls and wires their events, including Shown, FormClosing and
        /// FormClosed. Current Drawing and Insert Matchline Blocks start checked. Layouts per
        /// drawing starts at 1 within 1..255, and the grid columns are added in the order that
        /// Rows.Add and the column index 0 lookup rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLayoutsGridForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVideos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.requestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSuiteLicensing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCut = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbVideos = new System.Windows.Forms.ToolStripButton();
            this.tsbSupport = new System.Windows.Forms.ToolStripButton();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.wizardControl = new WizardControl();
            this.btnGoBack = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cmbGroupIdName = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnlMatchlineBlocks = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMatchlineBlock = new System.Windows.Forms.ComboBox();
            this.btnPickMatchlineBlock = new System.Windows.Forms.Button();
            this.btnAddDefaultMatchLineBlock = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbAdjacentSheetNumberAttributeName = new System.Windows.Forms.ComboBox();
            this.cmbFlipStateAttributeName = new System.Windows.Forms.ComboBox();
            this.cmbMatchlineBlockLayer = new System.Windows.Forms.ComboBox();
            this.btnPickMatchlineBlockLayer = new System.Windows.Forms.Button();
            this.btnCreateLayerForMatchlineBlock = new System.Windows.Forms.Button();
            this.chkInsertMatchlineBlocks = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbNorthArrowBlock = new System.Windows.Forms.ComboBox();
            this.btnPickNorthArrowBlock = new System.Windows.Forms.Button();
            this.btnAddDefaultNorthArrowBlock = new System.Windows.Forms.Button();
            this.cmbNorthArrowBlockLayer = new System.Windows.Forms.ComboBox();
            this.btnPickNorthArrowBlockLayer = new System.Windows.Forms.Button();
            this.btnCreateLayerForNorthArrowBlock = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPlanPrintAreaBlock = new System.Windows.Forms.ComboBox();
            this.btnPickPlanPrintAreaBlock = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbPlanViewshapeLayer = new System.Windows.Forms.ComboBox();
            this.btnPickPlanViewshapeLayer = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnAutoFill = new System.Windows.Forms.Button();
            this.btnMoveToBottom = new System.Windows.Forms.Button();
            this.btnMoveToTop = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.dgvViewshapes = new System.Windows.Forms.DataGridView();
            this.dgvcViewshapeObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcCreate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvcViewshapeLayoutId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcZoom = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.btnCheckNone = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnEditDrawingNameTemplate = new System.Windows.Forms.Button();
            this.btnBrowseSheetSetFile = new System.Windows.Forms.Button();
            this.lblSheetSetFile = new System.Windows.Forms.Label();
            this.lblSheetStorageLocation = new System.Windows.Forms.Label();
            this.lblDrawingSheetStorageLocation = new System.Windows.Forms.Label();
            this.txtNewDrawingNameTemplate = new System.Windows.Forms.TextBox();
            this.lblDrawingNameTemplate = new System.Windows.Forms.Label();
            this.rbtDrawingSheetSet = new System.Windows.Forms.RadioButton();
            this.rbtCurrentDwg = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbViewportScale = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLayoutNameTemplate = new System.Windows.Forms.TextBox();
            this.btnEditLayoutNameTemplate = new System.Windows.Forms.Button();
            this.nudLayoutsPerDrawing = new System.Windows.Forms.NumericUpDown();
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLayoutsPerDwg = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnProceed = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspbMain = new System.Windows.Forms.ToolStripProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.wizardControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlMatchlineBlocks.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewshapes)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayoutsPerDrawing)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnMenu,
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tsbPrint,
            this.toolStripSeparator,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator2,
            this.tsbOptions,
            this.toolStripSeparator1,
            this.tsbHelp,
            this.tsbVideos,
            this.tsbSupport,
            this.tsbAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(509, 43);
            this.toolStrip1.TabIndex = 12;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsBtnMenu
            // 
            this.tsBtnMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.tsmiPrint,
            this.toolStripSeparator8,
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiPaste,
            this.toolStripSeparator3,
            this.tsmiOptions,
            this.toolStripMenuItem1,
            this.tsmiHelp,
            this.tsmiVideos,
            this.tsmiAbout,
            this.requestFeatureToolStripMenuItem,
            this.reportBugToolStripMenuItem,
            this.tsmiSuiteLicensing,
            this.toolStripSeparator9,
            this.tsmiExit});
            this.tsBtnMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnMenu.Image")));
            this.tsBtnMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsBtnMenu.Name = "tsBtnMenu";
            this.tsBtnMenu.Padding = new System.Windows.Forms.Padding(2);
            this.tsBtnMenu.Size = new System.Drawing.Size(49, 40);
            // 
            // tsmiNew
            // 
            this.tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.Size = new System.Drawing.Size(158, 22);
            this.tsmiNew.Text = "New";
            this.tsmiNew.ToolTipText = "New";
            this.tsmiNew.Visible = false;
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpen.Image")));
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(158, 22);
            this.tsmiOpen.Text = "Open";
            this.tsmiOpen.ToolTipText = "Open";
            this.tsmiOpen.Visible = false;
            // 
            // tsmiSave
            // 
            this.tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(158, 22);
            this.tsmiSave.Text = "Save";
            this.tsmiSave.ToolTipText = "Save";
            this.tsmiSave.Visible = false;
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(158, 22);
            this.tsmiSaveAs.Text = "Save As";
            this.tsmiSaveAs.ToolTipText = "Save As";
            this.tsmiSaveAs.Visible = false;
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPrint.Image")));
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Size = new System.Drawing.Size(158, 22);
            this.tsmiPrint.Text = "Print";
            this.tsmiPrint.ToolTipText = "Print";
            this.tsmiPrint.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(155, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // tsmiCut
            // 
            this.tsmiCut.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCut.Image")));
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.Size = new System.Drawing.Size(158, 22);
            this.tsmiCut.Text = "Cut";
            this.tsmiCut.ToolTipText = "Cut";
            this.tsmiCut.Visible = false;
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopy.Image")));
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(158, 22);
            this.tsmiCopy.Text = "Copy";
            this.tsmiCopy.ToolTipText = "Copy";
            this.tsmiCopy.Visible = false;
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPaste.Image")));
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Size = new System.Drawing.Size(158, 22);
            this.tsmiPaste.Text = "Paste";
            this.tsmiPaste.ToolTipText = "Paste";
            this.tsmiPaste.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new System.Drawing.Size(158, 22);
            this.tsmiOptions.Text = "Options";
            this.tsmiOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsmiHelp.Image")));
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(158, 22);
            this.tsmiHelp.Text = "Help";
            this.tsmiHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsmiHelp.Click += new System.EventHandler(this.tsmiHelp_Click);
            // 
            // tsmiVideos
            // 
            this.tsmiVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVideos.Image")));
            this.tsmiVideos.Name = "tsmiVideos";
            this.tsmiVideos.Size = new System.Drawing.Size(158, 22);
            this.tsmiVideos.Text = "Videos";
            this.tsmiVideos.Click += new System.EventHandler(this.tsbVideos_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAbout.Image")));
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(158, 22);
            this.tsmiAbout.Text = "About";
            this.tsmiAbout.ToolTipText = "About this add-in.";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // requestFeatureToolStripMenuItem
            // 
            this.requestFeatureToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("requestFeatureToolStripMenuItem.Image")));
            this.requestFeatureToolStripMenuItem.Name = "requestFeatureToolStripMenuItem";
            this.requestFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.requestFeatureToolStripMenuItem.Text = "Request Feature";
            this.requestFeatureToolStripMenuItem.Click += new System.EventHandler(this.requestFeatureToolStripMenuItem_Click);
            // 
            // reportBugToolStripMenuItem
            // 
            this.reportBugToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reportBugToolStripMenuItem.Image")));
            this.reportBugToolStripMenuItem.Name = "reportBugToolStripMenuItem";
            this.reportBugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reportBugToolStripMenuItem.Text = "Report Bug";
            this.reportBugToolStripMenuItem.Click += new System.EventHandler(this.reportBugToolStripMenuItem_Click);
            // 
            // tsmiSuiteLicensing
            // 
            this.tsmiSuiteLicensing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSuiteLicensing.Image")));
            this.tsmiSuiteLicensing.Name = "tsmiSuiteLicensing";
            this.tsmiSuiteLicensing.Size = new System.Drawing.Size(158, 22);
            this.tsmiSuiteLicensing.Text = "Suite Licensing";
            this.tsmiSuiteLicensing.ToolTipText = "View or change the licensing for this suite, including borrowing floating licenses.";
            this.tsmiSuiteLicensing.Click += new System.EventHandler(this.tsmiSuiteLicensing_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(158, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.ToolTipText = "Closes this add-in.";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsbNew
            // 
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(51, 40);
            this.tsbNew.Text = "New";
            this.tsbNew.Visible = false;
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(56, 40);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Visible = false;
            // 
            // tsbSave
            // 
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(51, 40);
            this.tsbSave.Text = "Save";
            this.tsbSave.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(52, 40);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.Visible = false;
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator.Visible = false;
            // 
            // tsbCut
            // 
            this.tsbCut.Image = ((System.Drawing.Image)(resources.GetObject("tsbCut.Image")));
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.Size = new System.Drawing.Size(46, 40);
            this.tsbCut.Text = "Cut";
            this.tsbCut.Visible = false;
            // 
            // tsbCopy
            // 
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(55, 40);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.Visible = false;
            // 
            // tsbPaste
            // 
            this.tsbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsbPaste.Image")));
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(55, 40);
            this.tsbPaste.Text = "Paste";
            this.tsbPaste.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            this.toolStripSeparator2.Visible = false;
            // 
            // tsbOptions
            // 
            this.tsbOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsbOptions.Image")));
            this.tsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOptions.Name = "tsbOptions";
            this.tsbOptions.Size = new System.Drawing.Size(69, 40);
            this.tsbOptions.Text = "Options";
            this.tsbOptions.ToolTipText = "Allows customizing the settings used by this add-in.";
            this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(52, 40);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.ToolTipText = "Displays the user guide for this add-in.";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbVideos
            // 
            this.tsbVideos.Image = ((System.Drawing.Image)(resources.GetObject("tsbVideos.Image")));
            this.tsbVideos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbVideos.Name = "tsbVideos";
            this.tsbVideos.Size = new System.Drawing.Size(62, 40);
            this.tsbVideos.Text = "Videos";
            this.tsbVideos.Click += new System.EventHandler(this.tsbVideos_Click);
            // 
            // tsbSupport
            // 
            this.tsbSupport.Image = ((System.Drawing.Image)(resources.GetObject("tsbSupport.Image")));
            this.tsbSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSupport.Name = "tsbSupport";
            this.tsbSupport.Size = new System.Drawing.Size(69, 40);
            this.tsbSupport.Text = "Support";
            this.tsbSupport.Click += new System.EventHandler(this.tsbSupport_Click);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(60, 40);
            this.tsbAbout.Text = "About";
            this.tsbAbout.ToolTipText = "About this add-in.";
            this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
            // 
            // wizardControl
            // 
            this.wizardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl.BackButton = this.btnGoBack;
            this.wizardControl.Controls.Add(this.tabPage1);
            this.wizardControl.Controls.Add(this.tabPage2);
            this.wizardControl.Controls.Add(this.tabPage3);
            this.wizardControl.ForwardButton = this.btnProceed;
            this.wizardControl.Location = new System.Drawing.Point(3, 46);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.Size = new System.Drawing.Size(504, 604);
            this.wizardControl.TabIndex = 13;
            this.wizardControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.wizardControl_Selecting);
            // 
            // btnGoBack
            // 
            this.btnGoBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGoBack.Location = new System.Drawing.Point(278, 652);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new System.Drawing.Size(70, 29);
            this.btnGoBack.TabIndex = 17;
            this.btnGoBack.Text = "Back";
            this.btnGoBack.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(496, 578);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.cmbGroupIdName);
            this.groupBox8.Location = new System.Drawing.Point(8, 9);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(480, 67);
            this.groupBox8.TabIndex = 15;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Site Group Name";
            // 
            // cmbGroupIdName
            // 
            this.cmbGroupIdName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroupIdName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupIdName.FormattingEnabled = true;
            this.cmbGroupIdName.Location = new System.Drawing.Point(18, 28);
            this.cmbGroupIdName.Name = "cmbGroupIdName";
            this.cmbGroupIdName.Size = new System.Drawing.Size(206, 21);
            this.cmbGroupIdName.Sorted = true;
            this.cmbGroupIdName.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.pnlMatchlineBlocks);
            this.groupBox3.Controls.Add(this.chkInsertMatchlineBlocks);
            this.groupBox3.Location = new System.Drawing.Point(8, 338);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(480, 222);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Matchlines";
            // 
            // pnlMatchlineBlocks
            // 
            this.pnlMatchlineBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMatchlineBlocks.Controls.Add(this.label2);
            this.pnlMatchlineBlocks.Controls.Add(this.label1);
            this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlock);
            this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlock);
            this.pnlMatchlineBlocks.Controls.Add(this.btnAddDefaultMatchLineBlock);
            this.pnlMatchlineBlocks.Controls.Add(this.label12);
            this.pnlMatchlineBlocks.Controls.Add(this.label15);
            this.pnlMatchlineBlocks.Controls.Add(this.cmbAdjacentSheetNumberAttributeName);
            this.pnlMatchlineBlocks.Controls.Add(this.cmbFlipStateAttributeName);
            this.pnlMatchlineBlocks.Controls.Add(this.cmbMatchlineBlockLayer);
            this.pnlMatchlineBlocks.Controls.Add(this.btnPickMatchlineBlockLayer);
            this.pnlMatchlineBlocks.Controls.Add(this.btnCreateLayerForMatchlineBlock);
            this.pnlMatchlineBlocks.Location = new System.Drawing.Point(5, 48);
            this.pnlMatchlineBlocks.Name = "pnlMatchlineBlocks";
            this.pnlMatchlineBlocks.Size = new System.Drawing.Size(480, 165);
            this.pnlMatchlineBlocks.TabIndex = 30;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Matchline Block";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Matchline Layer";
            // 
            // cmbMatchlineBlock
            // 
            this.cmbMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMatchlineBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMatchlineBlock.FormattingEnabled = true;
            this.cmbMatchlineBlock.Location = new System.Drawing.Point(12, 18);
            this.cmbMatchlineBlock.Name = "cmbMatchlineBlock";
            this.cmbMatchlineBlock.Size = new System.Drawing.Size(308, 21);
            this.cmbMatchlineBlock.Sorted = true;
            this.cmbMatchlineBlock.TabIndex = 30;
            this.cmbMatchlineBlock.SelectedIndexChanged += new System.EventHandler(this.cmbMatchlineLabelBlock_SelectedIndexChanged);
            // 
            // btnPickMatchlineBlock
            // 
            this.btnPickMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickMatchlineBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickMatchlineBlock.BackgroundImage")));
            this.btnPickMatchlineBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickMatchlineBlock.Image = Properties.Resources.Select_16x16;
            this.btnPickMatchlineBlock.Location = new System.Drawing.Point(326, 17);
            this.btnPickMatchlineBlock.Name = "btnPickMatchlineBlock";
            this.btnPickMatchlineBlock.Size = new System.Drawing.Size(28, 23);
            this.btnPickMatchlineBlock.TabIndex = 31;
            this.toolTip1.SetToolTip(this.btnPickMatchlineBlock, "Select a block from the drawing to use as the matchline block.");
            this.btnPickMatchlineBlock.UseVisualStyleBackColor = true;
            this.btnPickMatchlineBlock.Click += new System.EventHandler(this.btnPickMatchlineBlock_Click);
            // 
            // btnAddDefaultMatchLineBlock
            // 
            this.btnAddDefaultMatchLineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDefaultMatchLineBlock.Location = new System.Drawing.Point(359, 18);
            this.btnAddDefaultMatchLineBlock.Name = "btnAddDefaultMatchLineBlock";
            this.btnAddDefaultMatchLineBlock.Size = new System.Drawing.Size(110, 23);
            this.btnAddDefaultMatchLineBlock.TabIndex = 32;
            this.btnAddDefaultMatchLineBlock.Text = "Add Default Block...";
            this.toolTip1.SetToolTip(this.btnAddDefaultMatchLineBlock, "Load the default TELBEZO matchline block.");
            this.btnAddDefaultMatchLineBlock.UseVisualStyleBackColor = true;
            this.btnAddDefaultMatchLineBlock.Click += new System.EventHandler(this.btnAddDefaultMatchLineBlock_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 13);
            this.label12.TabIndex = 37;
            this.label12.Text = "Flip State:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 58);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(123, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "Adjacent Sheet Number:";
            // 
            // cmbAdjacentSheetNumberAttributeName
            // 
            this.cmbAdjacentSheetNumberAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAdjacentSheetNumberAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdjacentSheetNumberAttributeName.FormattingEnabled = true;
            this.cmbAdjacentSheetNumberAttributeName.Location = new System.Drawing.Point(189, 55);
            this.cmbAdjacentSheetNumberAttributeName.Name = "cmbAdjacentSheetNumberAttributeName";
            this.cmbAdjacentSheetNumberAttributeName.Size = new System.Drawing.Size(280, 21);
            this.cmbAdjacentSheetNumberAttributeName.Sorted = true;
            this.cmbAdjacentSheetNumberAttributeName.TabIndex = 36;
            // 
            // cmbFlipStateAttributeName
            // 
            this.cmbFlipStateAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFlipStateAttributeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlipStateAttributeName.FormattingEnabled = true;
            this.cmbFlipStateAttributeName.Location = new System.Drawing.Point(190, 87);
            this.cmbFlipStateAttributeName.Name = "cmbFlipStateAttributeName";
            this.cmbFlipStateAttributeName.Size = new System.Drawing.Size(280, 21);
            this.cmbFlipStateAttributeName.Sorted = true;
            this.cmbFlipStateAttributeName.TabIndex = 38;
            // 
            // cmbMatchlineBlockLayer
            // 
            this.cmbMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMatchlineBlockLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMatchlineBlockLayer.FormattingEnabled = true;
            this.cmbMatchlineBlockLayer.Location = new System.Drawing.Point(12, 132);
            this.cmbMatchlineBlockLayer.Name = "cmbMatchlineBlockLayer";
            this.cmbMatchlineBlockLayer.Size = new System.Drawing.Size(325, 21);
            this.cmbMatchlineBlockLayer.Sorted = true;
            this.cmbMatchlineBlockLayer.TabIndex = 39;
            // 
            // btnPickMatchlineBlockLayer
            // 
            this.btnPickMatchlineBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickMatchlineBlockLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickMatchlineBlockLayer.BackgroundImage")));
            this.btnPickMatchlineBlockLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickMatchlineBlockLayer.Image = Properties.Resources.Select_16x16;
            this.btnPickMatchlineBlockLayer.Location = new System.Drawing.Point(343, 131);
            this.btnPickMatchlineBlockLayer.Name = "btnPickMatchlineBlockLayer";
            this.btnPickMatchlineBlockLayer.Size = new System.Drawing.Size(28, 23);
            this.btnPickMatchlineBlockLayer.TabIndex = 40;
            this.toolTip1.SetToolTip(this.btnPickMatchlineBlockLayer, "Select an object in the drawing that is on the desired layer.");
            this.btnPickMatchlineBlockLayer.UseVisualStyleBackColor = true;
            this.btnPickMatchlineBlockLayer.Click += new System.EventHandler(this.btnPickMatchlineBlockLayer_Click);
            // 
            // btnCreateLayerForMatchlineBlock
            // 
            this.btnCreateLayerForMatchlineBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateLayerForMatchlineBlock.Location = new System.Drawing.Point(377, 131);
            this.btnCreateLayerForMatchlineBlock.Name = "btnCreateLayerForMatchlineBlock";
            this.btnCreateLayerForMatchlineBlock.Size = new System.Drawing.Size(91, 23);
            this.btnCreateLayerForMatchlineBlock.TabIndex = 41;
            this.btnCreateLayerForMatchlineBlock.Text = "Create Layer...";
            this.toolTip1.SetToolTip(this.btnCreateLayerForMatchlineBlock, "Create a new layer to use as the matchline block layer.");
            this.btnCreateLayerForMatchlineBlock.UseVisualStyleBackColor = true;
            this.btnCreateLayerForMatchlineBlock.Click += new System.EventHandler(this.btnCreateLayerForMatchlineBlock_Click);
            // 
            // chkInsertMatchlineBlocks
            // 
            this.chkInsertMatchlineBlocks.AutoSize = true;
            this.chkInsertMatchlineBlocks.Checked = true;
            this.chkInsertMatchlineBlocks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInsertMatchlineBlocks.Location = new System.Drawing.Point(17, 25);
            this.chkInsertMatchlineBlocks.Name = "chkInsertMatchlineBlocks";
            this.chkInsertMatchlineBlocks.Size = new System.Drawing.Size(136, 17);
            this.chkInsertMatchlineBlocks.TabIndex = 16;
            this.chkInsertMatchlineBlocks.Text = "Insert Matchline Blocks";
            this.chkInsertMatchlineBlocks.UseVisualStyleBackColor = true;
            this.chkInsertMatchlineBlocks.CheckedChanged += new System.EventHandler(this.CheckBoxOrRadioButton_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbNorthArrowBlock);
            this.groupBox2.Controls.Add(this.btnPickNorthArrowBlock);
            this.groupBox2.Controls.Add(this.btnAddDefaultNorthArrowBlock);
            this.groupBox2.Controls.Add(this.cmbNorthArrowBlockLayer);
            this.groupBox2.Controls.Add(this.btnPickNorthArrowBlockLayer);
            this.groupBox2.Controls.Add(this.btnCreateLayerForNorthArrowBlock);
            this.groupBox2.Location = new System.Drawing.Point(8, 202);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 130);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "North Arrow";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "North Arrow Block";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "North Arrow Layer";
            // 
            // cmbNorthArrowBlock
            // 
            this.cmbNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNorthArrowBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNorthArrowBlock.FormattingEnabled = true;
            this.cmbNorthArrowBlock.Location = new System.Drawing.Point(17, 40);
            this.cmbNorthArrowBlock.Name = "cmbNorthArrowBlock";
            this.cmbNorthArrowBlock.Size = new System.Drawing.Size(298, 21);
            this.cmbNorthArrowBlock.Sorted = true;
            this.cmbNorthArrowBlock.TabIndex = 8;
            // 
            // btnPickNorthArrowBlock
            // 
            this.btnPickNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickNorthArrowBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickNorthArrowBlock.BackgroundImage")));
            this.btnPickNorthArrowBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickNorthArrowBlock.Image = Properties.Resources.Select_16x16;
            this.btnPickNorthArrowBlock.Location = new System.Drawing.Point(321, 39);
            this.btnPickNorthArrowBlock.Name = "btnPickNorthArrowBlock";
            this.btnPickNorthArrowBlock.Size = new System.Drawing.Size(28, 23);
            this.btnPickNorthArrowBlock.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnPickNorthArrowBlock, "Select a block from the drawing to use as the north arrow block.");
            this.btnPickNorthArrowBlock.UseVisualStyleBackColor = true;
            this.btnPickNorthArrowBlock.Click += new System.EventHandler(this.btnPickNorthArrowBlock_Click);
            // 
            // btnAddDefaultNorthArrowBlock
            // 
            this.btnAddDefaultNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDefaultNorthArrowBlock.Location = new System.Drawing.Point(355, 39);
            this.btnAddDefaultNorthArrowBlock.Name = "btnAddDefaultNorthArrowBlock";
            this.btnAddDefaultNorthArrowBlock.Size = new System.Drawing.Size(110, 23);
            this.btnAddDefaultNorthArrowBlock.TabIndex = 10;
            this.btnAddDefaultNorthArrowBlock.Text = "Add Default Block...";
            this.toolTip1.SetToolTip(this.btnAddDefaultNorthArrowBlock, "Load the default TELBEZO north arrow block.");
            this.btnAddDefaultNorthArrowBlock.UseVisualStyleBackColor = true;
            this.btnAddDefaultNorthArrowBlock.Click += new System.EventHandler(this.btnAddDefaultNorthArrowBlock_Click);
            // 
            // cmbNorthArrowBlockLayer
            // 
            this.cmbNorthArrowBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbNorthArrowBlockLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNorthArrowBlockLayer.FormattingEnabled = true;
            this.cmbNorthArrowBlockLayer.Location = new System.Drawing.Point(18, 93);
            this.cmbNorthArrowBlockLayer.Name = "cmbNorthArrowBlockLayer";
            this.cmbNorthArrowBlockLayer.Size = new System.Drawing.Size(298, 21);
            this.cmbNorthArrowBlockLayer.Sorted = true;
            this.cmbNorthArrowBlockLayer.TabIndex = 11;
            // 
            // btnPickNorthArrowBlockLayer
            // 
            this.btnPickNorthArrowBlockLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickNorthArrowBlockLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickNorthArrowBlockLayer.BackgroundImage")));
            this.btnPickNorthArrowBlockLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickNorthArrowBlockLayer.Image = Properties.Resources.Select_16x16;
            this.btnPickNorthArrowBlockLayer.Location = new System.Drawing.Point(322, 92);
            this.btnPickNorthArrowBlockLayer.Name = "btnPickNorthArrowBlockLayer";
            this.btnPickNorthArrowBlockLayer.Size = new System.Drawing.Size(28, 23);
            this.btnPickNorthArrowBlockLayer.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnPickNorthArrowBlockLayer, "Select an object in the drawing that is on the desired layer.");
            this.btnPickNorthArrowBlockLayer.UseVisualStyleBackColor = true;
            this.btnPickNorthArrowBlockLayer.Click += new System.EventHandler(this.btnPickNorthArrowBlockLayer_Click);
            // 
            // btnCreateLayerForNorthArrowBlock
            // 
            this.btnCreateLayerForNorthArrowBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateLayerForNorthArrowBlock.Location = new System.Drawing.Point(355, 92);
            this.btnCreateLayerForNorthArrowBlock.Name = "btnCreateLayerForNorthArrowBlock";
            this.btnCreateLayerForNorthArrowBlock.Size = new System.Drawing.Size(110, 23);
            this.btnCreateLayerForNorthArrowBlock.TabIndex = 13;
            this.btnCreateLayerForNorthArrowBlock.Text = "Create Layer...";
            this.toolTip1.SetToolTip(this.btnCreateLayerForNorthArrowBlock, "Create a new layer to use as the north arrow block layer.");
            this.btnCreateLayerForNorthArrowBlock.UseVisualStyleBackColor = true;
            this.btnCreateLayerForNorthArrowBlock.Click += new System.EventHandler(this.btnCreateLayerForNorthArrowBlock_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbPlanPrintAreaBlock);
            this.groupBox1.Controls.Add(this.btnPickPlanPrintAreaBlock);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cmbPlanViewshapeLayer);
            this.groupBox1.Controls.Add(this.btnPickPlanViewshapeLayer);
            this.groupBox1.Location = new System.Drawing.Point(8, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 118);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Plan Viewshapes";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Print Area Block";
            // 
            // cmbPlanPrintAreaBlock
            // 
            this.cmbPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPlanPrintAreaBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlanPrintAreaBlock.FormattingEnabled = true;
            this.cmbPlanPrintAreaBlock.Location = new System.Drawing.Point(17, 40);
            this.cmbPlanPrintAreaBlock.Name = "cmbPlanPrintAreaBlock";
            this.cmbPlanPrintAreaBlock.Size = new System.Drawing.Size(413, 21);
            this.cmbPlanPrintAreaBlock.Sorted = true;
            this.cmbPlanPrintAreaBlock.TabIndex = 2;
            // 
            // btnPickPlanPrintAreaBlock
            // 
            this.btnPickPlanPrintAreaBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickPlanPrintAreaBlock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickPlanPrintAreaBlock.BackgroundImage")));
            this.btnPickPlanPrintAreaBlock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickPlanPrintAreaBlock.Image = Properties.Resources.Select_16x16;
            this.btnPickPlanPrintAreaBlock.Location = new System.Drawing.Point(436, 39);
            this.btnPickPlanPrintAreaBlock.Name = "btnPickPlanPrintAreaBlock";
            this.btnPickPlanPrintAreaBlock.Size = new System.Drawing.Size(28, 23);
            this.btnPickPlanPrintAreaBlock.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnPickPlanPrintAreaBlock, "Select a block from the drawing to use as the print area block.");
            this.btnPickPlanPrintAreaBlock.UseVisualStyleBackColor = true;
            this.btnPickPlanPrintAreaBlock.Click += new System.EventHandler(this.btnPickPlanPrintAreaBlock_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Viewshape Layer";
            // 
            // cmbPlanViewshapeLayer
            // 
            this.cmbPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPlanViewshapeLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlanViewshapeLayer.FormattingEnabled = true;
            this.cmbPlanViewshapeLayer.Location = new System.Drawing.Point(18, 87);
            this.cmbPlanViewshapeLayer.Name = "cmbPlanViewshapeLayer";
            this.cmbPlanViewshapeLayer.Size = new System.Drawing.Size(413, 21);
            this.cmbPlanViewshapeLayer.Sorted = true;
            this.cmbPlanViewshapeLayer.TabIndex = 5;
            // 
            // btnPickPlanViewshapeLayer
            // 
            this.btnPickPlanViewshapeLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickPlanViewshapeLayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPickPlanViewshapeLayer.BackgroundImage")));
            this.btnPickPlanViewshapeLayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPickPlanViewshapeLayer.Image = Properties.Resources.Select_16x16;
            this.btnPickPlanViewshapeLayer.Location = new System.Drawing.Point(437, 86);
            this.btnPickPlanViewshapeLayer.Name = "btnPickPlanViewshapeLayer";
            this.btnPickPlanViewshapeLayer.Size = new System.Drawing.Size(28, 23);
            this.btnPickPlanViewshapeLayer.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnPickPlanViewshapeLayer, "Select an object in the drawing that is on the desired layer.");
            this.btnPickPlanViewshapeLayer.UseVisualStyleBackColor = true;
            this.btnPickPlanViewshapeLayer.Click += new System.EventHandler(this.btnPickPlanViewshapeLayer_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(496, 578);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.btnAutoFill);
            this.groupBox4.Controls.Add(this.btnMoveToBottom);
            this.groupBox4.Controls.Add(this.btnMoveToTop);
            this.groupBox4.Controls.Add(this.btnDown);
            this.groupBox4.Controls.Add(this.btnUp);
            this.groupBox4.Controls.Add(this.dgvViewshapes);
            this.groupBox4.Controls.Add(this.btnCheckAll);
            this.groupBox4.Controls.Add(this.btnCheckNone);
            this.groupBox4.Location = new System.Drawing.Point(8, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(470, 443);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Layouts to Create";
            // 
            // btnAutoFill
            // 
            this.btnAutoFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoFill.Location = new System.Drawing.Point(292, 15);
            this.btnAutoFill.Name = "btnAutoFill";
            this.btnAutoFill.Size = new System.Drawing.Size(60, 23);
            this.btnAutoFill.TabIndex = 10;
            this.btnAutoFill.Text = "Auto Fill";
            this.toolTip1.SetToolTip(this.btnAutoFill, "Auto fill layouts from selected row");
            this.btnAutoFill.UseVisualStyleBackColor = true;
            this.btnAutoFill.Click += new System.EventHandler(this.btnAutoFill_Click);
            // 
            // btnMoveToBottom
            // 
            this.btnMoveToBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveToBottom.Image = Properties.Resources.move_to_bottom;
            this.btnMoveToBottom.Location = new System.Drawing.Point(425, 172);
            this.btnMoveToBottom.Name = "btnMoveToBottom";
            this.btnMoveToBottom.Size = new System.Drawing.Size(36, 36);
            this.btnMoveToBottom.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnMoveToBottom, "Move selected row to the bottom");
            this.btnMoveToBottom.UseVisualStyleBackColor = true;
            this.btnMoveToBottom.Click += new System.EventHandler(this.btnMoveToBottom_Click);
            // 
            // btnMoveToTop
            // 
            this.btnMoveToTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveToTop.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveToTop.Image")));
            this.btnMoveToTop.Location = new System.Drawing.Point(425, 49);
            this.btnMoveToTop.Name = "btnMoveToTop";
            this.btnMoveToTop.Size = new System.Drawing.Size(36, 36);
            this.btnMoveToTop.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnMoveToTop, "Move selected row to the top");
            this.btnMoveToTop.UseVisualStyleBackColor = true;
            this.btnMoveToTop.Click += new System.EventHandler(this.btnMoveToTop_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Image = Properties.Resources.move_down;
            this.btnDown.Location = new System.Drawing.Point(425, 131);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(36, 36);
            this.btnDown.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnDown, "Move selected row down");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Image = Properties.Resources.move_up;
            this.btnUp.Location = new System.Drawing.Point(425, 90);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(36, 36);
            this.btnUp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnUp, "Move selected row up");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // dgvViewshapes
            // 
            this.dgvViewshapes.AllowUserToAddRows = false;
            this.dgvViewshapes.AllowUserToDeleteRows = false;
            this.dgvViewshapes.AllowUserToResizeRows = false;
            this.dgvViewshapes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvViewshapes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvViewshapes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcViewshapeObject,
            this.dgvcCreate,
            this.dgvcViewshapeLayoutId,
            this.dgvcOrder,
            this.dgvcZoom});
            this.dgvViewshapes.Location = new System.Drawing.Point(6, 50);
            this.dgvViewshapes.MultiSelect = false;
            this.dgvViewshapes.Name = "dgvViewshapes";
            this.dgvViewshapes.RowHeadersVisible = false;
            this.dgvViewshapes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvViewshapes.Size = new System.Drawing.Size(410, 385);
            this.dgvViewshapes.TabIndex = 5;
            this.dgvViewshapes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViewshapes_CellClick);
            this.dgvViewshapes.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvViewshapes_CellPainting);
            // 
            // dgvcViewshapeObject
            // 
            this.dgvcViewshapeObject.HeaderText = "Viewshape";
            this.dgvcViewshapeObject.Name = "dgvcViewshapeObject";
            this.dgvcViewshapeObject.ReadOnly = true;
            this.dgvcViewshapeObject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvcViewshapeObject.Visible = false;
            // 
            // dgvcCreate
            // 
            this.dgvcCreate.HeaderText = "Create";
            this.dgvcCreate.Name = "dgvcCreate";
            this.dgvcCreate.Width = 50;
            // 
            // dgvcViewshapeLayoutId
            // 
            this.dgvcViewshapeLayoutId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcViewshapeLayoutId.HeaderText = "Layout ID";
            this.dgvcViewshapeLayoutId.Name = "dgvcViewshapeLayoutId";
            this.dgvcViewshapeLayoutId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvcOrder
            // 
            this.dgvcOrder.HeaderText = "Order";
            this.dgvcOrder.Name = "dgvcOrder";
            this.dgvcOrder.ReadOnly = true;
            this.dgvcOrder.Visible = false;
            // 
            // dgvcZoom
            // 
            this.dgvcZoom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvcZoom.HeaderText = "Zoom";
            this.dgvcZoom.Name = "dgvcZoom";
            this.dgvcZoom.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvcZoom.Width = 45;
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckAll.BackgroundImage")));
            this.btnCheckAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCheckAll.Location = new System.Drawing.Point(358, 15);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(28, 23);
            this.btnCheckAll.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnCheckAll, "Select all layouts");
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
            // 
            // btnCheckNone
            // 
            this.btnCheckNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckNone.BackgroundImage")));
            this.btnCheckNone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCheckNone.Location = new System.Drawing.Point(388, 15);
            this.btnCheckNone.Name = "btnCheckNone";
            this.btnCheckNone.Size = new System.Drawing.Size(28, 23);
            this.btnCheckNone.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnCheckNone, "Deselect all layouts");
            this.btnCheckNone.UseVisualStyleBackColor = true;
            this.btnCheckNone.Click += new System.EventHandler(this.btnCheckUncheckAll_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(496, 578);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.btnEditDrawingNameTemplate);
            this.groupBox7.Controls.Add(this.btnBrowseSheetSetFile);
            this.groupBox7.Controls.Add(this.lblSheetSetFile);
            this.groupBox7.Controls.Add(this.lblSheetStorageLocation);
            this.groupBox7.Controls.Add(this.lblDrawingSheetStorageLocation);
            this.groupBox7.Controls.Add(this.txtNewDrawingNameTemplate);
            this.groupBox7.Controls.Add(this.lblDrawingNameTemplate);
            this.groupBox7.Controls.Add(this.rbtDrawingSheetSet);
            this.groupBox7.Controls.Add(this.rbtCurrentDwg);
            this.groupBox7.Location = new System.Drawing.Point(8, 191);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(470, 236);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Layout Storage";
            // 
            // btnEditDrawingNameTemplate
            // 
            this.btnEditDrawingNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditDrawingNameTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditDrawingNameTemplate.Location = new System.Drawing.Point(421, 78);
            this.btnEditDrawingNameTemplate.Name = "btnEditDrawingNameTemplate";
            this.btnEditDrawingNameTemplate.Size = new System.Drawing.Size(28, 23);
            this.btnEditDrawingNameTemplate.TabIndex = 9;
            this.btnEditDrawingNameTemplate.Text = "...";
            this.btnEditDrawingNameTemplate.UseVisualStyleBackColor = true;
            this.btnEditDrawingNameTemplate.Click += new System.EventHandler(this.btnEditNewDrawingNameTemplate_Click);
            // 
            // btnBrowseSheetSetFile
            // 
            this.btnBrowseSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSheetSetFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBrowseSheetSetFile.Location = new System.Drawing.Point(421, 116);
            this.btnBrowseSheetSetFile.Name = "btnBrowseSheetSetFile";
            this.btnBrowseSheetSetFile.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseSheetSetFile.TabIndex = 5;
            this.btnBrowseSheetSetFile.Text = "...";
            this.btnBrowseSheetSetFile.UseVisualStyleBackColor = true;
            this.btnBrowseSheetSetFile.Click += new System.EventHandler(this.btnBrowseSheetSetFile_Click);
            // 
            // lblSheetSetFile
            // 
            this.lblSheetSetFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSheetSetFile.AutoEllipsis = true;
            this.lblSheetSetFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSheetSetFile.Location = new System.Drawing.Point(18, 116);
            this.lblSheetSetFile.Name = "lblSheetSetFile";
            this.lblSheetSetFile.Size = new System.Drawing.Size(397, 23);
            this.lblSheetSetFile.TabIndex = 4;
            this.lblSheetSetFile.Text = "Sheet Set File";
            this.lblSheetSetFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSheetStorageLocation
            // 
            this.lblSheetStorageLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSheetStorageLocation.AutoEllipsis = true;
            this.lblSheetStorageLocation.Location = new System.Drawing.Point(15, 181);
            this.lblSheetStorageLocation.Name = "lblSheetStorageLocation";
            this.lblSheetStorageLocation.Size = new System.Drawing.Size(434, 14);
            this.lblSheetStorageLocation.TabIndex = 8;
            this.lblSheetStorageLocation.Text = "?";
            // 
            // lblDrawingSheetStorageLocation
            // 
            this.lblDrawingSheetStorageLocation.AutoSize = true;
            this.lblDrawingSheetStorageLocation.Location = new System.Drawing.Point(15, 157);
            this.lblDrawingSheetStorageLocation.Name = "lblDrawingSheetStorageLocation";
            this.lblDrawingSheetStorageLocation.Size = new System.Drawing.Size(122, 13);
            this.lblDrawingSheetStorageLocation.TabIndex = 6;
            this.lblDrawingSheetStorageLocation.Text = "Sheet Storage Location:";
            // 
            // txtNewDrawingNameTemplate
            // 
            this.txtNewDrawingNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewDrawingNameTemplate.Location = new System.Drawing.Point(173, 80);
            this.txtNewDrawingNameTemplate.Name = "txtNewDrawingNameTemplate";
            this.txtNewDrawingNameTemplate.Size = new System.Drawing.Size(242, 20);
            this.txtNewDrawingNameTemplate.TabIndex = 3;
            // 
            // lblDrawingNameTemplate
            // 
            this.lblDrawingNameTemplate.AutoSize = true;
            this.lblDrawingNameTemplate.Location = new System.Drawing.Point(15, 83);
            this.lblDrawingNameTemplate.Name = "lblDrawingNameTemplate";
            this.lblDrawingNameTemplate.Size = new System.Drawing.Size(152, 13);
            this.lblDrawingNameTemplate.TabIndex = 2;
            this.lblDrawingNameTemplate.Text = "New Drawing Name Template:";
            // 
            // rbtDrawingSheetSet
            // 
            this.rbtDrawingSheetSet.AutoSize = true;
            this.rbtDrawingSheetSet.Location = new System.Drawing.Point(17, 51);
            this.rbtDrawingSheetSet.Name = "rbtDrawingSheetSet";
            this.rbtDrawingSheetSet.Size = new System.Drawing.Size(114, 17);
            this.rbtDrawingSheetSet.TabIndex = 1;
            this.rbtDrawingSheetSet.Text = "Drawing Sheet Set";
            this.rbtDrawingSheetSet.UseVisualStyleBackColor = true;
            this.rbtDrawingSheetSet.CheckedChanged += new System.EventHandler(this.rbtDrawingSheetSet_CheckedChanged);
            // 
            // rbtCurrentDwg
            // 
            this.rbtCurrentDwg.AutoSize = true;
            this.rbtCurrentDwg.Checked = true;
            this.rbtCurrentDwg.Location = new System.Drawing.Point(17, 28);
            this.rbtCurrentDwg.Name = "rbtCurrentDwg";
            this.rbtCurrentDwg.Size = new System.Drawing.Size(101, 17);
            this.rbtCurrentDwg.TabIndex = 0;
            this.rbtCurrentDwg.TabStop = true;
            this.rbtCurrentDwg.Text = "Current Drawing";
            this.rbtCurrentDwg.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.cmbViewportScale);
            this.groupBox6.Location = new System.Drawing.Point(8, 136);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(470, 52);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Viewport Scale";
            // 
            // cmbViewportScale
            // 
            this.cmbViewportScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbViewportScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbViewportScale.FormattingEnabled = true;
            this.cmbViewportScale.Location = new System.Drawing.Point(141, 16);
            this.cmbViewportScale.Name = "cmbViewportScale";
            this.cmbViewportScale.Size = new System.Drawing.Size(256, 21);
            this.cmbViewportScale.TabIndex = 22;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.txtLayoutNameTemplate);
            this.groupBox5.Controls.Add(this.btnEditLayoutNameTemplate);
            this.groupBox5.Controls.Add(this.nudLayoutsPerDrawing);
            this.groupBox5.Controls.Add(this.cmbLayout);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.lblLayoutsPerDwg);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(8, 10);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(470, 123);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Layout Creation";
            // 
            // txtLayoutNameTemplate
            // 
            this.txtLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLayoutNameTemplate.Location = new System.Drawing.Point(142, 91);
            this.txtLayoutNameTemplate.Name = "txtLayoutNameTemplate";
            this.txtLayoutNameTemplate.Size = new System.Drawing.Size(254, 20);
            this.txtLayoutNameTemplate.TabIndex = 6;
            // 
            // btnEditLayoutNameTemplate
            // 
            this.btnEditLayoutNameTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditLayoutNameTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditLayoutNameTemplate.Location = new System.Drawing.Point(404, 89);
            this.btnEditLayoutNameTemplate.Name = "btnEditLayoutNameTemplate";
            this.btnEditLayoutNameTemplate.Size = new System.Drawing.Size(28, 23);
            this.btnEditLayoutNameTemplate.TabIndex = 7;
            this.btnEditLayoutNameTemplate.Text = "...";
            this.btnEditLayoutNameTemplate.UseVisualStyleBackColor = true;
            this.btnEditLayoutNameTemplate.Click += new System.EventHandler(this.btnEditLayoutNameTemplate_Click);
            // 
            // nudLayoutsPerDrawing
            // 
            this.nudLayoutsPerDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudLayoutsPerDrawing.Location = new System.Drawing.Point(142, 59);
            this.nudLayoutsPerDrawing.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudLayoutsPerDrawing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLayoutsPerDrawing.Name = "nudLayoutsPerDrawing";
            this.nudLayoutsPerDrawing.Size = new System.Drawing.Size(216, 20);
            this.nudLayoutsPerDrawing.TabIndex = 4;
            this.nudLayoutsPerDrawing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbLayout
            // 
            this.cmbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayout.FormattingEnabled = true;
            this.cmbLayout.Location = new System.Drawing.Point(142, 25);
            this.cmbLayout.Name = "cmbLayout";
            this.cmbLayout.Size = new System.Drawing.Size(290, 21);
            this.cmbLayout.Sorted = true;
            this.cmbLayout.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 94);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Layout Name Template:";
            // 
            // lblLayoutsPerDwg
            // 
            this.lblLayoutsPerDwg.AutoSize = true;
            this.lblLayoutsPerDwg.Location = new System.Drawing.Point(16, 61);
            this.lblLayoutsPerDwg.Name = "lblLayoutsPerDwg";
            this.lblLayoutsPerDwg.Size = new System.Drawing.Size(107, 13);
            this.lblLayoutsPerDwg.TabIndex = 3;
            this.lblLayoutsPerDwg.Text = "Layouts per Drawing:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Layout Template:";
            // 
            // btnProceed
            // 
            this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceed.Location = new System.Drawing.Point(354, 652);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(70, 29);
            this.btnProceed.TabIndex = 15;
            this.btnProceed.Text = "Next";
            this.btnProceed.UseVisualStyleBackColor = true;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbMain});
            this.statusStrip1.Location = new System.Drawing.Point(0, 683);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(509, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tspbMain
            // 
            this.tspbMain.Name = "tspbMain";
            this.tspbMain.Size = new System.Drawing.Size(200, 16);
            this.tspbMain.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(429, 652);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 29);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreateLayoutsGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 705);
            this.Controls.Add(this.btnGoBack);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(515, 625);
            this.Name = "CreateLayoutsGridForm";
            this.Text = "Create Site Layouts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateLayoutsGridForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateLayoutsGridForm_FormClosed);
            this.Shown += new System.EventHandler(this.CreateLayoutsGridForm_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.wizardControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlMatchlineBlocks.ResumeLayout(false);
            this.pnlMatchlineBlocks.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewshapes)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayoutsPerDrawing)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion designer
    }
}

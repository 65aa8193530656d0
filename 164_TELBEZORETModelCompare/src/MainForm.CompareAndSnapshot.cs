/*
 * Runs the two main jobs of the Model Compare window inside Revit: comparing two snapshot
 * datasets, and writing a snapshot of the open document to an XML file. A comparison loads both
 * snapshots and the category filters, offers to swap them by time, and checks the license and
 * filter compatibility. It then canonicalizes strings in both datasets in parallel, compares them,
 * and fills ActiveComparisonResult and comparisonData before doFinalDisplayEvents refreshes the
 * display. Progress goes through UpdateProgressBar in rising percentages and ends at 100 on
 * success and on every abort after the license check. The other methods format the grid of the
 * selected tab, restore and save window and checkbox state through UserSettings.Default, and open
 * the user guide and About dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.EmailTools;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using HAlign = Infragistics.Win.HAlign;
using TELBEZO.Authentication.AddIns;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class MainForm: Form
    {
        #region Methods

        #region Compare Models From Revit Application

        /// <summary>
        /// Compares two snapshots sourced from Revit, exits if there are any showstopping errors
        /// </summary>
        /// <param name="doc"></param>
        void CompareProjects(Document doc)
        {
            // One ModelCompare instance supplies the snapshots, the filter check, the comparison
            // and the node building, so every later step goes through the same object.
            ModelCompare modelCompare = new ModelCompare();

            bool runningInRevit;

            DashboardDS newSnapshot;
            DashboardDS oldSnapshot;

            // When GetFilesAndFilters returns false the method leaves before the display is reset,
            // so whatever result was showing stays on screen.
            if (modelCompare.GetFilesAndFilters(
                doc,
                out newSnapshot,
                out oldSnapshot,
                out runningInRevit,
                out var familyCategories,
                out var elementCategories,
                out var parameterGroups
                ) == false)
                    return;

            // Single() throws unless each snapshot holds exactly one ProjectFileSnapshot row. When
            // the old snapshot is newer than the new one, the user is asked whether to swap them.
            // Answering Yes swaps them, and otherwise the comparison goes on unswapped.
            if (oldSnapshot.ProjectFileSnapshot.Single().SnapshotTime > newSnapshot.ProjectFileSnapshot.Single().SnapshotTime)
            {
                TaskDialog td = new TaskDialog("Switch snapshots?");
                td.MainInstruction = "The old snapshot is newer than the new snapshot, do you want to switch the two snapshot files?";
                td.CommonButtons = TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes;
                if (td.Show() == TaskDialogResult.Yes)
                {
                    // Only the two local references trade places; the datasets themselves are
                    // unchanged, and only which one counts as old differs afterwards.
                    DashboardDS swapSnapshot = oldSnapshot;
                    oldSnapshot = newSnapshot;
                    newSnapshot = swapSnapshot;
                }
            }

            // The display is cleared and the tabs are set by runningInRevit before any further
            // check, so a later license or filter abort leaves a cleared display rather than the
            // previous result.
            ResetComparisonDisplay();
            SetDisplayInTabs(runningInRevit);

            // These short names become the OldValue and NewValue column headers of band 0 in
            // FormatDataGrid; for example C:\Snaps\Tower.xml becomes Tower.xml.
            this.OldSnapshotShortFileName = Path.GetFileName(oldSnapshot.ProjectFileSnapshot.Single().FullFileName);
            this.NewSnapshotShortFileName = Path.GetFileName(newSnapshot.ProjectFileSnapshot.Single().FullFileName);

            // A fresh id is made for each run that gets this far, including runs that the license
            // or filter checks then stop.
            this.LastRanId = Guid.NewGuid().ToString();

            // The license is checked only after the snapshots are loaded and the display is reset;
            // a failed check returns without updating the progress bar.
            if (!Common.CheckForLicenseBeforeContinuing(Authentication))
                return;

            UpdateProgressBar(2, "Checking Filter Compatibility", false);
            Dictionary<string, object>? filters = modelCompare.GetFilters(oldSnapshot, newSnapshot, out List<FilterIncompatibility> filterMismatches);
            // The comparison continues only when no mismatch is critical. Any critical mismatch
            // leads to the final branch, which lists every mismatch message and stops.
            if (filterMismatches.Where(x => x.IsCriticalError).Count() == 0)
            {
                TaskDialog td = new TaskDialog("Filter Incompatibilities Found");
                td.MainInstruction = "The settings used to take each file snapshot differ, do you want to continue?";
                td.MainContent = "Because of the our current filter implementation, the filter settings used to create the files that are being compared must be compatible with each other in order to ensure an accurate comparison.";
                td.ExpandedContent = "In addition, the comparative operation will only process those categories and parameters that exist and are common to both the baseline (Option A) and comparison model (Option B).";

                // Every mismatch, critical or not, is added on its own line to the expandable
                // text.
                foreach (var filterMismatch in filterMismatches)
                    td.ExpandedContent += "\r\n" + filterMismatch.Message;

                td.CommonButtons = TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes;
                // Short-circuit: with no mismatches the dialog is never shown and the comparison
                // starts at once. Otherwise only Yes continues, and No ends in the abort branch.
                if (filterMismatches.Count == 0 || td.Show() == TaskDialogResult.Yes)
                {
                    UpdateProgressBar(15, "Comparing Snapshots...", false);
                    // The two datasets are canonicalized on separate threads, and each lambda
                    // touches only its own dataset. Parallel.Invoke returns only when both have
                    // finished, so CompareModels sees both datasets in their final state.
                    Parallel.Invoke(
                        () => { newSnapshot.CanonicalizeStringsInDataSet(); },
                        () => { oldSnapshot.CanonicalizeStringsInDataSet(); });

                    UpdateProgressBar(30, "Processing Comparison Data...", false);
                    // CompareModels takes the new snapshot first and the old one second. When it
                    // returns false, only the progress text changes to Comparison Aborted.
                    if (modelCompare.CompareModels(
                        newSnapshot,
                        oldSnapshot,
                        out DashboardDS comparisonDataSet
                        ))
                    {
                        // Once comparisonDataSet exists, the source snapshots are no longer used
                        // here, so they are disposed and their locals cleared before the
                        // node-building steps.
                        newSnapshot.Dispose();
                        oldSnapshot.Dispose();
                        newSnapshot = null!;
                        oldSnapshot = null!;

                        // A new ComparisonResult replaces the previous one before its node lists
                        // are filled.
                        this.ActiveComparisonResult = new ComparisonResult();

                        // Constraint checking on the comparison dataset is switched off for the
                        // node-building steps that follow.
                        comparisonDataSet.EnforceConstraints = false;

                        UpdateProgressBar(70, "Updating Database...", false);
                        // General and element nodes are both built from comparisonDataSet with the
                        // same family and element categories from GetFilesAndFilters.
                        this.ActiveComparisonResult.GeneralComparisonNodes = modelCompare.GetGeneralComparisonNodes(comparisonDataSet, familyCategories, elementCategories);

                        UpdateProgressBar(80, "Merging Data...", false);
                        this.ActiveComparisonResult.ElementComparisonNodes = modelCompare.GetElementComparisonNodes(comparisonDataSet, familyCategories, elementCategories);

                        UpdateProgressBar(90, "Munging Data...", false);
                        // comparisonData is derived only from the element nodes, so this step has
                        // to follow the one above.
                        comparisonData = modelCompare.GetComparisonData(this.ActiveComparisonResult.ElementComparisonNodes);

                        // The display handler is called directly, with null sender and arguments,
                        // after both node lists and comparisonData are set.
                        doFinalDisplayEvents(null, null);

                        UpdateProgressBar(100, "Comparison Complete", false);
                        return;
                    }
                    else
                    {
                        UpdateProgressBar(100, "Comparison Aborted", false);
                        return;
                    }
                }
                else
                {
                    UpdateProgressBar(100, "Comparison Aborted", false);
                    return;
                }
            }
            else
            {
                // In this branch the progress bar reads Comparison Aborted before the error dialog
                // appears, and the dialog lists every mismatch message.
                UpdateProgressBar(100, "Comparison Aborted", false);

                TaskDialog td = new TaskDialog("Error: Cannot Compare Snapshot(s)");
                td.MainInstruction = "The project files being compared are incompatible.";
                td.MainContent = "The project files being compared must have the follow settings set to the same.";
                td.ExpandedContent = "In addition, the comparative operation will only process those categories and parameters that exist and are common to both the baseline (Option A) and comparison model (Option B).";

                foreach (var filterMismatch in filterMismatches)
                    td.ExpandedContent += "\r\n" + filterMismatch.Message;

                td.Show();
                return;
            }
        }

        #endregion

        #region Take Snapshot

        /// <summary>
        /// Take a snapshopt of the specified model
        /// </summary>
        /// <param name="doc"></param>
        void DoTakeSnapshot(Document doc)
        {
            try
            {
                // The settings dialog receives the document and the saved flag for showing filter
                // settings; Cancel ends the method before any license check or data collection.
                frmTakeSnapshotSettings frm = new frmTakeSnapshotSettings(doc, UserSettings.Default.TakeSnapshotShowFilterSettings);
                if (frm.ShowDialog(this) == DialogResult.Cancel)
                    return;

                if (!Common.CheckForLicenseBeforeContinuing(Authentication))
                    return;

                ProjectDataAccessor projDataAccessor = new ProjectDataAccessor(Common.GetProductId(), doc);
                // Filters come from the dialog's choices, except that the last-phase parameter
                // option is forced off for every snapshot whatever the dialog built.
                TELBEZO.Revit.DashboardDAL.GetProjectDataFilters sacFilters = frm.BuildGetProjectDataFilters();
                sacFilters.IncludeLastPhaseParameterValueAsInstanceValue = false;

                //Build a default filename
                string defaultFileName = string.Empty;
                // An unsaved Revit document has an empty PathName, so the default name is built
                // from a folder path under the My Documents title instead of from the model path.
                if (string.IsNullOrWhiteSpace(doc.PathName))
                {
                    string userProfileFolderTitle = "My Documents";
                    defaultFileName = Common.fileUtil.GetDefaultSnapshotShortFileName(userProfileFolderTitle + @"\TELBEZO\CT-Model-Compare\Snapshot-Files" + ExtensionInfo.SnapshotFileNameExtension, ExportFileFormat.Xml, true);
                    // The "My Documents" prefix is cut off together with the separator after it.
                    // With the 12-character title, Substring(13) turns "My Documents\TELBEZO\..."
                    // into "TELBEZO\...". This assumes the returned name still starts with that
                    // prefix.
                    defaultFileName = defaultFileName.Substring(userProfileFolderTitle.Length + 1);
                }
                else
                    defaultFileName = Common.fileUtil.GetDefaultSnapshotShortFileName(doc.PathName, ExportFileFormat.Xml, true);

                // Only this extensionless name reaches GetProjectData; the file that is written is
                // named from the dialog's text box further down. For example, a name Tower.xml
                // would give Tower.
                string fileNameWithoutDashboard = Path.GetFileNameWithoutExtension(defaultFileName);

                //Do snapshot
                DashboardDS dataSet = projDataAccessor.GetProjectData(doc, sacFilters, fileNameWithoutDashboard, true, true, "Model Compare", this);

                // A null dataset means the snapshot produced nothing: the error dialog names
                // doc.Title and no file is written.
                if (dataSet != null)
                {
                    // The output name is checked only after the data is collected. The exception
                    // is caught below and reported through Common.HandleException.
                    if (string.IsNullOrWhiteSpace(frm.FileNameTextBox.Text))
                        throw new Exception("No snapshot output filename was specified.");

                    DashboardDALFileFunctions snapshotFunctions = new DashboardDALFileFunctions(Common.GetProductId());
                    string filterXml = sacFilters.ToXML();
                    // The directory and extensionless name of the chosen path are recombined, so
                    // C:\Snaps\Tower.xml becomes C:\Snaps\Tower. Save receives this path together
                    // with ExportFileFormat.Xml and the filter XML.
                    string fileNameFullPathWithoutDashboard = Path.Combine(Path.GetDirectoryName(frm.FileNameTextBox.Text), Path.GetFileNameWithoutExtension(frm.FileNameTextBox.Text));

                    string actualFileName = string.Empty;

                    // Save reports the name it actually wrote through the ref parameter
                    // actualFileName.
                    snapshotFunctions.Save
                    (
                        dataSet,
                        fileNameFullPathWithoutDashboard,
                        ExportFileFormat.Xml,
                        true,
                        true,
                        true,
                        true,
                        null!,
                        XmlWriteMode.IgnoreSchema,
                        filterXml,
                        ref actualFileName
                    );

                    // The instructions show actualFileName as filled in by Save, not the text box
                    // value.
                    this.rtbBlueOutput.Text = String.Format
                    (
                            "Here is your snapshot file:\r\n\r\n" +
                            "{0}\r\n\r\n 1. Switch to Autodesk Revit.\r\n" +
                            "2. Open another file.\r\n" +
                            "3. Click Add-Ins > Model Compare.\r\n" +
                            "4. Select this file as your baseline (Option A) file and your other file as the comparison model (Option B). \r\n" +
                            "5. Click the 'Compare Models' button.\r\n" +
                            "6. Click OK on the Filter Incompatibilities dialog.\r\n" +
                            "7. Let Model Compare do its thing and install snapshot-based inserts.",

                            actualFileName
                    );
                }
                else
                {
                    TaskDialog td = new TaskDialog("Error");
                    td.MainInstruction = "Unable to take snapshot of " + doc.Title;
                    td.Show();
                }
            }
            catch (Exception e)
            {
                // Any exception from the dialog, the license check, data collection or saving ends
                // here and is passed to Common.HandleException together with this form.
                Common.HandleException(e, "Error Taking Snapshot", this);
            }
        }
        #endregion

        #region Form Level Events

        /// <summary>
        /// Formats the columns of the results grid currently shown
        /// </summary>
        /// <param name="doSizing"></param>
        void FormatDataGrid(bool doSizing)
        {
            // Formatting applies to the grid that matches the selected tab; for an index outside 0
            // to 2 the grid is null and nothing is formatted.
            var dataGrid = GetResultsDataGridView();
            if (dataGrid != null)
            {
                dataGrid.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
                dataGrid.DisplayLayout.Scrollbars = Scrollbars.Horizontal;

                // Bands are visited from the last index down to 0. Bands without columns are
                // skipped, and every other band is expected to have all the named columns used
                // below.
                for (int i = dataGrid.DisplayLayout.Bands.Count - 1; i > -1; i--)
                {
                    UltraGridBand gridBand = dataGrid.DisplayLayout.Bands[i];

                    if (gridBand.Columns.Count > 0)
                    {
                        // Widths change only when doSizing is true, so a call with false reapplies
                        // visibility, alignment and captions but leaves the current widths alone.
                        if (doSizing)
                        {
                            if (gridBand.Index == 0)
                            {
                                // Only the top-level band gets a fixed IdentifierProperties width.
                                gridBand.Columns["IdentifierProperties"].Width = 175;
                            }

                            gridBand.Columns["IdentifierPropertiesDisplay"].Width = 75;
                            gridBand.Columns["OldValue"].Width = 175;
                            gridBand.Columns["OldIsEqualsNew"].Width = 25;
                            gridBand.Columns["NewValue"].Width = 175;
                        }

                        // Visibility is reapplied on every call: the identifier column follows
                        // cbShowIdentifiers, and the symbol column follows
                        // ShowComparisonSymbolsOnInterface.
                        gridBand.Columns["IdentifierPropertiesDisplay"].Hidden = !cbShowIdentifiers.Checked;
                        gridBand.Columns["OldIsEqualsNew"].CellAppearance.TextHAlign = HAlign.Center;
                        gridBand.Columns["OldIsEqualsNew"].Hidden = !UserSettings.Default.ShowComparisonSymbolsOnInterface;

                        // Band 0 is the top level. Its value headers show the two snapshot file
                        // names, its symbol header is blank, and it is sorted by
                        // IdentifierProperties only on the general view tab.
                        if (gridBand.Index == 0)
                        {
                            gridBand.Columns["OldValue"].Header.Caption = OldSnapshotShortFileName;
                            gridBand.Columns["NewValue"].Header.Caption = NewSnapshotShortFileName;

                            gridBand.Columns["OldIsEqualsNew"].Header.Caption = "";
                            if (tcMain.SelectedTab.Equals(tabGeneralView))
                            {
                                gridBand.Columns["IdentifierProperties"].SortIndicator = SortIndicator.Ascending;
                            }
                        }
                        else
                        {
                            // Child bands hide their column headers and are sorted ascending by
                            // IdentifierProperties on every tab.
                            gridBand.ColHeadersVisible = false;
                            gridBand.Columns["IdentifierProperties"].SortIndicator = SortIndicator.Ascending;
                        }
                    }
                }

                // InitializeRow fires again for every row, so row-level formatting reruns with the
                // new column settings. The filter panel handler is then called directly with null
                // arguments to reapply its state.
                dataGrid.Rows.Refresh(RefreshRow.FireInitializeRow);
                cbFilterPanel_CheckedChanged(null, null);
            }
        }

        UltraGrid? GetResultsDataGridView()
        {
            UltraGrid? dgCurrent = null;
            // Tab index 0 maps to the general view, 1 to the summary view and 2 to the detailed
            // view; any other index leaves the result null.
            switch (this.tcMain.SelectedIndex)
            {
                case 0:
                    dgCurrent = this.dgGeneralView;
                    break;
                case 1:
                    dgCurrent = this.dgSummaryView;
                    break;
                case 2:
                    dgCurrent = this.dgDetailedView;
                    break;
            }

            return dgCurrent;
        }

        #endregion

        #region User Settings

        /// <summary>
        /// Read from saved settings file and apply to form
        /// </summary>
        private void LoadUserSettings()
        {
            // Any exception is swallowed, so a failure partway leaves the remaining controls at
            // their current values, and the caller never sees the error.
            try
            {
                // When remembering is off, only the location is set, to 200,200, and the saved
                // size is ignored.
                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    bool positionReset = false;

                    //Reset window position if its really crappy, maybe they unplugged or disabled a monitor
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1)
                    {
                        if (Screen.PrimaryScreen != null && (UserSettings.Default.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                            UserSettings.Default.MainFormWindowPosition.X + UserSettings.Default.MainFormWindowSize.Width < 0))
                        {
                            this.Location = new System.Drawing.Point(200, 200);
                            positionReset = true;
                        }
                    }

                    if (!positionReset)
                    {
                        // A saved position of exactly 0,0 counts as unset and keeps the current
                        // location; a saved size of 0 by 0 likewise keeps the current size.
                        if (UserSettings.Default.MainFormWindowPosition.X != 0 || UserSettings.Default.MainFormWindowPosition.Y != 0)
                        {
                            this.Location = UserSettings.Default.MainFormWindowPosition;
                        }

                        if (UserSettings.Default.MainFormWindowSize.Width != 0 || UserSettings.Default.MainFormWindowSize.Height != 0)
                        {
                            this.Size = UserSettings.Default.MainFormWindowSize;
                        }
                    }
                }
                else
                {
                    this.Location = new System.Drawing.Point(200, 200);
                }

                this.ckbAutoZoom.Checked = UserSettings.Default.AutoZoom;
                this.ckbAutoSelect.Checked = UserSettings.Default.AutoSelect;
                this.ckbAutoCopy.Checked = UserSettings.Default.AutoCopy;
                // The general view's zoom, select and copy boxes load the same saved values as the
                // first set, because only one value of each is stored.
                this.cbAutoZoomGV.Checked = UserSettings.Default.AutoZoom;
                this.cbAutoSelectGV.Checked = UserSettings.Default.AutoSelect;
                this.cbAutoCopyGV.Checked = UserSettings.Default.AutoCopy;
                this.cbComparisonEqual.Checked = UserSettings.Default.ComparisonEqual;
                this.cbComparisonDifferent.Checked = UserSettings.Default.ComparisonDifferent;
                this.cbComparisonMissing.Checked = UserSettings.Default.ComparisonNonExisting;
                this.cbParameterEqual.Checked = UserSettings.Default.ParametersEqual;
                this.cbParameterDifferent.Checked = UserSettings.Default.ParametersDifferent;
                this.cbParameterMissing.Checked = UserSettings.Default.ParametersNonExisting;
                this.cbShowIdentifiers.Checked = UserSettings.Default.ShowIdentifiers;
                // The color buttons take ModelCompare's default colors, not a saved value.
                this.BtnComparisonEqualColor.BackColor = ModelCompare.DefaultComparisonEqualColor;
                this.BtnComparisonDifferentColor.BackColor = ModelCompare.DefaultComparisonDifferentColor;
                this.BtnComparisonMissingColor.BackColor = ModelCompare.DefaultComparisonNonExistingColor;
                this.BtnComparisonUnknownColor.BackColor = ModelCompare.DefaultComparisonUnknownColor;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Saves the user settings to the local UserSettings file
        /// </summary>
        void SaveUserSettings()
        {
            // Errors are swallowed; if a setter throws, Save is skipped and nothing from this call
            // is written to the settings file.
            try
            {
                // Position and size are stored even when RememberLastWindowSizeAndPosition is off;
                // in that case LoadUserSettings ignores them.
                UserSettings.Default.MainFormWindowPosition = this.Location;
                UserSettings.Default.MainFormWindowSize = this.Size;

                // Only the first set of zoom, select and copy boxes is saved. The general view
                // boxes are not, and on the next load both sets receive these values.
                UserSettings.Default.AutoZoom = ckbAutoZoom.Checked;
                UserSettings.Default.AutoSelect = ckbAutoSelect.Checked;
                UserSettings.Default.AutoCopy = ckbAutoCopy.Checked;

                UserSettings.Default.ComparisonEqual = cbComparisonEqual.Checked;
                UserSettings.Default.ComparisonDifferent = cbComparisonDifferent.Checked;
                UserSettings.Default.ComparisonNonExisting = cbComparisonMissing.Checked;
                UserSettings.Default.ParametersEqual = cbParameterEqual.Checked;
                UserSettings.Default.ParametersDifferent = cbParameterDifferent.Checked;
                UserSettings.Default.ParametersNonExisting = cbParameterMissing.Checked;
                UserSettings.Default.ShowIdentifiers = cbShowIdentifiers.Checked;

                UserSettings.Default.Save();
            }
            catch
            {
            }
        }

        #endregion

        #region Help

        private void HelpOpenUserGuide()
        {
            // Opens the guide for the application name from Common, with this form as owner.
            UserGuideFunctions.ShowUserGuide(Common.GetApplicationName(), this);
        }

        private void HelpAbout()
        {
            // Both links stay empty unless the license manager allows the current user that
            // action. Any exception while asking is swallowed, so the About box still opens with
            // whatever links were obtained.
            string latestInstallerDownloadUrl = string.Empty;
            string buyNowUrl = string.Empty;

            try
            {
                if (Common.GetLicenseManager().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    latestInstallerDownloadUrl = Common.GetLicenseProcess().GetLatestInstallerDownloadUrl();
                }

                if (Common.GetLicenseManager().CurrentUserIsAllowedToBuyNow())
                {
                    buyNowUrl = Common.GetLicenseProcess().GetBuyNowUrl();
                }
            }
            catch
            {
            }
            // AboutForm receives the application details from Common, the executing assembly and
            // the two links gathered above, and is shown modally over this form.
            Form f = new AboutForm(new AboutFormData(Common.GetApplicationTitle(),
                Common.GetApplicationProductNumber(),
                Common.GetApplicationLicenseBillingInfo(),
                Common.GetApplicationLicenseFeatures(),
                Common.GetApplicationSupportContactInfo(),
                Common.GetApplicationName(),
                Assembly.GetExecutingAssembly(),
                latestInstallerDownloadUrl,
                buyNowUrl,
                "",
                "https://videos.example/learning"));

            f.ShowDialog(this);
        }

        #endregion

        #endregion
    }
}

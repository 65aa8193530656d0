/*
 * Manages the plot and export configuration shown in the outputFormatsControl tree: it turns
 * selected wildcard searches into data rows and tree nodes, loads, resets and saves
 * configurations, and handles window placement and the help, about, options and video commands.
 * Export-format nodes sit at the top of the tree, and each carries a Guid Tag that links new view
 * rows to it. The methods share plotAndExportConfigRow, configFileName, the
 * PlotterAndExporterDSFactory held in LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO, and the tree.
 * Pending-change prompts depend on the data set's change tracking, so loading and saving call
 * AcceptChanges to clear it.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.UserControls;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm
    {
        /// <summary>
        /// Checks each selected node whose Tag is a WildcardSearch against the export format of the
        /// target node, then adds a view row and a checked child node for each search that passes.
        /// A rejected search, or one remapped to 3D, is recorded in the returned log, which is
        /// never null. If parentNode is null, nothing is added and the log comes back empty.
        /// </summary>
        private EventLoggingDS CreateNodesForPlotAndExportRow( List<UltraTreeNode> selectedNodes, UltraTreeNode parentNode, bool showIssuesForm )
        {
            // Points to the same log that eventLoggingDSFun fills, so it holds every event added
            // below.
            EventLoggingDS ret = null;
            EventLoggingDSFunctions eventLoggingDSFun = null;
            ExportFormat exportFormat;
            string exportFormatDisplay;
            List<ViewType> validViewTypesForThisExportType = null;
            // Tree that holds the export-format nodes and their view children.
            UltraTree tree = outputFormatsControl;
            WildcardSearch search;
            bool isCandidate = true;
            ViewType? searchViewType;
            bool allowPlotInRevit = true;
            bool allowExportToPDF = true;
            bool onlyFacilityPlotWithRevit = false;
            // Reset for each search; a value here means the search was remapped to a 3D view type
            // for IFC, NWC or FBX.
            int? sourceTab = null;
            int? sourceDiscipline = null;
            bool caseSensitiveSearch = true;
            string description = string.Empty;
            bool wildcardFilterByRevisionSequences = false;
            string wildCardCustomRevisionSequences = string.Empty;
            bool wildcardShowHighestRevisionIssued = false;
            bool wildCardShowHighestRevisionDefined = false;
            string wildcardSearchParameterFilteringData = string.Empty;
            bool anyAdded = false;
            string viewId = string.Empty;
            string message = string.Empty;
            string nodeText = string.Empty;

            // The starting filter value is a freshly initialised settings set saved as XML; each
            // accepted search replaces it with its own settings before a row is added.
            var paramFilteringSettings = new ParameterFilteringSettingsForProjectsDS();
            paramFilteringSettings.Initialize();
            wildcardSearchParameterFilteringData = paramFilteringSettings.SaveToXMLString();

            //Keep a list of any errors/warnings that occur
            eventLoggingDSFun = new EventLoggingDSFunctions( Common.GetProductName(), true, false, false );
            ret = eventLoggingDSFun.EventLoggingDS;

            // Stays -1 when a format node itself is the target, so the first new child goes to
            // index 0.
            int parentNodeIndex = -1;
            if ( parentNode != null )
            {
                // When a view child is the target, new nodes go directly after it, and the format
                // node above it becomes the parent; only two tree levels are handled.
                if ( parentNode.Parent != null )
                {
                    parentNodeIndex = parentNode.Index;
                    parentNode = parentNode.Parent;
                }

                // The format node's text picks the export format, which then drives every
                // compatibility check below.
                exportFormat = GetPrintSetupNameForTreeNode( parentNode.Text );
                exportFormatDisplay = ExportFormatUtils.GetDisplayName( exportFormat );
                // Template filled later with the node text when a search's view type is not in the
                // valid list for this format.
                string invalidExportViewTypeForHostedExportFormat_FormatString =
                    "Ignoring \"{0}\" because " + exportFormatDisplay + " can't print or export views of that type.";
                // Valid view types for the format, used by the final compatibility check before
                // anything is added.
                validViewTypesForThisExportType = ViewTypeFunctions.GetValidViewTypesForExportFormat( exportFormat, false );
                if ( selectedNodes != null )
                {
                    // Focuses the tree and activates the format node before any children are
                    // inserted.
                    tree.Select();
                    tree.ActiveNode = parentNode;
                    // Receives parentNodeIndex + 1 for each added row, so the row order value
                    // matches the tree position of the new node.
                    int insertAt = 0;
                    foreach ( UltraTreeNode workingNode in selectedNodes )
                    {
                        // Nodes whose Tag is not a WildcardSearch are skipped without logging
                        // anything.
                        search = workingNode.Tag as WildcardSearch;
                        sourceTab = null;
                        description = null;
                        if ( search != null )
                        {
                            isCandidate = true;
                            // Sheet searches are rejected outright for formats that cannot take
                            // sheets: Native, IFC, NWC and FBX.
                            if ( search.SearchForSheets )
                            {
                                if ( exportFormat == ExportFormat.Native || exportFormat == ExportFormat.IFC ||
                                     exportFormat == ExportFormat.NWC || exportFormat == ExportFormat.FBX )
                                {
                                    message = string.Format( "Ignoring the wildcard search named \"{0}\" because \"Sheeet\" is selected on the \"Search For\" section of the settings, but the export type doesn't support selecting Sheeets. Select a deeper level of search instead, for example \"Sheets - Access all sheets within the packages, but don't print/export the packages themselves\" in the settings.",
                                                             search.Description, exportFormatDisplay );
                                    eventLoggingDSFun.AddEvent( SeverityLevel.Error, message );
                                    isCandidate = false;
                                }
                            }
                            else
                            {
                                // Carries the search's raw view type, if any, into the format
                                // checks that follow.
                                searchViewType = null;
                                if ( search.ViewType.HasValue )
                                    searchViewType = (ViewType)search.ViewType.Value;

                                // Native export takes no views or sheets at all, so every view
                                // search is rejected for it.
                                if ( exportFormat == ExportFormat.Native )
                                {
                                    message = string.Format( "Ignoring the wildcard search named \"{0}\" because {1} doesn't export individual views or sheets.",
                                                             search.Description, exportFormatDisplay );
                                    eventLoggingDSFun.AddEvent( SeverityLevel.Error, message );
                                    isCandidate = false;
                                }
                                else if ( exportFormat == ExportFormat.IFC || exportFormat == ExportFormat.NWC || exportFormat == ExportFormat.FBX )
                                {
                                    // For IFC, NWC and FBX, a non-3D view type, or no view type at
                                    // all, is not rejected. Instead a warning is logged, sourceTab
                                    // is forced to ThreeD and " - Revit Multi Format" is appended
                                    // to the description, so the search continues as a 3D search.
                                    if ( searchViewType.HasValue )
                                    {
                                        if ( searchViewType.Value != ViewType.ThreeD )
                                        {
                                            message = string.Format( "Ignoring the wildcard search named \"{0}\" because the selected {1} type isn't supported for {2}",
                                                                     search.Description, searchViewType.ToString(), exportFormatDisplay );
                                            eventLoggingDSFun.AddEvent( SeverityLevel.Warning, message );
                                            sourceTab = (int)ViewType.ThreeD;
                                            description = search.Description + " - Revit Multi Format";
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the search names no view type; it gets the
                                        // same 3D fallback as an unsupported type.
                                        message = string.Format( "Ignoring the wildcard search named \"{0}\" because none of the types of view were selected and the export type doesn't support selecting all view types for {1}",
                                                                 search.Description, exportFormatDisplay );
                                        eventLoggingDSFun.AddEvent( SeverityLevel.Warning, message );
                                        sourceTab = (int)ViewType.ThreeD;
                                        description = search.Description + " - Revit Multi Format";
                                    }
                                }
                            }

                            // The node text always uses the unsuffixed description, so the
                            // duplicate check below compares searches by their own name even after
                            // a 3D remap.
                            if ( isCandidate )
                            {
                                nodeText = "Wildcard: " + search.Description;
                                searchViewType = null;
                                // A remapped ThreeD sourceTab wins over the search's own type for
                                // the validity check.
                                if ( sourceTab.HasValue )
                                {
                                    searchViewType = (ViewType)sourceTab.Value;
                                }
                                else if ( search.ViewType.HasValue )
                                {
                                    // A stored view type of 0 leaves searchViewType null, so the
                                    // validity check is skipped for it.
                                    if ( search.ViewType.Value != 0 )
                                        searchViewType = (ViewType)search.ViewType.Value;
                                }

                                // A null searchViewType bypasses this check, as happens with sheet
                                // searches.
                                if ( searchViewType.HasValue && !validViewTypesForThisExportType.Contains( searchViewType.Value ) )
                                {
                                    message = string.Format( invalidExportViewTypeForHostedExportFormat_FormatString, nodeText );
                                    eventLoggingDSFun.AddEvent( SeverityLevel.Error, message );
                                    isCandidate = false;
                                }

                                // Any existing child with the same text, compared ordinally and
                                // case-sensitively, marks this search as a duplicate. The loop
                                // keeps scanning after a match, so each matching child adds its
                                // own warning.
                                foreach ( UltraTreeNode child in parentNode.Nodes )
                                {
                                    if ( child.Text.Equals( nodeText, StringComparison.Ordinal ) )
                                    {
                                        message = string.Format( "Another entry that results in the message \"{0}\" already existed for {1} in the selected parent node, so skipping this one instead of adding duplicates.",
                                                                 nodeText, exportFormatDisplay );
                                        eventLoggingDSFun.AddEvent( SeverityLevel.Warning, message );
                                        isCandidate = false;
                                    }
                                }
                            }

                            // Copies the search's settings into the locals, keeping a remapped
                            // sourceTab and suffixed description when they were set above.
                            if ( isCandidate )
                            {
                                if ( !sourceTab.HasValue )
                                    sourceTab = search.ViewType;
                                sourceDiscipline = search.ViewDiscipline;
                                caseSensitiveSearch = search.CaseSensitiveSearch;
                                // Falls back to the search's plain description whenever no remap
                                // supplied one.
                                if ( string.IsNullOrWhiteSpace( description ) )
                                    description = search.Description;
                                wildcardFilterByRevisionSequences = search.WildcardFilterByRevisionSequences;
                                wildCardCustomRevisionSequences = search.WildcardRevisionCustomSequences;
                                wildcardShowHighestRevisionIssued = search.WildcardRevisionHighestIssued;
                                wildCardShowHighestRevisionDefined = search.WildcardRevisionHighestDefined;
                                wildcardSearchParameterFilteringData = search.wildcardParameterFilterSettings;

                                UltraTreeNode newNodeForViewType = new UltraTreeNode();
                                newNodeForViewType.Text = nodeText;
                                // A fresh Guid is appended, so the key is unique even when several
                                // nodes share the same text.
                                newNodeForViewType.Key += nodeText + "-" + Guid.NewGuid().ToString();

                                insertAt = parentNodeIndex + 1;

                                // Sheet searches are stored as DrawingSheet, other searches keep
                                // their own view type, and a search with neither is stored as
                                // Undefined. After a 3D remap this value still holds the original
                                // type, while sourceTab holds ThreeD.
                                ViewType actualViewType = ViewType.Undefined;
                                if ( search.SearchForSheets )
                                {
                                    actualViewType = ViewType.DrawingSheet;
                                }
                                else if ( search.ViewType.HasValue )
                                {
                                    actualViewType = (ViewType)search.ViewType.Value;
                                }

                                viewId = Guid.NewGuid().ToString();
                                // The parent's Tag must hold a boxed Guid, because the cast here
                                // throws otherwise; the new row is linked to that format through
                                // it.
                                DataRow newDataRow = ViewRowUtils.AddViewRow( plotAndExportConfigRow,
                                    exportFormat, search.SearchText, viewId, (int)actualViewType,
                                    insertAt, allowPlotInRevit, allowExportToPDF, onlyFacilityPlotWithRevit, sourceTab,
                                    sourceDiscipline, caseSensitiveSearch, description, wildcardFilterByRevisionSequences,
                                    wildCardCustomRevisionSequences, wildcardShowHighestRevisionIssued,
                                    wildCardShowHighestRevisionDefined, wildcardSearchParameterFilteringData, (Guid)parentNode.Tag );

                                // The node's Tag holds the new DataRow, which links tree edits
                                // back to the configuration row.
                                newNodeForViewType.Override.SelectionType = SelectType.Single;
                                newNodeForViewType.Tag = newDataRow;
                                // Advancing the index before inserting keeps the selected order.
                                // From a target child at index 2, the first search goes to 3 and
                                // the next to 4; from a format node, they go to 0 and then 1.
                                parentNodeIndex++;
                                parentNode.Nodes.Insert( parentNodeIndex, newNodeForViewType );
                                anyAdded = true;
                                newNodeForViewType.CheckedState = CheckState.Checked;
                            }
                        }
                    }
                }

                // The format node is expanded only when at least one child was actually inserted.
                if ( anyAdded )
                {
                    parentNode.Expanded = true;
                }

                // Callers that pass false receive the log and must show it themselves if they want
                // it displayed.
                if ( showIssuesForm )
                {
                    //display any errors/warnings that may have occurred
                    if ( eventLoggingDSFun.EventLoggingDS.GetEventCount( SeverityLevel.Error ) > 0 ||
                        eventLoggingDSFun.EventLoggingDS.GetEventCount( SeverityLevel.Warning ) > 0 )
                    {
                        frmErrorsOrWarnings frm =
                            new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings(
                                                                eventLoggingDSFun.EventLoggingDS,
                                                                "\"{0}\" Reports Errors Or Warnings", "Errors Or Warnings", false, true, false, false, false, null ) );
                        frm.ShowDialog( this );
                    }
                }
            }

            // Returned even when showIssuesForm displayed it, so the caller can inspect the
            // counts.
            return ret;
        }

        /// <summary>
        /// Applies the saved location and size when the user setting asks for it, and uses 200,200
        /// otherwise. Any exception is swallowed, so a settings failure leaves the current Location
        /// and Size unchanged.
        /// </summary>
        private void RestoreWindowPosition()
        {
            try
            {
                if ( UserSettings.Default.RememberLastWindowSizeAndPosition )
                {
                    // On a single screen, a saved position entirely off the working area moves the
                    // form to 200,200 and skips the size restore. For example, with a working
                    // width of 1920, a saved X of 2500 is off-screen, and so is X = -900 with a
                    // width of 800, because its right edge is at -100.
                    if ( Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null &&
                         ( UserSettings.Default.MainFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                           UserSettings.Default.MainFormWindowPosition.X + UserSettings.Default.MainFormWindowSize.Width < 0 ) )
                    {
                        Location = new System.Drawing.Point( 200, 200 );
                        return;
                    }

                    // A saved location of 0,0 counts as unset and keeps the current location.
                    if ( UserSettings.Default.MainFormWindowPosition.X != 0 || UserSettings.Default.MainFormWindowPosition.Y != 0 )
                        Location = UserSettings.Default.MainFormWindowPosition;

                    // A saved size of 0 by 0 counts as unset and keeps the current size.
                    if ( UserSettings.Default.MainFormWindowSize.Width != 0 || UserSettings.Default.MainFormWindowSize.Height != 0 )
                        Size = UserSettings.Default.MainFormWindowSize;
                }
                else
                {
                    Location = new System.Drawing.Point( 200, 200 );
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores bounds only while the window is in the Normal state, so maximised or minimised
        /// bounds are never saved; any error while saving is ignored.
        /// </summary>
        private void SaveWindowPosition()
        {
            try
            {
                if ( WindowState == FormWindowState.Normal )
                {
                    UserSettings.Default.MainFormWindowPosition = Location;
                    UserSettings.Default.MainFormWindowSize = Size;
                    UserSettings.Default.SaveSettings();
                }
            }
            catch
            {
            }
        }

        private void ShowUserGuide()
        {
            UserGuideFunctions.ShowUserGuide( Common.GetProductKey(), this );
        }

        /// <summary>
        /// Each link is fetched only if the current user's permissions allow it. A failure while
        /// fetching leaves both links empty, and the about form still opens.
        /// </summary>
        private void ShowAboutForm()
        {
            string latestInstallerDownloadUrl = string.Empty;
            string buyNowUrl = string.Empty;
            try
            {
                if ( Common.GetCurrentUserPermissions().CurrentUserIsAllowedToDownloadLatestInstaller() )
                    latestInstallerDownloadUrl = Common.GetProductInfoClient().GetLatestInstallerDownloadUrl();

                if ( Common.GetCurrentUserPermissions().CurrentUserIsAllowedToBuyNow() )
                    buyNowUrl = Common.GetProductInfoClient().GetBuyNowUrl();
            }
            catch
            {
            }

            AboutForm frm = new AboutForm( new AboutFormData( Common.GetProductDescription(), Common.GetProductVersion(),
                                                              Common.GetCopyright(), Common.GetCompanyName(),
                                                              Common.GetProductWebsite(), Common.GetProductKey(),
                                                              Assembly.GetExecutingAssembly(), latestInstallerDownloadUrl, buyNowUrl,
                                                              "https://www.product.example/support", "https://www.product.example/contact" ) );
            frm.ShowDialog( this );
        }

        /// <summary>
        /// Errors while building or showing the options dialog go to the common
        /// unanticipated-exception handler instead of propagating.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                OptionsForm frm = new OptionsForm( revitFunctions );
                frm.ShowDialog( this );
            }
            catch ( Exception ex )
            {
                Common.HandleUnanticipatedException( ex, "An error occurred while displaying the options.", this );
            }
        }

        /// <summary>
        /// Process.Start hands the videos address to the system's default handler.
        /// </summary>
        private void ShowVideos()
        {
            System.Diagnostics.Process.Start( AboutForm.GetVideosURL( Common.GetProductDescription() ) );
        }

        /// <summary>
        /// Clears the current configuration after an optional discard prompt, and answering No
        /// leaves everything untouched. Dropping the factory field means the next
        /// LoadSettingsFromFile creates a new factory.
        /// </summary>
        private void OpenExistingFilter(bool promptToSaveOriginal)
        {
            if ( promptToSaveOriginal && plotAndExportConfigRow != null &&
                 plotAndExportConfigRow.Table.DataSet.HasChanges() &&
                 MessageBox.Show( this, "There are changes that have not been saved. Do you want to discard them?",
                                  "Discard Pending Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                return;

            this.Text = Common.GetProductDescription();
            configFileName = string.Empty;
            // Resets the factory's data set before releasing it, together with the row that
            // belonged to it.
            if (LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO != null)
            {
                plotAndExportConfigRow = null;
                LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO.ResetPlotterAndExportedDS();
                LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO = null;
            }
            // The tree is emptied last, so no node keeps pointing into the discarded data.
            outputFormatsControl.Nodes.Clear();
        }

        /// <summary>
        /// Starts a new configuration from the default configuration file if one is set and exists,
        /// and from the product defaults otherwise. It prompts only when promptToSaveOriginal is
        /// true.
        /// </summary>
        private void CreateNewFilter( bool promptToSaveOriginal )
        {
            if ( promptToSaveOriginal && plotAndExportConfigRow != null &&
                 plotAndExportConfigRow.Table.DataSet.HasChanges() &&
                 MessageBox.Show( this, "There are changes that have not been saved. Do you want to discard them?",
                                  "Discard Pending Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                return;

            this.Text = Common.GetProductDescription();
            configFileName = string.Empty;
            // An empty or whitespace default file name means defaults are used without any
            // message.
            string defaultFileName = Common.GetPlotterAndExporterDefaultSettings().DefaultConfigFile;
            EventLoggingDS eventsLog = null;

            bool settingsLoaded = false;

            if (!string.IsNullOrWhiteSpace(defaultFileName))
            {
                 // Loaded with promptToSaveOriginal false, so no second prompt or issue dialog
                 // appears. It is also loaded with merge on, so configFileName stays empty and the
                 // next save goes through Save As instead of overwriting the default file.
                 if ( File.Exists( defaultFileName ) )
                    eventsLog = LoadSettingsFromFile( false, defaultFileName, true, out settingsLoaded );
                 else if (promptToSaveOriginal)
                 {
                    // Shown only for interactive calls; Cancel returns with the title and
                    // configFileName already reset, and OK falls through to the defaults.
                    string message = string.Format( "If you enter a file name in the Default Configuration File, the initially selected file must be valid.\r\n\r\nThe value {0} doesn't point to a valid file.", defaultFileName );
                    if ( MessageBox.Show( this, message, "Invalid File Specified", MessageBoxButtons.OKCancel, MessageBoxIcon.Question ) == DialogResult.Cancel )
                     return;
                 }
            }

            // When nothing was loaded, the previous row and data set are dropped, a configuration
            // of the product's defaults takes their place and the tree is rebuilt from it.
            if ( !settingsLoaded )
            {
                plotAndExportConfigRow = null;
                if ( LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO != null )
                    LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO.ResetPlotterAndExportedDS();
                // PopulateTreeView receives whatever row processingInit leaves in
                // plotAndExportConfigRow, because the field is null just before this call.
                processingInit();
                PopulateTreeView( plotAndExportConfigRow );
            }

            // Issues from loading the default file are shown here because the load itself was
            // called with prompting off.
            if (promptToSaveOriginal && eventsLog != null)
            {
                if (eventsLog.GetEventCount(SeverityLevel.Error) > 0 ||
                    eventsLog.GetEventCount(SeverityLevel.Warning) > 0)
                {
                    frmErrorsOrWarnings frm =
                        new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(
                                                            eventsLog,
                                                            "\"{0}\" Reports Errors Or Warnings", "Errors Or Warnings", false, true, false, false, false, null ) );
                    frm.ShowDialog( this );
                }
            }
        }

        /// <summary>
        /// Loads a configuration file into a new data set, hands it to the factory, and rebuilds
        /// the tree from its first config row. An empty targetFileName opens a file dialog first.
        /// The method returns an empty log when the user declines the overwrite prompt or cancels
        /// the dialog, and throws FileNotFoundException when the file is missing.
        /// </summary>
        private EventLoggingDS LoadSettingsFromFile( bool promptToSaveOriginal, string targetFileName, 
                                                    bool mergeWithExistingDS, out bool settingsLoaded)
        {
           // Stays an empty log on the early returns; otherwise it is replaced by the events from
           // PopulateTreeView.
           EventLoggingDS ret = new EventLoggingDS();

            settingsLoaded = false;
            if ( promptToSaveOriginal && plotAndExportConfigRow != null &&
                 plotAndExportConfigRow.Table.DataSet.HasChanges() &&
                 MessageBox.Show( this, 
                                  "Are you sure you want to overwrite the results that have not yet been saved for the current row?", 
                                  "Overwrite Pending Changes?", 
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
            {
                return ret;
            }
            
            // An empty or whitespace name means the user picks the file.
            if (string.IsNullOrWhiteSpace(targetFileName))
            {
                if (openConfigDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    return ret;
                }
                targetFileName = openConfigDialog.FileName;
            }

            // Checked after the dialog as well, so a typed path that does not exist still fails
            // here.
            if ( !File.Exists( targetFileName ) )
                throw new FileNotFoundException( string.Format( "The specified file doesn't exist.\r\n\r\nThe following setup file doesn't exist: \r\n{0}", targetFileName ), targetFileName );

            // Created lazily, so it is rebuilt after OpenExistingFilter has cleared it.
            if (LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO == null)
                LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO = new PlotterAndExporterDSFactory(Common.GetLicensingManager());

            PlotterAndExporterDS xmlPlotterAndExporterDS =
                plotterAndExporterDataFunctions.LoadPlotterAndExporterDS(targetFileName, true);

            LLCKGAHPOJKGLLLEIFFOIOPBEENDDAHHBJDO.SetPlotterAndExporterDS(xmlPlotterAndExporterDS);

            // The loaded file must hold at least one PlotAndExportConfig row, and only the first
            // one is used.
            plotAndExportConfigRow = xmlPlotterAndExporterDS.PlotAndExportConfig[0];
            
            settingsLoaded = true;

            // A merge keeps the configuration unnamed, so saving goes through Save As. Otherwise
            // the file is remembered and its name without extension goes into the title, so
            // "Site.xml" gives " - Site".
            if ( mergeWithExistingDS )
            {
                configFileName = string.Empty;
                this.Text = Common.GetProductDescription();
            }
            else
            {
                configFileName = targetFileName;
                this.Text = Common.GetProductDescription() + " - " + Path.GetFileNameWithoutExtension( configFileName );
            }
            // The tree's data context is set before population so the new nodes bind to the loaded
            // data.
            SetDataContextOfTreeView();
            ret = PopulateTreeView( plotAndExportConfigRow );

            // Issue dialog for interactive loads; non-interactive callers get the log back
            // instead.
            if (promptToSaveOriginal )
            {
                if ( ret.GetEventCount( SeverityLevel.Error ) > 0 ||
                    ret.GetEventCount( SeverityLevel.Warning ) > 0 )
                {
                    frmErrorsOrWarnings frm =
                        new frmErrorsOrWarnings( new ErrorsOrWarningsViewerSettings(
                                                            ret,
                                                            "\"{0}\" Reports Errors Or Warnings", "Errors Or Warnings", false, true, false, false, false, null ) );
                    frm.ShowDialog( this );
                }
            }
            // Everything is expanded so that every loaded row is visible at once.
            outputFormatsControl.ExpandAll();
            // Called after population, so nothing done while loading counts as a pending change
            // for the discard prompts.
            plotAndExportConfigRow.Table.DataSet.AcceptChanges();
             
            return ret;
        }

        /// <summary>
        /// Saves to the remembered file. With no file name it goes through Save As, and
        /// userCanceled reports whether that dialog was cancelled.
        /// </summary>
        private void SaveExistingData( out bool userCanceled )
        {
            userCanceled = false;
            // A merged or new configuration has no file name yet, so it always goes through Save
            // As.
            if ( string.IsNullOrWhiteSpace( configFileName ) )
            {
               SetSaveAsDialogState( out userCanceled );
               return;
            }
            PlotterAndExporterDS ds = (PlotterAndExporterDS)plotAndExportConfigRow.Table.DataSet;
            plotterAndExporterDataFunctions.SavePlotterAndExporterDS( ds, configFileName );
            // Clears the pending-change state, so the discard and overwrite prompts stay quiet
            // until the next edit.
            ds.AcceptChanges();
        }
    }
}

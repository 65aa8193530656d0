/*
 * Exports Revit views and sheets to DWF and/or DWFx files from a saved settings row, and checks
 * those settings. Export first runs ValidateSettings in export-processing mode, which also
 * resolves the output folder, and stops with the log if any error was recorded. Otherwise it
 * builds the DWF and DWFx option objects, gathers the views through GetViewsForExport, and writes
 * either one merged file or one file per view, inside a transaction that is rolled back at the
 * end. Apart from the null argument checks, every step reports into an event log dataset that goes
 * back to the caller rather than throwing. The remaining static helpers map paper format and image
 * quality enum values to and from integers, member names and display labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Handles exporting Revit DWF and DWFx files.
    /// </summary>
    internal partial class ExportDWForDWFx
    {
        #region private constants

        /// <summary>
        /// Format tag used in the transaction name, as the file extension given to every built file
        /// name, in the configuration display name used by validation, and as an argument to the
        /// wildcard and view set lookups.
        /// </summary>
        private const ExportFormat _ExportFormat = ExportFormat.DWForDWFx;

        #endregion

        #region helper functions

        /// <summary>
        /// Checks whether the native DWF/DWFx export is available.
        /// </summary>
        internal static Boolean IsRevit2021OrHigher()
        {
            // The result comes only from IsDWFExportAvailable, so no version number is checked
            // despite the method name. ValidateSettings treats false as an error when exporting or
            // prevalidating, and as a warning when validating a configuration.
            return OptionalFunctionalityUtils.IsDWFExportAvailable();
        }

        /// <summary>
        /// Export DWF/DWFx.
        /// </summary>
        internal static EventLoggingDS Export(PlotterAndExporterDS.ExportDWFDWFxSettingRow settingsRow, RevitDocumentFunctions revDocFunctions, string exportFolderPath, ExportDocument scheduledTaskObj)
        {
            // Null settings, document functions or task object throw at once, and every later
            // problem goes into the returned log. The folder actually written to is the out value
            // from ValidateSettings, not exportFolderPath directly.
            if (settingsRow == null)
            {
                throw new ArgumentNullException("settingsRow");
            }
            if (revDocFunctions == null)
            {
                throw new ArgumentNullException("revDocFunctions");
            }
            if (scheduledTaskObj == null)
            {
                throw new ArgumentNullException("scheduledTaskObj");
            }
            // Single() throws unless the settings row's dataset holds exactly one
            // PlotAndExportConfig row. That row supplies the date format and the invalid-character
            // replacement for every file name built below.
            PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow = ((PlotterAndExporterDS)settingsRow.Table.DataSet).PlotAndExportConfig.Single();

            EventLoggingDSFunctions eventLoggingFunctionsLocal = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);

            // Events raised by Export itself are filed under the general dashboard element name,
            // while validation events carry their own configuration-name element.
            string dashBoardElementName = Common._GC.DashboardElementName_General_General;

            eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, "Start checks", dashBoardElementName);

            //Find out the ExportFolder
            string exportFolder = string.Empty;

            // Validation runs in ExportProcessing mode, so the support, row, format, quality and
            // naming checks raise errors wherever that mode allows. The resolved output folder
            // comes back through exportFolder. The task's diagnosticsMode flag is passed as the
            // prevalidation argument.
            EventLoggingDS cachedEventDS = ValidateSettings(settingsRow, SettingsValidationMode.ExportProcessing, revDocFunctions, scheduledTaskObj.exportStartTime, exportFolderPath, scheduledTaskObj.diagnosticsMode, out exportFolder);

            eventLoggingFunctionsLocal.EventLoggingDS.Merge(cachedEventDS);
            // Any validation error ends the export before a transaction is opened or any file is
            // touched. Warnings alone let the export go on.
            if ((eventLoggingFunctionsLocal.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0))
            {
                return eventLoggingFunctionsLocal.EventLoggingDS;
            }

            eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, "End checks", dashBoardElementName);

            // Each options object stays null unless its format is switched on. It is passed to
            // Export only inside the matching ExportToDWF or ExportToDWFx branch, so a null object
            // is not handed to the export call.
            DWFExportOptions dwfOptions = null;

            DWFXExportOptions dwfxOptions = null;

            // The potential count is the size of the collected view list and serves as the
            // progress denominator. The exported count rises as the per-view loop reaches each
            // view.
            int uCountOfExportedViews = 0;
            int uCountOfPotentialExportedViews = 0;
            string strEventMessage = string.Empty;

            string strExportedViewType = string.Empty;
            TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow viewTypeRow = null;

            string strProgressUpdateMessage = string.Empty;

            // Cleared only when the progress report before a combined export returns true, which
            // skips the combined file entirely.
            Boolean exportInSingleFile = true;

            string exportFilePath = string.Empty;

            // Everything runs inside a transaction that is rolled back after the try block, so no
            // change made to the document during the export is kept.
            using (Transaction trans = new Transaction(revDocFunctions.AccessDocument()))
            {
                trans.Start("Exporting " + ExportFormatUtils.GetDisplayName(_ExportFormat));
                try
                {

                    if (settingsRow.ExportToDWF)
                    {
                        dwfOptions = new DWFExportOptions();

                        // Settings are copied one to one into the DWF options, and StopOnError is
                        // always set. MergedViews follows ExportToSingleFile, so the combined path
                        // writes every view of the set into one file.
                        dwfOptions.StopOnError = true;

                        dwfOptions.ExportObjectData = settingsRow.ExportObjectElementProperties;

                        dwfOptions.ExportingAreas = settingsRow.ExportRoomsSpacesAreasInSepBoundaryLayer;

                        dwfOptions.ExportTexture = settingsRow.ExportTextureSettings;

                        if (settingsRow.ExportToSingleFile)
                        {
                            dwfOptions.MergedViews = true;
                        }
                        else
                        {
                            dwfOptions.MergedViews = false;
                        }

                        // The stored integer is cast straight to ExportPaperFormat without a check
                        // against the defined members. It is the enum's underlying value, which is
                        // the same form GetPaperFormat(int) reads.
                        dwfOptions.PaperFormat = (ExportPaperFormat)settingsRow.PaperSizeEnumValue;

                        dwfOptions.PortraitLayout = settingsRow.UsePortraitLayout;

                        dwfOptions.CropBoxVisible = !settingsRow.HideCropBoundaries;

                        // Standard format means lossless images with no quality setting. For
                        // compressed graphics the stored integer is mapped through
                        // GetImageQuality, and ImageQuality is set only when it maps to a member.
                        // ValidateSettings has already reported an unmapped value as an error in
                        // this mode, so Export returned before reaching this point.
                        if (settingsRow.GraphicsUseStandardFormat)
                        {
                            dwfOptions.ImageFormat = DWFImageFormat.Lossless;
                        }
                        else
                        {
                            dwfOptions.ImageFormat = DWFImageFormat.Lossy;

                            if (GetImageQuality(settingsRow.GraphicsCompressedRasterQuality).HasValue)
                            {
                                dwfOptions.ImageQuality = GetImageQuality(settingsRow.GraphicsCompressedRasterQuality).Value;
                            }

                        }

                    }

                    if (settingsRow.ExportToDWFx)
                    {
                        // The DWFx options are filled from the same settings fields as the DWF
                        // options. Both files of a run therefore share the paper, layout, crop
                        // box, object data, area and image settings.
                        dwfxOptions = new DWFXExportOptions();

                        dwfxOptions.StopOnError = true;

                        dwfxOptions.ExportObjectData = settingsRow.ExportObjectElementProperties;

                        dwfxOptions.ExportingAreas = settingsRow.ExportRoomsSpacesAreasInSepBoundaryLayer;

                        dwfxOptions.ExportTexture = settingsRow.ExportTextureSettings;

                        if (settingsRow.ExportToSingleFile)
                        {
                            dwfxOptions.MergedViews = true;
                        }
                        else
                        {
                            dwfxOptions.MergedViews = false;
                        }

                        dwfxOptions.PaperFormat = (ExportPaperFormat)settingsRow.PaperSizeEnumValue;

                        dwfxOptions.PortraitLayout = settingsRow.UsePortraitLayout;

                        dwfxOptions.CropBoxVisible = !settingsRow.HideCropBoundaries;

                        if (settingsRow.GraphicsUseStandardFormat)
                        {
                            dwfxOptions.ImageFormat = DWFImageFormat.Lossless;
                        }
                        else
                        {
                            dwfxOptions.ImageFormat = DWFImageFormat.Lossy;

                            if (GetImageQuality(settingsRow.GraphicsCompressedRasterQuality).HasValue)
                            {
                                dwfxOptions.ImageQuality = GetImageQuality(settingsRow.GraphicsCompressedRasterQuality).Value;
                            }

                        }

                    }

                    ViewSet viewSetForExport = null;
                    List<View> exportedViewList = null;

                    //Create the ViewSet
                    GetViewsForExport(settingsRow, revDocFunctions, eventLoggingFunctionsLocal, dashBoardElementName, out viewSetForExport, out exportedViewList);

                    // An empty list is logged as an error and nothing else is exported. The
                    // finally block still closes progress, and the transaction is still rolled
                    // back.
                    if (exportedViewList.Count == 0)
                    {
                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, "No views for export found. Export cancelled. ", dashBoardElementName);
                    }
                    else
                    {
                        uCountOfPotentialExportedViews = exportedViewList.Count;

                        // Single-file mode makes at most one export call per enabled format, with
                        // the whole view set.
                        if (settingsRow.ExportToSingleFile)
                        {
                            // A true return from ReportProgress is treated as a cancellation. A
                            // warning with the shared cancellation message is logged and no
                            // combined file is written.
                            if (scheduledTaskObj.ReportProgress("Export DWF/DWFx", 10, null, null))
                            {
                                eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, Common.ExportCancelledMutexNotObtainedMessage, dashBoardElementName);

                                exportInSingleFile = false;
                            }

                            if (exportInSingleFile)
                            {
                                // Combined naming uses the combined-name parameter rows, and their
                                // values are cached through the project-information call with no
                                // view passed. The extension, separator, date-stamp flag, date
                                // format and replacement character all go to BuildValidFileName.
                                List<FileNamingParameter> combinedFileNaming = settingsRow.GetExportDWFDWFxCombinedFileNamingParameters(true);

                                revDocFunctions.AddStandardProjectInfoFileNamingParametersToCache(combinedFileNaming, settingsRow.CombinedFileNameCustomText1, settingsRow.CombinedFileNameCustomText2, plotAndExportConfigRow.DateFormat);

                                string exportFileName = Common.BuildValidFileName(combinedFileNaming, settingsRow.CombinedFileNameSeparator, ExportFormatUtils.GetFileExtension(_ExportFormat), settingsRow.CombinedFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);

                                string combinedFullFilePath = Path.Combine(exportFolder, exportFileName);

                                // An existing file only raises a warning, and the export call
                                // still goes ahead. In diagnostics mode the Export call is skipped
                                // but the done event is still logged.
                                if (settingsRow.ExportToDWF)
                                {
                                    if (File.Exists(combinedFullFilePath))
                                    {
                                        strEventMessage = string.Format("File {0} with same name already exists in the export folder and will be overwritten.", combinedFullFilePath);

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);
                                    }

                                    strEventMessage = string.Format("Combined file {0} is being exported...", combinedFullFilePath);
                                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);

                                    try
                                    {
                                        if (!scheduledTaskObj.diagnosticsMode)
                                        {
                                            // The whole set goes into one call with MergedViews
                                            // set. A failure is caught here, so the DWFx branch
                                            // below still runs.
                                            revDocFunctions.AccessDocument().Export(exportFolder, exportFileName, viewSetForExport, dwfOptions);
                                        }

                                        strEventMessage = string.Format("Exporting {0} done.", combinedFullFilePath);

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Event, strEventMessage, dashBoardElementName);
                                    }
                                    catch (Exception ex)
                                    {
                                        strEventMessage = string.Format("FAILED to export {0}. Error: {1}", combinedFullFilePath, ex.Message);
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, strEventMessage, dashBoardElementName);
                                    }

                                }

                                if (settingsRow.ExportToDWFx)
                                {
                                    // The DWFx name is the full combined name with the DWFx
                                    // extension appended after it, so it keeps the extension that
                                    // BuildValidFileName already added. The same concatenation is
                                    // used for the existence check, the messages and the Export
                                    // call.
                                    if (File.Exists(combinedFullFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx)))
                                    {
                                        strEventMessage = string.Format("File {0} with same name already exists in the export folder and will be overwritten.", combinedFullFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx));

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);
                                    }


                                    strEventMessage = string.Format("Combined file {0} is being exported...", combinedFullFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx));
                                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);

                                    try
                                    {
                                        if (!scheduledTaskObj.diagnosticsMode)
                                        {
                                            revDocFunctions.AccessDocument().Export(exportFolder, exportFileName + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx), viewSetForExport, dwfxOptions);
                                        }

                                        strEventMessage = string.Format("Exporting {0} done.", combinedFullFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx));

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Event, strEventMessage, dashBoardElementName);
                                    }
                                    catch (Exception ex)
                                    {
                                        strEventMessage = string.Format("FAILED to export {0}. Error: {1}", combinedFullFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx), ex.Message);
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, strEventMessage, dashBoardElementName);
                                    }
                                }

                            }
                        }
                        else // if (settingsRow.ExportToSingleFile) == false
                        {

                            // These naming fields are reassigned for every view, from either the
                            // sheet or the view settings.
                            List<FileNamingParameter> exportFileNaming = null;

                            string exportFileNameCustomText1 = null;
                            string exportFileNameCustomText2 = null;
                            string exportFileNameSeparator = string.Empty;
                            Boolean exportFileNameAppendDateTime = false;

                            foreach (View itemView in exportedViewList)
                            {
                                uCountOfExportedViews = uCountOfExportedViews + 1;

                                // The dashboard view type lookup only feeds the progress and log
                                // text. A type with no row is shown as '<NULL>'.
                                viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(itemView.ViewType);
                                if (viewTypeRow != null)
                                {
                                    strExportedViewType = viewTypeRow.DisplayName;
                                }
                                else
                                {
                                    strExportedViewType = "<NULL>";
                                }

                                strProgressUpdateMessage = strExportedViewType + " | " + itemView.Name;

                                // Sheets and other views get different wording in the progress
                                // message.
                                if (itemView.ViewType == ViewType.DrawingSheet)
                                {
                                    strEventMessage = string.Format("Exporting Sheet {0} of {1} ({2})...", uCountOfExportedViews, uCountOfPotentialExportedViews, strProgressUpdateMessage);
                                }
                                else
                                {
                                    strEventMessage = string.Format("Exporting View {0} of {1} ({2})...", uCountOfExportedViews, uCountOfPotentialExportedViews, strProgressUpdateMessage);
                                }

                                // Progress runs from 10 to 100 in integer arithmetic, multiplying
                                // before dividing. With 4 views the first reports 10 + 90*1/4 = 10
                                // + 22 = 32, and the last reports 10 + 90 = 100. A true return is
                                // treated as cancellation: a warning is logged, the loop is left,
                                // and the remaining views are not exported.
                                if (scheduledTaskObj.ReportProgress(strEventMessage, 10 + (90 * uCountOfExportedViews / uCountOfPotentialExportedViews), null, null))
                                {
                                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, Common.ExportCancelledMutexNotObtainedMessage, dashBoardElementName);

                                    break;
                                }

                                // Sheets and other views have separate naming parameter lists,
                                // custom texts, separators and date-stamp flags, and the choice is
                                // made per item.
                                if (itemView.ViewType == ViewType.DrawingSheet)
                                {
                                    exportFileNaming = settingsRow.GetExportDWFDWFxSheetFileNamingParameters(true);

                                    exportFileNameCustomText1 = settingsRow.SheetFileNameCustomText1;
                                    exportFileNameCustomText2 = settingsRow.SheetFileNameCustomText2;
                                    exportFileNameSeparator = settingsRow.SheetFileNameSeparator;
                                    exportFileNameAppendDateTime = settingsRow.SheetFileNameAppendDateTime;
                                }
                                else
                                {
                                    exportFileNaming = settingsRow.GetExportDWFDWFxViewFileNamingParameters(true);

                                    exportFileNameCustomText1 = settingsRow.ViewFileNameCustomText1;
                                    exportFileNameCustomText2 = settingsRow.ViewFileNameCustomText2;
                                    exportFileNameSeparator = settingsRow.ViewFileNameSeparator;
                                    exportFileNameAppendDateTime = settingsRow.ViewFileNameAppendDateTime;
                                }

                                // Called for every view, with the current view and the custom
                                // texts chosen above, before the file name is built from the same
                                // parameter list.
                                revDocFunctions.AddParameterValuesToCache(exportFileNaming, itemView, exportFileNameCustomText1, exportFileNameCustomText2, plotAndExportConfigRow.DateFormat);

                                string exportFileName = Common.BuildValidFileName(exportFileNaming, exportFileNameSeparator, ExportFormatUtils.GetFileExtension(_ExportFormat), exportFileNameAppendDateTime, plotAndExportConfigRow.DateFormat, plotAndExportConfigRow.ReplaceInvalidFileCharsWith, true);

                                exportFilePath = Path.Combine(exportFolder, exportFileName);

                                // The shared ViewSet is emptied and refilled with just this view,
                                // so each Export call receives a single view. After the loop the
                                // set no longer holds the full selection.
                                viewSetForExport.Clear();

                                viewSetForExport.Insert(itemView);

                                // DWF and DWFx exports of a view are independent. A failure in one
                                // is logged as an error and the other still runs.
                                if (settingsRow.ExportToDWF)
                                {
                                    if (File.Exists(exportFilePath))
                                    {
                                        strEventMessage = string.Format("File {0} with same name already exists in the export folder and will be overwritten.", exportFilePath);

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);
                                    }

                                    if (itemView.ViewType == ViewType.DrawingSheet)
                                    {
                                        strEventMessage = string.Format("File {1} for Sheet {0} is being exported...", strProgressUpdateMessage, exportFilePath);
                                    }
                                    else
                                    {
                                        strEventMessage = string.Format("File {1} for View {0} is being exported...", strProgressUpdateMessage, exportFilePath);
                                    }
                                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);

                                    try
                                    {
                                        if (!scheduledTaskObj.diagnosticsMode)
                                        {
                                            revDocFunctions.AccessDocument().Export(exportFolder, exportFileName, viewSetForExport, dwfOptions);
                                        }
                                        strEventMessage = strEventMessage.Replace("FAILED to export", "Exported");
                                        // The success event reuses the 'is being exported' message
                                        // with the verb changed to 'is exported'. In diagnostics
                                        // mode no file is written, but this event is still logged.
                                        strEventMessage = strEventMessage.Replace("is being exported", "is exported");
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Event, strEventMessage, dashBoardElementName);
                                    }
                                    catch (Exception ex)
                                    {
                                        strEventMessage = string.Format("FAILED to export {0}. Error: {1}", exportFilePath, ex.Message);
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, strEventMessage, dashBoardElementName);
                                    }
                                }

                                if (settingsRow.ExportToDWFx)
                                {
                                    // As in the combined path, the DWFx name is the per-view file
                                    // name with the DWFx extension appended. The DWF and DWFx
                                    // files of one view therefore share the same base name.
                                    string exportFilePathX = exportFilePath + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx);

                                    if (File.Exists(exportFilePathX))
                                    {
                                        strEventMessage = string.Format("File {0} with same name already exists in the export folder and will be overwritten.", exportFilePathX);

                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);
                                    }

                                    if (itemView.ViewType == ViewType.DrawingSheet)
                                    {
                                        strEventMessage = string.Format("File {1} for Sheet {0} is being exported...", strProgressUpdateMessage, exportFilePathX);
                                    }
                                    else
                                    {
                                        strEventMessage = string.Format("File {1} for View {0} is being exported...", strProgressUpdateMessage, exportFilePathX);
                                    }
                                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);

                                    try
                                    {
                                        if (!scheduledTaskObj.diagnosticsMode)
                                        {
                                            revDocFunctions.AccessDocument().Export(exportFolder, exportFileName + ExportFormatUtils.GetFileExtension(ExportFormat.DWFx), viewSetForExport, dwfxOptions);
                                        }
                                        strEventMessage = strEventMessage.Replace("FAILED to export", "Exported");
                                        strEventMessage = strEventMessage.Replace("is being exported", "is exported");
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Event, strEventMessage, dashBoardElementName);
                                    }
                                    catch (Exception ex)
                                    {
                                        strEventMessage = string.Format("FAILED to export {0}. Error: {1}", exportFilePathX, ex.Message);
                                        eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, strEventMessage, dashBoardElementName);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches anything thrown outside the per-file try blocks, for example while
                    // collecting views or building names. The run then ends with a single error
                    // event, and views not yet reached are not exported.
                    strEventMessage = string.Format("Unable to export! Error: {0}", ex.Message);

                    eventLoggingFunctionsLocal.AddEvent(SeverityLevel.Error, strEventMessage, dashBoardElementName);
                }
                finally
                {
                    //Close the progress
                    scheduledTaskObj.ReportProgress(string.Empty, 100, null, null);
                }

                // Reached after success or failure alike, because the catch above absorbs
                // exceptions from the export work.
                trans.RollBack();
            }

            // Callers read the outcome from this log: Error entries mark failed steps, and Event
            // entries mark each file reported as done.
            return eventLoggingFunctionsLocal.EventLoggingDS;
        }

        /// <summary>
        /// Collects the views and sheets to export, in the order of the rows' sort order.
        /// </summary>
        private static void GetViewsForExport(PlotterAndExporterDS.ExportDWFDWFxSettingRow settingsRow, RevitDocumentFunctions revDocFunctions, EventLoggingDSFunctions eventLoggingFunctions, string dashBoardElementName, out ViewSet allViewsCombined, out List<View> allViewsSeparate)
        {
            // Rows are taken in sort order, and only those with IncludeInExport are used. A row
            // names a single view or sheet, a wildcard, or a view/sheet set. IsViewInExportList
            // drops duplicates, so a view reached by two rows keeps the position of the first.
            // Wildcard and set matches that an included named row lists are left for that row,
            // even if that row comes later.
            if (settingsRow == null)
            {
                throw new ArgumentNullException("settingsRow");
            }
            if (revDocFunctions == null)
            {
                throw new ArgumentNullException("revDocFunctions");
            }
            if (eventLoggingFunctions == null)
            {
                throw new ArgumentNullException("eventLoggingFunctions");
            }

            // Both outs are assigned before any lookup, so callers get non-null collections even
            // when no row yields a view.
            allViewsCombined = new ViewSet();
            allViewsSeparate = new List<View>();

            DashboardDS.ProjectViewRow existingProjectViewRow = null;
            ViewType viewType;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            string strEventMessage = string.Empty;
            string strProjectViewsMessage = string.Empty;

            foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow currExportRow in settingsRow.GetExportDWFDWFxViewRowsBySortOrder())
            {
                if (currExportRow.IncludeInExport)
                {
                    viewType = (ViewType)currExportRow.ViewType;

                    // The dashboard type row is looked up for every included row. A type with no
                    // row shows as "<NULL>" in the named-view messages.
                    viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(viewType);

                    // For named rows, sheets are found by name plus sheet number and other views
                    // by name plus view type. A miss logs a warning and moves on to the next row.
                    if (!currExportRow.IsNameWildcard && !currExportRow.IsNameViewSheetSet)
                    {
                        existingProjectViewRow = null;

                        strProjectViewsMessage = string.Empty;

                        if (currExportRow.ViewType == (int)ViewType.DrawingSheet)
                        {
                            existingProjectViewRow = revDocFunctions.SheetCalledBy(currExportRow.Name, currExportRow.SheetNumber);

                            string viewname = string.Format("{0} | {1}", currExportRow.SheetNumber, currExportRow.Name);

                            strEventMessage = string.Format("Sheet '{0}' defined in the current row not available for export.", viewname);
                            strProjectViewsMessage = string.Format("Sheet '{0}' in the Project Views.", viewname);

                        }
                        else
                        {
                            existingProjectViewRow = revDocFunctions.WorkingViewCalledBy(currExportRow.Name, viewType);

                            strEventMessage = string.Format("{0} '{1}' defined in the current row not available for export.", viewTypeRow != null ? viewTypeRow.DisplayName : "<NULL>", currExportRow.Name);
                            strProjectViewsMessage = string.Format("{0} '{1}' in the Project Views.", viewTypeRow != null ? viewTypeRow.DisplayName : "<NULL>", currExportRow.Name);
                        }

                        if (existingProjectViewRow == null)
                        {
                            eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);

                            continue;
                        }

                        // The view is added only if it is not already in the list. The information
                        // event is logged only when AddViewToPrintSet returns true.
                        if (!ProjectViewRowUtils.IsViewInExportList(revDocFunctions, existingProjectViewRow, allViewsSeparate) && ProjectViewRowUtils.AddViewToPrintSet(existingProjectViewRow, allViewsCombined, allViewsSeparate, revDocFunctions.AccessDocument(), true, eventLoggingFunctions, dashBoardElementName))
                        {
                            eventLoggingFunctions.AddEvent(SeverityLevel.Information, strProjectViewsMessage, dashBoardElementName);
                        }

                    }
                    else
                    {
                        // Default label for messages about wildcard rows. View/sheet set rows
                        // replace it.
                        string strWildcardType = "Standard View, View Schedule, Sheet List";

                        List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow> existingProjectViewRows = null;

                        if (currExportRow.IsNameWildcard)
                        {
                            int? viewTypeLocal;
                            int? viewDisciplineLocal;

                            viewTypeLocal = null;
                            if (!currExportRow.IsWildcardViewTypeNull())
                            {
                                viewTypeLocal = currExportRow.WildcardViewType;
                            }

                            viewDisciplineLocal = null;
                            if (!currExportRow.IsWildcardViewDisciplineNull())
                            {
                                viewDisciplineLocal = currExportRow.WildcardViewDiscipline;
                            }

                            // A wildcard counts as a sheet wildcard when either the row's own type
                            // or its wildcard view type is the sheet type. The sheet lookup is
                            // given the discipline but no view type.
                            if (currExportRow.ViewType == (Int32)ViewType.DrawingSheet || (viewTypeLocal.HasValue && viewTypeLocal.Value == (Int32)ViewType.DrawingSheet))
                            {
                                strEventMessage = string.Format("Sheet Wildcard '{0}'", currExportRow.WildcardDescription);

                                existingProjectViewRows = revDocFunctions.SheetsCalledBy(_ExportFormat, currExportRow.Name, viewDisciplineLocal, currExportRow.IsWildcardCaseSensitive, true, currExportRow.WildcardFilterByRevisionSequences, currExportRow.WildcardRevisionCustomSequences, currExportRow.WildcardRevisionHighestIssued, currExportRow.WildcardRevisionHighestDefined, currExportRow.WildcardParameterFilterSettings, revDocFunctions.AccessDocument());

                            }
                            else
                            {
                                strEventMessage = string.Format("View Wildcard '{0}'", currExportRow.WildcardDescription);

                                existingProjectViewRows = revDocFunctions.WorkingViewsCalledBy(_ExportFormat, currExportRow.Name, viewTypeLocal, viewDisciplineLocal, currExportRow.IsWildcardCaseSensitive, true, currExportRow.WildcardFilterByRevisionSequences, currExportRow.WildcardRevisionCustomSequences, currExportRow.WildcardRevisionHighestIssued, currExportRow.WildcardRevisionHighestDefined, currExportRow.WildcardParameterFilterSettings, revDocFunctions.AccessDocument());

                            }
                        }
                        else if (currExportRow.IsNameViewSheetSet)
                        {
                            strWildcardType = "View/Sheet Set";

                            strEventMessage = string.Format("ViewSheetSet '{0}' defined in the current row", currExportRow.Name);

                            Boolean viewSheetSetExists;

                            existingProjectViewRows = revDocFunctions.WorkingViewsCalledBy(currExportRow.Name, _ExportFormat, out viewSheetSetExists);

                        }

                        // Wildcard and set rows that match nothing log a warning and skip the row.
                        if (existingProjectViewRows.Count == 0)
                        {
                            eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);

                            continue;
                        }

                        List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow> potentialExportProjectViewRows = new List<DashboardDS.ProjectViewRow>();

                        // Candidates are filtered in two steps. Any candidate that an included
                        // named row lists anywhere in the settings is left for that row, and any
                        // already collected is dropped. Example: a wildcard first in order matches
                        // A and B, and a later named row lists B. Only A is added here, and B is
                        // added when the named row is reached.
                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow existingProjectViewRow1 in existingProjectViewRows)
                        {
                            if (IsViewIncludedExplicitly(existingProjectViewRow1, settingsRow.GetExportDWFDWFxViewRows()))
                            {
                                continue;
                            }

                            if (ProjectViewRowUtils.IsViewInExportList(revDocFunctions, existingProjectViewRow1, allViewsSeparate))
                            {
                                continue;
                            }

                            potentialExportProjectViewRows.Add(existingProjectViewRow1);
                        }

                        // If the filters removed every match, only a warning is logged, not an
                        // error.
                        if (potentialExportProjectViewRows.Count == 0)
                        {
                            strEventMessage = string.Format("With the '{0}' Wildcard '{1}', no additional views were found, all of them already existed in the collection.", currExportRow.WildcardDescription, strWildcardType);

                            eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strEventMessage, dashBoardElementName);

                            continue;
                        }

                        strEventMessage = string.Format("With the '{0}' Wildcard '{1}', found following additional views.", currExportRow.WildcardDescription, strWildcardType);

                        eventLoggingFunctions.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);

                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow potentialExportProjectViewRow in potentialExportProjectViewRows)
                        {
                            // Only views that AddViewToPrintSet accepts get an 'added' event, so
                            // these lines list exactly what this row contributed.
                            if (ProjectViewRowUtils.AddViewToPrintSet(potentialExportProjectViewRow, allViewsCombined, allViewsSeparate, revDocFunctions.AccessDocument(), true, eventLoggingFunctions, dashBoardElementName))
                            {
                                strEventMessage = string.Format("View '{0} | {1}' added.", potentialExportProjectViewRow.Name, potentialExportProjectViewRow.ViewTypeRow.DisplayName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Information, strEventMessage, dashBoardElementName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when some non-wildcard row has the same name (a case-sensitive
        /// invariant-culture comparison) and the same view type ID as the candidate, and is
        /// included in export. Rows not included in export never hold back a wildcard match. Sheet
        /// numbers are not compared, and an empty array returns false.
        /// </summary>
        private static Boolean IsViewIncludedExplicitly(TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow possibleView, PlotterAndExporterDS.ExportDWFDWFxViewRow[] currViewRows)
        {
            if (possibleView == null)
            {
                throw new ArgumentNullException("possibleView");
            }

            if (currViewRows == null)
            {
                throw new ArgumentNullException("currViewRows");
            }

            foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow currViewRow in currViewRows)
            {
                if (currViewRow.IsNameWildcard)
                {
                    continue;
                }

                if (currViewRow.Name.Equals(possibleView.Name, StringComparison.InvariantCulture) && currViewRow.ViewType == possibleView.ViewTypeID)
                {
                    if (currViewRow.IncludeInExport)
                    {
                        return true;
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Validates the DWF/DWFx export settings and determines the export folder.
        /// </summary>
        internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportDWFDWFxSettingRow settingsRow, SettingsValidationMode settingsValidationMode, RevitDocumentFunctions revDocFunctions, DateTime exportGenerationTime, string exportFolderPath, Boolean forPrevalidation, out string exportFolderPathOUT)
        {
            // Collects findings into its own event log and returns it. ExportProcessing and
            // RunNowPrevalidation raise most checks as errors, other modes mostly as warnings, and
            // a few checks are errors in every mode. exportFolderPathOUT starts null and is set
            // only by ValidateOutputDirectory at the end.
            if (settingsRow == null)
            {
                throw new ArgumentNullException("settingsRow");
            }
            if (revDocFunctions == null)
            {
                throw new ArgumentNullException("revDocFunctions");
            }

            exportFolderPathOUT = null;

            Boolean checkOutPutPath = false;
            Boolean createDateStampSubfolderFromConfig = false;

            // Only ExportProcessing passes true for the two extra logger constructor flags.
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
            {
                checkOutPutPath = true;
                createDateStampSubfolderFromConfig = true;
            }

            EventLoggingDSFunctions eventLoggingFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, checkOutPutPath, createDateStampSubfolderFromConfig);

            // Every validation event is filed under this format-specific configuration-name
            // element.
            string eventDataElementName = ExportFormatUtils.GetDisplayName(_ExportFormat) + " Configuration Name";

            string strMessage = null;

            int exportableViewsCount = 0;
            int exportableSheetsCount = 0;
            DashboardDS.ProjectViewRow existingProjectViewRow = null;
            DashboardDS.ViewTypeRow viewTypeRow = null;
            string viewTypeName = string.Empty;
            int? viewTypeLocal;
            string viewTypeDisplayName = string.Empty;
            int? viewDisciplineLocal;
            string viewDisciplineDisplayName = string.Empty;
            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow> existingProjectViewRows = null;
            Boolean viewSheetSetExists;

            #region initial checks

            // The support, row and count checks run only in these three modes, and other modes go
            // straight to the format check. In these modes a row not included in export returns
            // here with nothing added, which skips the folder check and leaves exportFolderPathOUT
            // null.
            if (settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation || settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
            {
                if (!settingsRow.IncludeInExport)
                {
                    return eventLoggingFunctions.EventLoggingDS;
                }

                // The support check does not return, so the row and naming checks below still run
                // and add their findings to the same log.
                if (!IsRevit2021OrHigher())
                {
                    strMessage = "This Revit release does not support native DWF/DWFx export.";

                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                    }
                    else if (settingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation)
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                    }

                }


                // 1.

                if (settingsRow.GetExportDWFDWFxViewRows().Length == 0)
                {
                    // Having no rows at all is an error in all three modes, including
                    // configuration validation.
                    strMessage = "No rows defined for exporting DWF/DWFX. At least one view or sheet row must be defined for exporting, nothing is exported.";
                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                }

                //First, check the view rows
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow currViewRow in settingsRow.GetExportDWFDWFxViewRowsForViews(true))
                {

                    if (currViewRow.IsNameWildcard == false)
                    {
                        existingProjectViewRow = null;

                        existingProjectViewRow = revDocFunctions.WorkingViewCalledBy(currViewRow.Name, (ViewType)currViewRow.ViewType);

                        if (existingProjectViewRow == null)
                        {
                            viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(currViewRow.ViewType);
                            viewTypeName = "<NULL>";

                            if (viewTypeRow != null)
                            {
                                viewTypeName = viewTypeRow.DisplayName;
                            }

                            strMessage = string.Format("View '{0}' ({1}) defined in the current row not found in the document, won't be exported.", currViewRow.Name, viewTypeName);
                            eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);

                            continue;
                        }

                        exportableViewsCount = exportableViewsCount + 1;
                        continue;
                    }


                    //wildcard views

                    viewTypeDisplayName = "Standard View, View Schedule, Sheet List";

                    // The message labels fall back to the default type label and to 'Any
                    // Discipline' when the wildcard has no type or discipline, when the type is
                    // Undefined, or when no dashboard row matches. The type and discipline values
                    // themselves still go to the lookup.
                    if (currViewRow.IsWildcardViewTypeNull())
                    {
                        viewTypeLocal = null;
                    }
                    else
                    {
                        viewTypeLocal = currViewRow.WildcardViewType;

                        if (viewTypeLocal.Value != (int)ViewType.Undefined)
                        {
                            viewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(viewTypeLocal.Value);
                            if (viewTypeRow != null)
                            {
                                viewTypeDisplayName = viewTypeRow.DisplayName;
                            }
                        }
                    }

                    viewDisciplineDisplayName = "Any Discipline";

                    if (currViewRow.IsWildcardViewDisciplineNull())
                    {
                        viewDisciplineLocal = null;
                    }
                    else
                    {
                        viewDisciplineLocal = currViewRow.WildcardViewDiscipline;

                        DashboardDS.ViewDisciplineRow currViewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(viewDisciplineLocal.Value);
                        if (currViewDisciplineRow != null)
                        {
                            viewDisciplineDisplayName = currViewDisciplineRow.DisplayName;
                        }

                    }

                    existingProjectViewRows = revDocFunctions.WorkingViewsCalledBy(_ExportFormat, currViewRow.Name, viewTypeLocal, viewDisciplineLocal, currViewRow.IsWildcardCaseSensitive, true, currViewRow.WildcardFilterByRevisionSequences, currViewRow.WildcardRevisionCustomSequences, currViewRow.WildcardRevisionHighestIssued, currViewRow.WildcardRevisionHighestDefined, currViewRow.WildcardParameterFilterSettings, revDocFunctions.AccessDocument());

                    // The match count, not a found flag, is added to the view total. A wildcard
                    // with no matches raises a warning naming its type and discipline labels.
                    exportableViewsCount = exportableViewsCount + existingProjectViewRows.Count;

                    if (existingProjectViewRows.Count == 0)
                    {
                        strMessage = string.Format("View Wildcard '{0}' ({1}/{2}) yielded no views or sheets for export.", currViewRow.Name, viewTypeDisplayName, viewDisciplineDisplayName);
                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                    }

                }

                //Then, check the sheet rows

                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow currViewRow in settingsRow.GetExportDWFDWFxViewRowsForSheets(true))
                {
                    if (currViewRow.IsNameWildcard == false)
                    {
                        existingProjectViewRow = null;

                        existingProjectViewRow = revDocFunctions.SheetCalledBy(currViewRow.Name, currViewRow.SheetNumber);

                        if ((existingProjectViewRow == null))
                        {
                            strMessage = string.Format("Sheet '{0} | {1}' defined in the current row not found in the document, won't be exported.", currViewRow.SheetNumber, currViewRow.Name);

                            eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);

                            continue;
                        }

                        exportableSheetsCount = exportableSheetsCount + 1;
                        continue;
                    }


                    //wildcard sheets
                    viewDisciplineLocal = null;

                    // Sheet wildcards here are resolved with a null discipline argument, and each
                    // match adds to the sheet total.
                    existingProjectViewRows = revDocFunctions.SheetsCalledBy(_ExportFormat, currViewRow.Name, viewDisciplineLocal, currViewRow.IsWildcardCaseSensitive, true, currViewRow.WildcardFilterByRevisionSequences, currViewRow.WildcardRevisionCustomSequences, currViewRow.WildcardRevisionHighestIssued, currViewRow.WildcardRevisionHighestDefined, currViewRow.WildcardParameterFilterSettings, revDocFunctions.AccessDocument());

                    exportableSheetsCount = exportableSheetsCount + existingProjectViewRows.Count;

                    if (existingProjectViewRows.Count == 0)
                    {
                        strMessage = string.Format("Sheet Wildcard '{0}' yielded no sheets for export.", currViewRow.Name);
                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                    }

                }

                // A set row warns when the set does not exist. For an existing set, each returned
                // member adds to the sheet total or the view total according to its type ID.
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow currViewRow in settingsRow.GetExportDWFDWFxViewRowsForViewSheetSets(true))
                {
                    existingProjectViewRows = revDocFunctions.WorkingViewsCalledBy(currViewRow.Name, _ExportFormat, out viewSheetSetExists);

                    if (!viewSheetSetExists)
                    {
                        strMessage = string.Format("ViewSheetSet '{0}' defined in the current row not found in the document, won't be exported.", currViewRow.Name);

                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);

                        continue;
                    }

                    foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow currDashboardDSSingleViewSheetSetRow in existingProjectViewRows)
                    {
                        if (currDashboardDSSingleViewSheetSetRow.ViewTypeID == (int)ViewType.DrawingSheet)
                        {
                            exportableSheetsCount = exportableSheetsCount + 1;
                        }
                        else
                        {
                            exportableViewsCount = exportableViewsCount + 1;
                        }
                    }

                }

                // Checked only when both totals are zero. It is an error in export and run-now
                // modes and a warning otherwise.
                if (exportableViewsCount == 0 && exportableSheetsCount == 0)
                {
                    strMessage = "No views and no sheets found for export. Configure the Rows appropriately. Nothing will be exported.";

                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                    }
                    else
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                    }
                }

            }

            //2.

            Boolean fileFormatToBeExportedFound = false;

            // At least one of the two formats must be on. Having neither is an error in export and
            // run-now modes and a warning otherwise.
            if (settingsRow.ExportToDWF)
            {
                fileFormatToBeExportedFound = true;
            }

            if (settingsRow.ExportToDWFx)
            {
                fileFormatToBeExportedFound = true;
            }

            if (!fileFormatToBeExportedFound)
            {
                strMessage = "Please specify at least one format in 'Formats to Export' for exporting. Nothing is exported.";

                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                {
                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                }
                else
                {
                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                }

            }

            //3.

            if (!settingsRow.GraphicsUseStandardFormat)
            {
                // Export applies only a quality that GetImageQuality maps. This check turns a
                // compressed-graphics value with no matching member into an error before Export
                // builds its options.
                if ((GetImageQuality(settingsRow.GraphicsCompressedRasterQuality)) == null)
                {
                    strMessage = string.Format("'Compressed Graphics' image quality is not specified correctly, do not know how to handle {0}.", settingsRow.GraphicsCompressedRasterQuality);

                    if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                    }
                    else
                    {
                        eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                    }
                }
            }


            // 4.

            if (settingsRow.ExportToSingleFile)
            {
                // A combined file needs either the date-time stamp or at least one naming
                // parameter row. With neither it is an error in every mode.
                if (!settingsRow.CombinedFileNameAppendDateTime)
                {
                    if (settingsRow.GetExportDWFDWFxCombinedFileNameParameterRows().Length == 0)
                    {
                        strMessage = "Nothing defined in 'File Naming' for 'Single Exported Files'. Including at least 'Config Name' or 'Date and Timestamp of Export' would be a good practice here.";

                        eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                    }
                }

            }
            else // if settingsRow.ExportToSingleFile = false
            {

                // customTextChecksSufficient becomes true if either the view naming or the sheet
                // naming has a date-time stamp or at least one parameter row, so the final error
                // fires only when both fail. Example: views with no stamp and no rows, sheets with
                // a stamp. The view message is still logged, but the final error is not.
                Boolean customTextChecksSufficient = false;

                if (settingsRow.ViewFileNameAppendDateTime)
                {
                    customTextChecksSufficient = true;
                }
                else
                {
                    if ((settingsRow.GetExportDWFDWFxViewFileNameParameterRows().Length == 0))
                    {
                        strMessage = "Nothing defined in 'File Naming' for 'Single View files' yet 'Single View files' are chosen. Including at least 'Config Name' or 'Unique View/Sheet Id' would be a good practice here.";

                        switch (settingsValidationMode)
                        {
                            case SettingsValidationMode.PlotAndExportConfigValidation:
                            case SettingsValidationMode.ExportProcessing:
                            case SettingsValidationMode.RunNowPrevalidation:
                                // In these modes an empty view naming list is an error only when
                                // the settings hold view rows. With no view rows it is a warning,
                                // and other modes always warn.
                                if (settingsRow.GetExportDWFDWFxViewRowsForViews(true).Count > 0)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                                break;
                            default:
                                eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                break;
                        }

                    }
                    else
                    {
                        customTextChecksSufficient = true;
                    }
                }

                if (settingsRow.SheetFileNameAppendDateTime)
                {
                    customTextChecksSufficient = true;
                }
                else
                {
                    if ((settingsRow.GetExportDWFDWFxSheetFileNameParameterRows().Length == 0))
                    {
                        strMessage = "Nothing defined in 'File Naming' for 'Single Sheet files' yet 'Single Sheet files' are chosen. Including at least 'Config Name' or 'Unique View/Sheet Id' would be a good practice here.";

                        switch (settingsValidationMode)
                        {
                            case SettingsValidationMode.PlotAndExportConfigValidation:
                            case SettingsValidationMode.ExportProcessing:
                            case SettingsValidationMode.RunNowPrevalidation:
                                // Same rule for sheet naming, keyed on whether any sheet rows
                                // exist.
                                if (settingsRow.GetExportDWFDWFxViewRowsForSheets(true).Count > 0)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                                break;
                            default:
                                eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                break;
                        }
                    }
                    else
                    {
                        customTextChecksSufficient = true;
                    }
                }

                if (!customTextChecksSufficient)
                {
                    strMessage = "You should specify either the export date and time or fields where you want to write some custom text";

                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                }
            }

            // Each naming parameter row is checked against its source. Custom-text rows need the
            // matching custom text to be non-blank, and a blank one is an error in every mode.
            // Other rows are looked up as project parameters or project-information parameters.
            if (!settingsRow.ExportToSingleFile)
            {
                List<PlotterAndExporterDS.ExportDWFDWFxViewFileNameParameterRow> viewParameterRows = settingsRow.GetExportDWFDWFxViewFileNameParameterRows().ToList();
                List<PlotterAndExporterDS.ExportDWFDWFxSheetFileNameParameterRow> sheetParameterRows = settingsRow.GetExportDWFDWFxSheetFileNameParameterRows().ToList();

                if (viewParameterRows.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWFDWFxViewFileNameParameterRow currRow in viewParameterRows)
                    {
                        if (currRow.IsCustomText1)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.ViewFileNameCustomText1))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Single View files' is empty. No need to include this field: '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                            }
                        }
                        else if (currRow.IsCustomText2)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.ViewFileNameCustomText2))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Single View files' is empty. No need to include this field: '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                            }
                        }
                        else if (currRow.IsProjectInformationParameter == false)
                        {
                            // The not-found event is raised when
                            // ProjectSheetFileNamingProjectParameterNotAvailable returns false. It
                            // is an error in export and run-now modes and a warning otherwise.
                            if (!revDocFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(currRow.ParameterName))
                            {
                                strMessage = string.Format("'Unique View/Sheet Id' '{0} ' not found in the project, won't be included in the export filename.", currRow.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                            }
                        }
                        else //ProjectInformationParameter
                        {
                            // Project information rows go through
                            // StandardProjectInfoFileNamingParameterNotAvailable with the same
                            // trigger and severity rule.
                            if (!revDocFunctions.StandardProjectInfoFileNamingParameterNotAvailable(currRow.ParameterName))
                            {
                                strMessage = string.Format("Project Information Parameter '{0} ' not found in the project, won't be included in the export filename.", currRow.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                            }
                        }

                    }

                }

                if (sheetParameterRows.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWFDWFxSheetFileNameParameterRow currRow in sheetParameterRows)
                    {

                        if (currRow.IsCustomText1)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.SheetFileNameCustomText1))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Single Sheet files' is empty. No need to include this field, '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                            }
                        }
                        else if (currRow.IsCustomText2)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.SheetFileNameCustomText2))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Single Sheet files' is empty. No need to include this field, '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                            }
                        }
                        else if (currRow.IsProjectInformationParameter == false)
                        {
                            // Sheet rows that are not project information use the template variant
                            // of the lookup, unlike the view rows above.
                            if (!revDocFunctions.TemplateSheetFileNamingProjectParameterNotAvailable(currRow.ParameterName))
                            {
                                strMessage = string.Format("'Unique View/Sheet Id' '{0} ' not found in the project, won't be included in the export filename.", currRow.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                            }
                        }
                        else //ProjectInformationParameter
                        {
                            if (!revDocFunctions.StandardProjectInfoFileNamingParameterNotAvailable(currRow.ParameterName))
                            {
                                strMessage = string.Format("Project Information Parameter '{0} ' not found in the project, won't be included in the export filename.", currRow.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                            }
                        }

                    }
                }

            }
            else //if settingsRow.ExportToSingleFile = true
            {
                // Combined naming checks only custom-text rows and project-information rows. Other
                // parameter rows get no lookup here.
                List<PlotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameterRow> combinedParameterRows = settingsRow.GetExportDWFDWFxCombinedFileNameParameterRows().ToList();

                if (combinedParameterRows.Count > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWFDWFxCombinedFileNameParameterRow currRow in combinedParameterRows)
                    {
                        if (currRow.IsCustomText1)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.CombinedFileNameCustomText1))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Combined FileName' is empty. No need to include this field, '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                            }
                        }
                        else if (currRow.IsCustomText2)
                        {
                            if (string.IsNullOrWhiteSpace(settingsRow.CombinedFileNameCustomText2))
                            {
                                strMessage = string.Format("'Custom Text' Field defined in the 'File Naming' for the 'Combined FileName' is empty. No need to include this field, '{0}'.", currRow.ParameterName);

                                eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);

                            }
                        }
                        else if (currRow.IsProjectInformationParameter)
                        {
                            if (!revDocFunctions.StandardProjectInfoFileNamingParameterNotAvailable(currRow.ParameterName))
                            {
                                strMessage = string.Format("Project Information Parameter '{0}' not found in the project, won't be included in the export filename.", currRow.ParameterName);
                                if (settingsValidationMode == SettingsValidationMode.ExportProcessing || settingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Error, strMessage, eventDataElementName);
                                }
                                else
                                {
                                    eventLoggingFunctions.AddEvent(SeverityLevel.Warning, strMessage, eventDataElementName);
                                }
                            }
                        }

                    }
                }

            }

            // 5.
            if (settingsValidationMode != SettingsValidationMode.ExportProcessing)
            {
                // The output folder is resolved in every mode that reaches this point. The date
                // and time stamped subfolder flags are passed as false outside ExportProcessing,
                // and also in ExportProcessing when errors were already logged. Only an export run
                // with no errors so far gets the row's subfolder settings.
                CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, false, false, exportGenerationTime, settingsRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, eventLoggingFunctions, eventDataElementName, exportFolderPath, forPrevalidation, out exportFolderPathOUT);
            }
            else if ((eventLoggingFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0))
            {
                CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, false, false, exportGenerationTime, settingsRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, eventLoggingFunctions, eventDataElementName, exportFolderPath, forPrevalidation, out exportFolderPathOUT);
            }
            else
            {
                CommonExportFormatValidation.ValidateOutputDirectory(settingsRow.ExportToFolder, settingsRow.CreateDateStampedSubfolder, settingsRow.CreateTimeStampedSubfolder, exportGenerationTime, settingsRow.PlotAndExportConfigRow.DateFormat, settingsValidationMode, eventLoggingFunctions, eventDataElementName, exportFolderPath, forPrevalidation, out exportFolderPathOUT);
            }


            return eventLoggingFunctions.EventLoggingDS;


            #endregion
        }
        #endregion

        /// <summary>
        /// Matches the exact enum member name, case-sensitively. Null, empty or unknown names give
        /// null.
        /// </summary>
        internal static ExportPaperFormat? GetPaperFormatByName(string strParam)
        {
            ExportPaperFormat? returnValue = null;

            if (!string.IsNullOrEmpty(strParam))
            {
                ExportPaperFormat[] allparamvalues = (ExportPaperFormat[])Enum.GetValues(typeof(ExportPaperFormat));

                foreach (ExportPaperFormat currParamValue in allparamvalues)
                {
                    if (currParamValue.ToString() == strParam)
                    {
                        returnValue = currParamValue;
                        break;
                    }
                }

            }

            return returnValue;

        }

        /// <summary>
        /// Returns the defined member with this underlying value, or null when none matches.
        /// </summary>
        internal static ExportPaperFormat? GetPaperFormat(int intParam)
        {
            ExportPaperFormat? returnValue = null;

            ExportPaperFormat[] allparamvalues = (ExportPaperFormat[])Enum.GetValues(typeof(ExportPaperFormat));

            foreach (ExportPaperFormat currParamValue in allparamvalues)
            {
                if ((int)currParamValue == intParam)
                {
                    returnValue = currParamValue;
                    break;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Builds the labels used in lists. Default and DIN_A4 share one label, and any member
        /// without a case returns an empty string.
        /// </summary>
        internal static string GetPaperFormatDisplayName(ExportPaperFormat choice)
        {
            string returnValue = string.Empty;

            switch (choice)
            {
                case ExportPaperFormat.Default:
                case ExportPaperFormat.DIN_A4:

                    returnValue = "DIN A4 (297 x 210 mm)";
                    break;
                case ExportPaperFormat.DIN_A3:

                    returnValue = "DIN A3 (297 x 420 mm)";
                    break;
                case ExportPaperFormat.DIN_A2:

                    returnValue = "DIN A2 (420 x 594 mm)";
                    break;

                case ExportPaperFormat.DIN_A1:

                    returnValue = "DIN A1 (594 x 841 mm)";
                    break;

                case ExportPaperFormat.DIN_A0:

                    returnValue = "DIN A0 (841 x 1189 mm)";
                    break;

                case ExportPaperFormat.PT_A4:

                    returnValue = "PT A4 (297 x 210 mm)";
                    break;

                case ExportPaperFormat.PT_A3:

                    returnValue = "PT A3 (420 x 297 mm)";
                    break;

                case ExportPaperFormat.PT_A2:

                    returnValue = "PT A2 (594 x 420 mm)";
                    break;

                case ExportPaperFormat.PT_A1:

                    returnValue = "PT A1 (841 x 594 mm)";
                    break;

                case ExportPaperFormat.PT_A0:

                    returnValue = "PT A0 (1189 x 841 mm)";
                    break;

                case ExportPaperFormat.ANSI_A:

                    returnValue = "ANSI_A (11 x 8.5 in) (Portrait layout), (8.5x11 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ANSI_B:

                    returnValue = "ANSI_B (17 x 11 in) (Portrait layout),(11 x 17 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ANSI_C:

                    returnValue = "ANSI_C (22 x 17 in) (Portrait layout),(17 x 22 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ANSI_D:

                    returnValue = "ANSI_D (34 x 22 in) (Portrait layout),(22 x 34 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ANSI_E:

                    returnValue = "ANSI_E (44 x 34 in) (Portrait layout),(34 x 44 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_A:

                    returnValue = "ARCH_A (9 x 12 in) (Portrait layout), (12x9 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_B:

                    returnValue = "ARCH_B (12 x 18 in) (Portrait layout), (18x12 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_C:

                    returnValue = "ARCH_C (18 x 24 in) (Portrait layout), (24x18 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_D:

                    returnValue = "ARCH_D (24 x 36 in) (Portrait layout), (36x24 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_E:

                    returnValue = "ARCH_E (36 x 48 in) (Portrait layout), (48x36 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_E1:

                    returnValue = "ARCH_E1 (30 x 42 in) (Portrait layout), (42x30 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_E2:

                    returnValue = "ARCH_E2 (26 x 38 in) (Portrait layout), (38x26 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_E3:

                    returnValue = "ARCH_E3 (27 x 39 in) (Portrait layout), (39x27 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.ARCH_F:

                    returnValue = "ARCH_F (20 x 30 in) (Portrait layout), (30x20 in) (Landscape layout - no outline)";
                    break;

                case ExportPaperFormat.OTHER_STANDARD_PAPER_FORMATS:

                    returnValue = "OTHER_STANDARD_PAPER_FORMATS";
                    break;

                case ExportPaperFormat.USER_DEFINED_PAPER_FORMAT:

                    returnValue = "USER_DEFINED_PAPER_FORMAT";
                    break;

                case ExportPaperFormat.JIS_B0:

                    returnValue = "JIS B0 (1030 x 728 mm)";
                    break;
                case ExportPaperFormat.JIS_B1:

                    returnValue = "JIS B1 (728 × 515 mm)";
                    break;
                case ExportPaperFormat.JIS_B2:

                    returnValue = "JIS B2 (515 × 364 mm)";
                    break;
                case ExportPaperFormat.JIS_B3:

                    returnValue = "JIS B3 (364 × 257 mm)";
                    break;
                case ExportPaperFormat.JIS_B4:

                    returnValue = "JIS B4 (257 × 182 mm)";
                    break;
                case ExportPaperFormat.JIS_B5:

                    returnValue = "JIS B5 (182 × 128 mm)";
                    break;
                case ExportPaperFormat.JIS_B6:

                    returnValue = "JIS B6 (128 × 91 mm)";
                    break;
                case ExportPaperFormat.JIS_B7:

                    returnValue = "JIS B7 (91 × 64 mm)";
                    break;
                case ExportPaperFormat.JIS_B8:

                    returnValue = "JIS B8 (64 × 45 mm)";
                    break;
                case ExportPaperFormat.JIS_B9:

                    returnValue = "JIS B9 (45 × 32 mm)";
                    break;
                case ExportPaperFormat.JIS_B10:

                    returnValue = "JIS B10 (32 × 22 mm)";
                    break;
                default:
                    break;
            }

            return returnValue;

        }

        /// <summary>
        /// Default's label goes first, then every other member in Enum.GetValues order. Because
        /// Default shares its label with DIN_A4, that label appears twice in the list.
        /// </summary>
        internal static List<string> GetPaperFormatDisplayNames()
        {
            List<string> ExportPaperFormatStrings = new List<string>();

            //Default must be the first item in the list
            ExportPaperFormatStrings.Add(GetPaperFormatDisplayName(ExportPaperFormat.Default));

            foreach (ExportPaperFormat choice in Enum.GetValues(typeof(ExportPaperFormat)))
            {
                if (choice != ExportPaperFormat.Default)
                {
                    ExportPaperFormatStrings.Add(GetPaperFormatDisplayName(choice));
                }

            }

            return ExportPaperFormatStrings;

        }

        /// <summary>
        /// Reverses GetPaperFormatDisplayName by linear search, and the first member with a
        /// matching label in Enum.GetValues order wins. Enum.GetValues sorts members by underlying
        /// value, so the shared DIN A4 label maps to whichever of Default and DIN_A4 has the lower
        /// value. Unknown labels give null.
        /// </summary>
        internal static ExportPaperFormat? GetPaperFormat(string strParam)
        {
            ExportPaperFormat? returnValue = null;

            ExportPaperFormat[] allparamvalues = (ExportPaperFormat[])Enum.GetValues(typeof(ExportPaperFormat));

            foreach (ExportPaperFormat currParamValue in allparamvalues)
            {
                if (GetPaperFormatDisplayName(currParamValue) == strParam)
                {
                    returnValue = currParamValue;
                    break;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Matches the exact member name, case-sensitively. Null, empty or whitespace-only input
        /// gives null.
        /// </summary>
        internal static DWFImageQuality? GetImageQualityByName(string strParam)
        {
            DWFImageQuality? returnValue = null;

            if (!String.IsNullOrWhiteSpace(strParam))
            {
                DWFImageQuality[] allparamvalues = (DWFImageQuality[])Enum.GetValues(typeof(DWFImageQuality));

                foreach (DWFImageQuality currParamValue in allparamvalues)
                {
                    if (currParamValue.ToString() == strParam)
                    {
                        returnValue = currParamValue;
                        break;
                    }
                }

            }

            return returnValue;

        }

        /// <summary>
        /// Member names in Enum.GetValues order. These are the strings GetImageQualityByName
        /// accepts back.
        /// </summary>
        internal static List<string> GetImageQualityNames()
        {
            List<string> returnStrings = new List<string>();

            foreach (DWFImageQuality choice in Enum.GetValues(typeof(DWFImageQuality)))
            {
                returnStrings.Add(choice.ToString());
            }

            return returnStrings;

        }

        /// <summary>
        /// Maps a stored integer to a defined DWFImageQuality member, or to null. A null here is
        /// what ValidateSettings reports as an unhandled compressed quality, and Export uses the
        /// result only when it has a value.
        /// </summary>
        internal static DWFImageQuality? GetImageQuality(int intParam)
        {
            DWFImageQuality? returnValue = null;

            DWFImageQuality[] allparamvalues = (DWFImageQuality[])Enum.GetValues(typeof(DWFImageQuality));

            foreach (DWFImageQuality currParamValue in allparamvalues)
            {
                if ((int)currParamValue == intParam)
                {
                    returnValue = currParamValue;
                    break;
                }
            }

            return returnValue;

        }

    }
}

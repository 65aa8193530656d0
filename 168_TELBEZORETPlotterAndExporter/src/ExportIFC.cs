/*
 * Exports the open Revit model to IFC files as set out in one settings row of the
 * plotter-and-exporter dataset. It also validates those settings and maps IFC versions and space
 * boundary levels to display strings and back. ExportIFC2 first runs ValidateSettings, merges its
 * events and stops if any error was logged. Otherwise it writes one combined file when no view
 * rows are included, or one file per view collected by GetViewsForRevitFilterView. The export work
 * runs inside a Revit transaction that is then rolled back. Export outcomes, including failed
 * files, are recorded as events in the EventLoggingDS handed back to the caller.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.DebugTools;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.RET.SuiteSettingsDAL;
#endregion

namespace TELBEZO.RET.PlotterAndExporter
   {
   internal partial class ExportIFC
      {
      /// <summary>
      /// Passed to the shared helpers for the file extension, the display name and the view and
      /// sheet lookups, so that each call asks for IFC-specific behaviour.
      /// </summary>
      private const ExportFormat ThisExportFormat = ExportFormat.IFC;

      #region ExportIFC
      /// <summary>
      /// Checks to see if IFC Export is available in the Revit API.
      /// </summary>
      /// <returns>true if IFC is available</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool HasIFCExport()
         {

         // Revit reports whether IFC export can run in this session. ValidateSettings uses the
         // answer to log an error or a warning, depending on the validation mode.
         return Autodesk.Revit.DB.OptionalFunctionalityUtils.IsIFCAvailable();
         }


      /// <summary>
      /// Export IFC
      /// </summary>
      /// <param name="pExportIFCSettingRow">the IFC export settings - must not be null</param>
      /// <param name="pOpenDocumentFunctions">OpenDocumentFunctions for the calling environment</param>
      /// <param name="pSelectedConfigName">the selected plot and export configuration name</param>
      /// <param name="pPlotAndExportProcessor">plot and export processor that called this function - must not be null</param>
      /// <returns>the event logging dataset</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static EventLoggingDS ExportIFC2(PlotterAndExporterDS.ExportIFCSettingRow pExportIFCSettingRow,
         RevitDocumentFunctions pOpenDocumentFunctions, string pSelectedConfigName, 
         ExportDocument pPlotAndExportProcessor)
         {
         if (pExportIFCSettingRow == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pExportIFCSettingRow");

         if (pOpenDocumentFunctions == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pOpenDocumentFunctions");

         if (pPlotAndExportProcessor == null)
            throw new System.ArgumentNullException("Internal Error: The parameter pPlotAndExportProcessor cannot be null in function PlotterAndExporter.ExportIFC.ExportIFC2");

         // The settings row belongs to a PlotterAndExporterDS that must hold exactly one
         // PlotAndExportConfig row, because Single throws on zero rows or on several. That config
         // row supplies the date format and the invalid-character replacement used for every file
         // name built below.
         PlotterAndExporterDS.PlotAndExportConfigRow _PlotAndExportConfigRow = ((PlotterAndExporterDS)pExportIFCSettingRow.Table.DataSet).
            PlotAndExportConfig.Single();


         // Collects every event this export produces. The validation events are merged into it,
         // and its dataset is the return value on every path that does not throw.
         EventLoggingDSFunctions _EventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, true, true);

         // Export-time events use this category. The merged validation events keep the
         // one-time-exports category that ValidateSettings gives them.
         string _posseCategory = Resources.PosseCategoryExport;

         _EventLoggingDSFunctions.AddEvent(SeverityLevel.Information, Resources.BeginProcessingIFCFormatComponent, _posseCategory);


         //validate the settings and add any validation errors to _EventLoggingDSFunctions
         string _exportFolder = String.Empty;
         // Validation runs in ExportProcessing mode, which logs most problems as errors, turns on
         // verbose logging and resolves the export folder. The export start time stamps any date
         // or time subfolder. The processor's diagnosticsMode flag is passed through as
         // pReturnEarlySuccessfullyNoSave.
         EventLoggingDS _validationEventLoggingDS = ValidateSettings(pExportIFCSettingRow, SettingsValidationMode.ExportProcessing, pOpenDocumentFunctions,
            pPlotAndExportProcessor.exportStartTime, pSelectedConfigName, pPlotAndExportProcessor.diagnosticsMode, out _exportFolder);

         _EventLoggingDSFunctions.EventLoggingDS.Merge(_validationEventLoggingDS);

         //if there are any validation errors then do not do the export - just log them
         if (_EventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
            {
            return _EventLoggingDSFunctions.EventLoggingDS;
            }


         string _displayMessageText = String.Empty;
         // Counts from 1 inside the per-view loop. Together with _viewCount it drives both the
         // progress text and the progress percentage.
         int _currentViewIdx = 0;
         int _viewCount = 0;
         string _displayName = String.Empty;
         string _viewTypeName = String.Empty;
         DashboardDS.ViewTypeRow _ViewTypeRow = null;
         string _infoMessage = String.Empty;
         List<ElementId> _TemporaryIncludeViewsInExportActiveViewElementIds = new List<ElementId>();

         //use a transaction and rollback so no Revit document changes will be saved
         using (Transaction _Transaction = new Transaction(pOpenDocumentFunctions.AccessDocument()))
            {
            // The transaction name shown by Revit includes the format's display name. The
            // transaction wraps the option setup, the view lookup and every Export call, and is
            // rolled back after the try block whatever the outcome.
            _Transaction.Start("RET Prepare For IFC Export as " + ExportFormatUtils.GetDisplayName(ThisExportFormat));
            try
               {
               // One options object serves every export in this call. Only FilterViewId changes
               // between the per-view exports.
               Autodesk.Revit.DB.IFCExportOptions _IFCExportOptions = new Autodesk.Revit.DB.IFCExportOptions();
               // The stored integer is cast straight to IFCVersion. When the format is included,
               // ValidateSettings has already checked the integer with MapIntToFileVersion, and in
               // ExportProcessing mode a value with no matching member is an error that stopped
               // the run above.
               _IFCExportOptions.FileVersion = (Autodesk.Revit.DB.IFCVersion)pExportIFCSettingRow.FileVersionEnumValue;
               _IFCExportOptions.WallAndColumnSplitting = pExportIFCSettingRow.SplitWallsAndColumnsByStory;
               _IFCExportOptions.ExportBaseQuantities = pExportIFCSettingRow.ExportBaseQuantities;
               _IFCExportOptions.SpaceBoundaryLevel = pExportIFCSettingRow.IncludeSpaceBoundaries;
               // ValidateSettings requires this mapping path to be non-blank and to name an
               // existing file in the export modes. It checks this before the path reaches Revit.
               _IFCExportOptions.FamilyMappingFile = pExportIFCSettingRow.RevitToIFCElementMappingFile;


               List<PlotterAndExporterDS.ExportIFCViewRow> _ExportIFCViewRows = new List<PlotterAndExporterDS.ExportIFCViewRow>();
               foreach (PlotterAndExporterDS.ExportIFCViewRow _ExportIFCViewRow in pExportIFCSettingRow.GetExportIFCViewRows())
                  {
                  // The RowState test must come first, because reading IncludeInExport on a
                  // deleted DataRow throws. ValidateSettings uses the same filter to choose
                  // combined-file naming, so both places agree on which export mode applies.
                  if (_ExportIFCViewRow.RowState != DataRowState.Deleted && _ExportIFCViewRow.IncludeInExport)
                     {
                     _ExportIFCViewRows.Add(_ExportIFCViewRow);
                     }
                  }


               Boolean _export = true;
               // With no included view rows, the whole model goes to one combined file. Otherwise
               // each view resolved from the rows is exported to its own file, filtered to that
               // view.
               if (_ExportIFCViewRows.Count == 0)
                  {
                  // A true return from ReportProgress is treated as a cancel request. The combined
                  // path reports a fixed 10 before its single export, and the finally block later
                  // reports 100.
                  if (pPlotAndExportProcessor.ReportProgress(Resources.ExportingIFC, 10, null, null))
                     {
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                        Common.UserCancelledProcessingPlotAndExportConfiguration, _posseCategory);

                     _export = false;
                     }


                  if (_export)
                     {
                     //get the combined file naming parameter values
                     List<FileNamingParameter> _CombinedFileNamingParameters = pExportIFCSettingRow.GetExportIFCCombinedFileNamingParameters(true);

                     // This must run before BuildValidFileName, which receives the same parameter
                     // list. The custom texts and the config date format go along with it.
                     pOpenDocumentFunctions.AddStandardProjectInfoFileNamingParametersToCache(_CombinedFileNamingParameters,
                        pExportIFCSettingRow.CombinedFileNameCustomText1, pExportIFCSettingRow.CombinedFileNameCustomText2, _PlotAndExportConfigRow.DateFormat);


                     // The name is built from the combined-file separator, the IFC extension, the
                     // optional date and time and the config's invalid-character replacement.
                     // ValidateSettings has already logged an error for a combined name with
                     // neither parameters nor date and time.
                     string _fileName = Common.BuildValidFileName(_CombinedFileNamingParameters,
                        pExportIFCSettingRow.CombinedFileNameSeparator,
                        ExportFormatUtils.GetFileExtension(ThisExportFormat),
                        pExportIFCSettingRow.CombinedFileNameAppendDateTime,
                        _PlotAndExportConfigRow.DateFormat, _PlotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                        true);


                     //build the fully qualified path name
                     string _outputFileName = Path.Combine(_exportFolder, _fileName);

                     //test for existence after creating the complete path to support path names that exceed 259 characters if that is needed
                     if (File.Exists(_outputFileName))
                        {
                        // An existing file is only logged as a warning, and nothing here stops the
                        // export from going ahead.
                        _displayMessageText = String.Format(Resources.OverwritingExistingFile, _outputFileName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }

                     _displayMessageText = String.Format(Resources.ExportingThisFormatToFile, _outputFileName);
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Information, _displayMessageText, _posseCategory);


                     //export
                     try
                        {
                        // In diagnostics mode the Revit export call is skipped but the success
                        // message is still logged. A run can therefore be traced through the log
                        // without producing model files.
                        if (!pPlotAndExportProcessor.diagnosticsMode)
                           {
                           //export the model
                           pOpenDocumentFunctions.AccessDocument().Export(_exportFolder, _fileName, _IFCExportOptions);
                           }


                        //success
                        _displayMessageText = _displayMessageText.Replace(Resources.ExportingThisFormatToFile, Resources.ExportedThisFormatToFile);

                        _displayMessageText = _displayMessageText.Replace(Resources.OverwritingExistingFile, Resources.OverwroteExistingFile);

                        // Success is logged at Verbose level, while the earlier exporting message
                        // stays at Information.
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Verbose, _displayMessageText, _posseCategory);
                        }
                     catch (Exception _Exception)
                        {
                        // A failed export is logged as an error, and processing continues to the
                        // log-file cleanup below.
                        _displayMessageText = String.Format(Resources.ErrorExportingFile, _outputFileName, _Exception.Message);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        }


                     if (pExportIFCSettingRow.DeleteIFCLogFiles)
                        {
                        // The log path comes from the output path. For an output file named
                        // Model.ifc in the export folder, the file removed is Model.ifclog in that
                        // same folder.
                        string _logFileName = Path.Combine(Path.GetDirectoryName(_outputFileName), 
                           Path.GetFileNameWithoutExtension(_outputFileName) + ".ifclog");
                        if (File.Exists(_logFileName))
                            {
                            try
                               {
                               //The log file has the same name as the *.ifc file being exported but with .ifclog extension
                               //and lives in the same folder as the *.ifc file
                               File.Delete(_logFileName);
                               }
                            catch (Exception _Exception)
                               {
                               // A failed delete is logged as an error but does not undo or stop
                               // the export.
                               _displayMessageText = String.Format(Resources.ErrorDeletingFile, _logFileName, _Exception.Message);
                               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                               }
                            }
                        }

                     }
                  }
               else
                  {
                  ViewSet _FilterViewSet = null;
                  List<View> _Views = null;
                  // The included rows are resolved, in their sort order, to distinct Revit views.
                  // A row that finds nothing adds a warning to the same event log, and the same
                  // view is never collected twice.
                  GetViewsForRevitFilterView(pExportIFCSettingRow, pOpenDocumentFunctions, _EventLoggingDSFunctions, 
                     _posseCategory, out _FilterViewSet, out _Views);

                  // Included rows can still resolve to no views, for example when every named view
                  // is missing from the document. That is logged as an error and nothing is
                  // exported.
                  if (_Views.Count == 0)
                     {
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error,
                        Resources.ExportIFCNoViewsToExport + String.Empty, _posseCategory);
                     }
                  else
                     {
                     // Always greater than zero here, so the progress division below cannot divide
                     // by zero.
                     _viewCount = _Views.Count;

                     List<FileNamingParameter> _ViewFileNamingParameters = null;

                     //get the values of the custom text fields
                     string _CustomText1 = null;
                     string _CustomText2 = null;

                     string _viewFileNameSeparator = String.Empty;
                     Boolean _viewFileNameAppendDateTime = false;


                     foreach (View _View in _Views)
                        {
                        _currentViewIdx++;

                        //look up the view type description
                        _ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(_View.ViewType);

                        // A view type missing from the dashboard table shows as Unknown instead of
                        // failing the export.
                        if (_ViewTypeRow != null)
                           _viewTypeName = _ViewTypeRow.DisplayName;
                        else
                           _viewTypeName = Resources.Unknown;

                        // For a view named Level 1 whose type row displays Floor Plan, the label
                        // reads Floor Plan: Level 1.
                        _displayName = _viewTypeName + ": " + _View.Name;

                        //show the progress and check for any cancel request
                        _infoMessage = String.Format(Resources.ExportingViewProgressMessage, _displayName, _currentViewIdx, _viewCount);

                        // Progress runs from above 10 up to 100 across the views. With 4 views the
                        // third reports 10 + 90*3/4 = 10 + 270/4 = 77 in integer arithmetic.
                        // Multiplying before dividing keeps small ratios from truncating to zero.
                        if (pPlotAndExportProcessor.ReportProgress(_infoMessage,
                           10 + (90 * _currentViewIdx / _viewCount), null, null))
                           {
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                              Common.UserCancelledProcessingPlotAndExportConfiguration, _posseCategory);
                           // Cancelling stops the remaining views, but files already written stay
                           // in the folder and their events stay in the log.
                           break;
                           }


                        //on each pass through the loop we need to get all these values again because the user
                        //may have changed these values while the export is running if this is running from a batch
                        _ViewFileNamingParameters = pExportIFCSettingRow.GetExportIFCViewFileNamingParameters(true);
                        _CustomText1 = pExportIFCSettingRow.ViewFileNameCustomText1;
                        _CustomText2 = pExportIFCSettingRow.ViewFileNameCustomText2;

                        _viewFileNameSeparator = pExportIFCSettingRow.ViewFileNameSeparator;
                        _viewFileNameAppendDateTime = pExportIFCSettingRow.ViewFileNameAppendDateTime;


                        // Values are taken from the current view, together with this pass's custom
                        // texts and the date format, before the name is built. Each view's file
                        // name therefore reflects its own parameters.
                        pOpenDocumentFunctions.AddParameterValuesToCache(_ViewFileNamingParameters, _View,
                           _CustomText1, _CustomText2, _PlotAndExportConfigRow.DateFormat);


                        // Two views can produce the same name. Outside diagnostics mode, the
                        // second pass then finds the first file and logs the overwrite warning.
                        string _fileName = Common.BuildValidFileName(_ViewFileNamingParameters,
                           _viewFileNameSeparator,
                           ExportFormatUtils.GetFileExtension(ThisExportFormat),
                           _viewFileNameAppendDateTime,
                           _PlotAndExportConfigRow.DateFormat, _PlotAndExportConfigRow.ReplaceInvalidFileCharsWith,
                           true);


                        //build the fully qualified path name
                        string _outputFileName = Path.Combine(_exportFolder, _fileName);

                        _TemporaryIncludeViewsInExportActiveViewElementIds.Clear();
                        _TemporaryIncludeViewsInExportActiveViewElementIds.Add(_View.Id);

                        //test for existence after creating the complete path to support path names that exceed 259 characters if that is needed
                        if (File.Exists(_outputFileName))
                           {
                           _displayMessageText = String.Format(Resources.OverwritingExistingFile, _outputFileName);
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                           }

                        _displayMessageText = String.Format(Resources.ExportingThisFormatToFile, _displayName, _outputFileName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Information, _displayMessageText, _posseCategory);


                        // The shared options object must be pointed at this view before each
                        // Export call. FilterViewId makes Revit choose the exported elements
                        // through this view instead of exporting the whole model.
                        _IFCExportOptions.FilterViewId = _View.Id;


                        //export
                        try
                           {
                           if (!pPlotAndExportProcessor.diagnosticsMode)
                              {
                              //export the model
                              pOpenDocumentFunctions.AccessDocument().Export(_exportFolder, _fileName, _IFCExportOptions);
                              }


                           //success
                           _displayMessageText = _displayMessageText.Replace(Resources.ExportingThisFormatToFile, Resources.ExportedThisFormatToFile);

                           _displayMessageText = _displayMessageText.Replace(Resources.OverwritingExistingFile, Resources.OverwroteExistingFile);

                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Verbose, _displayMessageText, _posseCategory);
                           }
                        catch (Exception _Exception)
                           {
                           _displayMessageText = String.Format(Resources.ErrorExportingFile, _outputFileName, _Exception.Message);
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                           }


                        if (pExportIFCSettingRow.DeleteIFCLogFiles)
                           {
                           string _logFileName = Path.Combine(Path.GetDirectoryName(_outputFileName),
                              Path.GetFileNameWithoutExtension(_outputFileName) + ".ifclog");
                           if (File.Exists(_logFileName))
                              {
                              try
                                 {
                                 //The log file has the same name as the *.ifc file being exported but with .ifclog extension
                                 //and lives in the same folder as the *.ifc file
                                 File.Delete(_logFileName);
                                 }
                              catch (Exception _Exception)
                                 {
                                 _displayMessageText = String.Format(Resources.ErrorDeletingFile, _logFileName, _Exception.Message);
                                 _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            catch (Exception _Exception)
               {
               // Exceptions not caught per file end all remaining work and are logged as one
               // general error. Examples are failures in option setup, the view lookup or the
               // progress reporting.
               _displayMessageText = String.Format(Resources.ErrorExportingFileGeneralError, _Exception.Message);
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
               }
            finally
               {
               // Runs after success, cancel or error, so the progress display reaches 100 before
               // the rollback.
               pPlotAndExportProcessor.ReportProgress(Resources.DoneProcessingThisFormat, 100, null, null);
               }

            //commit or rollback the transaction does not matter - cancel all changes made within the transaction
            _Transaction.RollBack();
            }

         return _EventLoggingDSFunctions.EventLoggingDS;
         }


      /// <summary>
      /// Turns the included view rows, taken in sort order, into a list of distinct Revit views and
      /// a matching ViewSet. Each row names one view or sheet, a wildcard pattern or a view sheet
      /// set. Every view goes through ProjectViewRowUtils.AddViewToPrintSet. Rows that find nothing
      /// add warnings to the caller's event log instead of throwing.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private static void GetViewsForRevitFilterView(PlotterAndExporterDS.ExportIFCSettingRow pExportIFCSettingRow,
         RevitDocumentFunctions pOpenDocumentFunctions, EventLoggingDSFunctions pEventLoggingDSFunctions,
         string pPosseCategory, out ViewSet pFilterViewSet, out List<View> pViews)
         {
         if (pExportIFCSettingRow == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pExportIFCSettingRow");

         if (pOpenDocumentFunctions == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pOpenDocumentFunctions");

         if (pEventLoggingDSFunctions == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pEventLoggingDSFunctions");


         // Both outputs are created fresh on every call, so the caller gets non-null lists even
         // when no row matches. ExportIFC2 depends on this when it reads the list's Count.
         pFilterViewSet = new ViewSet();
         pViews = new List<View>();

         DashboardDS.ViewTypeRow _ViewTypeRow = null;
         DashboardDS.ProjectViewRow _ProjectViewRow = null;

         foreach (PlotterAndExporterDS.ExportIFCViewRow _ExportIFCViewRow in pExportIFCSettingRow.GetExportIFCViewRowsBySortOrder())
            {
            if (_ExportIFCViewRow.IncludeInExport)
               {
               ViewType _ViewType = (ViewType)_ExportIFCViewRow.ViewType;
               // May be null when the dashboard table has no row for this view type. The message
               // text below then falls back to Unknown.
               _ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByViewType(_ViewType);


               // A row that is neither a wildcard nor a sheet set names exactly one view or sheet.
               if (!_ExportIFCViewRow.IsNameWildcard && !_ExportIFCViewRow.IsNameViewSheetSet)
                  {
                  _ProjectViewRow = null;

                  string _wildcardResultText = String.Empty;
                  string _wildcardResultTextDetail = String.Empty;

                  //sheets are looked up by sheet number and name
                  if (_ExportIFCViewRow.ViewType == (int)ViewType.DrawingSheet)
                     {
                     // Sheets are matched on both name and sheet number. The log text identifies
                     // them the same way through the SheetNameSpaceName format.
                     _ProjectViewRow = pOpenDocumentFunctions.SheetCalledBy(_ExportIFCViewRow.Name, 
                        _ExportIFCViewRow.SheetNumber);

                     string _sheetNameSpace = String.Format(Resources.SheetNameSpaceName, 
                        _ExportIFCViewRow.SheetNumber, _ExportIFCViewRow.Name);

                     _wildcardResultText = String.Format(Resources.IFCExportGettingViewsForFilterViewNoWildcard, _sheetNameSpace);
                     _wildcardResultTextDetail = String.Format(Resources.IFCExportVerboseGettingViewsForFilterViewNoWildcard, _sheetNameSpace);
                     }
                  else
                     {
                     // Other views are matched by name and by the row's own view type, so two
                     // views with the same name but different types do not collide.
                     _ProjectViewRow = pOpenDocumentFunctions.WorkingViewCalledBy(_ExportIFCViewRow.Name, _ViewType);
                     // A view type missing from the dashboard cache shows as Unknown, as in
                     // ExportIFC2.
                     _wildcardResultText = String.Format(Resources.IFCExportGettingViewForFilterViewNoWildcard, _ViewTypeRow != null ? _ViewTypeRow.DisplayName : Resources.Unknown, _ExportIFCViewRow.Name);
                     _wildcardResultTextDetail = String.Format(Resources.IFCExportVerboseGettingViewForFilterViewNoWildcard, _ViewTypeRow != null ? _ViewTypeRow.DisplayName : Resources.Unknown, _ExportIFCViewRow.Name);
                     }

                  // A named view or sheet that is not found only adds a warning. The remaining
                  // rows are still processed.
                  if (_ProjectViewRow == null)
                     {
                     pEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _wildcardResultText, pPosseCategory);
                     }
                  else
                     {
                     // A view already collected by an earlier row is skipped, so a view named
                     // twice is exported once. The detail text is logged only when
                     // AddViewToPrintSet reports that it added the view.
                     if (!ProjectViewRowUtils.IsViewInExportList(pOpenDocumentFunctions, _ProjectViewRow, pViews))
                        {
                        if (ProjectViewRowUtils.AddViewToPrintSet(_ProjectViewRow, pFilterViewSet, pViews, pOpenDocumentFunctions.AccessDocument(), 
                           true, pEventLoggingDSFunctions, pPosseCategory))
                           pEventLoggingDSFunctions.AddEvent(SeverityLevel.Information, _wildcardResultTextDetail, pPosseCategory);
                        }
                     }
                  }
               else
                  {
                  string _wildcardTypeText = Resources.IFCExportWildcard; //default value
                  string _wildcardResultText = String.Empty;
                  List<DashboardDS.ProjectViewRow> _ProjectViewRows = null;

                  //could be view type or view discipline
                  if (_ExportIFCViewRow.IsNameWildcard)
                     {
                     int? _wildcardViewType = null;
                     // The nullable columns are tested before they are read, because reading a
                     // null column of a typed DataRow throws. An absent wildcard view type or
                     // discipline is passed on as null.
                     if (!_ExportIFCViewRow.IsWildcardViewTypeNull())
                        _wildcardViewType = _ExportIFCViewRow.WildcardViewType;

                     int? _wildcardViewDiscipline = null;
                     if (!_ExportIFCViewRow.IsWildcardViewDisciplineNull())
                        _wildcardViewDiscipline = _ExportIFCViewRow.WildcardViewDiscipline;

                     // The sheet lookup is used when either the row's own view type or its
                     // wildcard view type is DrawingSheet. SheetsCalledBy takes no view type
                     // argument, only the discipline.
                     if (_ExportIFCViewRow.ViewType == (int)ViewType.DrawingSheet || (_wildcardViewType.HasValue && _wildcardViewType.Value == (int)ViewType.DrawingSheet))  
                        {
                        _wildcardResultText = String.Format(Resources.WildcardForSheetViewType, _ExportIFCViewRow.WildcardDescription);

                        _ProjectViewRows = pOpenDocumentFunctions.SheetsCalledBy(ThisExportFormat, _ExportIFCViewRow.Name, 
                           _wildcardViewDiscipline, _ExportIFCViewRow.IsWildcardCaseSensitive, 
                           true, _ExportIFCViewRow.WildcardFilterByRevisionSequences, _ExportIFCViewRow.WildcardRevisionCustomSequences, 
                           _ExportIFCViewRow.WildcardRevisionHighestIssued, _ExportIFCViewRow.WildcardRevisionHighestDefined,
                           _ExportIFCViewRow.WildcardParameterFilterSettings, pOpenDocumentFunctions.AccessDocument());
                        }
                     else
                        {
                        _wildcardResultText = String.Format(Resources.GetViewsForFilterViewWildcard, _ExportIFCViewRow.WildcardDescription);

                        _ProjectViewRows = pOpenDocumentFunctions.WorkingViewsCalledBy(ThisExportFormat, _ExportIFCViewRow.Name,
                           _wildcardViewType, _wildcardViewDiscipline, _ExportIFCViewRow.IsWildcardCaseSensitive, 
                           true, _ExportIFCViewRow.WildcardFilterByRevisionSequences, _ExportIFCViewRow.WildcardRevisionCustomSequences, 
                           _ExportIFCViewRow.WildcardRevisionHighestIssued, _ExportIFCViewRow.WildcardRevisionHighestDefined,
                           _ExportIFCViewRow.WildcardParameterFilterSettings, pOpenDocumentFunctions.AccessDocument());
                        }
                     }
                  else if (_ExportIFCViewRow.IsNameViewSheetSet)
                     {
                     _wildcardTypeText = Resources.IFCExportViewSheetSetForFilterView; //default value

                     _wildcardResultText = String.Format(Resources.IFCExportViewSheetSetForFilterView, _ExportIFCViewRow.Name);

                     //get a list of all views for the sheet set
                     bool _foundSheetSet = false;
                     // A sheet set expands into the views it holds. The result feeds the same
                     // filtering and adding steps as a wildcard match.
                     _ProjectViewRows = pOpenDocumentFunctions.WorkingViewsCalledBy(_ExportIFCViewRow.Name,
                        ThisExportFormat, out _foundSheetSet);
                     }

                  // This list is always assigned here, because this branch is reached only for a
                  // wildcard row or a sheet-set row. An empty match logs its warning and moves on
                  // to the next row.
                  if (_ProjectViewRows.Count == 0)
                     {
                     pEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _wildcardResultText, pPosseCategory);
                     continue;
                     }
                  else
                     {
                     //remove views that are specifically listed in the ExportIFCViewRow
                     List<DashboardDS.ProjectViewRow> _ResultProjectViewRows = new List<DashboardDS.ProjectViewRow>();
                     foreach (DashboardDS.ProjectViewRow _CorrespondingProjectViewRow in _ProjectViewRows)
                        {
                        // A match is dropped when an included specific row names the same view, or
                        // when the view is already collected. If a wildcard matches A, B and C and
                        // B has its own row, only A and C are added here, and B is added in its
                        // own row's turn.
                        if (!IsListedInExportIFCViewRows(_CorrespondingProjectViewRow, pExportIFCSettingRow.GetExportIFCViewRows()) &&
                           !ProjectViewRowUtils.IsViewInExportList(pOpenDocumentFunctions, _CorrespondingProjectViewRow, pViews))
                           {
                           _ResultProjectViewRows.Add(_CorrespondingProjectViewRow);
                           }
                        }


                     if (_ResultProjectViewRows.Count == 0)
                        {
                        // Every match was already covered elsewhere, so nothing new is added. This
                        // is reported as a warning, not an error.
                        _wildcardResultText = String.Format(Resources.IFCExportWildcardOrSetCannotFind, _ExportIFCViewRow.WildcardDescription, _wildcardTypeText);
                        pEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _wildcardResultText, pPosseCategory);
                        }
                     else
                        {
                        _wildcardResultText = String.Format(Resources.IFCExportWildcardOrSetFoundSome, _ExportIFCViewRow.WildcardDescription, _wildcardTypeText);
                        pEventLoggingDSFunctions.AddEvent(SeverityLevel.Information, _wildcardResultText, pPosseCategory);


                        //process each name in the list
                        foreach (DashboardDS.ProjectViewRow _ResultProjectViewRow in _ResultProjectViewRows)
                           {
                           // Each added match logs its name and view type display name. The
                           // ViewTypeRow of every result row is read here, so it must not be null.
                           if (ProjectViewRowUtils.AddViewToPrintSet(_ResultProjectViewRow, pFilterViewSet, pViews, pOpenDocumentFunctions.AccessDocument(),
                              true, pEventLoggingDSFunctions, pPosseCategory))
                              {
                              //this happens when a wildcard finds a name
                              _wildcardResultText = String.Format(Resources.IFCExportWildcardFoundThisName, _ResultProjectViewRow.Name, _ResultProjectViewRow.ViewTypeRow.DisplayName);
                              pEventLoggingDSFunctions.AddEvent(SeverityLevel.Information, _wildcardResultText, pPosseCategory);
                              }
                           }
                        }
                     }
                  }
               }
            }
         }


      /// <summary>
      /// Test to see if pProjectViewRow corresponds to any rows in pIFCExportViewRows
      /// </summary>
      /// <returns>true if so</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private static bool IsListedInExportIFCViewRows(DashboardDS.ProjectViewRow pProjectViewRow, PlotterAndExporterDS.ExportIFCViewRow[] pIFCExportViewRows)
         {
         if (pProjectViewRow == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pProjectViewRow");

         if (pIFCExportViewRows == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pIFCExportViewRows");

         // Wildcard rows are skipped because their Name holds a pattern, not a view name. Excluded
         // rows do not count either, so unticking a specific row lets a wildcard pick that view up
         // again.
         foreach (PlotterAndExporterDS.ExportIFCViewRow _ExportIFCViewRow in pIFCExportViewRows)
            {
            if (!_ExportIFCViewRow.IsNameWildcard)
               {
               // InvariantCulture comparison is case-sensitive, so a row named Level 1 does not
               // match a view named level 1. The view type must match as well.
               if (_ExportIFCViewRow.Name.Equals(pProjectViewRow.Name, StringComparison.InvariantCulture)
                  && _ExportIFCViewRow.ViewType == pProjectViewRow.ViewTypeID
                  && _ExportIFCViewRow.IncludeInExport)
                  {
                  return true;
                  }
               }
            }

         return false;
         }
      #endregion

      #region ValidateSettings
      /// <summary>
      /// Validates the settings in the passed-in PlotterAndExporterDS.ExportIFCSettingRow instance
      /// </summary>
      /// <param name="pExportIFCSettingRow">the PlotterAndExporterDS.ExportIFCSettingRow instance to 
      /// be validated</param>
      /// <param name="pSettingsValidationMode">SettingsValidationMode determines how severe validation issues will be objected</param>
      /// <param name="pOpenDocumentFunctions">OpenDocumentFunctions for the calling environment</param>
      /// <param name="pModelSaveTime">the time stamp to be used for any ReportTimeStamp parameters that are to be included in the 
      /// output file name</param>
      /// <param name="pSelectedConfigName">the name of the plot and export configuration being processed</param>
      /// <param name="pExportFolder">returns the export folder if there are no hard errors</param>
      /// <param name="pReturnEarlySuccessfullyNoSave">used to determine whether to return early</param>
      /// <returns>an EventLoggingDS that captures the results of the validation</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static EventLoggingDS ValidateSettings(PlotterAndExporterDS.ExportIFCSettingRow pExportIFCSettingRow, 
         SettingsValidationMode pSettingsValidationMode, RevitDocumentFunctions pOpenDocumentFunctions, DateTime pModelSaveTime, string pSelectedConfigName, bool pReturnEarlySuccessfullyNoSave,
         out string pExportFolder)
         {
         if (pExportIFCSettingRow == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pExportIFCSettingRow");

         if (pOpenDocumentFunctions == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pOpenDocumentFunctions");


         // Stays null unless ValidateOutputDirectory sets it. The early return for an excluded
         // format leaves it null.
         pExportFolder = null;


         //the export folder is validated by CommonExportFormatValidation.ValidateSettings


         Boolean _VerboseLoggingLevelsEnabled = false;
         Boolean _VerboseLoggingParameterDetailEnabled = false;

         //get the messages that would normally have been logged during export when validating settings for background processing
         if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing)
            {
            _VerboseLoggingLevelsEnabled = true;
            _VerboseLoggingParameterDetailEnabled = true;
            }

         EventLoggingDSFunctions _EventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetProductName(), true, 
            _VerboseLoggingLevelsEnabled, _VerboseLoggingParameterDetailEnabled);

         // Validation events get the format display name plus the one-time-exports category. This
         // differs from the plain export category that ExportIFC2 uses for its own events.
         string _posseCategory = ExportFormatUtils.GetDisplayName(ThisExportFormat) + Resources.PosseCategoryOneTimeExports;

         string _displayMessageText = null;

         // Grows by one for each named view that exists, by the match count of each wildcard and
         // by the view count of each sheet set found.
         int _minEventCountToTestForContinue = 0;


         // Only the three listed modes check inclusion, IFC availability, views and sheet sets.
         // Any other mode goes straight to the version, mapping file, naming and folder checks
         // below.
         switch (pSettingsValidationMode)
            {
            case SettingsValidationMode.PlotAndExportConfigValidation:
            case SettingsValidationMode.ExportProcessing:
            case SettingsValidationMode.RunNowPrevalidation:
               // An excluded format returns an empty log with a null folder, so none of the later
               // checks apply to it.
               if (!pExportIFCSettingRow.IncludeInExport)
                  {
                  //if this format is not enabled then just return, it is not in error
                  return _EventLoggingDSFunctions.EventLoggingDS;
                  }


               if (!HasIFCExport())
                  {
                  _displayMessageText = Resources.IFCExportNotAvailable;
                  // ExportProcessing and RunNowPrevalidation log this as an error, which stops an
                  // export. Configuration validation logs only a warning. The same split by mode
                  // recurs in most checks below.
                  if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                  else if (pSettingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation)
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                  }


               //validate the views to be selected for export
               foreach (PlotterAndExporterDS.ExportIFCViewRow _ExportIFCViewRow in pExportIFCSettingRow.GetExportIFCViewRowsForViews(true))
                  {
                  if (!_ExportIFCViewRow.IsNameWildcard)
                     {
                     // A missing named view is a warning in every mode, because the export can
                     // still go ahead with the remaining views.
                     if (pOpenDocumentFunctions.WorkingViewCalledBy(_ExportIFCViewRow.Name, (ViewType)_ExportIFCViewRow.ViewType) == null)
                        {
                        string _viewTypeDesc = Resources.Unknown; //default value

                        //look up the view type description
                        DashboardDS.ViewTypeRow _ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(_ExportIFCViewRow.ViewType);
                        if (_ViewTypeRow != null)
                           _viewTypeDesc = _ViewTypeRow.DisplayName;

                        _displayMessageText = String.Format(Resources.IFCExportCannotFindView, _ExportIFCViewRow.Name, _viewTypeDesc);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }
                     else
                        {
                        _minEventCountToTestForContinue++;
                        }
                     }
                  else //wildcard
                     {
                     string _wildcardViewTypeDesc = Resources.Wildcard; //default value
                     string _wildcardViewDisciplineDesc = Resources.Wildcard; //default value

                     int? _wildcardViewType = null;
                     if (!_ExportIFCViewRow.IsWildcardViewTypeNull())
                        {
                        _wildcardViewType = _ExportIFCViewRow.WildcardViewType;
                        // An Undefined wildcard view type is still passed to the lookup below, but
                        // its label stays at the generic Wildcard text.
                        if (_wildcardViewType.Value != (int)ViewType.Undefined)
                           {
                           //look up the view type description
                           DashboardDS.ViewTypeRow _ViewTypeRow = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID(_wildcardViewType.Value);
                           if (_ViewTypeRow != null)
                              _wildcardViewTypeDesc = _ViewTypeRow.DisplayName;
                           }
                        }


                     int? _wildcardViewDiscipline = null;
                     if (!_ExportIFCViewRow.IsWildcardViewDisciplineNull())
                        {
                        _wildcardViewDiscipline = _ExportIFCViewRow.WildcardViewDiscipline;

                        //look up the discipline type description
                        DashboardDS.ViewDisciplineRow _ViewDisciplineRow = Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline.FindByID(_wildcardViewDiscipline.Value);
                        if (_ViewDisciplineRow != null)
                           _wildcardViewDisciplineDesc = _ViewDisciplineRow.DisplayName;
                        }


                     //check to see if any actual views, sheets, and sheet sets would be found using the wildcard
                     List<DashboardDS.ProjectViewRow> _MatchingProjectViewRows = pOpenDocumentFunctions.WorkingViewsCalledBy(ThisExportFormat, _ExportIFCViewRow.Name,
                        _wildcardViewType, _wildcardViewDiscipline, _ExportIFCViewRow.IsWildcardCaseSensitive, 
                        true, _ExportIFCViewRow.WildcardFilterByRevisionSequences, _ExportIFCViewRow.WildcardRevisionCustomSequences, 
                        _ExportIFCViewRow.WildcardRevisionHighestIssued, _ExportIFCViewRow.WildcardRevisionHighestDefined,
                        _ExportIFCViewRow.WildcardParameterFilterSettings, pOpenDocumentFunctions.AccessDocument());


                     // Each wildcard counts every view or sheet it would match. A wildcard
                     // matching nothing adds a warning naming the pattern, the type label and the
                     // discipline label.
                     _minEventCountToTestForContinue += _MatchingProjectViewRows.Count;

                     //report a warning if the wildcard did not find any views
                     if (_MatchingProjectViewRows.Count == 0)
                        {
                        _displayMessageText = String.Format(Resources.IFCExportWildcardDidNotFindAnyViews, _ExportIFCViewRow.Name, _wildcardViewTypeDesc, _wildcardViewDisciplineDesc);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }
                     }
                  }


               //validate the settings for view sheet sets to be selected for export
               foreach (PlotterAndExporterDS.ExportIFCViewRow _ExportIFCViewRow in pExportIFCSettingRow.GetExportIFCViewRowsForViewSheetSets(true))
                  {
                  Boolean _foundSheetSet;
                  // A set that cannot be found only adds a warning. For a set that is found, each
                  // view it holds adds one to the expected count.
                  List<DashboardDS.ProjectViewRow> _ProjectViewRows = pOpenDocumentFunctions.WorkingViewsCalledBy(_ExportIFCViewRow.Name,
                     ThisExportFormat, out _foundSheetSet);

                  if (!_foundSheetSet)
                     {
                     _displayMessageText = String.Format(Resources.IFCExportViewSheetSetForFilterViewCannotFind, _ExportIFCViewRow.Name);
                     _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                     }
                  else
                     {
                     //sheet sets return a list just as views do
                     foreach (DashboardDS.ProjectViewRow _ProjectViewRow in _ProjectViewRows)
                        {
                        _minEventCountToTestForContinue++;
                        }
                     }
                  }
               break;
            }


         //validate the file version

         System.Nullable<IFCVersion> _VersionToExport = ExportIFC.MapIntToFileVersion(pExportIFCSettingRow.FileVersionEnumValue);
         // Unlike the cast in ExportIFC2, this returns null for a stored integer that no
         // IFCVersion member defines. Such a value is an error in the export modes and a warning
         // otherwise.
         if (!_VersionToExport.HasValue)
            {
            _displayMessageText = String.Format(Resources.ErrorProcessingConfigurationIFCFileVersionNotSupported, pExportIFCSettingRow.FileVersionEnumValue);

            if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
            else
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
            }


         //validate elements to export settings
         if (String.IsNullOrWhiteSpace(pExportIFCSettingRow.RevitToIFCElementMappingFile))
            {
            // A blank or whitespace mapping path is reported with its own message. A path that is
            // set but missing on disk is reported separately below, with the same split by mode.
            _displayMessageText = Resources.RevitToIFCElementMappingFileMissing;

            if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
            else
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
            }
         else if (!File.Exists(pExportIFCSettingRow.RevitToIFCElementMappingFile))
            {
            _displayMessageText = String.Format(Resources.RevitToIFCElementMappingFileInvalid, pExportIFCSettingRow.RevitToIFCElementMappingFile);

            if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
            else
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
            }


         //validate the file naming parameters - view level settings
         Boolean _combinedUseFileName = false;

         // The mode is decided by included, non-deleted view rows, the same test ExportIFC2 uses.
         if (pExportIFCSettingRow.GetExportIFCViewRows().Count(r => r.RowState != DataRowState.Deleted && r.IncludeInExport) == 0)
            //if user has not chosen any specific views to export then use a combined file
            _combinedUseFileName = true;


         //if _combinedUseFileName == true then the model is exported to a single combined file
         if (_combinedUseFileName)
            {
            // Unlike most checks, this is an error in every mode. A combined name with no
            // parameters and no date and time has nothing left to build a file name from.
            if (!pExportIFCSettingRow.CombinedFileNameAppendDateTime &&
               pExportIFCSettingRow.GetExportIFCCombinedFileNameParameterRows().Length == 0)
               {
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, Resources.PlotAndExportCombinedFileNameEmpty, _posseCategory);
               }
            }
         else //else this is not being sent to a combined file
            {
            Boolean _viewFileNameIsValid = false;
            // Appending the date and time is enough for a valid view file name. Without it, at
            // least one view file-name parameter row is needed.
            if (pExportIFCSettingRow.ViewFileNameAppendDateTime)
               _viewFileNameIsValid = true;
            else if (pExportIFCSettingRow.GetExportIFCViewFileNameParameterRows().Length == 0)
               {
               _displayMessageText = Resources.IFCExportCommonViewFileNameNoDateTimeEmptyData;

               // This is logged as an error only in the three listed modes and only when rows for
               // views exist. Otherwise it is logged as a warning.
               if ((pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.PlotAndExportConfigValidation || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                  && pExportIFCSettingRow.GetExportIFCViewRowsForViews(true).Count > 0)
                  _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
               else
                  _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
               }
            else
               _viewFileNameIsValid = true;



            if (!_viewFileNameIsValid)
               {
               _displayMessageText = Resources.IFCExportCommonViewFileNameParameterRequired;
               _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
               }
            }


         //validate the file naming parameters - file level settings
         if (!_combinedUseFileName)
            {
            List<PlotterAndExporterDS.ExportIFCViewFileNameParameterRow> _ViewFileNameParameterRows = pExportIFCSettingRow.GetExportIFCViewFileNameParameterRows().ToList();
            if (_ViewFileNameParameterRows.Count > 0)
               {
               foreach (PlotterAndExporterDS.ExportIFCViewFileNameParameterRow _ViewFileNameParameterRow in _ViewFileNameParameterRows)
                  {
                  // A custom-text parameter whose text is null, empty or whitespace is an error in
                  // every mode. This is checked separately for the first and the second custom
                  // text.
                  if (_ViewFileNameParameterRow.IsCustomText1)
                     {
                     if (String.IsNullOrWhiteSpace(pExportIFCSettingRow.ViewFileNameCustomText1))
                        {
                        _displayMessageText = String.Format(Resources.PlotAndExportResultForViewFileNameEmptyCustomText, _ViewFileNameParameterRow.ParameterName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        }
                     }
                  else if (_ViewFileNameParameterRow.IsCustomText2)
                     {
                     if (String.IsNullOrWhiteSpace(pExportIFCSettingRow.ViewFileNameCustomText2))
                        {
                        _displayMessageText = String.Format(Resources.PlotAndExportResultForViewFileNameEmptyCustomText, _ViewFileNameParameterRow.ParameterName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        }
                     }
                  else if (!_ViewFileNameParameterRow.IsProjectInformationParameter) //view parameter
                     {
                     if (!pOpenDocumentFunctions.ProjectSheetFileNamingProjectParameterNotAvailable(_ViewFileNameParameterRow.ParameterName))
                        {
                        _displayMessageText = String.Format(Resources.CommonFileNameViewParameterNotAvailableWillBeEmpty, _ViewFileNameParameterRow.ParameterName);
                        if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        else
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }
                     }
                  else //project info parameter
                     {
                     if (!pOpenDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(_ViewFileNameParameterRow.ParameterName))
                        {
                        _displayMessageText = String.Format(Resources.CommonFileNameProjectInfoParameterNotAvailableWillBeEmpty, 
                           _ViewFileNameParameterRow.ParameterName);
                        if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        else
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }
                     }
                  }
               }
            }
         else //we are using the combined file naming setttings
            {
            // The combined file-name parameters are checked only for the two custom texts and for
            // project-information parameters. The view-parameter branch used for per-view names
            // has no counterpart here.
            List<PlotterAndExporterDS.ExportIFCCombinedFileNameParameterRow> _CombinedFileNameParameterRows = pExportIFCSettingRow.GetExportIFCCombinedFileNameParameterRows().ToList();
            if (_CombinedFileNameParameterRows.Count > 0)
               {
               foreach (PlotterAndExporterDS.ExportIFCCombinedFileNameParameterRow _CombinedFileNameParameterRow in _CombinedFileNameParameterRows)
                  {
                  if (_CombinedFileNameParameterRow.IsCustomText1)
                     {
                     if (String.IsNullOrWhiteSpace(pExportIFCSettingRow.CombinedFileNameCustomText1))
                        {
                        _displayMessageText = String.Format(Resources.PlotAndExportResultForCombinedFileNameEmptyCustomText,
                           _CombinedFileNameParameterRow.ParameterName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        }
                     }
                  else if (_CombinedFileNameParameterRow.IsCustomText2)
                     {
                     if (String.IsNullOrWhiteSpace(pExportIFCSettingRow.CombinedFileNameCustomText2))
                        {
                        _displayMessageText = String.Format(Resources.PlotAndExportResultForCombinedFileNameEmptyCustomText,
                           _CombinedFileNameParameterRow.ParameterName);
                        _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        }
                     }
                  else if (_CombinedFileNameParameterRow.IsProjectInformationParameter)
                     {
                     if (!pOpenDocumentFunctions.StandardProjectInfoFileNamingParameterNotAvailable(_CombinedFileNameParameterRow.ParameterName))
                        {
                        _displayMessageText = String.Format(Resources.CombinedFileNameProjectInfoParameterNotAvailableWillBeEmpty,
                           _CombinedFileNameParameterRow.ParameterName);
                        if (pSettingsValidationMode == SettingsValidationMode.ExportProcessing || pSettingsValidationMode == SettingsValidationMode.RunNowPrevalidation)
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Error, _displayMessageText, _posseCategory);
                        else
                           _EventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, _displayMessageText, _posseCategory);
                        }
                     }
                  }
               }
            }


         // Outside ExportProcessing the folder is checked with both subfolder flags false. In
         // ExportProcessing the settings row's subfolder flags are passed only when no error has
         // been logged so far. For example, with date stamping on and a missing mapping file, both
         // flags go in as false.
         if (pSettingsValidationMode != SettingsValidationMode.ExportProcessing)
            {
            CommonExportFormatValidation.ValidateOutputDirectory(pExportIFCSettingRow.ExportToFolder, false, false,
               pModelSaveTime, pExportIFCSettingRow.PlotAndExportConfigRow.DateFormat, pSettingsValidationMode,
               _EventLoggingDSFunctions, _posseCategory, pSelectedConfigName, pReturnEarlySuccessfullyNoSave, out pExportFolder);
            }
         else
            {
            //if there are errors then do not create the date or time stamped subfolders
            if (_EventLoggingDSFunctions.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
               {
               CommonExportFormatValidation.ValidateOutputDirectory(pExportIFCSettingRow.ExportToFolder, false, false,
                  pModelSaveTime, pExportIFCSettingRow.PlotAndExportConfigRow.DateFormat,
                  pSettingsValidationMode, _EventLoggingDSFunctions, _posseCategory,
                  pSelectedConfigName, pReturnEarlySuccessfullyNoSave, out pExportFolder);
               }
            else
               {
               CommonExportFormatValidation.ValidateOutputDirectory(pExportIFCSettingRow.ExportToFolder, pExportIFCSettingRow.CreateDateStampedSubfolder,
                  pExportIFCSettingRow.CreateTimeStampedSubfolder, pModelSaveTime, pExportIFCSettingRow.PlotAndExportConfigRow.DateFormat,
                  pSettingsValidationMode, _EventLoggingDSFunctions, _posseCategory,
                  pSelectedConfigName, pReturnEarlySuccessfullyNoSave, out pExportFolder);
               }
            }


         // Returns one log holding every check's events. The caller decides by error count whether
         // to continue.
         return _EventLoggingDSFunctions.EventLoggingDS;
         }
      #endregion

      #region GetRevitExportOptionsIFC
      /// <summary>
      /// Get Revit export options for IFC
      /// </summary>
      /// <param name="pExportIFCSettingRow">PlotterAndExporterDS.ExportIFCSetting row containing the settings</param>
      /// <returns>Revit export options for IFC</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static Autodesk.Revit.DB.IFCExportOptions GetRevitExportOptionsIFC(PlotterAndExporterDS.ExportIFCSettingRow pExportIFCSettingRow)
         {
         if (pExportIFCSettingRow == null)
            throw new System.ArgumentNullException(Resources.ArgumentNullInternalError + ": pExportIFCSettingRow");


         var options = new Autodesk.Revit.DB.IFCExportOptions();
         options.FileVersion = IFCVersion.IFC2x2;
         options.ExportBaseQuantities = true;
         options.FamilyMappingFile = "";
         options.SpaceBoundaryLevel = 0;
         options.WallAndColumnSplitting = true;
         Autodesk.Revit.DB.View _View = null;
         options.FilterViewId = _View.Id;

         Autodesk.Revit.DB.Document _Document = null;
         _Document.Export("", "", options);

         return options;
         }
      #endregion

      #region IFC FileVersion Helpers
      /// <summary>
      /// Map from integer back to the IFCVersion enumeration
      /// </summary>
      /// <param name="pIntValue"></param>
      /// <returns></returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static IFCVersion? MapIntToFileVersion(int pIntValue)
         {
         // Unlike a plain cast, which accepts any integer, this scan returns null for a value that
         // no member defines.
         IFCVersion? _returnValue = null;

         foreach (IFCVersion _IFCVersion in System.Enum.GetValues(typeof(IFCVersion)))
            {
            if ((int)_IFCVersion == pIntValue)
               {
               _returnValue = _IFCVersion;
               break;
               }
            }

         return _returnValue;
         }

      /// <summary>
      /// Gets all the valid Revit.IFCVersion values
      /// </summary>
      /// <returns>a list of all the IFCVersion (except Default) values</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static List<string> GetIFCVersions()
         {
         List<string> _returnValue = new List<string>();

         foreach (IFCVersion _IFCVersion in System.Enum.GetValues(typeof(IFCVersion)))
            {
            // Default is left out. Each remaining member goes through GetIFCVersionAsString, so
            // the list holds exactly the strings that MapIFCVersionStringToIFCVersion turns back
            // into versions.
            if (_IFCVersion != IFCVersion.Default)
               {
               _returnValue.Add(GetIFCVersionAsString(_IFCVersion));
               }
            }

         return _returnValue;
         }

      /// <summary>
      /// Maps from an IFCVersion value to a string that the user can see in the UI
      /// </summary>
      /// <param name="pIFCVersion">an IFCVersion value</param>
      /// <returns>string</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetIFCVersionAsString(IFCVersion pIFCVersion)
         {
         // A member without a case below, such as Default, falls back to its enum name from
         // ToString.
         string _returnValue = pIFCVersion.ToString();
         switch (pIFCVersion)
            {
            case IFCVersion.IFC2x2:
               _returnValue = Resources.IFCVersionIFC2x2;
               break;
            case IFCVersion.IFC2x3:
               _returnValue = Resources.IFCVersionIFC2x3;
               break;
            case IFCVersion.IFC2x3CV2:
               _returnValue = Resources.IFCVersionIFC2x3CV2;
               break;
            case IFCVersion.IFCCOBIE:
               _returnValue = Resources.IFCVersionIFCCoBIE;
               break;
            case IFCVersion.IFCBCA:
               _returnValue = Resources.IFCVersionIFCBCA;
               break;
            case IFCVersion.IFC2x3BFM:
               _returnValue = Resources.IFCVersionIFC2x3BFM;
               break;
            }

         return _returnValue;
         }

      /// <summary>
      /// Maps from a string to the corresponding IFCVersion value (where the user can see the string)
      /// </summary>
      /// <param name="pIFCVersion">a string instance</param>
      /// <returns>string</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static IFCVersion? MapIFCVersionStringToIFCVersion(string pIFCVersion)
         {
         IFCVersion? _returnValue = null;
         foreach (IFCVersion _IFCVersion in System.Enum.GetValues(typeof(IFCVersion)))
            {
            // String equality is ordinal and case-sensitive, and text that matches no member gives
            // null. If two members map to the same resource text, the first in Enum.GetValues
            // order wins.
            if (ExportIFC.GetIFCVersionAsString(_IFCVersion) == pIFCVersion)
               {
               _returnValue = _IFCVersion;
               break;
               }
            }

         return _returnValue;
         }
      #endregion

      #region IFC Space Boundaries Helpers
      /// <summary>
      /// Maps from a space boundary level value to a string that the user can see in the UI
      /// </summary>
      /// <param name="pExportSpaceBoundaryLevel">a space boundary level value</param>
      /// <returns>string</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static string GetExportSpaceBoundaryLevelAsString(int pExportSpaceBoundaryLevel)
         {
         // Values outside 0, 1 and 2 show as Unknown.
         string _returnValue = Resources.Unknown;
         switch (pExportSpaceBoundaryLevel)
            {
            case 0:
               _returnValue = Resources.ExportSpaceBoundaryLevelNone;
               break;
            case 1:
               _returnValue = Resources.ExportSpaceBoundaryLevelFirstLevel;
               break;
            case 2:
               _returnValue = Resources.ExportSpaceBoundaryLevelSecondLevel;
               break;
            }

         return _returnValue;
         }

      /// <summary>
      /// Gets the space boundary levels that can be selected (IFC Space Boundaries)
      /// </summary>
      /// <returns>a list of the space boundary level strings</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static List<string> GetExportSpaceBoundaryLevels()
         {
         List<string> _returnValue = new List<string>();

         // The position of each string in the list equals its level: item 0 is the none text, item
         // 1 first level and item 2 second level.
         for (int _level = 0; _level <= 2; _level++)
            {
            _returnValue.Add(GetExportSpaceBoundaryLevelAsString(_level));
            }

         return _returnValue;
         }

      /// <summary>
      /// Maps from a string to the corresponding space boundary level value (where the user can see the string)
      /// </summary>
      /// <param name="pExportSpaceBoundaryLevel">a string instance</param>
      /// <returns>the space boundary level, 0 if the string is not found</returns>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int MapExportSpaceBoundaryLevelStringToExportSpaceBoundaryLevel(string pExportSpaceBoundaryLevel)
         {
         // Text that matches no level returns 0, the same as the none level, so an unknown string
         // cannot be told apart from none. If resource texts repeat, the lowest level wins.
         int _returnValue = 0;
         for (int _level = 0; _level <= 2; _level++)
            {
            if (ExportIFC.GetExportSpaceBoundaryLevelAsString(_level) == pExportSpaceBoundaryLevel)
               {
               _returnValue = _level;
               break;
               }
            }

         return _returnValue;
         }
      #endregion
      }
   }

/*
 * Checks a plot-and-export configuration row and gathers what it finds as events in an
 * EventLoggingDS rather than throwing for bad settings. The one static method first rejects a null
 * configuration row or document helper. It then counts the setting rows flagged IncludeInExport
 * across ten output kinds (printer, PDF, DWG, DXF, DGN, DWF/DWFx, model compare, Navisworks, IFC
 * and FBX), and warns if the count is zero or if the invalid-file-character replacement is
 * unusual. When theAllowUIPrompt is true, it passes every setting row to the matching exporter's
 * ValidateExportProcessSettings and merges the returned events into the same result.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Printing;
using Autodesk.Revit.UI;
using TELBEZO.Revit.Common;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Holds no fields, so each call works only on its arguments and the dataset it builds; the
    /// class is internal, so only this assembly can call it.
    /// </summary>
    internal class PlotAndExportConfigValidator
    {
        #region Methods: Static
        /// <summary>
        /// Method counts the outputs selected in the given configuration, warns when none are selected or when a replacement
        /// character for invalid file name characters is set to something other than "_" or "-", and optionally validates each print and export setting.
        /// </summary>
        /// <param name="theConfigRow">PlotAndExportConfigRow that will be validated.</param>
        /// <param name="theDocumentFunctions">RevitDocumentFunctions instance.</param>
        /// <param name="theDestinationFolderPath">String value specifying the old directory structure root.  Used for upgrading.</param>
        /// <param name="theValidationMode">SettingsValidationMode value indicating what is being validated.</param>
        /// <param name="theAllowUIPrompt">Boolean value indicating whether each print and export setting is validated.</param>
        /// <param name="theBatchRunDateTime">DateTime of the batch run.</param>
        /// <param name="theNewVersion">Boolean value passed on to the validation of each setting.</param>
        /// <param name="theParent">Parent form.</param>
        /// <returns>EventLoggingDS holding the events found during validation.</returns>
        internal static EventLoggingDS CheckPlotAndExportConfigValidity(
            PlotterAndExporterDS.PlotAndExportConfigRow theConfigRow,
            RevitDocumentFunctions theDocumentFunctions,
            string theDestinationFolderPath,
            SettingsValidationMode theValidationMode,
            bool theAllowUIPrompt,
            DateTime theBatchRunDateTime,
            bool theNewVersion,
            Form theParent)
        {
            // Both null checks run before the event dataset is built, so a missing row or helper
            // surfaces as an ArgumentNullException to the caller rather than as a logged event.
            if (theConfigRow == null)
            {
                throw new ArgumentNullException("theConfigRow");
            }
            if (theDocumentFunctions == null)
            {
                throw new ArgumentNullException("theDocumentFunctions");
            }

            // Get event summarizing what outputs need to be created.
            bool summary = false;
            // Only ExportProcessing mode turns on the third and fourth constructor arguments of
            // EventLoggingDSFunctions; every other SettingsValidationMode passes false for both.
            bool countOutput = false;
            if (theValidationMode == SettingsValidationMode.ExportProcessing)
            {
                summary = true;
                countOutput = true;
            }
            // The dataset returned at the end is the one read from this functions object here;
            // warnings go through theErrorFunctions.AddEvent, while per-setting results are merged
            // into theErrors.Event further down.
            EventLoggingDSFunctions theErrorFunctions = new EventLoggingDSFunctions(Common.CheckAndGetEventDescription(), true, summary, countOutput);
            EventLoggingDS theErrors = theErrorFunctions.EventLoggingDS;

            // Initialize
            string theCategory = "Settings Validity";
            
            // Counts rows flagged for export, not rows present; for example two PDF rows with one
            // included plus one included DWG row gives 2, and rows with IncludeInExport false add
            // nothing.
            int numOutputs = 0;

            // Each output kind is counted in its own block, fetching that kind's child rows from
            // the configuration row; a kind with no rows contributes zero.
            if (theConfigRow.GetAllExportPrinterSettingRows().Length > 0)
            {
                foreach (PlotterAndExporterDS.ExportPrinterSettingRow printerRow in theConfigRow.GetAllExportPrinterSettingRows())
                    if (printerRow.IncludeInExport)
                        numOutputs++;
            }
            // PDF
            if (theConfigRow.GetAllExportPDFSettingRows().Length > 0)
            {
                // Same counting rule as the printer block, applied to the PDF setting rows.
                foreach (PlotterAndExporterDS.ExportPDFSettingRow printerRow in theConfigRow.GetAllExportPDFSettingRows())
                    if (printerRow.IncludeInExport)
                        numOutputs++;
            }
            // DWG
            if (theConfigRow.GetAllExportDWGSettingRows().Length > 0)
            {
                // The DWG, DXF and DGN blocks below follow the same pattern, one increment per
                // included row.
                foreach (PlotterAndExporterDS.ExportDWGSettingRow dwgRow in theConfigRow.GetAllExportDWGSettingRows())
                    if (dwgRow.IncludeInExport)
                        numOutputs++;
            }
            // DXF
            if (theConfigRow.GetAllExportDXFSettingRows().Length > 0)
            {
                foreach (PlotterAndExporterDS.ExportDXFSettingRow dxfRow in theConfigRow.GetAllExportDXFSettingRows())
                    if (dxfRow.IncludeInExport)
                        numOutputs++;
            }
            // DGN
            if (theConfigRow.GetAllExportDGNSettingRows().Length > 0)
            {
                foreach (PlotterAndExporterDS.ExportDGNSettingRow dgnRow in theConfigRow.GetAllExportDGNSettingRows())
                    if (dgnRow.IncludeInExport)
                        numOutputs++;
            }
            // DWF(x)
            if (theConfigRow.GetAllExportDWFDWFxSettingRows().Length > 0)
            {
                // DWF and DWFx settings share one row type, so an included row of either format
                // adds one to the count.
                foreach (PlotterAndExporterDS.ExportDWFDWFxSettingRow dwfRow in theConfigRow.GetAllExportDWFDWFxSettingRows())
                    if (dwfRow.IncludeInExport)
                        numOutputs++;
            }
            // ModelCompare
            if (theConfigRow.GetAllExportModelCompareSettingRows().Length > 0)
            {
                // Model compare rows are counted as outputs just like the file-export kinds.
                foreach (PlotterAndExporterDS.ExportModelCompareSettingRow modelCompareRow in theConfigRow.GetAllExportModelCompareSettingRows())
                    if (modelCompareRow.IncludeInExport)
                        numOutputs++;
            }
            // Navisworks
            if (theConfigRow.GetAllExportNavisworksSettingRows().Length > 0)
            {
                foreach (PlotterAndExporterDS.ExportNavisworksSettingRow navisworksRow in theConfigRow.GetAllExportNavisworksSettingRows())
                    if (navisworksRow.IncludeInExport)
                        numOutputs++;
            }
            // IFC
            if (theConfigRow.GetAllExportIFCSettingRows().Length > 0)
            {
                // IFC and FBX are the last two kinds counted; after this block numOutputs holds
                // the total of included rows across all ten kinds.
                foreach (PlotterAndExporterDS.ExportIFCSettingRow ifcRow in theConfigRow.GetAllExportIFCSettingRows())
                    if (ifcRow.IncludeInExport)
                        numOutputs++;
            }
            // FBX
            if (theConfigRow.GetAllExportFBXSettingRows().Length > 0)
            {
                foreach (PlotterAndExporterDS.ExportFBXSettingRow fbxRow in theConfigRow.GetAllExportFBXSettingRows())
                    if (fbxRow.IncludeInExport)
                        numOutputs++;
            }


            // if none, then need to warn user
            if (numOutputs == 0)
            {
                // This is only a warning; the method goes on to the replacement-character check
                // and, if allowed, to per-setting validation, so an empty selection does not stop
                // later checks.
                theErrorFunctions.AddEvent(SeverityLevel.Warning, "None of the output types have been selected for this configuration, no outputs will be generated.", theCategory);
            }

            // See if there are any invalid filename characters replacement characters
            if (!Common.IsStringNothingOrEmpty(theConfigRow.ReplaceInvalidFileCharsWith) && theConfigRow.ReplaceInvalidFileCharsWith != "_" && theConfigRow.ReplaceInvalidFileCharsWith != "-")
            {
                // The warning is added whenever the replacement value is non-empty and is neither
                // "_" nor "-". An empty or unset value adds no warning.
                string addEvent = string.Format("\"{0}\" is an invalid character for replacing invalid file name characters, only \"_\" or \"-\" are valid replacement characters.\r", theConfigRow.ReplaceInvalidFileCharsWith);
                // For a replacement value of "." the event text names "." and states that only "_"
                // or "-" are accepted; the same Warning severity and "Settings Validity" category
                // are used as for the empty-selection event.
                theErrorFunctions.AddEvent(SeverityLevel.Warning, addEvent, theCategory);
            }

            // When false, the result holds at most the two warnings above and no exporter is
            // called. When true, every setting row of every kind is validated, including rows
            // whose IncludeInExport is false, unlike the count above.
            if (theAllowUIPrompt)
            {
                // Receives the out message from each validator call in turn; each call replaces
                // the previous value.
                string theStatusMessage = null;

                EventLoggingDS theStatus = null;
                // Go through Printer export settings
                if (theConfigRow.GetAllExportPrinterSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportPrinterSettingRow printerRow in theConfigRow.GetAllExportPrinterSettingRows())
                    {
                        // The printer validator, like the PDF one below, receives the parent form
                        // as an extra argument; the other eight kinds are validated without it.
                        theStatus = ExportPrinter.ValidateExportProcessSettings(printerRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theParent, theNewVersion, out theStatusMessage);
                        // Merging appends this row's events into the shared event table, so the
                        // result lists findings in the order kinds and rows are visited: printer
                        // first and FBX last.
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through PDF export settings
                if (theConfigRow.GetAllExportPDFSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportPDFSettingRow pdfRow in theConfigRow.GetAllExportPDFSettingRows())
                    {
                        // PDF rows go through ExportPDF with the same mode, document helper, batch
                        // time, destination root and version flag as the printer rows.
                        theStatus = ExportPDF.ValidateExportProcessSettings(pdfRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theParent, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through DWG export settings
                if (theConfigRow.GetAllExportDWGSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWGSettingRow dwgRow in theConfigRow.GetAllExportDWGSettingRows())
                    {
                        // From DWG onward the validator signature drops the parent form and keeps
                        // the remaining arguments in the same order.
                        theStatus = ExportDWG.ValidateExportProcessSettings(dwgRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through DXF export settings
                if (theConfigRow.GetAllExportDXFSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDXFSettingRow dxfRow in theConfigRow.GetAllExportDXFSettingRows())
                    {
                        theStatus = ExportDXF.ValidateExportProcessSettings(dxfRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through DGN export settings
                if (theConfigRow.GetAllExportDGNSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDGNSettingRow dgnRow in theConfigRow.GetAllExportDGNSettingRows())
                    {
                        theStatus = ExportDGN.ValidateExportProcessSettings(dgnRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through DWF(x) export settings
                if (theConfigRow.GetAllExportDWFDWFxSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWFDWFxSettingRow dwfRow in theConfigRow.GetAllExportDWFDWFxSettingRows())
                    {
                        // DWF and DWFx rows are both handed to ExportDWForDWFx, matching the
                        // shared row type used when counting.
                        theStatus = ExportDWForDWFx.ValidateExportProcessSettings(dwfRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through ModelCompare export settings
                if (theConfigRow.GetAllExportModelCompareSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportModelCompareSettingRow mc in theConfigRow.GetAllExportModelCompareSettingRows())
                    {
                        // Model compare rows are validated with the same arguments as the
                        // file-export kinds, and their events are merged in the same way.
                        theStatus = ExportModelCompare.ValidateExportProcessSettings(mc, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through Navisworks export settings
                if (theConfigRow.GetAllExportNavisworksSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportNavisworksSettingRow navisworksRow in theConfigRow.GetAllExportNavisworksSettingRows())
                    {
                        theStatus = ExportNavisworks.ValidateExportProcessSettings(navisworksRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through IFC export settings
                if (theConfigRow.GetAllExportIFCSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportIFCSettingRow ifcRow in theConfigRow.GetAllExportIFCSettingRows())
                    {
                        theStatus = ExportIFC.ValidateExportProcessSettings(ifcRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
                // Go through FBX export settings
                if (theConfigRow.GetAllExportFBXSettingRows().Length > 0)
                {
                    foreach (PlotterAndExporterDS.ExportFBXSettingRow fbxRow in theConfigRow.GetAllExportFBXSettingRows())
                    {
                        // FBX is the last kind visited, so its events are the last merged before
                        // the dataset is returned.
                        theStatus = ExportFBX.ValidateExportProcessSettings(fbxRow, theValidationMode, theDocumentFunctions, theBatchRunDateTime, theDestinationFolderPath, theNewVersion, out theStatusMessage);
                        theErrors.Event.Merge(theStatus.Event);
                    }
                }
            }
            // Invalid settings come back only as events in this dataset, so the caller must
            // inspect its severities to decide whether to continue.
            return theErrors;
        }
        #endregion
    }
}

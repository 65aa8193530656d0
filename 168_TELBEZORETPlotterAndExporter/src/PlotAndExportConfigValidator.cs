/*
 * Checks a plot-and-export configuration row and gathers the problems it finds as events in an
 * event-logging dataset, which it returns instead of throwing. ValidatePlotAndExportConfiguration
 * first rejects a null configuration or document helper. It then sets warning and info reporting
 * from the validation mode. Next it counts the export rows marked for inclusion across ten export
 * kinds, and it checks the replacement text for invalid file characters. If asked, it passes every
 * setting row of each kind to that kind's own validator and merges the events each one returns
 * into the single result.
 */
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using System;
using System.Data;
using System.Windows.Forms;
using static TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS;
using Common = TELBEZO.RET.PlotterAndExporterData.Common;
using E = TELBEZO.RET.PlotterAndExporterData.ExceptionStrings;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class PlotAndExportConfigValidator
    {
        /// <summary>
        /// Apart from the two argument checks, every problem is recorded as an event rather than
        /// thrown. The email domain, print time, display flag and form are not used here directly;
        /// they are only passed on to the per-format validators.
        /// </summary>
        internal static EventLoggingDS ValidatePlotAndExportConfiguration(PlotAndExportConfigRow config, RevitDocumentFunctions revitDocumentFunctions, string domainInEmailAddress, SettingsValidationMode settingsValidationMode, bool validateExportProcessingSettings, DateTime printTime, bool readFromFileOnDisplay, Form form)
        {
            // Both null checks run before the logger exists, so they throw instead of logging. The
            // string and form arguments are not checked here.
            if (config == null)
                throw new ArgumentNullException(E.GetString("PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration", "config"));

            // Every per-format validator below receives this helper, so it must be present even
            // when per-format validation is switched off.
            if (revitDocumentFunctions == null)
                throw new ArgumentNullException(E.GetString("PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration", "revitDocumentFunctions"));

            //change the report granularity based on the settingsValidationMode
            bool reportWarnings = false;
            // Both flags start false, so any mode other than ExportProcessing builds the logger
            // without warning and info reporting.
            bool reportInfo = false;
            // Only ExportProcessing turns on both warning and info reporting, giving the most
            // detailed report.
            if (settingsValidationMode == SettingsValidationMode.ExportProcessing)
            {
                reportWarnings = true;
                reportInfo = true;
            }

            //create EventLogging class and dataset
            EventLoggingDSFunctions elgFM = new EventLoggingDSFunctions(Common.GetProductName(), true, reportWarnings, reportInfo);
            // The returned dataset is taken from the logger here, once, and the per-format events
            // are later merged into its Event table.
            EventLoggingDS eventDataTable = elgFM.EventLoggingDS;

            // This label is attached to the two configuration-level events below: no enabled
            // export, and a bad replacement string.
            string specificName = E.GetString("PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration", "validateExportConfiguration");
            //verify at least one export is enabled
            int numberOfValidExports = 0;
            // Only rows with IncludeInExport set are counted. For example, two printer rows with
            // one included plus one included PDF row give a count of 2.
            if (config.GetAllExportPrinterSettingRows().Length != 0)
            {
                // The same counting pattern repeats for each of the ten export kinds, and all of
                // them add to one shared total.
                foreach (ExportPrinterSettingRow r in config.GetAllExportPrinterSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportPDFSettingRows().Length != 0)
            {
                foreach (ExportPDFSettingRow r in config.GetAllExportPDFSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportDWGSettingRows().Length != 0)
            {
                foreach (ExportDWGSettingRow r in config.GetAllExportDWGSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportDXFSettingRows().Length != 0)
            {
                foreach (ExportDXFSettingRow r in config.GetAllExportDXFSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportDGNSettingRows().Length != 0)
            {
                foreach (ExportDGNSettingRow r in config.GetAllExportDGNSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportDWFDWFxSettingRows().Length != 0)
            {
                foreach (ExportDWFDWFxSettingRow r in config.GetAllExportDWFDWFxSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportModelCompareSettingRows().Length != 0)
            {
                foreach (ExportModelCompareSettingRow r in config.GetAllExportModelCompareSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportNavisworksSettingRows().Length != 0)
            {
                foreach (ExportNavisworksSettingRow r in config.GetAllExportNavisworksSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportIFCSettingRows().Length != 0)
            {
                foreach (ExportIFCSettingRow r in config.GetAllExportIFCSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }
            if (config.GetAllExportFBXSettingRows().Length != 0)
            {
                foreach (ExportFBXSettingRow r in config.GetAllExportFBXSettingRows())
                { if (r.IncludeInExport) { numberOfValidExports++; } }
            }


            // An error is recorded only when no row of any kind is included, and validation still
            // continues with the remaining checks.
            if (numberOfValidExports == 0)
            {
                elgFM.AddEvent(SeverityLevel.Error, E.GetString("PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration", "enableAtLeastOneExport"), specificName);
            }

            //verify the replace invalid file characters with is valid
            if (!Common.IsValidFileNameEnding(config.ReplaceInvalidFileCharsWith))
            {
                // The rejected replacement value is formatted into the message so the report shows
                // exactly what the user entered.
                string issue = string.Format(E.GetString("PlotAndExportConfigValidator.ValidatePlotAndExportConfiguration", "fileNameNotValidEnding"), config.ReplaceInvalidFileCharsWith);
                // This is recorded as an error under the same label as the empty-export error, and
                // the method carries on.
                elgFM.AddEvent(SeverityLevel.Error, issue, specificName);
            }


            // Per-format validation does not depend on the count above. It visits every row of
            // each kind, included or not. When the flag is false, the result holds only the
            // configuration-level checks.
            if (validateExportProcessingSettings)
            {
                // This variable is reused for each validator's result. Each result is merged
                // immediately, so nothing depends on it after the merge.
                EventLoggingDS eldsExportValidation = null;
                // Each validator fills this through its out parameter and overwrites the previous
                // value; this method never reads it.
                string errorSubject = null;
                //check that a NT printer has the settings specified
                if (config.GetAllExportPrinterSettingRows().Length != 0)
                {
                    foreach (ExportPrinterSettingRow epr in config.GetAllExportPrinterSettingRows())
                    {
                        // The printer and PDF validators are the only ones given the form; the
                        // later kinds take the same arguments without it.
                        eldsExportValidation = ExportPrinter.ValidateExportPrinterSetting(epr, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, form, readFromFileOnDisplay, out errorSubject);
                        // Merging into the shared Event table keeps the events grouped by export
                        // kind, in the order the kinds are checked here, and by row order within
                        // each kind.
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }
                //check that a PDF printer has the settings specified
                if (config.GetAllExportPDFSettingRows().Length != 0)
                {
                    foreach (ExportPDFSettingRow eprows in config.GetAllExportPDFSettingRows())
                    {
                        // This call mirrors the printer call, with the same arguments, including
                        // the form and the display flag.
                        eldsExportValidation = ExportPDF.ValidatePlotterAndExporterExportPDFSetting(eprows, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, form, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }

                //check the DWG setting for the necessary entries
                if (config.GetAllExportDWGSettingRows().Length != 0)
                {
                    foreach (ExportDWGSettingRow r in config.GetAllExportDWGSettingRows())
                    {
                        // From DWG onward the validators take no form, but they receive the mode,
                        // document helper, print time and domain in the same order.
                        eldsExportValidation = ExportDWG.ValidateExportDWGSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }
                //check the DXF setting for the necessary entries
                if (config.GetAllExportDXFSettingRows().Length != 0)
                {
                    foreach (ExportDXFSettingRow r in config.GetAllExportDXFSettingRows())
                    {
                        // The DXF rows are checked one at a time, and each row's events are merged
                        // before the next row is validated.
                        eldsExportValidation = ExportDXF.ValidateSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }

                //check the DGN setting for the necessary entries
                if (config.GetAllExportDGNSettingRows().Length != 0)
                {
                    foreach (ExportDGNSettingRow r in config.GetAllExportDGNSettingRows())
                    {
                        // DGN rows go through a validator named for a given format, but it is
                        // called with the same arguments as its siblings.
                        eldsExportValidation = ExportDGN.ValidateRowSettingsForGivenFormat(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }
                //check the DWF setting for the necessary entries
                if (config.GetAllExportDWFDWFxSettingRows().Length != 0)
                {
                    foreach (ExportDWFDWFxSettingRow r in config.GetAllExportDWFDWFxSettingRows())
                    {
                        // A single validator handles both DWF and DWFx rows, because they share
                        // one row type.
                        eldsExportValidation = ExportDWForDWFx.ValidateSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }

                //check the model compare settings
                if (config.GetAllExportModelCompareSettingRows().Length != 0)
                {
                    foreach (ExportModelCompareSettingRow r in config.GetAllExportModelCompareSettingRows())
                    {
                        // Model compare rows are validated like file exports, even though they are
                        // a comparison setting and not an output file.
                        eldsExportValidation = ExportModelCompare.ValidateSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }


                //check the Navisworks settings
                if (config.GetAllExportNavisworksSettingRows().Length != 0)
                {
                    foreach (ExportNavisworksSettingRow r in config.GetAllExportNavisworksSettingRows())
                    {
                        // Navisworks rows follow the same pattern, and their events are merged
                        // into the shared table straight away.
                        eldsExportValidation = ExportNavisworks.ValidateExportSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }

                //check the IFC settings
                if (config.GetAllExportIFCSettingRows().Length != 0)
                {
                    foreach (ExportIFCSettingRow r in config.GetAllExportIFCSettingRows())
                    {
                        // IFC rows are checked here, using the same pass-through arguments as the
                        // other kinds.
                        eldsExportValidation = ExportIFC.ValidateSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }

                //check the FBX settings
                if (config.GetAllExportFBXSettingRows().Length != 0)
                {
                    foreach (ExportFBXSettingRow r in config.GetAllExportFBXSettingRows())
                    {
                        // FBX is the last kind checked, so its events come last in the merged
                        // table.
                        eldsExportValidation = ExportFBX.ValidateSettings(r, settingsValidationMode, revitDocumentFunctions, printTime, domainInEmailAddress, readFromFileOnDisplay, out errorSubject);
                        eventDataTable.Event.Merge(eldsExportValidation.Event);
                    }
                }
            }
            // Callers decide validity by examining the returned events; apart from a null
            // configuration or document helper, this method never signals failure by throwing.
            return eventDataTable;
        }
    }
}

/*
 * Checks a configured output directory setting and returns the resolved folder through
 * validatedPath, reporting problems to the supplied event log under prefixArg. A blank value logs
 * an error and leaves the path null. Otherwise the path is built from the value, the document file
 * path and the run context. In export-processing mode the folder is then prepared and any
 * exception is logged as an error. In other modes only the folder's existence is checked, and a
 * missing folder logs a warning.
 */
using System;

using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter {
    internal partial class CommonExportFormatValidation {
        internal static void ValidateOutputDirectory(string propertyValue, bool isTestRun, bool processingManual, DateTime processStart, string processName, SettingsValidationMode validationModeArg, EventLoggingDSFunctions eventLoggingArg, string prefixArg, string filePath, bool isExportPath, out string validatedPath) {


            string eventMessage = string.Empty;
            validatedPath = null;

            if (string.IsNullOrWhiteSpace(propertyValue)) {
                eventLoggingArg.AddEvent(SeverityLevel.Error, "The output directory is missing a value.", prefixArg);
                return;
            } else {

                try {
                    // Build failures are swallowed and leave validatedPath null; in the
                    // existence-check branch Directory.Exists(null) returns false, so a path that
                    // cannot be built is reported as the warning below with an empty path.
                    validatedPath = PathFunctions.BuildOutputFolderPath(propertyValue, filePath, isTestRun, processingManual, processStart, processName);                         
                } catch {
                }

                if (validationModeArg == SettingsValidationMode.ExportProcessing) {
                    try {
                        // PrepareOutputFolder writes validatedPath itself and also receives
                        // isExportPath, so in this mode the path built above does not have to be
                        // the one returned.
                        PathFunctions.PrepareOutputFolder(propertyValue, filePath, isTestRun, processingManual, processStart, processName, isExportPath, out validatedPath);
                    } catch (Exception ex) {
                        string myMessage = string.Format("The directory {0} is invalid, and an exception was thrown while testing: {1}",
                            validatedPath,  ex.Message);
                        eventLoggingArg.AddEvent(SeverityLevel.Error, myMessage, prefixArg);
                    }
                } else {
                    // Just validate the directories 

                    if (System.IO.Directory.Exists(validatedPath) == false) {
                        eventMessage = string.Format("The configured output directory {0} is invalid. The output cannot be generated unless it is corrected.", validatedPath);
                        eventLoggingArg.AddEvent(SeverityLevel.Warning, eventMessage, prefixArg);
                    }
                }
            }
        }
    }
}

/*
 * Adds shared parameters from a shared parameter file to an open Revit family document, and
 * removes family parameters listed in a data table. The add path runs through
 * AddSharedParameterCore: it validates the inputs, temporarily points the Revit application at the
 * requested shared parameter file, adds each matching definition through the FamilyManager, and
 * restores the application's previous file in a finally block. The public overloads that take a
 * logger route through the core (directly or via AddSharedParametersToFamily) and decide whether
 * failures propagate or are swallowed. The obsolete overloads pass a null logger, so a default one
 * is created, and exceptions always propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        /// <summary>
        /// Removes each row's parameter by name, collecting per-row problems in parameterErrors
        /// instead of stopping, so one bad row does not prevent the rest from being processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveFamilyParameters(TELBEZO.Revit.FamilyUtilsData.FamilyParametersDS.FamilyParameterDataTable parametersToRemove, Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parameterErrors, TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string logGroup = EncodedStrings.LookupStrings.GetString(15388);
            // With no logger supplied, a default one is built from the family-parameters log
            // configuration so every later event has somewhere to go.
            if (ReferenceEquals(elf, null))
                elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.CONFIGURE_FAMILY_PARAMETERS_LOG(), true, true, true);
            // The document is validated before the argument null checks, so a bad document is
            // reported ahead of a missing table or error list.
            Common.FAMILY_UTILS_FUNCTIONS().ValidateFamilyDocument(openedFamilyDocument, elf, true);

            string familyNameForEvents;
            familyNameForEvents = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            // Both null checks log an error event before throwing, so the failure is recorded even
            // if the caller swallows the exception.
            if (ReferenceEquals(parametersToRemove, null))
            {
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, EncodedStrings.LookupStrings.GetString(15426), logGroup, familyNameForEvents);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(15502));
            }
            if (ReferenceEquals(parameterErrors, null))
            {
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, EncodedStrings.LookupStrings.GetString(15542), logGroup, familyNameForEvents);
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(15622));
            }
            FamilyParameter parameterToRemove = null;
            foreach (TELBEZO.Revit.FamilyUtilsData.FamilyParametersDS.FamilyParameterRow parameterToRemoveRow in parametersToRemove)
            {
                try
                {
                    // Reset on every row so a parameter found for an earlier row cannot be removed
                    // again when the current lookup fails.
                    parameterToRemove = null;
                    // Only family and shared parameter definitions are searched for the row's
                    // name.
                    List<FamilyParameter> oPs = GetParametersWithSameName(openedFamilyDocument, parameterToRemoveRow.Name, ParameterDefinitionTypes.Family | ParameterDefinitionTypes.Shared);
                    
                    // A name is removed only when exactly one parameter carries it; zero matches
                    // or ambiguous duplicates (for example two parameters named "Width") leave
                    // parameterToRemove null and fall to the error branch.
                    if (oPs.Count == 1)
                    {
                        parameterToRemove = oPs[0];
                    }

                    if (!ReferenceEquals(parameterToRemove, null))
                    {
                        openedFamilyDocument.FamilyManager.RemoveParameter(parameterToRemove);
                        if (!logOnlyErrors)
                            elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, string.Format(EncodedStrings.LookupStrings.GetString(15666), (object)parameterToRemoveRow.Name), logGroup, familyNameForEvents);
                    }
                    else
                    {
                        // Not-found and ambiguous names are always added to parameterErrors, even
                        // when logOnlyErrors suppresses the warning event.
                        parameterErrors.Add(parameterToRemoveRow.Name + EncodedStrings.LookupStrings.GetString(15724));
                        if (!logOnlyErrors)
                            elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Warning, string.Format(EncodedStrings.LookupStrings.GetString(15782), (object)parameterToRemoveRow.Name), logGroup, familyNameForEvents);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the lookup or from RemoveParameter are caught per row, and
                    // the filtered message is appended to parameterErrors. No event is logged for
                    // them here, and the loop continues with the next row.
                    string filteredMessage = Common.ERROR_MESSAGE_FILTER_FUNCTIONS().FilterErrorMessage(ex.Message);

                    parameterErrors.Add(parameterToRemoveRow.Name + EncodedStrings.LookupStrings.GetString(15848) + filteredMessage);
                }
            }
        }

        /// <summary>
        /// Logged wrapper around AddSharedParameterCore. With allowExceptions false, any failure is
        /// swallowed and null is returned, so callers must null-check the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyParameter AddSharedParameter(Document openedFamilyDocument,
            string sharedParametersFileName, string parameterNameToAdd,
            BuiltInParameterGroup addToGroup, bool makeInstance,
            string initialFormula, string initialValue,
            EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // This overload requires a logger up front; the core's default-logger fallback is only
            // reached through the obsolete overload.
            if(ReferenceEquals(elf, null))
            throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(428));

            FamilyParameter parameter = null;

            try
            {
                parameter = AddSharedParameterCore(openedFamilyDocument,
                    sharedParametersFileName, parameterNameToAdd, addToGroup, makeInstance,
                    initialFormula, initialValue, 
                    elf, logOnlyErrors);
            }
            catch {
                // A bare throw rethrows the core's exception with its original stack; otherwise
                // parameter stays null.
                if (allowExceptions)
                    throw;
            }
            return parameter;

        }

        /// <summary>
        /// Legacy entry point that gives the core a null logger, so the core creates its default
        /// logger. Exceptions are never swallowed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public FamilyParameter AddSharedParameter(Document openedFamilyDocument,
            string sharedParametersFileName, string parameterNameToAdd,
            BuiltInParameterGroup addToGroup, bool makeInstance,
            string initialFormula, string initialValue)
        {
            return AddSharedParameterCore(openedFamilyDocument,
                sharedParametersFileName, parameterNameToAdd, addToGroup, makeInstance,
                initialFormula, initialValue, 
                null, false);
        }

        /// <summary>
        /// Returns the newly added FamilyParameter, or throws after logging an error. The
        /// SharedParametersFilename setting is an application-wide value, so the finally block must
        /// restore it whether or not the add succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FamilyParameter AddSharedParameterCore(
      Document openedFamilyDocument,
      string sharedParametersFileName,
      string parameterNameToAdd,
      BuiltInParameterGroup addToGroup,
      bool makeInstance,
      string initialFormula,
      string initialValue,
       TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = null,
      bool logOnlyErrors = false)
        {
            string message = string.Empty;

            string logGroup = EncodedStrings.LookupStrings.GetString(15858);

            // The logger is created before any validation so that every validation failure below
            // can be logged.
            if (ReferenceEquals(elf, null))
                elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.CONFIGURE_FAMILY_PARAMETERS_LOG(), true, true, true);

            // With no document there is no path to name the family, so a fixed lookup string
            // stands in as the event's family name.
            if (ReferenceEquals(openedFamilyDocument, null))
            {
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, EncodedStrings.LookupStrings.GetString(11196), logGroup, EncodedStrings.LookupStrings.GetString(556));
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(3038));
            }
            // The file name without extension is used as the family name on every event this
            // method logs.
            string familyNameForEvents = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            if (!openedFamilyDocument.IsFamilyDocument)
            {
                message = EncodedStrings.LookupStrings.GetString(15902);
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, message, logGroup, familyNameForEvents);
                throw new ArgumentException(message);
            }
            // Whitespace-only names are treated like empty ones: "   " trims to "" and is
            // rejected.
            if (string.IsNullOrEmpty(sharedParametersFileName) || string.IsNullOrEmpty(sharedParametersFileName.Trim()))
            {
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                    EncodedStrings.LookupStrings.GetString(16014), logGroup, familyNameForEvents);
                throw new ArgumentNullException(sharedParametersFileName);
            }
            // Relative paths are rejected before the existence check, so only rooted paths ever
            // reach File.Exists.
            if (!Path.IsPathRooted(sharedParametersFileName))
            {
                message = EncodedStrings.LookupStrings.GetString(16116);
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, message, logGroup, familyNameForEvents);
                throw new ArgumentException(message);
            }
            if (!File.Exists(sharedParametersFileName))
            {
                message = string.Format(EncodedStrings.LookupStrings.GetString(16254), (object)sharedParametersFileName);
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, message, logGroup, familyNameForEvents);
                throw new ArgumentException(message);
            }
            if (string.IsNullOrEmpty(parameterNameToAdd) || string.IsNullOrEmpty(parameterNameToAdd.Trim()))
            {
                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error,
                    EncodedStrings.LookupStrings.GetString(16352), logGroup, familyNameForEvents);
                throw new ArgumentNullException(parameterNameToAdd);
            }
            // Both objects are taken only after validation, since a null document would fail here.
            Autodesk.Revit.ApplicationServices.Application application = openedFamilyDocument.Application;
            FamilyManager familyManager = openedFamilyDocument.FamilyManager;

            string originalSharedParametersFile = string.Empty; // Current shared parameter file
            // Stays false unless the current and requested files match; the finally block uses it
            // to decide whether the original setting must be restored.
            bool sameFileAlreadySet = false;
            FamilyParameter familyParameter = null;
            bool parameterFoundInFile = false;

            try
            {

                // The previous setting is captured before any change so the finally block can put
                // it back.
                originalSharedParametersFile = application.SharedParametersFilename;

                // The paths are compared case-insensitively, so "C:\SP.txt" and "c:\sp.txt" count
                // as the same file and the setting is left untouched.
                if (originalSharedParametersFile.ToLower() == sharedParametersFileName.ToLower())
                {
                    sameFileAlreadySet = true;
                }
                else
                    application.SharedParametersFilename = sharedParametersFileName;

                // Every group and every definition in the file is scanned, and the name comparison
                // is exact and case-sensitive.
                foreach (DefinitionGroup group in application.OpenSharedParameterFile().Groups)
                {
                    foreach (ExternalDefinition definition in group.Definitions)
                    {
                        // function caller passed in parameter name
                        // matched something in the shared parameter file.
                        if (definition.Name == parameterNameToAdd)
                        {
                            familyParameter = null;
                            parameterFoundInFile = true;


                            // A family that already has a parameter with this name is an error;
                            // the method logs it and throws rather than adding a duplicate.
                            FamilyParameter existingFamilyParametere = familyManager.get_Parameter(definition.Name);

                            if (!ReferenceEquals(existingFamilyParametere, null))
                            {
                                message = string.Format(EncodedStrings.LookupStrings.GetString(16436), definition.Name);

                                elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, 
                                    message, logGroup, familyNameForEvents);

                                throw new Exception(definition.Name + EncodedStrings.LookupStrings.GetString(16546));
                            }



                            try
                            {
                                // The first attempt uses the requested parameter group.
                                familyParameter = familyManager.AddParameter(definition, addToGroup, makeInstance);

                                if (!logOnlyErrors)
                                {
                                    message = string.Format(EncodedStrings.LookupStrings.GetString(16670), definition.Name);

                                    elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Informational, 
                                        message, logGroup, familyNameForEvents);

                                }

                            }
                            catch (Exception)
                            {
                                try
                                {
                                    // If adding to the requested group throws, the add is retried
                                    // with BuiltInParameterGroup.INVALID. Only a failure of this
                                    // retry is logged as an error and rethrown.
                                    familyParameter = familyManager.AddParameter(definition, BuiltInParameterGroup.INVALID, makeInstance);

                                    if (!logOnlyErrors)
                                    {

                                        message = String.Format(EncodedStrings.LookupStrings.GetString(16770),
                                            definition.Name);

                                        elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Informational,
                                                message,
                                        logGroup, familyNameForEvents);

                                    }

                                }
                                catch (Exception ex2)
                                {
                                    message = string.Format(EncodedStrings.LookupStrings.GetString(16960), definition.Name, ex2.Message);

                                    elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, 
                                        message, logGroup, familyNameForEvents);

                                    throw new Exception(definition.Name +
                                        EncodedStrings.LookupStrings.GetString(17068) + ex2.Message);
                                }
                            }

                            // The starting formula or value is applied when either string is
                            // non-empty; if both are empty, the new parameter keeps its defaults.
                            if (!ReferenceEquals(familyParameter, null) && (!string.IsNullOrEmpty(initialValue) || !string.IsNullOrEmpty(initialFormula)))
                            {
                                // The change list and change flag are required by
                                // ApplyFormulaOrValueToTypes but are not read afterwards.
                                List<string> oList = new List<string>();
                                bool anyChanges = false;

                                ApplyFormulaOrValueToTypes(openedFamilyDocument, familyParameter, initialFormula, initialValue,
                                    oList, ref anyChanges, elf, logOnlyErrors);
                                
                            }
                        }
                    }
                }
                // Reaching the end of the scan with no name match is an error even though nothing
                // was changed.
                if (!parameterFoundInFile)
                {
                    message = string.Format(EncodedStrings.LookupStrings.GetString(17144), parameterNameToAdd, sharedParametersFileName);
                    elf.AddEventForCurrentUserAndComputer(TELBEZO.Util.LoggingTools.SeverityLevel.Error, 
                        message, logGroup, familyNameForEvents);
                    throw new Exception(message);
                }
            }
            catch (Exception ex)
            {
                // Every exception from the try block passes through here unchanged in type, after
                // the finally block's cleanup has run.
                throw ex;
            }
            finally
            {
                // The setting is restored only if this call changed it; when the files matched,
                // the user's setting was never touched.
                if (!sameFileAlreadySet)
                { // files were different; need to
                  // set shared parameter back to what it was before function call.
                    application.SharedParametersFilename = originalSharedParametersFile;

                    // attempt to open file.
                    // if file doesn't exist, that means it wasn't opened before.
                    // so this isn't an issue.  just catch the exception, and continue.
                    try
                    {
                        // Reopening is attempted only when the original file still exists on disk,
                        // and any failure while reopening is ignored so the restore never masks
                        // the method's own result or exception.
                        if (System.IO.File.Exists(originalSharedParametersFile))
                            application.OpenSharedParameterFile();
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            return familyParameter;
        }

        /// <summary>
        /// Batch add with logging. Added, not-added and not-found names are collected in lists
        /// local to this call and discarded afterwards; only the change flag reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void AddSharedParameters(
            string sharedParametersFileName,
            AddParamsDS parametersToAdd,
            Document openedFamilyDocument,
            ref bool anyChangesMade,
             TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, 
            bool allowExceptions,
            bool logOnlyErrors = false)
        {
            // As with the single-parameter overload, a logger is mandatory here.
            if (ReferenceEquals(elf, null))
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(428));

            try
            {
                List<string> parameterNamesAdded = new List<string>();
                List<string> parametersNamesNotAdded = new List<string>();
                List<string> parametersNotFoundInSPFile = new List<string>();

                // The actual batch work is done by AddSharedParametersToFamily, which fills the
                // three lists.
                AddSharedParametersToFamily(sharedParametersFileName, parametersToAdd, openedFamilyDocument,
                    parameterNamesAdded, parametersNamesNotAdded, parametersNotFoundInSPFile,
                    elf, logOnlyErrors);

                // anyChangesMade is only ever set to true, never reset, so a caller can accumulate
                // changes across several calls.
                if (parameterNamesAdded.Count > 0)
                    anyChangesMade = true;
            }
            catch { 
                // Failures are rethrown only when allowExceptions is true; otherwise they are
                // swallowed and the flag keeps whatever value it had.
                if (allowExceptions)
                    throw;
            }
        }

        /// <summary>
        /// Legacy batch entry point that hands the caller's own result lists to the worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]

        public void AddSharedParameters(
            string sharedParametersFileName,
            AddParamsDS parametersToAdd,
            Document openedFamilyDocument,
            List<string> parameterNamesAdded,
            List<string> parametersNamesNotAdded,
            List<string> parametersNotFoundInSPFile)
        {
            // A null logger and logOnlyErrors false are passed, and nothing is caught, so any
            // exception from the worker reaches the caller.
            AddSharedParametersToFamily(sharedParametersFileName, parametersToAdd, openedFamilyDocument,
                parameterNamesAdded, parametersNamesNotAdded, parametersNotFoundInSPFile,
                null, false);
        }
    }
}

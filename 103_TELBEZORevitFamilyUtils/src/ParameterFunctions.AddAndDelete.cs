#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Selection;


using TELBEZO;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Revit.FileReader;

using TELBEZO.Util.LoggingTools;

#endregion Namespaces

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// This class contains functions related to Revit parameters within a family document
    /// </summary>
    public partial class  ParameterFunctions
    {

        /// <summary>
        /// This method deletes the specified family parameters from the specified Revit family document
        /// </summary>
        /// <param name="parametersToDelete">This parameter takes as it's
        /// value a data table as defined by FamilyParameterDataTable defined within the FamilyParametersDS class</param>
        /// <param name="openedFamilyDocument">This parameter takes as it's value the Revit
        /// Document object that the parameters are to be deleted from</param>
        /// <param name="parametersNotDeleted">This parameter is functions as an output parameter.  It takes as it's value
        /// a list of strings that specifies which parameters were not deleted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteParameters(FamilyParametersDS.FamilyParameterDataTable parametersToDelete, Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parametersNotDeleted, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors=false)
        {
            // The logger is required here, unlike the obsolete overload. When allowExceptions is
            // false, every failure is swallowed and the caller learns the outcome only from
            // parametersNotDeleted and the event log.
            if (elf == null) { throw new ArgumentNullException(AppLoggingResourceStrings.ElfNullEX); }
            try
            {
                internalDeleteParameters(parametersToDelete, openedFamilyDocument, parametersNotDeleted, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions) { throw; }
            }
        }   // End DeleteParameters





        /// <summary>
        /// This method deletes the specified family parameters from the specified Revit family document
        /// </summary>
        /// <param name="parametersToDelete">This parameter takes as it's
        /// value a data table as defined by FamilyParameterDataTable defined within the FamilyParametersDS class</param>
        /// <param name="openedFamilyDocument">This parameter takes as it's value the Revit
        /// Document object that the parameters are to be deleted from</param>
        /// <param name="parametersNotDeleted">This parameter is functions as an output parameter.  It takes as it's value
        /// a list of strings that specifies which parameters were not deleted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void DeleteParameters(FamilyParametersDS.FamilyParameterDataTable parametersToDelete, Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parametersNotDeleted)
        {
            // No logger is passed, so internalDeleteParameters creates its own file-backed logger.
            internalDeleteParameters(parametersToDelete, openedFamilyDocument, parametersNotDeleted);
        }   // End OLD DeleteParameters


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void internalDeleteParameters(FamilyParametersDS.FamilyParameterDataTable parametersToDelete, Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parametersNotDeleted, EventLoggingDSFunctions elf=null, bool logOnlyErrors =false)
        {
            string methodName = AppLoggingResourceStrings.ELC_MethodNameDeleteParameters;

            // Only the obsolete overloads reach this with a null logger. A file-dump logger is
            // created so every later logging call has a target.
            if (elf == null) { elf = new EventLoggingDSFunctions(Common.DumpLoggerWithFile(), true, true, true); }
            Common.GetCommonFunctions().ValidateFamilyDocument(openedFamilyDocument, elf, true);


            // The family name is only context for log entries. A family that has never been saved
            // has an empty PathName, so its name is logged as empty.
            String familyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            // The family document is validated before the tables, so a bad document is reported
            // ahead of null arguments.
            if (parametersToDelete == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, AppLoggingResourceStrings.ELC_SevereErrorMsgParamsToDeleteNull, methodName, familyName);
                throw new ArgumentNullException(AppLoggingResourceStrings.NullParametersToDeleteDataTableEx);
            }

            if (parametersNotDeleted == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, AppLoggingResourceStrings.ELC_SevereErrorParametersNotDeletedNull, methodName, familyName);
                throw new ArgumentNullException(AppLoggingResourceStrings.NullValueForInitParametersNotDeletedEx);
            }



            Autodesk.Revit.DB.FamilyParameter parameterToDelete = null;
            // Each row runs inside its own try, so one failing removal does not stop the remaining
            // rows from being processed.
            foreach (FamilyParametersDS.FamilyParameterRow currentRow in parametersToDelete)
            {
                try
                {
                    // This is reset for every row so a parameter found for an earlier row can
                    // never be removed again under a later row's name.
                    parameterToDelete = null;
                    List<Autodesk.Revit.DB.FamilyParameter> groupOfParameters = GetParametersWithSameName(openedFamilyDocument, currentRow.Name, ParameterDefinitionTypes.Family | ParameterDefinitionTypes.Shared);

                    // A row is deleted only when exactly one family or shared parameter has that
                    // name. Zero matches, or several parameters with the same name, both fall
                    // through to the "not found" branch and nothing is removed.
                    if (groupOfParameters.Count == 1)
                    {
                        parameterToDelete = groupOfParameters[0];
                    }
                    if (parameterToDelete != null)
                    {
                        openedFamilyDocument.FamilyManager.RemoveParameter(parameterToDelete);
                        if (!logOnlyErrors) { elf.AddEventForCurrentUserAndComputer(SeverityLevel.DETAILED, string.Format(AppLoggingResourceStrings.VerboseParameterDeleted,currentRow.Name), methodName, familyName); }
                    }
                    else
                    {
                        // Rows that are not found are always added to the list, even when
                        // logOnlyErrors is true; only the event log entry is suppressed.
                        parametersNotDeleted.Add(currentRow.Name + AppLoggingResourceStrings.NotDeletedBecauseNotFound);
                        if (!logOnlyErrors) { elf.AddEventForCurrentUserAndComputer(SeverityLevel.INFO, String.Format(AppLoggingResourceStrings.InfoParameterNotDeleted,currentRow.Name), methodName, familyName); }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from a removal are recorded only in parametersNotDeleted, with
                    // the text passed through the replacement step. No event log entry is written
                    // for them.
                    String exceptionMessage = Common.GetInternalFunctions().ApplyTextReplacements(e.Message);
                    parametersNotDeleted.Add(currentRow.Name + AppLoggingResourceStrings.NotDeletedBecauseOfException + exceptionMessage);
                }
            }   // End for
        }




        /// <summary>
        /// This method adds a shared parameter to the specified Revit family document
        /// </summary>
        /// <returns>The family parameter that was added, or null if none was added</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Autodesk.Revit.DB.FamilyParameter AddSharedParameter(Autodesk.Revit.DB.Document openedFamilyDocument, String sharedParametersFileName, String parameterNameToAdd, ForgeTypeId addToGroupTypeId, bool makeInstance, String initialFormula, String initialValue, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors=false)
        {
            // The logger is required here. When allowExceptions is false, any failure leaves
            // returnParam null, so null means either nothing was added or an error was swallowed.
            if (elf == null) { throw new ArgumentNullException(AppLoggingResourceStrings.ElfNullEX); }
            Autodesk.Revit.DB.FamilyParameter returnParam = null;
            try
            {
                returnParam = internalAddSharedParameter(openedFamilyDocument, sharedParametersFileName, parameterNameToAdd, addToGroupTypeId, makeInstance, initialFormula, initialValue, elf, logOnlyErrors);
            }
            catch 
            {
                if (allowExceptions) { throw; }
            }
            return returnParam;
        }   // End AddSharedParameter

        /// <summary>
        /// This method adds a shared parameter to the specified Revit family document
        /// </summary>
        /// <param name="openedFamilyDocument">This parameter takes as it's value the Revit
        /// Document object that the parameters are to be added to</param>
        /// <param name="sharedParametersFileName">This parameter takes as it's
        /// value the full path of the shared parameters file</param>
        /// <param name="parameterNameToAdd">This parameter takes as it's
        /// value the name of the parameter to be added</param>
        /// <param name="addToGroupTypeId"/>
        /// <returns>The family parameter that was added</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public Autodesk.Revit.DB.FamilyParameter AddSharedParameter(Autodesk.Revit.DB.Document openedFamilyDocument, String sharedParametersFileName, String parameterNameToAdd, Autodesk.Revit.DB.ForgeTypeId addToGroupTypeId, bool makeInstance, String initialFormula, String initialValue)
        {
            return internalAddSharedParameter(openedFamilyDocument, sharedParametersFileName, parameterNameToAdd, addToGroupTypeId, makeInstance, initialFormula, initialValue);
        }   // End AddSharedParameter

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Revit.DB.FamilyParameter internalAddSharedParameter(Autodesk.Revit.DB.Document openedFamilyDocument, String sharedParametersFileName, String parameterNameToAdd,Autodesk.Revit.DB.ForgeTypeId addToGroupTypeId,bool makeInstance,String initialFormula, String initialValue, EventLoggingDSFunctions elf=null, bool logOnlyErrors=false)
        {
            String errorMessageToReport = string.Empty;

            string methodName = AppLoggingResourceStrings.ELC_MethodNameAddSharedParams;

            String parametersFilenameSave = null;
            bool bParamsFileWasSharedParamFilename = false;
            string tempCopyOfParamFileToUse = null;

            // Only the obsolete overload reaches this with a null logger.
            if (elf == null) { elf = new EventLoggingDSFunctions(Common.DumpLoggerWithFile(), true, true, true); }
            if (openedFamilyDocument == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, AppLoggingResourceStrings.NullValueSpecifiedForFamilyDocEx, methodName, AddSharedParamsResourceStrings.Unknown);
                throw new ArgumentNullException(AddSharedParamsResourceStringsEx.NullFamilyDocEx);
            }
            string familyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
            if (!openedFamilyDocument.IsFamilyDocument)
            {
                errorMessageToReport = AppLoggingResourceStrings.NonFamilyDocUseEx;
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, errorMessageToReport, methodName, familyName);
                throw new ArgumentException(errorMessageToReport);
            }





            // A name made only of whitespace is rejected the same way as null or empty.
            if (string.IsNullOrEmpty(sharedParametersFileName) || string.IsNullOrEmpty(sharedParametersFileName.Trim()))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR,AppLoggingResourceStrings.NullValueSpecifiedForSpfEx, methodName,familyName);
                throw new ArgumentNullException(sharedParametersFileName);
            }
            // The path must be rooted, and the file must exist, before the application's shared
            // parameter setting is touched. A failed validation therefore leaves that setting
            // unchanged.
            if (!System.IO.Path.IsPathRooted (sharedParametersFileName))
            {
                errorMessageToReport = AppLoggingResourceStrings.SpfEx;
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, errorMessageToReport, methodName,familyName);
                throw new ArgumentException(errorMessageToReport);
            }
            if (!System.IO.File.Exists(sharedParametersFileName))
            {
                errorMessageToReport = string.Format(AddSharedParamsResourceStringsEx.SpfNotFoundEx, sharedParametersFileName);
                  elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, errorMessageToReport, methodName,familyName);
                throw new ArgumentException(errorMessageToReport);
            }
            if (string.IsNullOrEmpty(parameterNameToAdd) || string.IsNullOrEmpty(parameterNameToAdd.Trim()))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, AppLoggingResourceStrings.NullValueSpecifiedforSharedParamNameEx, methodName,familyName);
                throw new ArgumentNullException(parameterNameToAdd);
            }

            Autodesk.Revit.ApplicationServices.Application revitApplication = openedFamilyDocument.Application;
            Autodesk.Revit.DB.FamilyManager openedFamilyManager = openedFamilyDocument.FamilyManager;


            
            // This is set before the try so the finally block always has a value to restore.
            parametersFilenameSave = string.Empty;
            Autodesk.Revit.DB.FamilyParameter addedFamilyParameter = null;
            bool bSharedParamFileContainedParameterSpecified = false;
            try
            {
                parametersFilenameSave = revitApplication.SharedParametersFilename;
                // The comparison ignores case. When the requested file is already the active one,
                // nothing is switched, and the flag stops the finally block from resetting or
                // reopening the setting, unless the temp copy below is made the active file.
                if (parametersFilenameSave.ToLower() == sharedParametersFileName.ToLower())
                {
                    bParamsFileWasSharedParamFilename = true;
                }
                else
                {
                    // SharedParametersFilename is an application-wide setting, so it is switched
                    // here and must be restored in finally.
                    revitApplication.SharedParametersFilename = sharedParametersFileName;
                }
                // This opens whichever file was just made active.
                Autodesk.Revit.DB.DefinitionFile revitDefinitionFile = revitApplication.OpenSharedParameterFile();

                //################# WORKAROUND ####################
                //Revit sometimes fails to open a shared parameters file from its original location
                //and reports it as empty.  In that case, copy the file to the temp folder and
                //read the parameters from that copy instead.
                if (revitDefinitionFile == null)
                {
                    try
                    {
                        // The copy keeps only the file name. Two source files with the same name
                        // in different folders share one temp path, and the overwrite flag
                        // replaces any copy left by an earlier call.
                        tempCopyOfParamFileToUse = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(sharedParametersFileName);
                        // Any failure during the copy-and-reopen step is ignored. The null check
                        // that follows reports it instead.
                        File.Copy(sharedParametersFileName, tempCopyOfParamFileToUse, true);
                        revitApplication.SharedParametersFilename = tempCopyOfParamFileToUse;
                        // The setting now names the temp copy, so finally must put the previous file back.
                        bParamsFileWasSharedParamFilename = false;
                        revitDefinitionFile = revitApplication.OpenSharedParameterFile();
                    }
                    catch
                    {
                    }
                }

                // Reaching this means both the original file and the temp copy failed to open.
                if (revitDefinitionFile == null)
                {
                    throw new Exception (AppLoggingResourceStrings.SpfCouldNotOpenMessage + sharedParametersFileName);
                }

                // The scan continues after a match. If the name appears in more than one group,
                // the second match would find the parameter just added and throw the "already
                // exists" error.
                foreach (Autodesk.Revit.DB.DefinitionGroup revitDefinitionGroup in revitDefinitionFile.Groups)
                {
                    //Iterate through all external definitions contained in the DefinitionFile,
                    //find the one whose Name matches the one we want, and then add it.
                    foreach (Autodesk.Revit.DB.ExternalDefinition revitExternalDefinition in revitDefinitionGroup.Definitions)
                    {
                        //###### WE'VE, FOUND THE DEFINITION IN THE SHARED PARAMETERS FILE ########
                        if (revitExternalDefinition.Name == parameterNameToAdd)
                        {
                            //Clear the added parameter in preparation of this match.  Needed if a failure occurs
                            addedFamilyParameter = null;
                            // The flag is set as soon as the name matches, before the add is
                            // attempted.
                            bSharedParamFileContainedParameterSpecified = true;

                            //Must handle the case here where the parameter already exists.
                            Autodesk.Revit.DB.FamilyParameter existingFamilyParameter = openedFamilyManager.get_Parameter(revitExternalDefinition.Name);

                            // The log entry and the thrown message use different texts. The thrown
                            // message is the parameter name followed by a fixed suffix.
                            if (existingFamilyParameter != null)
                            {
                                errorMessageToReport = string.Format(AddSharedParamsResourceStrings.ParamAlreadyExists, revitExternalDefinition.Name);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, errorMessageToReport, methodName, familyName);
                                throw new Exception(revitExternalDefinition.Name + AppLoggingResourceStrings.ParameterAlreadyExistsEx);
                            }

                            try
                            {
                                // The parameter is added first in the requested group. Any
                                // exception here triggers one retry in the General group.
                                addedFamilyParameter = openedFamilyManager.AddParameter(revitExternalDefinition, addToGroupTypeId, makeInstance);
                                if (!logOnlyErrors)
                                {
                                    errorMessageToReport = string.Format(AppLoggingResourceStrings.ParamAdded, revitExternalDefinition.Name);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.DETAILED, errorMessageToReport, methodName, familyName);
                                }
                            }
                            catch (Exception )
                            {
                                try
                                {
                                    //Fall back to the General group if the requested group could not be used.
                                    addedFamilyParameter = openedFamilyManager.AddParameter(revitExternalDefinition, GroupTypeId.General, makeInstance);
                                    if (!logOnlyErrors)
                                    {
                                        errorMessageToReport = string.Format(AppLoggingResourceStrings.ParamAdded_GeneralGroup, revitExternalDefinition.Name);
                                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.DETAILED, errorMessageToReport, methodName, familyName);
                                    }
                                }
                                catch (Exception retriedEx)
                                {
                                    errorMessageToReport = string.Format(AppLoggingResourceStrings.ParamAdd_AddedWithExceptionMessage, revitExternalDefinition.Name, retriedEx.Message);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR,errorMessageToReport, methodName,familyName);
                                    // If the retry in the General group also fails, this exception
                                    // ends the whole method. The finally block still deletes the
                                    // temp copy and restores the application setting.
                                    throw new Exception(revitExternalDefinition.Name + AppLoggingResourceStrings.ParamUpdateExceptionPt3FormatMessageBoxMessage + retriedEx.Message);
                                }
                            }

                            
                            // The initial value or formula step runs only when a parameter was
                            // added and initialValue or initialFormula is non-empty. If both are
                            // empty, the new parameter keeps its default.
                            if (addedFamilyParameter != null && (!String.IsNullOrEmpty(initialValue) || !String.IsNullOrEmpty(initialFormula)))
                            {
                                List<string> errorsEncountered = new List<string>();
                                bool bAnErrorWasEncountered = false;
                                setInitialValueOrFormulaOnNewParam(openedFamilyDocument, addedFamilyParameter,initialFormula,initialValue, errorsEncountered,ref  bAnErrorWasEncountered,elf,logOnlyErrors);
                            }
                        }
                    }
                }

                // This is reached only when no group held a definition with this exact,
                // case-sensitive name.
                if (!bSharedParamFileContainedParameterSpecified)
                {
                    errorMessageToReport = string.Format(AppLoggingResourceStrings.ParamFamNotContainedInSpf, parameterNameToAdd, sharedParametersFileName);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.ERROR, errorMessageToReport, methodName, familyName);
                    throw new Exception(errorMessageToReport);
                }
            }
            catch(Exception exAddedParam)
            {
                throw exAddedParam;
            }
            finally
            {


                // A temp copy exists only when the first open returned null. Failure to delete it
                // is ignored so it cannot hide the outcome of the add.
                if (!string.IsNullOrWhiteSpace (tempCopyOfParamFileToUse))
                {
                    try
                    {
                        File.Delete(tempCopyOfParamFileToUse);
                    }
                    catch 
                    {
                        //We shouldn't report this error, since the main business
                        //logic has either completed or encountered problems.  Also,
                        //deleting a temp file that Windows deletes anyway should be
                        //no cause for alarm.
                    }

                }

                // The application's previous shared parameter file is put back whether the add
                // succeeded or threw. It is reopened only if it still exists on disk, and any
                // error from reopening is ignored.
                if (!bParamsFileWasSharedParamFilename)
                {
                    revitApplication.SharedParametersFilename = parametersFilenameSave;
                    try
                    {
                        if(File.Exists (parametersFilenameSave))
                        {
                            revitApplication.OpenSharedParameterFile();
                        }
                    }
                    catch (Exception )
                    {
                    }
                }
            }
            // This holds the parameter added for the last matching definition, or null when
            // nothing was added.
            return addedFamilyParameter;
        }   // End internalAddSharedParameter


        /// <summary>
        /// This method adds a set of shared parameters to the specified Revit family document
        /// </summary>
        /// <param name="sharedParametersFileName"></param>
        /// <param name="parametersToAdd">This parameter takes as it's
        /// value a data table containing the parameters to be added</param>
        /// <param name="openedFamilyDocument">This parameter takes as it's value the Revit
        /// Document object that the parameters are to be added to</param>
        /// <param name="anyChangesMade">Set to true if any parameter was added to the family</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSharedParameters(String sharedParametersFileName,AddParamsDS parametersToAdd, Autodesk.Revit.DB.Document openedFamilyDocument, ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // The logger is required here. When allowExceptions is false, every failure is
            // swallowed and anyChangesMade is left as it was.
            if (elf == null) { throw new ArgumentNullException(AppLoggingResourceStrings.ElfNullEX); }
            try
            {
                // These result lists are local, so callers of this overload see only
                // anyChangesMade and the event log.
                List<string> parameterNamesAdded = new List<string>();
                List<string> parametersNamesNotAdded = new List<string>();
                List<string> parametersNotFoundInSPFile = new List<string>();


                performAddSharedParameters(sharedParametersFileName, parametersToAdd, openedFamilyDocument, parameterNamesAdded, parametersNamesNotAdded, parametersNotFoundInSPFile, elf,logOnlyErrors);

                // The flag is only ever set to true, never reset. The caller must initialise it to
                // false, and it can collect results across several calls.
                if (parameterNamesAdded.Count > 0)
                {
                    anyChangesMade = true;
                }

            }
            catch
            {
                if (allowExceptions) { throw; }
            }
        }

        /// <summary>
        /// This method adds a set of shared parameters to the specified Revit family document
        /// </summary>
        /// <param name="openedFamilyDocument">This parameter takes as it's value the Revit
        /// Document object that the parameters are to be added to</param>
        /// <param name="parametersToAdd">This parameter takes as it's
        /// value a data table containing the parameters to be added</param>
        /// <param name="parameterNamesAdded">An output parameter that contains the names of the parameters added to the family file</param>
        /// <param name="parametersNamesNotAdded">An output parameter that contains the names of the parameters that were not added to the family file</param>
        /// <param name="parametersNotFoundInSPFile">An output parameter that contains the names of the parameters that were not found within the specified shared parameters file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void AddSharedParameters(String sharedParametersFileName, AddParamsDS parametersToAdd, Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parameterNamesAdded, List<string> parametersNamesNotAdded, List<string> parametersNotFoundInSPFile)
        {
            // No logger is passed, so a file-backed logger is expected to be created further down.
            // The caller receives the outcome through the three lists.
            performAddSharedParameters(sharedParametersFileName, parametersToAdd, openedFamilyDocument, parameterNamesAdded, parametersNamesNotAdded, parametersNotFoundInSPFile);
        }


    }   // End ParameterFunctions
}   // End TELBEZO.Revit.FamilyUtils

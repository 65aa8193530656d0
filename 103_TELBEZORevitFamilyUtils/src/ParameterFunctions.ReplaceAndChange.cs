using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using System.IO;
using TELBEZO.Revit.TypeCatalogData;
using Autodesk.Revit.ApplicationServices;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// Methods for Family Parameter Management.
    /// </summary>
    public partial class ParameterFunctions
    {
        /// <summary>
        /// Replaces specified parameters in a Family with equivalent Shared Parameters within a specified Shared Parameters Excel File.
        /// </summary>
        /// <param name="sharedParamsExcelFilename">Path and name of Excel file to load external definitions from.</param>
        /// <param name="replaceWithSharedParametersDS">Parameters to replace.</param>
        /// <param name="openedFamilyDocument">Family document to replace parameters in.</param>
        /// <param name="parameterNamesReplaced">List to populate with names of parameters that were replaced in the Family..</param>
        /// <param name="parameterNamesNotReplaced">List to populate with names of parameters from the Family that were not replace.  
        /// A warning message may include additional detail for each parameter name retrieved.</param>
        /// <param name="warningMessagesRetrieved">List to populate with the names of replacement parameters that were not found in the
        /// shared parameters file.</param>
        /// <param name="elf">(Optional) The Event Logging component.  If null, a new one is created.</param>
        /// <param name="logOnlyErrors">(Optional) (False) Log only errors when an event for logging is required.  Otherwise, all events are logged.</param>
        /// <remarks>
        /// Warning messages are expected to be an informational aid.  
        /// Error messages are expected to indicate a problem for review.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceFamilyParametersWithShared(string sharedParamsExcelFilename, ReplaceWithSharedParamsDS replaceWithSharedParametersDS,
            Document openedFamilyDocument, List<string> parameterNamesReplaced, List<string> parameterNamesNotReplaced, 
            List<string> warningMessagesRetrieved, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string msg = string.Empty;
            string sourceInTask = constErrors + "sourceInTask|Replace Family Parameters With Shared";
            if (elf == null)
            {
                // A logger is created here when none is supplied, so every error below can be
                // logged before it is thrown.
                elf = new EventLoggingDSFunctions(Common.GetApplicationNameForExceptions(), true, true, true);
            }
            Common.FamilyDocumentFunctions().ValidateFamilyDocument(openedFamilyDocument, elf, true);
            // The family name taken from the document path labels every logged event.
            string openedFamilyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);

            if (replaceWithSharedParametersDS == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, constErrors + "nullReplaceWithSharedParametersDS|The ReplaceWithSharedParamsDS parameter cannot be null", sourceInTask, openedFamilyName);
                throw new ArgumentNullException(constErrors + "nullReplaceWithSharedParametersDS");
            }
            else if (replaceWithSharedParametersDS.ReplaceParams.Rows.Count == 0)
            {
                if (replaceWithSharedParametersDS.Global.Rows.Count == 0 || replaceWithSharedParametersDS.Global[0].AutoReplaceAll == false)
                {
                    return;
                }
            }

            if (parameterNamesReplaced == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, constErrors + "nullParameterNamesReplaced|The parameterNamesReplaced parameter cannot be null", sourceInTask, openedFamilyName);
                throw new ArgumentNullException(constErrors + "nullParameterNamesReplaced");
            }
            if (parameterNamesNotReplaced == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, constErrors + "nullParameterNamesNotReplaced|The parameterNamesNotReplaced parameter cannot be null", sourceInTask, openedFamilyName);
                throw new ArgumentNullException(constErrors + "nullParameterNamesNotReplaced");
            }
            if (warningMessagesRetrieved == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, constErrors + "nullWarningMessagesRetrieved|The warningMessagesRetrieved parameter cannot be null", sourceInTask, openedFamilyName);
                throw new ArgumentNullException(constErrors + "nullWarningMessagesRetrieved");
            }

            bool autoReplaceAll = false;
            if (replaceWithSharedParametersDS.Global.Rows.Count > 0)
            {
                autoReplaceAll = replaceWithSharedParametersDS.Global[0].AutoReplaceAll;
            }
            

            DefinitionFile sharedParamsFile = null;
            Autodesk.Revit.ApplicationServices.Application revitApp = openedFamilyDocument.Application;
            FamilyManager familyManager = openedFamilyDocument.FamilyManager;
            string originalSharedParametersFilePath = string.Empty;
            bool isCurrentSharedParams = false;

            SortedList<string, FamilyParameter> currentParameters = new SortedList<string, FamilyParameter>();
            FamilyParameter currentFamilyParameter = null;

            //================================================================
            //Add parameters from the family that need to be replaced.  
            //Record family parameter names not found in the supplied replacement list.
            //================================================================
            foreach (ReplaceWithSharedParamsDS.ReplaceParamsRow replaceParamRow in replaceWithSharedParametersDS.ReplaceParams)
            {
                // currentFamilyParameter is not reset on each pass, so after a lookup exception
                // the value from the previous row is still used below.
                try
                {
                    currentFamilyParameter = familyManager.get_Parameter(replaceParamRow.CurrentName);
                }
                catch (Exception ex)
                {
                    msg = string.Format(constErrors + "unknownFamilyParameter|The attribute \"{0}\" could not be set to \"{1}\" (original name = \"{2}\")" + Environment.NewLine + "  Exception retrieving parameter from file.  {3}", replaceParamRow.CurrentName, replaceParamRow.NewName, replaceParamRow.CurrentName, ex.Message);
                    parameterNamesNotReplaced.Add(msg);
                    msg = string.Format(constErrors + "unknownFamilyParam_eventMsg|Exception retrieving unique family parameter \"{0}\"." + Environment.NewLine + "{1}", replaceParamRow.CurrentName, ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                }

                if (currentFamilyParameter != null)
                {
                    // SortedList.Add throws on a duplicate key, so two rows naming the same
                    // current parameter end the method with an exception before the try block.
                    currentParameters.Add(currentFamilyParameter.Definition.Name, currentFamilyParameter);
                }
                else
                {
                    msg = string.Format(constErrors + "unknownFamilyParameter|The attribute value \"{0}\" could not be replaced with \"{1}\"" + Environment.NewLine + "  The current name could not be retrieved from the family parameters.", replaceParamRow.CurrentName, replaceParamRow.NewName, replaceParamRow.CurrentName);
                    parameterNamesNotReplaced.Add(msg);
                    if (logOnlyErrors == false)
                    {
                        msg = string.Format(constErrors + "unknownFamilyParam_eventMsg|Currently unable to retrieve unique family parameter \"{0}\"." + Environment.NewLine + "Unable to record family parameter (name={0})", replaceParamRow.CurrentName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, msg, sourceInTask, openedFamilyName);
                    }
                }
            }

            // The same early exit is repeated after each filtering step, because auto-replace can
            // still run with no explicit pairs left.
            if (currentParameters.Count == 0)
            {
                if (replaceWithSharedParametersDS.Global.Rows.Count == 0 || replaceWithSharedParametersDS.Global[0].AutoReplaceAll == false)
                {
                    return;
                }
            }
            //================================================================


            //================================================================
            //TEMPORARILY REMOVE SHARED FAMILY PARAMETERS FROM THE LIST OF PARAMETERS TO BE REPLACED.
            //THIS IS DONE SO THAT THE CHECK FOR THEIR NAME AND GROUP CAN DETERMINE THAT THEY NOW MATCH.
            //================================================================
            for (int pCount = currentParameters.Count - 1; pCount >= 0; pCount--)
            {
                FamilyParameter currentFP = currentParameters.Values[pCount];

                // The row is looked up by the parameter's definition name, which was stored from a
                // row's CurrentName, so a row is expected to exist here.
                ReplaceWithSharedParamsDS.ReplaceParamsRow replaceRow = replaceWithSharedParametersDS.ReplaceParams.FindByCurrentParamName(currentFP.Definition.Name);
                if (replaceRow.CurrentName != replaceRow.NewName)
                {
                    try
                    {
                        // The variable is reused from the first loop, so if this lookup throws,
                        // the previous value stays in it and can decide the check below.
                        currentFamilyParameter = familyManager.get_Parameter(replaceRow.NewName);
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format(constErrors + "unknownFamilyParameter|The attribute \"{0}\" could not be set to \"{1}\" (original name = \"{2}\")" + Environment.NewLine + "  Exception retrieving parameter from file.  {3}", replaceRow.CurrentName, replaceRow.NewName, replaceRow.NewName, ex.Message);
                        parameterNamesNotReplaced.Add(msg);
                        msg = string.Format(constErrors + "unknownFamilyParam_eventMsg|Exception retrieving unique family parameter \"{0}\"." + Environment.NewLine + "{1}", replaceRow.NewName, ex.Message);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                    }

                    // A rename whose target name already exists in the family would collide, so
                    // the pair is dropped and reported instead of attempted.
                    if (currentFamilyParameter != null)    //already exists in the file (found by name where name is the new name)
                    {
                        msg = string.Format(constErrors + "existingFamilyParameter|The attribute \"{0}\" could not be set to \"{1}\" (original name = \"{2}\")" + Environment.NewLine + "  The supplied name is already in the family parameteres.", replaceRow.CurrentName, replaceRow.NewName, replaceRow.NewName);
                        parameterNamesNotReplaced.Add(msg);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                        currentParameters.RemoveAt(pCount);
                    }
                }
            }

            if (currentParameters.Count == 0)
            {
                if (replaceWithSharedParametersDS.Global.Rows.Count == 0 || replaceWithSharedParametersDS.Global[0].AutoReplaceAll == false)
                {
                    return;
                }
            }
            //================================================================

            //Check the name previously recorded in the RevitApplication.SharedParametersFilename property
            //if the path specified is equal to the previous path, then don't reset it.
            if (string.IsNullOrEmpty(sharedParamsExcelFilename))
            {
                msg = constErrors + "sharedParamsFilePathEmpty|Shared Params file name not supplied.";
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                throw new ArgumentNullException(constErrors + "sharedParamsFilePathEmpty");
            }
            if (File.Exists(sharedParamsExcelFilename) == false)
            {
                msg = string.Format(constErrors + "sharedParamsFileNotFound_eventMsg|Shared Params file {0} not found.", sharedParamsExcelFilename);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                throw new FileNotFoundException(msg, sharedParamsExcelFilename);
            }

            // The application's shared parameter file is global state; it is switched to the
            // supplied file here and restored in the finally block.
            try
            {
                originalSharedParametersFilePath = revitApp.SharedParametersFilename;
                // The paths are compared without case, so the same file written with different
                // casing is not reset.
                if (originalSharedParametersFilePath.ToLower() == sharedParamsExcelFilename.ToLower())
                {   //if the path specified is equal to the previous path, then don't reset it.
                    isCurrentSharedParams = true;
                }
                else
                {
                    revitApp.SharedParametersFilename = sharedParamsExcelFilename;
                }

                sharedParamsFile = revitApp.OpenSharedParameterFile();
                string replaceFamilyParameterResult = string.Empty;
                List<ReplaceWithSharedParamsDS.ReplaceParamsRow > oneMatch = new List<ReplaceWithSharedParamsDS.ReplaceParamsRow>();
                List<ExternalDefinition> excludeFromEndReplacements = new List<ExternalDefinition>();

                //================================================================
                //Replace family parameters with the shared parameters
                //For each row, retrieve all DefnGroups found in the SPF file.  For each SPF DefnGroup (Definitions), locate any
                //replace parameters (defined in the ReplaceWithSharedParamsDS) that should be replaced with the Definition).
                //================================================================
                //  Loop through groups
                //    Loop through definitions
                //       Loop through the "replace with shared" rows.  Call out to do the replacing.
                foreach (var sharedParamsDefinitionGroup in sharedParamsFile.Groups)
                {
                    foreach (ExternalDefinition currentExternalDefinition in sharedParamsDefinitionGroup.Definitions)
                    {
                        string definitionName = currentExternalDefinition.Name;
                        // Collects every row whose new name equals this definition, so one shared
                        // definition can serve several current parameters.
                        oneMatch.Clear();
                        foreach (ReplaceWithSharedParamsDS.ReplaceParamsRow replaceParamRow in replaceWithSharedParametersDS.ReplaceParams)
                        {
                            if (replaceParamRow.NewName == definitionName)
                            {
                                oneMatch.Add(replaceParamRow);
                            }
                        }

                        foreach (var oneReplaceParamRow in oneMatch)
                        {
                            // Rows already handled or dropped earlier are no longer in the list
                            // and are skipped.
                            if (currentParameters.ContainsKey(oneReplaceParamRow.CurrentName))
                            {
                                // The family parameter is looked up by current name; when it
                                // succeeds the shared parameter is recorded as "current=new".
                                FamilyParameter currentFamilyParam = currentParameters[oneReplaceParamRow.CurrentName];
                                ReplaceFamilyParameterWithShared(openedFamilyDocument, currentFamilyParam, currentExternalDefinition, out replaceFamilyParameterResult);

                                if (replaceFamilyParameterResult.Trim().Length == 0)
                                {
                                    // Definitions used explicitly are kept out of the auto-replace
                                    // pass so they are not applied a second time.
                                    excludeFromEndReplacements.Add(currentExternalDefinition);
                                    parameterNamesReplaced.Add(oneReplaceParamRow.CurrentName + "=" + oneReplaceParamRow.NewName);
                                    if (logOnlyErrors == false)
                                    {
                                        msg = string.Format(constErrors + "successfulReplacement_eventMsg|Family Parameter \"{0}\" was replaced with supplied parameter \"{1}\".",
                                            oneReplaceParamRow.CurrentName, oneReplaceParamRow.NewName);
                                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.LogAlways, msg, sourceInTask, openedFamilyName);
                                    }
                                }
                                else
                                {
                                    parameterNamesNotReplaced.Add(oneReplaceParamRow.CurrentName + "=" + oneReplaceParamRow.NewName + Common.StringFunctions().StripPipingFromString(replaceFamilyParameterResult));
                                    msg = string.Format(constErrors + "failedReplacement_eventMsg|Family Parameter \"{0}\" could not be replaced with supplied parameter \"{1}\".  " +
                                            "Family parameter not replaced for the following reason" + Environment.NewLine + "Family parameter not replaced.  {2}",
                                        oneReplaceParamRow.CurrentName, oneReplaceParamRow.NewName, Common.StringFunctions().StripPipingFromString(replaceFamilyParameterResult));
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                                }
                                // The entry is removed whether the replacement succeeded or
                                // failed, so whatever remains afterwards had no matching
                                // definition in the file.
                                currentParameters.Remove(oneReplaceParamRow.CurrentName);
                            }
                        }
                    }
                }



                //================================================================
                //By this point, I should have records in the Replacements table to let me know which ones should be replaced with 
                //what.  The second portion of this method (below) determines if any of the remaining current Family Parameters match
                //their replacement name  (ex: family param 'Cost' is replaced with example 'TELBEZO_Typical' but has no shared parameter
                //named 'TELBEZO_Cost).
                //================================================================
                if (currentParameters.Count > 0)
                {
                    ReplaceWithSharedParamsDS.ReplaceParamsRow replaceParamRow = null;

                    foreach (var param in currentParameters.Values)
                    {
                        replaceParamRow = replaceWithSharedParametersDS.ReplaceParams.FindByCurrentParamName(param.Definition.Name);
                        if (replaceParamRow != null)
                        {
                            warningMessagesRetrieved.Add(replaceParamRow.NewName);
                            msg = string.Format(constErrors + "sharedParameterForReplacementNotFound|Family Parameter \"{0}\" could not be replaced, " +
                                    "the supplied parameter was not found in the Excel file specified.",
                                replaceParamRow.NewName);
                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                        }
                    }
                }
                

                //================================================================
                //Attempt all remaining parameters if the AutoReplaceAll option calls for it.
                //This will match up similar parameters by name and type.
                //================================================================
                if (autoReplaceAll == true)
                {
                    List<Autodesk.Revit.DB.FamilyParameter> revitFamilyParamsOnFamily = new List<Autodesk.Revit.DB.FamilyParameter>();
                    List<Autodesk.Revit.DB.FamilyParameter> revitParamToIgnore = new List<Autodesk.Revit.DB.FamilyParameter>();
                    // Family and shared parameters are collected once, before any replacement, so
                    // the list can still hold parameters that were already replaced explicitly.
                    Common.MiscRevitFunctions().GetParameters(openedFamilyDocument, ParameterDefinitionTypes.Family | ParameterDefinitionTypes.Shared, null, out revitFamilyParamsOnFamily);

                    foreach (var sharedParamsDefinitionGroup in sharedParamsFile.Groups)
                    {
                        // Stops early once every collected family parameter has been replaced in
                        // this pass.
                        if (revitParamToIgnore.Count == revitFamilyParamsOnFamily.Count) break;

                        foreach (ExternalDefinition sharedParamDefinition in sharedParamsDefinitionGroup.Definitions)
                        {
                            if (revitParamToIgnore.Count == revitFamilyParamsOnFamily.Count) break;

                            foreach (Autodesk.Revit.DB.FamilyParameter revitFamilyParamOnFamily in revitFamilyParamsOnFamily)
                            {
                                // Breaks out of the parameter loop, so an explicitly used
                                // definition, or one just used in this pass, is never matched
                                // again.
                                if (excludeFromEndReplacements.Contains(sharedParamDefinition)) break;  //name was used in an explicit replacement.

                                if (revitParamToIgnore.Contains(revitFamilyParamOnFamily) == false)
                                {
                                    //if the types match, replace the parameter
                                    bool dataTypesMatch = false;
                                    ForgeTypeId sharedDefinitionForgeType = null;
                                    ForgeTypeId existingFamilyDefinitionForgeType = null;
                                    // A data type that cannot be read leaves the value null, which
                                    // counts as no match rather than an error.
                                    try
                                    {
                                        sharedDefinitionForgeType = sharedParamDefinition.GetDataType();
                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        existingFamilyDefinitionForgeType = revitFamilyParamOnFamily.Definition.GetDataType();
                                    }
                                    catch
                                    {
                                    }

                                    if (sharedDefinitionForgeType != null && existingFamilyDefinitionForgeType != null && sharedDefinitionForgeType.TypeId == existingFamilyDefinitionForgeType.TypeId)
                                    {
                                        dataTypesMatch = true;
                                    }

                                    // A match needs the exact same name, using a culture-invariant
                                    // comparison that is case sensitive, and the same data type
                                    // id.
                                    if (sharedParamDefinition.Name.Equals(revitFamilyParamOnFamily.Definition.Name, StringComparison.InvariantCulture) && dataTypesMatch == true)
                                    {   //families can be loaded with duplicate parameter names that do not match any shared parameters.
                                        if (revitFamilyParamOnFamily.IsShared)
                                        {
                                            Guid revitFamilyParamOnFamilySharedGuid = revitFamilyParamOnFamily.GUID;
                                            // A shared parameter that already carries this
                                            // definition's GUID is already the target, so it is
                                            // left alone.
                                            if (sharedParamDefinition.GUID.ToString() == revitFamilyParamOnFamily.GUID.ToString()) continue;
                                        }

                                        ReplaceFamilyParameterWithShared(openedFamilyDocument, revitFamilyParamOnFamily, sharedParamDefinition, out replaceFamilyParameterResult);


                                        if (string.IsNullOrWhiteSpace(replaceFamilyParameterResult))
                                        {
                                            excludeFromEndReplacements.Add(sharedParamDefinition);
                                            revitParamToIgnore.Add(revitFamilyParamOnFamily);
                                            parameterNamesReplaced.Add(sharedParamDefinition.Name);
                                            if (logOnlyErrors == false)
                                            {
                                                msg = string.Format(constErrors + "sameNameReplacement_eventMsg|Family Parameter \"{0}\" was indirectly replaced with supplied parameter \"{1}\".", sharedParamDefinition.Name, sharedParamDefinition.Name);
                                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.LogAlways, msg, sourceInTask, openedFamilyName);
                                            }
                                        }
                                        else
                                        {
                                            parameterNamesNotReplaced.Add(revitFamilyParamOnFamily.Definition.Name + "=" + sharedParamDefinition.Name + Common.StringFunctions().StripPipingFromString(replaceFamilyParameterResult));
                                            msg = string.Format(constErrors + "sameNameReplacement_eventMsg|Family Parameter \"{0}\" could not be indirectly replaced with supplied parameter \"{1}\".  " +
                                                    "Family parameter not replaced for the following reason" + Environment.NewLine + "Family parameter not replaced.  {2}",
                                                    sharedParamDefinition.Name, sharedParamDefinition.Name, Common.StringFunctions().StripPipingFromString(replaceFamilyParameterResult));
                                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, openedFamilyName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                msg = string.Format(constErrors + "replaceFailureDuringOperation|Family parameters could not be replaced.  {0}", ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Error, msg, sourceInTask, ex.StackTrace);
                // Rethrowing with "throw ex" resets the stack trace; the original trace is only
                // kept in the logged event.
                throw ex;               
            }
            finally
            {
                // The previous shared parameter file path is always restored unless it was already
                // the supplied one, even after a failure.
                if (isCurrentSharedParams == false)
                {
                    revitApp.SharedParametersFilename = originalSharedParametersFilePath;
                    try
                    {
                        // The restored file is opened again only when it exists; errors while
                        // reopening are ignored so the cleanup cannot hide the original exception.
                        if (File.Exists(originalSharedParametersFilePath))
                        {
                            revitApp.OpenSharedParameterFile();
                        }
                    }
                    catch(Exception)
                    { }
                }
            }
        }


        /// <summary>
        /// Replaces the provided family parameter with the provided shared definition.  Logs any messages
        /// to the <paramref name="miscMessageResult"/> parameter.  Does not actually save the family document after
        /// replacing the parameter.
        /// </summary>
        /// <param name="openedFamilyDocument">Opened family document to make the change to.</param>
        /// <param name="currentFamilyParam">The family parameter object to retrieved the definition type from.</param>
        /// <param name="replacementSharedDef">The defintion to replace the family parameter with.</param>
        /// <param name="miscMessageResult">Misc error information or other information that the user should be informed of.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceFamilyParameterWithShared(Document openedFamilyDocument, FamilyParameter currentFamilyParam, 
            ExternalDefinition replacementSharedDef, out string miscMessageResult)
        {
            ParameterDefinitionTypes currentParamType = ParameterDefinitionTypes.Unknown;
            string tempParamName = string.Empty;
            miscMessageResult = string.Empty;

            SubTransaction trans = null;

            try
            {
                try
                {
                    // A failed type lookup leaves the type as Unknown, which blocks replacement
                    // only when a rename is needed.
                    currentParamType = GetParameterDefinitionType(currentFamilyParam);
                }
                catch (Exception)
                {}

                FamilyParameter currentFamilyParamToReplace = null;
                bool canReplace = true;
                trans = null;
                // Renaming is needed first because the replace call will not swap a parameter for
                // a shared definition of the same name; the temporary name is a 32-character hex
                // string from a new GUID, so it cannot collide with an existing name.
                if (currentFamilyParam.Definition.Name == replacementSharedDef.Name)
                {   //Revit will not replace a parameter of the same name.  Rename it here to avoid.
                    tempParamName = Guid.NewGuid().ToString().Replace("-", "");
                    try
                    {
                        trans = new SubTransaction(openedFamilyDocument);
                        trans.Start();
                        // Family parameters can be renamed in place, but built-in and shared
                        // parameters must instead be replaced by a new family parameter carrying
                        // the temporary name; that new parameter is what gets replaced afterwards.
                        switch (currentParamType)
                        {
                            case ParameterDefinitionTypes.Family:
                                openedFamilyDocument.FamilyManager.RenameParameter(currentFamilyParam, tempParamName);
                                currentFamilyParamToReplace = currentFamilyParam;
                                break;
                            case ParameterDefinitionTypes.BuiltIn:
                            case ParameterDefinitionTypes.Shared:
                                ForgeTypeId renameGroupForgeType = null;
                                try
                                {
                                    renameGroupForgeType = currentFamilyParam.Definition.GetGroupTypeId();
                                }
                                catch (Exception exGet)
                                {
                                    throw new Exception(constMiscMsg + "builtInGroupRetrievalError|BuiltInParameterGroup unable to be retrieved for " + currentFamilyParam.Definition.Name + ".  Exception reported - " + exGet.Message, exGet);
                                }
                                // The replacement keeps the original group and instance/type
                                // setting, so only the name changes before the shared definition
                                // is applied.
                                currentFamilyParamToReplace = openedFamilyDocument.FamilyManager.ReplaceParameter(currentFamilyParam, tempParamName, renameGroupForgeType, currentFamilyParam.IsInstance);
                                break;
                            // Any other parameter type, including Unknown when the type lookup
                            // failed, stops the replacement and reports the type in the message.
                            default:
                                miscMessageResult = constMiscMsg + "unsupportedParameterType|Unable to rename the parameter before replacing it.  The parameter type " + currentParamType.ToString() + " is unsupported.";
                                canReplace = false;
                                trans.RollBack();
                                trans = null;
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        miscMessageResult = constMiscMsg + "ErrorAttemptingParameterReplacement|Exception attempting to rename the replacement parameter.  " +
                            "Unable to replace parameter.  " + ex.Message;
                        canReplace = false;
                        // Rolling back undoes a partial rename so the family keeps its original
                        // parameter when the rename step fails.
                        trans.RollBack();
                        trans = null;
                    }
                }
                else
                {
                    currentFamilyParamToReplace = currentFamilyParam;
                }

                if (canReplace)
                {
                    try
                    {
                        ForgeTypeId revitGroupForgeType = null;
                        try
                        {
                            revitGroupForgeType = currentFamilyParamToReplace.Definition.GetGroupTypeId();
                        }
                        catch (Exception exGet)
                        {
                            throw new Exception(constMiscMsg + "builtInGroupRetrievalError|BuiltInParameterGroup unable to be retrieved for " + currentFamilyParamToReplace.Definition.Name + ".  Exception reported - " + exGet.Message, exGet);
                        }
                        
                        // The group and instance/type setting are read from the parameter being
                        // replaced so the shared parameter lands in the same place.
                        openedFamilyDocument.FamilyManager.ReplaceParameter(currentFamilyParamToReplace, replacementSharedDef, revitGroupForgeType, currentFamilyParamToReplace.IsInstance);
                       
                        // A sub-transaction exists only when the rename path ran; committing it
                        // here keeps the rename and the replacement together, while a failure
                        // below rolls both back.
                        if (trans != null)
                        {
                            trans.Commit();
                            trans = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        miscMessageResult = constMiscMsg + "failedToReplaceParameter|Parameter could not be replaced.  " + ex.Message;
                        if (trans != null)
                        {
                            trans.RollBack();
                            trans = null;
                        }
                    }
                }
            }
            catch (Exception exAll)
            {
                // Failures are reported only through the out message, never thrown; callers treat
                // an empty or blank message as success.
                miscMessageResult = constMiscMsg + "initialErrorReplacingParameter|Parameter could not be replaced.  " + exAll.Message;
            }
        }


        /// <summary>
        /// Changes parameter settings in a Family.  The specified parameters will be set with the data specified in the <see cref="ChangeParamsDS.ChangeParameterRow"/> records.
        /// </summary>
        /// <param name="parametersToChange">The Parameters to be Changed.</param>
        /// <param name="openedFamilyDocument">The Family to replace the Parameters in.</param>
        /// <param name="revitApplication">A reference to the Revit Application.</param>
        /// <param name="anyChangesMade">A flag determining whether any changes were made to the Increment Sheet.</param>
        /// <param name="elf">The Event Logging class.</param>
        /// <param name="allowExceptions">If true, allow exceptions to be thrown.</param>
        /// <param name="logOnlyErrors">(Optional) (False) Log only errors when an event for logging is required.  Otherwise, all events are logged.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeParameters(ChangeParamsDS parametersToChange, Document openedFamilyDocument, Autodesk.Revit.ApplicationServices.Application revitApplication,
            ref bool anyChangesMade, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                // This overload needs a logger, because the inner call logs through it.
                throw new ArgumentNullException(constTELBEZOErrors + "eventLoggingNull|Argument cannot be null.");
            }
            
            try
            {
                List<string> parameterNamesChanged = new List<string>();
                List<string> parameterNamesNotChanged = new List<string>();
                // The flag is set only when at least one name was reported as changed; otherwise
                // the caller's value is left unchanged.
                ChangeParameters(parametersToChange, openedFamilyDocument, parameterNamesChanged, parameterNamesNotChanged, revitApplication, elf, logOnlyErrors);
                if (parameterNamesChanged.Count > 0)
                {
                    anyChangesMade = true;
                }
            }
            catch
            {
                // When exceptions are not allowed, any failure is swallowed and the flag is left
                // as it was.
                if (allowExceptions == true)
                {
                    throw;
                }
            }
        }



        /// <summary>
        /// Changes parameter settings in a Family.  The specified parameters will be set with the data specified in the <see cref="ChangeParamsDS.ChangeParameterRow"/> records.
        /// </summary>
        /// <param name="parametersToChange">The Parameters to be Changed.</param>
        /// <param name="openedFamilyDocument">The Family to Change the Parameters in.</param>
        /// <param name="parameterNamesChanged">A parameter to get the list of parameters changed (returned via a parameter).</param>
        /// <param name="parameterNamesNotChanged">A parameter to get the list of parameters not changed (returned via a parameter).</param>
        /// <param name="revitApplication">A reference to the Revit Application.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void ChangeParameters(ChangeParamsDS parametersToChange, Document openedFamilyDocument, List<string> parameterNamesChanged, List<string> parameterNamesNotChanged,  Autodesk.Revit.ApplicationServices.Application revitApplication)
        {
            // Passing a null logger and logging all events keeps the older signature working.
            ChangeParameters(parametersToChange, openedFamilyDocument, parameterNamesChanged, parameterNamesNotChanged, revitApplication, null, false);
        }

    }



}

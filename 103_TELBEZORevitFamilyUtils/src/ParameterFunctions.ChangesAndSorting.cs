/*
 * Applies a table of requested parameter changes to an open Revit family document, and sorts the
 * family's parameters by name. SetFamilySharedParametersCore works through each row of a private
 * copy of the ChangeParamsDS. For the parameter a row names, it switches instance/type, sets a
 * value or formula through SetValueOrFormula, moves the parameter to another parameter group
 * through temporary shared parameters files, and renames it, in that order. Each step adds a line
 * to the caller's success or failure list and, unless only errors are wanted, an event to the
 * EventLoggingDSFunctions logger. Both public SortParametersByNameInGroups overloads run
 * SortParametersByNameInGroupsCore, which sorts ascending and reports whether the order of names
 * changed. The overloads differ in who supplies the logger and whether a failure reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using TELBEZO.Revit.FamilyUtilsData;
using System.IO;
using System.Linq;
using TELBEZO.Revit.TypeCatalogDAL;
using System.Collections;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.SharedParametersFileTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        /// <summary>
        /// Applies every row of changeParamsDS to openedFamilyDocument and reports each outcome by
        /// appending to successfulResults and failedResults. It never clears those lists, so its
        /// entries follow whatever the caller already put there. A failed step in a row is
        /// recorded, and work goes on with the next step or row. The exception is a failure reading
        /// a parameter's data type, which throws and abandons the remaining rows. When elf is null
        /// a logger is created here, so events are still recorded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetFamilySharedParametersCore(ChangeParamsDS changeParamsDS,
                                            Document openedFamilyDocument,
                                            List<string> successfulResults, List<string> failedResults,
                                            Application app,
                                            EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            // ltemplate is reused for every formatted log message, and levelName tags each event
            // with this operation.
            string ltemplate = string.Empty;
            string levelName = "SetFamilySharedParameters";

            if (elf == null)
            {
                //Need to use constructor that doesn't allow exceptions, since we want to gather the exception info for the log.
                elf = new EventLoggingDSFunctions(Common.GetLoggingApplicationName(), true, true, true);
            }

            // The family document is validated before its PathName is read for the file name that
            // tags every log event below.
            Common.GetDocumentValidator().ValidateFamilyDocument(openedFamilyDocument, elf, true);

            // familyFileName is the document's file name without folder or extension, and it is
            // attached to every event this method logs.
            string familyFileName = System.IO.Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);

            //Check inputs
            if (changeParamsDS == null)
            {
                // Each missing argument is logged before the exception is thrown, so the log
                // records the failure even when the caller handles the exception.
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, CommonOperationLoggingConstants.ArgumentNullException, levelName, familyFileName);
                throw new ArgumentNullException("To perform shared parameter upload operation, you must pass in a populated ChangeParamsDS object.");
            }
            if (successfulResults == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, CommonOperationLoggingConstants.ArgumentNullException, levelName, familyFileName);
                throw new ArgumentNullException("To perform shared parameter upload operation, you must pass in a populated List<string> to gather successful operation results.");
            }
            if (failedResults == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, CommonOperationLoggingConstants.ArgumentNullException, levelName, familyFileName);
                throw new ArgumentNullException("To perform shared parameter upload operation, you must pass in a populated List<string> to gather failed operation results.");
            }

            string formula = null;
            string value = null;
            // The list is cleared for each row before its value or formula is set.
            List<string> potentialLogMessages = new List<string>();

            // desiredInstanceValue is true only when the row asks for MakeInstance. It is compared
            // with the parameter's current IsInstance so that no call is made when the parameter
            // already has the requested kind.
            bool desiredInstanceValue = false;

            bool parameterIsSharedParameter = false;

            // spf is created on the first group move and then reused for every later row of this
            // call.
            SharedParametersFunctions spf = null;

            //Make a disconnected copy of the ChangeParamsDS.
            //This ensures that we don't accidentally modify the value in the user's instance.
            changeParamsDS = (ChangeParamsDS)changeParamsDS.Copy();

            // currentParam is reassigned for each row. In the non-shared group-move branch it is
            // also replaced by the parameter that ReplaceParameter returns.
            FamilyParameter currentParam = null;
            // Rows are processed in table order, and every step below is attempted whether or not
            // earlier steps for the same row succeeded. rowSuccess records whether at least one
            // step has succeeded so far, and it decides where value/formula messages are filed.
            foreach (ChangeParamsDS.ChangeParamRow cpr in changeParamsDS.ChangeParam)
            {
                bool rowSuccess = false;
                string currentName = cpr.CurrentName;
                // The lookup uses the row's CurrentName. A row whose name matches no family
                // parameter produces one failure entry and no further work.
                currentParam = GetParameter(openedFamilyDocument, currentName);
                if (currentParam == null)
                {
                    failedResults.Add(cpr.CurrentName + " - failed because current parameter was not found.");
                    if (!logOnlyErrors)
                    {
                        // The not-found case is logged as Information, so with logOnlyErrors it is
                        // not logged at all, even though it still lands in failedResults.
                        ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterNotFound], cpr.CurrentName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, ltemplate, levelName, familyFileName);
                    }
                }
                else
                {
                    ForgeTypeId groupTypeId = null;
                    try
                    {
                        // The data type id is needed later, during a group move, to decide whether
                        // it names a built-in category and to describe the parameter in the
                        // temporary shared parameters file.
                        groupTypeId = currentParam.Definition.GetDataType();
                    }
                    catch (Exception ex1)
                    {
                        ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ErrorGettingParameter], currentParam.Definition.Name, ex1.Message);
                        // Throwing here leaves the foreach, so rows after this one are not
                        // processed. Entries already added to the result lists remain.
                        throw new Exception(ltemplate);
                    }

                    //Check for a value in the instance/type values.
                    //If null, populate based on if we determined the parameter to be an instance or type parameter.
                    if (cpr.IsChangeInstanceTypeNull())
                    {
                        // A null ChangeInstanceType is filled from the row's IsInstance flag, so
                        // such a row always asks for one kind or the other. Only an explicit
                        // ChangeNothing skips the switch. The assignment changes the copied table,
                        // not the caller's.
                        if (cpr.IsInstance)
                        {
                            cpr.ChangeInstanceTypeEnum = ChangeInstanceType.MakeInstance;
                        }
                        else
                        {
                            cpr.ChangeInstanceTypeEnum = ChangeInstanceType.MakeType;
                        }
                    }

                    if (cpr.ChangeInstanceTypeEnum != ChangeInstanceType.ChangeNothing)
                    {
                        try
                        {
                            desiredInstanceValue = false;
                            if (cpr.ChangeInstanceTypeEnum == ChangeInstanceType.MakeInstance)
                            {
                                desiredInstanceValue = true;
                            }
                            //Only call the operation if we're actually changing instance/type.
                            if (currentParam.IsInstance != desiredInstanceValue)
                            {
                                // MakeInstance or MakeType runs only when the kind actually
                                // differs. A row that already matches adds no entry and leaves
                                // rowSuccess false.
                                if (cpr.ChangeInstanceTypeEnum == ChangeInstanceType.MakeInstance)
                                {
                                    openedFamilyDocument.FamilyManager.MakeInstance(currentParam);
                                    successfulResults.Add(cpr.CurrentName + " - MakeInstance succeeded.");
                                    if (!logOnlyErrors)
                                    {
                                        ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterSuccess], currentParam.Definition.Name);
                                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                                    }
                                    rowSuccess = true;
                                }
                                else
                                {
                                    openedFamilyDocument.FamilyManager.MakeType(currentParam);
                                    successfulResults.Add(cpr.CurrentName + " - MakeType succeeded.");
                                    if (!logOnlyErrors)
                                    {
                                        ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterSuccess], currentParam.Definition.Name);
                                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                                    }
                                    rowSuccess = true;
                                }
                            }
                        }
                        catch (Exception ex5)
                        {
                            // Whichever switch failed, the failure is logged as Exception even
                            // with logOnlyErrors, and the row continues with the value/formula
                            // step.
                            if (cpr.IsInstance)
                            {
                                failedResults.Add(cpr.CurrentName + " - failed because MakeInstance operation failed.  " + Common.GetStringFunctions().ReplaceTrailingNewlines(ex5.Message));
                                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.MakeInstanceOpFailWithMessage], cpr.CurrentName, Common.GetStringFunctions().ReplaceTrailingNewlines(ex5.Message));
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, ltemplate, levelName, familyFileName);
                            }
                            else
                            {
                                failedResults.Add(cpr.CurrentName + " - failed because MakeType operation failed.  " + Common.GetStringFunctions().ReplaceTrailingNewlines(ex5.Message));
                                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.MakeTypeOpFailWithMessage], cpr.CurrentName, Common.GetStringFunctions().ReplaceTrailingNewlines(ex5.Message));
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, ltemplate, levelName, familyFileName);
                            }
                        }
                    }

                    //Determine if we're setting formula or value.
                    //Reset these variables each iteration to make sure that we don't use values from an earlier iteration
                    //that were not updated.
                    formula = null;
                    value = null;
                    // Null and empty strings both mean "not requested". A single row can supply
                    // both a formula and a value, and SetValueOrFormula receives both.
                    if (!cpr.IsNewFormulaNull() && !string.IsNullOrEmpty(cpr.NewFormula))
                    {
                        formula = cpr.NewFormula;
                    }
                    if (!cpr.IsNewValueNull() && !string.IsNullOrEmpty(cpr.NewValue))
                    {
                        value = cpr.NewValue;
                    }

                    if (formula != null || value != null)
                    {
                        bool valueUpdated = false;
                        // potentialLogMessages is shared across rows, so it is cleared before each
                        // call. Any message SetValueOrFormula adds is filed as something to
                        // report, and an empty list is taken as success.
                        potentialLogMessages.Clear();
                        SetValueOrFormula(openedFamilyDocument, currentParam, formula, value, potentialLogMessages, ref valueUpdated, elf, logOnlyErrors);

                        if (potentialLogMessages.Count > 0)
                        {
                            if (rowSuccess)
                            {
                                // rowSuccess can be true here only if this row's MakeInstance or
                                // MakeType step succeeded, so the last successful entry is that
                                // step's line. Two spaces are appended to it, and the messages
                                // follow as indented lines. Otherwise a lone two-space line opens
                                // the block of indented messages in failedResults.
                                successfulResults[successfulResults.Count - 1] += "  ";
                                foreach (string s in potentialLogMessages)
                                {
                                    successfulResults.Add(FamilyUtilitiesLoggingConstants.TabTab + s);
                                }
                            }
                            else
                            {
                                failedResults.Add("  ");
                                foreach (string s in potentialLogMessages)
                                {
                                    failedResults.Add(FamilyUtilitiesLoggingConstants.TabTab + s);
                                }
                            }
                        }
                        else
                        {
                            rowSuccess = true;
                            // The success line is the parameter name followed by the text built
                            // from the formula or value. The same text is logged as the event
                            // message.
                            string logMessage = BuildLogStringForSettingValueOrFormula(formula, value, cpr.CurrentName);
                            successfulResults.Add(cpr.CurrentName + logMessage);
                            if (!logOnlyErrors)
                            {
                                ltemplate = logMessage;
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                            }
                        }
                    }

                    string groupName = "";//can be empty, if they're not changing key family sort group
                    string tempSharedParamsFileFolder = string.Empty;
                    parameterIsSharedParameter = false;

                    // Shared status is read before any group move. The rename step below uses it
                    // to refuse renaming shared parameters.
                    parameterIsSharedParameter = currentParam.IsShared;

                    try
                    {
                        groupName = "";
                        //If user passed in grouptypeidversionless string, use functionality to get display name.
                        if (!cpr.IsNewGroupTypeIdVersionlessNull() && !string.IsNullOrWhiteSpace(cpr.NewGroupTypeIdVersionless))
                        {
                            // A versionless group type id takes precedence over a numeric group
                            // ID. groupName is the display name from the dashboard table and stays
                            // empty if the id is unknown, which later stops the move.
                            DashboardDS.GroupTypeIdRow ptr = Common.GetDashboardDS().GroupTypeId.FindByTypeId(cpr.NewGroupTypeIdVersionless);
                            if (ptr != null)
                            {
                                groupName = ptr.DisplayName;
                            }
                        }
                        else if (!cpr.IsNewGroupIDNull() && (cpr.NewGroupID != int.MinValue && cpr.NewGroupID != -1))//If user passed in id.
                        {
                            // int.MinValue and -1 are treated as "no group ID given". A numeric ID
                            // is also translated, through its legacy built-in parameter group
                            // value, into a versionless type id that is written into the copied
                            // row, so the steps below can work from the type id in both cases.
                            DashboardDS.ParameterGroupRow pr = Common.GetDashboardDS().ParameterGroup.FindByID(cpr.NewGroupID);
                            if (pr != null)
                            {
                                groupName = pr.DisplayName;
                            }
                            DashboardDS.GroupTypeIdRow tptr = Common.GetDashboardDS().GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(cpr.NewGroupID);
                            if (tptr != null)
                            {
                                cpr.NewGroupTypeIdVersionless = tptr.TypeId;
                            }
                        }

                        // The target ForgeTypeId falls back to GroupTypeId.General when the row
                        // has no type id or the id is not in the dashboard table.
                        ForgeTypeId desiredGroupTypeIdValue = null;
                        if(!cpr.IsNewGroupTypeIdVersionlessNull())
                        {
                            DashboardDS.GroupTypeIdRow ptr = Common.GetDashboardDS().GroupTypeId.FindByTypeId(cpr.NewGroupTypeIdVersionless);
                            if (ptr != null)
                            {
                                desiredGroupTypeIdValue = ptr.GetGroupTypeId();
                            }
                        }
                        if (desiredGroupTypeIdValue == null)
                        {
                            desiredGroupTypeIdValue = GroupTypeId.General;
                        }

                        ForgeTypeId oldGroupTypeId = null;
                        string oldGroupTypeIdVersionless = null;
                        // A failure reading the current group is ignored. It leaves
                        // oldGroupTypeIdVersionless null, which skips the move.
                        try
                        {
                            oldGroupTypeId = currentParam.Definition.GetGroupTypeId();
                        }
                        catch
                        {
                        }

                        if (oldGroupTypeId != null)
                        {
                            // Version numbers are stripped so the current group id can be compared
                            // with the row's versionless id as plain strings.
                            oldGroupTypeIdVersionless = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(oldGroupTypeId.TypeId);
                        }

                        // A move is attempted only when a display name was found, the current
                        // group is known and a target type id is present. Otherwise the group step
                        // adds nothing to either list.
                        if (!string.IsNullOrWhiteSpace(groupName)
                            && !string.IsNullOrWhiteSpace(oldGroupTypeIdVersionless)
                            && !cpr.IsNewGroupTypeIdVersionlessNull())
                        {
                            // string.Equals compares ordinally, so ids that differ only in case
                            // count as different. Equal ids lead to the warning in the else
                            // branch.
                            if (!oldGroupTypeIdVersionless.Equals(cpr.NewGroupTypeIdVersionless))
                            {
                                //Moving a parameter to another group requires the convoluted replace steps below.

                                //While moving the parameter group, we're only going to change name if
                                //it's a shared parameter.
                                ExternalDefinition exDef = null;

                                string origName = currentParam.Definition.Name;
                                bool isInstance = currentParam.IsInstance;

                                // A GUID with its hyphens removed gives 32 hexadecimal characters,
                                // used as a parameter name that no existing parameter is expected
                                // to have.
                                string newUnusedTemporaryName = Guid.NewGuid().ToString().Replace("-", "");

                                DefinitionFile tempSharedParmsFile = null;
                                string tempSharedParamsFileFullPath = null;
                                // Path.GetTempFileName creates an empty file and returns its full
                                // path. That file receives the temporary shared parameters and is
                                // deleted afterwards, in the finally blocks or in the catch below.
                                tempSharedParamsFileFolder = Path.GetTempFileName();
                                string builtInCategoryID = string.Empty;

                                if (spf == null)
                                {
                                    spf = new SharedParametersFunctions(Common.GetSharedParametersApplicationName(), openedFamilyDocument);
                                }

                                bool isBuiltInCategory = false;
                                // When the data type id is a built-in category, its integer value
                                // is passed as a string to the temporary file. Otherwise
                                // builtInCategoryID stays empty.
                                if (Autodesk.Revit.DB.Category.IsBuiltInCategory(groupTypeId))
                                {
                                    isBuiltInCategory = true;
                                }
                                if (isBuiltInCategory)
                                {
                                    builtInCategoryID = ((int)Autodesk.Revit.DB.Category.GetBuiltInCategory(groupTypeId)).ToString();
                                }


                                if (parameterIsSharedParameter)
                                {
                                    //STEPS if the parameter is an existing shared parameter:
                                    //Write a temporary shared parameters file holding the parameter's name and GUID.
                                    //Replace the parameter with a non-shared one under a temporary name, in the new group.
                                    //Replace that one with the definition from the temporary file to restore the shared parameter.
                                    spf.CreateTemporarySharedParametersFile(currentParam.Definition.Name, currentParam.GUID.ToString(), groupTypeId, builtInCategoryID, tempSharedParamsFileFolder);
                                    // The replacement keeps the original instance/type setting and
                                    // takes the target group and the temporary name, so no
                                    // parameter named origName remains when the shared definition
                                    // is brought back.
                                    FamilyParameter replacementFamilyParam = openedFamilyDocument.FamilyManager.ReplaceParameter(currentParam, newUnusedTemporaryName, desiredGroupTypeIdValue, isInstance);

                                    // Pushing installs the temporary file for the application. The
                                    // matching pop in the finally block runs only after this push
                                    // has succeeded, because the try starts after it.
                                    tempSharedParmsFile = spf.PushSharedParametersFile(tempSharedParamsFileFolder, app);
                                    try
                                    {
                                        //Look up the external definition for the new param.
                                        exDef = spf.GetExternalDefinition(tempSharedParmsFile, origName);
                                        // If the definition is not found, nothing is added to
                                        // either result list, and the parameter keeps its
                                        // temporary name in the new group.
                                        if (exDef != null)
                                        {
                                            //Replace the parameter with this new one to get this new param into the family.
                                            openedFamilyDocument.FamilyManager.ReplaceParameter(replacementFamilyParam, exDef, desiredGroupTypeIdValue, isInstance);

                                            successfulResults.Add(cpr.CurrentName + " - " + "parameter group changed to " + groupName);
                                            if (!logOnlyErrors)
                                            {
                                                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterGroupSuccess], cpr.CurrentName, groupName);
                                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                                            }
                                            rowSuccess = true;
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            //Regardless of success/failure, we still want to pop the sharedparam file off.
                                            spf.PopSharedParametersFile(out tempSharedParamsFileFullPath, app);
                                            // The popped path is not used. The file created by
                                            // GetTempFileName is deleted, and any error from the
                                            // pop or the delete is swallowed so it cannot replace
                                            // the outcome of the move.
                                            File.Delete(tempSharedParamsFileFolder);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else //Not a shared param.
                                {
                                    //STEPS if the parameter is NOT an existing shared parameter:
                                    //Write a temporary shared parameters file holding a dummy parameter not already used in the family.
                                    //Replace the parameter with the dummy shared parameter, in the new group.
                                    //Replace that one with a non-shared parameter under the original name.
                                    spf.CreateTemporarySharedParametersFile(newUnusedTemporaryName, System.Guid.NewGuid().ToString(), groupTypeId, builtInCategoryID, tempSharedParamsFileFolder);
                                    tempSharedParmsFile = spf.PushSharedParametersFile(tempSharedParamsFileFolder, app);
                                    try
                                    {
                                        //Look up the external definition for the new param.
                                        exDef = spf.GetExternalDefinition(tempSharedParmsFile, newUnusedTemporaryName);
                                        // The temporary file holds a fresh GUID under the
                                        // temporary name, so this shared definition matches
                                        // nothing already in the family. The first
                                        // ReplaceParameter moves the parameter into the target
                                        // group as that shared parameter. The second turns it back
                                        // into a non-shared parameter named origName, and
                                        // currentParam is updated so the rename step acts on the
                                        // result.
                                        FamilyParameter intermediateFamilyParam = openedFamilyDocument.FamilyManager.ReplaceParameter(currentParam, exDef, desiredGroupTypeIdValue, isInstance);
                                        currentParam = openedFamilyDocument.FamilyManager.ReplaceParameter(intermediateFamilyParam, origName, desiredGroupTypeIdValue, isInstance);

                                        successfulResults.Add(cpr.CurrentName + " - " + "parameter group changed to " + groupName);
                                        if (!logOnlyErrors)
                                        {
                                            ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterGroupSuccess], cpr.CurrentName, groupName);
                                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                                        }
                                        rowSuccess = true;
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            //Regardless of success/failure, we still want to pop the sharedparam file off.
                                            spf.PopSharedParametersFile(out tempSharedParamsFileFullPath, app);
                                            File.Delete(tempSharedParamsFileFolder);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An unchanged group is recorded as a failure and logged as a
                                // Warning even when logOnlyErrors is true.
                                failedResults.Add(cpr.CurrentName + " - " + "group name not changed, because it was already set to " + groupName + ".");
                                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterGroupNotChanged], cpr.CurrentName, groupName);
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, ltemplate, levelName, familyFileName);
                            }
                        }
                    }
                    catch (Exception ex4)
                    {
                        // Any exception in the group step lands here. The temporary file is
                        // removed if it still exists, with errors ignored, and the failure is
                        // recorded. Processing then continues with the rename step for the same
                        // row.
                        try
                        {
                            if (File.Exists(tempSharedParamsFileFolder))
                            {
                                File.Delete(tempSharedParamsFileFolder);
                            }
                        }
                        catch
                        {
                        }

                        failedResults.Add(cpr.CurrentName + " - " + "group name to " + groupName + " failed.  " + Common.GetStringFunctions().ReplaceTrailingNewlines(ex4.Message));
                        ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterGroupFailWithMessage], cpr.CurrentName, groupName, Common.GetStringFunctions().ReplaceTrailingNewlines(ex4.Message));
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, ltemplate, levelName, familyFileName);
                    }

                    // NewName must contain at least one non-whitespace character, but it is passed
                    // to RenameParameter untrimmed.
                    if (!cpr.IsNewNameNull() && !string.IsNullOrEmpty(cpr.NewName) && !string.IsNullOrEmpty(cpr.NewName.Trim()))
                    {
                        // Shared parameters are never renamed here. The row gets a failure entry
                        // describing how to rename them through the Shared Parameter Editor,
                        // logged as Exception.
                        if (parameterIsSharedParameter)
                        {
                            failedResults.Add(cpr.CurrentName + " - " + "parameter name to " + cpr.NewName + " failed - the parameter is a shared parameter.  You can only rename shared parameters by method such as unchecking their 'Set for all future families' option in the Shared Parameter Editor in Revit, and then renaming and reranking the parameter by drag + drop, renaming the file you've unchecked, or removing and readding the parameter from the family with the new name that appears in the Shared Parameter Editor.");
                            ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterRenameFailSharedParameter], cpr.CurrentName, cpr.NewName);
                            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, ltemplate, levelName, familyFileName);
                        }
                        else
                        {
                            try
                            {
                                // currentParam refers to the live parameter, including the
                                // replacement produced by any group move above.
                                openedFamilyDocument.FamilyManager.RenameParameter(currentParam, cpr.NewName);
                                successfulResults.Add(cpr.CurrentName + " - " + "parameter name changed to " + cpr.NewName + ".");
                                if (!logOnlyErrors)
                                {
                                    ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterRenameSuccess], cpr.CurrentName, cpr.NewName);
                                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, ltemplate, levelName, familyFileName);
                                }
                                rowSuccess = true;
                            }
                            catch (Exception e3)
                            {
                                failedResults.Add(cpr.CurrentName + " - " + "parameter name to " + cpr.NewName + " failed.  " + Common.GetStringFunctions().ReplaceTrailingNewlines(e3.Message));
                                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[ParameterMessageTemplateKey.ParameterRenameFail], cpr.CurrentName, cpr.NewName, Common.GetStringFunctions().ReplaceTrailingNewlines(e3.Message));
                                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, ltemplate, levelName, familyFileName);
                            }
                        }
                    }
                }
            }
        }

        //The reason that the method below has two method implementations is for logging purposes.



        /// <summary>
        /// Sorts the parameters in a family document alphabetically in ascending order.
        /// </summary>
        /// <param name="openedFamilyDocument">The family document to sort the parameters in.</param>
        /// <param name="parameterOrderWasChanged">If sorting fails, this value will be false (i.e. indicates if the FamilyParameters for the file changed).</param>
        /// <param name="elf">EventLoggingDS class instance to pass in to record log events.  Pass into the constructor specifying no exception because of the way that
        /// errors are caught and errors are logged by this method.</param>
        /// <param name="allowExceptions">If logging with elf fails, should an exception be thrown, or would you prefer to manage it downstream.  As these errors should never
        /// happen, you can pass false most cases without concern.</param>
        /// <param name="logOnlyErrors">If true, will only log on unsuccessful operations.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SortParametersByNameInGroups(Document openedFamilyDocument, out bool parameterOrderWasChanged,
                                                EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // The out value starts false. Because it is passed straight through as an out
            // argument, it keeps whatever the core method assigned before any failure.
            parameterOrderWasChanged = false;

            // Unlike the core method, this overload refuses a null logger instead of creating one.
            if (elf == null)
            {
                throw new ArgumentNullException("To perform shared parameter upload operations, you must pass in a valid instance to EventLoggingDSFunctions.");
            }

            try
            {
                SortParametersByNameInGroupsCore(openedFamilyDocument, out parameterOrderWasChanged, elf, logOnlyErrors);
            }
            catch
            {
                // With allowExceptions false, every failure from the core is swallowed. The core
                // has already logged it, so the caller learns of it only through the log and
                // parameterOrderWasChanged.
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sorts the parameters in a family document alphabetically in ascending order.
        /// </summary>
        /// <param name="openedFamilyDocument">The family document to sort the parameters in.</param>
        /// <param name="parameterOrderWasChanged">If sorting fails, this value will be false (i.e. indicates if the FamilyParameters for the file changed).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SortParametersByNameInGroups(Document openedFamilyDocument, out bool parameterOrderWasChanged)
        {
            // Passing a null logger makes the core create its own, and logOnlyErrors false logs
            // every outcome. Exceptions reach the caller unfiltered.
            SortParametersByNameInGroupsCore(openedFamilyDocument, out parameterOrderWasChanged, null, false);

        }

        /// <summary>
        /// Sorts the parameters in a family document alphabetically in ascending order.
        /// </summary>
        /// <param name="openedFamilyDocument">The family document to sort the parameters in.</param>
        /// <param name="parameterOrderWasChanged">If sorting fails, this value will be false (i.e. indicates if the FamilyParameters for the file changed).</param>
        /// <param name="elf">EventLoggingDS class instance to pass in to record log events.  Pass into the constructor specifying no exception because of the way that
        /// errors are caught and errors are logged by this method.</param>
        /// <param name="logOnlyErrors">If true, will only log on unsuccessful operations.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SortParametersByNameInGroupsCore(Document openedFamilyDocument, out bool parameterOrderWasChanged,
                                                EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            parameterOrderWasChanged = false;

            string ltemplate = string.Empty;
            string levelName = "SortParametersByNameInGroups";

            if (elf == null)
            {
                //Need to use constructor that doesn't allow exceptions, since we want to gather the exception info for the log.
                elf = new EventLoggingDSFunctions(Common.GetLoggingApplicationName(), true, true, true);
            }

            // The null check comes before PathName is read, so this event is logged with an empty
            // file name.
            if (openedFamilyDocument == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Exception, CommonOperationLoggingConstants.ArgumentNullException, levelName, String.Empty);
                throw new ArgumentNullException("To perform shared parameter upload operation, you must pass in an open a valid OpenedFamilyDocument.");
            }

            string familyFileName = System.IO.Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);

            try
            {

                // The order is captured before sorting so that the two lists can be compared by
                // position.
                IList<FamilyParameter> sortedFamilyMgrParameters1 = openedFamilyDocument.FamilyManager.GetParameters();

                ParametersOrder orderToSortBy = ParametersOrder.Ascending;

                // Sorting is always requested, even when the order is already ascending. The
                // comparison below only tells whether it changed anything.
                openedFamilyDocument.FamilyManager.SortParameters(orderToSortBy);
                IList<FamilyParameter> sortedFamilyMgrParameters2 = openedFamilyDocument.FamilyManager.GetParameters();

                // Names are compared by position using ordinal comparison, and the loop stops at
                // the first difference. For example, before [Width, Height] and after [Height,
                // Width] differ at index 0, so the flag becomes true. An already sorted or empty
                // parameter list leaves it false.
                for (int i = 0; i < sortedFamilyMgrParameters1.Count; i++)
                {
                    if (!sortedFamilyMgrParameters2[i].Definition.Name.Equals(sortedFamilyMgrParameters1[i].Definition.Name, StringComparison.Ordinal))
                    {
                        parameterOrderWasChanged = true;
                        break;
                    }
                }
                // A changed order is logged as Success and an already sorted one as Information.
                // Both are skipped when logOnlyErrors is true.
                if (!logOnlyErrors)
                {
                    if (parameterOrderWasChanged)
                    {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Success, CommonOperationLoggingConstants.OutputSortWasSorted, levelName, familyFileName);
                    }
                    else
                    {
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, CommonOperationLoggingConstants.OutputSortWasAlreadySorted, levelName, familyFileName);
                    }
                }
            }
            catch (Exception e1)
            {
                // Failures are logged with the exception message and then rethrown, so the public
                // overload decides whether the caller sees them.
                ltemplate = string.Format(CommonOperationLoggingConstants.TemplatesByMessageKey[OperationLoggingMessageTemplates.OpSortFailure], e1.Message);
                elf.AddEvent(SeverityLevel.Exception, ltemplate, levelName, familyFileName);

                throw;
            }

        }
    }
}

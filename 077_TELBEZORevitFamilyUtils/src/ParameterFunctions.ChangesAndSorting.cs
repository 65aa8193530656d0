/*
 * Applies a batch of requested edits to the parameters of a Revit family document, and sorts its
 * parameters by name. ApplyParameterChanges copies the request DataSet and walks each row in
 * order. For each parameter that exists it may switch it between instance and type, set a formula
 * or value, move it to another built-in group, and rename it. Every outcome is recorded as text in
 * the caller's changesMade or changesNotMade list and sent to the event log. The
 * SortParametersByNameInGroups overloads both route through SortParametersByNameCore, which
 * reports whether the sort changed the parameter order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.TypeCatalogData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.TypeCatalogDAL2021;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.SharedParametersFileTools;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class ParameterFunctions
    {
        #region Public Methods
        /// <summary>
        /// Works through each ChangeParam row and reports results only through the two caller-owned
        /// lists and the logger. Failures on one row are caught, recorded and logged, and the loop
        /// moves on to the next row. Only missing arguments or a failed document validation stop
        /// the whole batch. When logOnlyErrors is true, Debug and Info events are suppressed, but
        /// Warning and Error events are still written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyParameterChanges(ChangeParamsDS changeParamsDS, Document familyDocument, List<string> changesMade, List<string> changesNotMade, 
                                           Autodesk.Revit.ApplicationServices.Application application, 
                                           EventLoggingDSFunctions eventLoggingDSFunctions = null, bool logOnlyErrors = false)
        {
            // Holds the text of the current log event. It is reused for each event, so it only has
            // meaning right before the logging call that uses it.
            string sMessage = string.Empty;
			string sSourceMethodName = "ParameterFunctions.ChangeFamilyParameters";
            // Without a supplied logger, a default component is built from the shared default
            // name, so all later logging calls have a target.
            if (eventLoggingDSFunctions == null)
            {
                eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetDefaultLoggingComponentName(), true, true, true);
            }
            // The family document is validated before anything else reads it, including its
            // PathName on the next line.
            Common.GetFamilyUtilsCommon().ValidateFamilyDocument(familyDocument, eventLoggingDSFunctions, true);
			// The module name on each log event is the family file name without its extension. For
			// example, a document at C:\fam\Door.rfa logs as Door.
			string sLoggingModuleName = System.IO.Path.GetFileNameWithoutExtension(familyDocument.PathName);
            // The argument checks below run in a fixed order: the DataSet, then changesMade, then
            // changesNotMade. Each failed check logs an Error and then throws before any parameter
            // is touched.
            if (changeParamsDS == null)
            {
                //All methods that accept a ChangeParamsDS object in this project should be designed not to throw an
                //exception if the DataSet is null, because its child rows might not exist.
                //However, just in case someone changes their mind, we're checking for null here and providing this check.
                eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Need to supply a ChangeParamsDS object in order to process the changing of parameter names and/or values, but one was not supplied for-->", sSourceMethodName, sLoggingModuleName);
                throw new ArgumentNullException("No ChangeParamsDS was supplied in order to process the changing of parameter names and/or values for-->");
            }
            if (changesMade == null)
            {
                eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Need to supply a valid list in order to cache any information about parameters that fail to get set, but one was not supplied for ", sSourceMethodName, sLoggingModuleName);
                throw new ArgumentNullException("No valid list was supplied in order to cache any information about parameters that fail to get set for ");
            }
            if (changesNotMade == null)
            {
                eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, "Need to supply a valid list in order to cache any information about parameters that do not exist (and thus cannot be set) for ", sSourceMethodName, sLoggingModuleName);
                throw new ArgumentNullException("No valid list was supplied in order to cache any information about parameters that do not exist (and thus cannot be set) for ");
            }
            // The formula and value are reset for every row further down, so they never carry over
            // from the previous row.
            string sFormula = null;
            string sValue = null;
            // Collects the messages that SetParameterValueOrFormula reports when it cannot set a
            // value or formula. It is declared once for the whole loop.
            List<string> lCannotSetValue = new List<string>();
            bool bMadeChange = false;
            bool bToggledInstanceFlag = false;
            bool bIsFamilyParameterShared = false;
            // Created lazily the first time a group move is needed, then reused for the remaining
            // rows of this call.
            SharedParametersFunctions spf = null;
            // The loop works on a copy because it writes ChangeInstanceTypeEnum back into rows.
            // Those writes stay out of the DataSet the caller passed in.
            changeParamsDS = (ChangeParamsDS)(changeParamsDS.Copy());
            FamilyParameter fp = null;
            foreach (ChangeParamsDS.ChangeParamRow row in changeParamsDS.ChangeParam)
            {
                // Records whether this row has already added an entry to changesMade. The
                // value/formula step uses it to decide which list its failure notes go into.
                bMadeChange = false;
                string label = row.CurrentName;
                // The parameter is looked up by its current name. A rename requested by an earlier
                // row changes which name matches here.
                fp = GetParameter(familyDocument, label);
                // A missing parameter is noted in changesNotMade and logged at Debug. The row is
                // then skipped completely: no value, group or name change is attempted.
                if (fp == null)
                {
                    //Parameter specified for change does not exist in the document.  Can't do anything about that.
                    changesNotMade.Add((row.CurrentName + EncodedStrings.LookupStrings.GetString(22376)));
                    if (!logOnlyErrors)
                    {
                        sMessage = string.Format(EncodedStrings.LookupStrings.GetString(22438), row.CurrentName);
                        eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Debug, sMessage, sSourceMethodName, sLoggingModuleName);
                    }
                    continue;
                }

                // When no explicit instance/type change is given, the row's IsInstance flag
                // becomes the target. For example, IsInstance = true with a type parameter leads
                // to MakeInstance below.
                if (row.IsChangeInstanceTypeNull())
                {
                    if (row.IsInstance)
                    {
                        row.ChangeInstanceTypeEnum = ChangeInstanceType.InstanceProperty;
                    }
                    else
                    {
                        row.ChangeInstanceTypeEnum = ChangeInstanceType.TypeProperty;
                    }
                }

                // NoChange skips the toggle entirely. Otherwise the target state is compared with
                // the parameter's current state, and only a mismatch causes a FamilyManager call.
                if (row.ChangeInstanceTypeEnum != ChangeInstanceType.NoChange)
                {
                    try
                    {
                        // Holds the target instance flag: true only for InstanceProperty. Reset
                        // each row so a previous row's target cannot leak into this one.
                        bToggledInstanceFlag = false;
                        if (row.ChangeInstanceTypeEnum == ChangeInstanceType.InstanceProperty)
                        {
                            bToggledInstanceFlag = true;
                        }
                        // If the parameter already matches the target, nothing is recorded and
                        // bMadeChange stays false.
                        if (fp.IsInstance != bToggledInstanceFlag)
                        {
                            if (row.ChangeInstanceTypeEnum == ChangeInstanceType.InstanceProperty)
                            {
                                // Converts the type parameter to an instance parameter. The
                                // success entry is added to changesMade only after the call
                                // returns, so a throw leaves changesMade untouched.
                                familyDocument.FamilyManager.MakeInstance(fp);
                                changesMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(22510));
                                if (!logOnlyErrors)
                                {
                                    sMessage = string.Format(EncodedStrings.LookupStrings.GetString(22560), fp.Definition.Name);
                                    eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                                }
                                bMadeChange = true;
                            }
                            else
                            {
                                // The reverse conversion, from instance to type. It is recorded
                                // and logged in the same way as the branch above.
                                familyDocument.FamilyManager.MakeType(fp);
                                changesMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(22684));
                                if (!logOnlyErrors)
                                {
                                    sMessage = string.Format(EncodedStrings.LookupStrings.GetString(22726), fp.Definition.Name);
                                    eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                                }
                                bMadeChange = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure text is chosen by the row's IsInstance flag, not by the
                        // target enum. The exception message is formatted into both the list entry
                        // and the Error event.
                        if (row.IsInstance)
                        {
                            changesNotMade.Add((row.CurrentName + EncodedStrings.LookupStrings.GetString(22840) + Common.GetErrorFormatter().FormatExceptionMessage(ex.Message)));
                            sMessage = string.Format(EncodedStrings.LookupStrings.GetString(22976), row.CurrentName, Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                        }
                        else
                        {
                            changesNotMade.Add((row.CurrentName + EncodedStrings.LookupStrings.GetString(23136) + Common.GetErrorFormatter().FormatExceptionMessage(ex.Message)));
                            sMessage = string.Format(EncodedStrings.LookupStrings.GetString(23262), row.CurrentName, Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                        }
                    }
                }

                // Resetting here keeps the previous row's formula or value from being applied to
                // this parameter.
                sFormula = null;
                sValue = null;

                // A null or empty formula or value means "no change". Neither blank text nor null
                // is ever written to the parameter.
                if (!row.IsNewFormulaNull() && !string.IsNullOrEmpty(row.NewFormula))
                {
                    sFormula = row.NewFormula;
                }
                if (!row.IsNewValueNull() && !string.IsNullOrEmpty(row.NewValue))
                {
                    sValue = row.NewValue;
                }

                // When both a formula and a value are present, both are passed in the same call,
                // and SetParameterValueOrFormula decides how to apply them.
                if ((sFormula != null) || (sValue != null))
                {
                    bool bCausedWarning = false;

                    // bCausedWarning is passed by reference so the callee can set it. Failure
                    // messages arrive through lCannotSetValue instead of an exception.
                    SetParameterValueOrFormula(familyDocument, fp, sFormula, sValue, lCannotSetValue, ref bCausedWarning, eventLoggingDSFunctions, logOnlyErrors);

                    //Add information to the lists for displaying to the user.
                    if (lCannotSetValue.Count > 0)
                    {
                        //Couldn't set the family parameter value or formula for one or more reasons.
                        if (bMadeChange)
                        {
                            //Change was already made to the parameter.
                            changesMade[changesMade.Count - 1] = changesMade[changesMade.Count - 1] + EncodedStrings.LookupStrings.GetString(18806);
                            // Each message is added as its own entry with a common prefix,
                            // following the annotated entry in changesMade.
                            foreach (string message in lCannotSetValue)
                            {
                                changesMade.Add(EncodedStrings.LookupStrings.GetString(18942) + message);
                            }
                        }
                        else
                        {
                            //No change that will appear in the UI list of changes was already made.
                            changesNotMade.Add(EncodedStrings.LookupStrings.GetString(18806));
                            // With no earlier entry for this row in changesMade, the header and
                            // its messages go to changesNotMade instead.
                            foreach (string message in lCannotSetValue)
                            {
                                changesNotMade.Add(EncodedStrings.LookupStrings.GetString(18942) + message);
                            }
                        }
                    }
                    else
                    {
                        // Success adds its own changesMade entry, built by
                        // BuildLogStringForSettingValueOrFormula and prefixed with the current
                        // name.
                        bMadeChange = true;
                        string sChange = BuildLogStringForSettingValueOrFormula(sFormula, sValue, row.CurrentName);
                        changesMade.Add((row.CurrentName + sChange));
                        if (!logOnlyErrors)
                        {
                            sMessage = sChange;
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                        }
                    }
                }

                // "Other" is the label used in the failure messages of the catch below if the
                // group label has not been resolved yet.
                string sCurrentGroupLabel = "Other";
                string sTempSharedParameterFile = string.Empty;
                bIsFamilyParameterShared = false;
                // The shared state is captured before any group move. The rename step at the end
                // of the row relies on this captured value, not on the parameter as it is after a
                // move.
                bIsFamilyParameterShared = fp.IsShared;
				
                try
                {
                    // Int32.MinValue acts as the "no group requested" marker, just like a null
                    // column. Either one skips the group step.
                    if (!row.IsNewGroupIDNull() && (row.NewGroupID != Int32.MinValue))
                    {
                        // NewGroupID is cast straight to the built-in group enum. The display
                        // label is taken from the dashboard ParameterGroup table when a row with
                        // that ID exists, and otherwise from the enum's name.
                        BuiltInParameterGroup bpg = (BuiltInParameterGroup)(row.NewGroupID);
                        DashboardDS.ParameterGroupRow pgRow = Common.GetDashboardDS().ParameterGroup.FindByID(row.NewGroupID);
                        if (pgRow != null)
                        {
                            sCurrentGroupLabel = pgRow.DisplayName;
                        }
                        else
                        {
                            sCurrentGroupLabel = bpg.ToString();
                        }

                        // A parameter already in the requested group is not moved. That case goes
                        // to the else branch below and is recorded as not made, with a Warning.
                        if (fp.Definition.ParameterGroup != ((BuiltInParameterGroup)(row.NewGroupID)))
                        {
                            //Move the family parameter to the corresponding group.
                            ExternalDefinition ed = null;
                            string sOriginalName = fp.Definition.Name;
                            bool bIsInstanceProperty = fp.IsInstance;
                            // A 32-character hex name built from a new GUID with its hyphens
                            // removed. It serves as a temporary name that will not clash with the
                            // family's existing parameters.
                            string sTempParameterNameForNonshared = Guid.NewGuid().ToString().Replace("-", "");
                            DefinitionFile dFile = null;
                            string sOriginalSharedPFile = null;
                            // GetTempFileName creates an empty file on disk and returns its path.
                            // Every path below, including the outer catch, deletes it.
                            sTempSharedParameterFile = Path.GetTempFileName();
                            string sParamType = string.Empty;

                            if (spf == null)
                            {
                                spf = new SharedParametersFunctions("", familyDocument); //Can use empty string since we won't be saving the shared parameters file once we're done.
                            }

                            // For FamilyType parameters, the category ID of the parameter's family
                            // type is turned into a string. That string goes into the temporary
                            // definition, and for other types it stays empty.
                            ParameterType pType = fp.Definition.ParameterType;
                            if (pType == ParameterType.FamilyType)
                            {
                                int famParamCategoryID = (int)GetFamilyTypeParameterCategoryID(familyDocument, fp);
                                sParamType = famParamCategoryID.ToString();
                            }

                            // Moving a shared parameter takes two replacements. First it becomes a
                            // non-shared parameter under the temporary name in the new group. Then
                            // it is replaced by a shared definition that carries its original
                            // name.
                            if (bIsFamilyParameterShared)
                            {
                                //To move the shared parameter into the built-in group, we need to create a temporary 
                                //shared parameter file with a shared parameter having the same name (but not same GUID).

                                //Create a temporary shared parameter file that contains the original name for the
                                //parameter - as a *non-shared* parameter).
                                spf.CreateTemporarySharedParametersFile(fp.Definition.Name, fp.GUID.ToString(), fp.Definition.ParameterType, sParamType, sTempSharedParameterFile);
                                
                                //NOTE -- As of Revit 2013, it should be possible to move the shared parameter at this point without actually
                                //replacing its binding and re-binding with it.
                                FamilyParameter replaceFP = familyDocument.FamilyManager.ReplaceParameter(fp, sTempParameterNameForNonshared, 
                                                                                              (BuiltInParameterGroup)row.NewGroupID, bIsInstanceProperty);

                                //Now push this new shared parameters file we created above,
                                //and replace the parameter renamed above with the *shared* parameter
                                //corresponding to the GUID in the same way, but now with the original (shared)
                                //name (which is what the client wants) and specify the built-in group.
                                dFile = spf.PushSharedParametersFile(sTempSharedParameterFile, application);

                                try
                                {
                                    // The definition is looked up by the original name. If it is
                                    // not found, the parameter stays non-shared under the
                                    // temporary name, and no entry is recorded for the move.
                                    ed = spf.GetExternalDefinition(dFile, sOriginalName);
                                    if (ed != null)
                                    {
                                        familyDocument.FamilyManager.ReplaceParameter(replaceFP, ed,
                                                                          (BuiltInParameterGroup)row.NewGroupID, bIsInstanceProperty);
                                        changesMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(23412) + sCurrentGroupLabel);
                                        if (!logOnlyErrors)
                                        {
                                            sMessage = string.Format(EncodedStrings.LookupStrings.GetString(23462), row.CurrentName, sCurrentGroupLabel);
                                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                                        }
                                        bMadeChange = true;
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    //Clean-up the shared parameters file in use in Revit,
                                    //pop it out (so we switch back to what the family was using before, presumably),
                                    //and then delete the temp file.
                                    try
                                    {
                                        // Popping and deleting run whether or not the replacement
                                        // succeeded. Errors here are swallowed, so cleanup cannot
                                        // hide the result of the move.
                                        spf.PopSharedParametersFile(out sOriginalSharedPFile, application);
                                        File.Delete(sTempSharedParameterFile);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                //The parameter is not shared.
                                //Rename it to some unique idenifier.
                                spf.CreateTemporarySharedParametersFile(sTempParameterNameForNonshared, Guid.NewGuid().ToString(), fp.Definition.ParameterType, sParamType, sTempSharedParameterFile);

                                //Push this shared parameters file temporarily (we'll pop it out once we've done our rename operation below).
                                dFile = spf.PushSharedParametersFile(sTempSharedParameterFile, application);

                                try
                                {
                                    // The definition's name is the temporary GUID-based one, so
                                    // the lookup matches the entry written just above.
                                    ed = spf.GetExternalDefinition(dFile, sTempParameterNameForNonshared);
                                    FamilyParameter replaceFP = familyDocument.FamilyManager.ReplaceParameter(fp, ed, (BuiltInParameterGroup)row.NewGroupID, bIsInstanceProperty);
                                    // fp is reassigned to the final parameter, so the rename step
                                    // below acts on the parameter that now exists and not on the
                                    // one that was replaced.
                                    fp = familyDocument.FamilyManager.ReplaceParameter(replaceFP, sOriginalName, (BuiltInParameterGroup)row.NewGroupID, bIsInstanceProperty);

                                    changesMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(23412) + sCurrentGroupLabel);
                                    if (!logOnlyErrors)
                                    {
                                        sMessage = string.Format(EncodedStrings.LookupStrings.GetString(23462), row.CurrentName, sCurrentGroupLabel);
                                        eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                                    }
                                    bMadeChange = true;
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    //Clean-up the shared parameters file in use in Revit,
                                    //pop it out (so we switch back to what the family was using before, presumably),
                                    //and then delete the temp file.
                                    try
                                    {
                                        // As in the shared branch, the temporary file is popped
                                        // and deleted no matter how the replacement ended, and any
                                        // cleanup failure is ignored.
                                        spf.PopSharedParametersFile(out sOriginalSharedPFile, application);
                                        File.Delete(sTempSharedParameterFile);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Asking for the group the parameter is already in is reported as a
                            // change not made, and logged as a Warning even when logOnlyErrors is
                            // set.
                            changesNotMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(23566) + sCurrentGroupLabel + EncodedStrings.LookupStrings.GetString(23642));

                            sMessage = string.Format(EncodedStrings.LookupStrings.GetString(23718), row.CurrentName, sCurrentGroupLabel);
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, sMessage, sSourceMethodName, sLoggingModuleName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the group step ends up here. The temporary file is removed if
                    // it still exists, the failure is recorded, and the row goes on to the rename
                    // step.
                    if (File.Exists(sTempSharedParameterFile))
                    {
                        try
                        {
                            File.Delete(sTempSharedParameterFile);
                        }
                        catch
                        {
                        }
                    }

                    changesNotMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(23908) + sCurrentGroupLabel + EncodedStrings.LookupStrings.GetString(23994) + Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));

                    sMessage = string.Format(EncodedStrings.LookupStrings.GetString(24024), row.CurrentName, sCurrentGroupLabel, Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));
                    eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                }

                // A new name that is null, empty or only whitespace means "no rename". For
                // example, "  " is ignored rather than passed to RenameParameter.
                if (!row.IsNewNameNull() && !string.IsNullOrEmpty(row.NewName) && !string.IsNullOrEmpty(row.NewName.Trim()))
                {
                    // Shared parameters are never renamed here. The request is recorded as not
                    // made and logged as an Error, based on the shared state captured before the
                    // group step.
                    if (bIsFamilyParameterShared)
                    {
                        changesNotMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(24196) + row.NewName + EncodedStrings.LookupStrings.GetString(24258));
                        sMessage = string.Format(EncodedStrings.LookupStrings.GetString(24416), row.CurrentName, row.NewName);
                        eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                    }
                    else
                    {
                        try
                        {
                            // A failed rename, such as a name already in use, throws. The catch
                            // below records it with the exception text, and the loop continues
                            // with the next row.
                            familyDocument.FamilyManager.RenameParameter(fp, row.NewName);
                            changesMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(24670) + row.NewName + EncodedStrings.LookupStrings.GetString(12240));
                            if (!logOnlyErrors)
                            {
                                sMessage = string.Format(EncodedStrings.LookupStrings.GetString(24708), row.CurrentName, row.NewName);
                                eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, sMessage, sSourceMethodName, sLoggingModuleName);
                            }
                            bMadeChange = true;
                        }
                        catch (Exception ex)
                        {
                            changesNotMade.Add(row.CurrentName + EncodedStrings.LookupStrings.GetString(24196) + row.NewName + EncodedStrings.LookupStrings.GetString(24792) + Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));
                            sMessage = string.Format(EncodedStrings.LookupStrings.GetString(24818), row.CurrentName, row.NewName, Common.GetErrorFormatter().FormatExceptionMessage(ex.Message));
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Requires a logger and throws ArgumentNullException without one, even though the core can
        /// build a default. When allowExceptions is false, any failure from the core is swallowed,
        /// and the caller sees only the out flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SortParametersByNameInGroups(Document openedFamilyDocument, out bool parameterOrderWasChanged, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // The flag is set before any work so that it is assigned on every path, including the
            // swallowed failure path.
            parameterOrderWasChanged = false;
            if (elf == null)
            {
                throw new ArgumentNullException("event logging component");
            }
            try
            {
                SortParametersByNameCore(openedFamilyDocument, out parameterOrderWasChanged, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Passes null for the logger so the core builds its default one. It passes false for
        /// logOnlyErrors, and any exception reaches the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void SortParametersByNameInGroups(Document openedFamilyDocument, out bool parameterOrderWasChanged)
        {
            SortParametersByNameCore(openedFamilyDocument, out parameterOrderWasChanged, null, false);
        }
        /// <summary>
        /// Sorts the family's parameters in ascending order through FamilyManager. It then compares
        /// the before and after name lists position by position to decide whether anything moved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortParametersByNameCore(Document familyDocument, out bool parameterOrderWasChanged, EventLoggingDSFunctions eventLoggingDSFunctions = null, bool logOnlyErrors = false)
        {
            parameterOrderWasChanged = false;
            string sMessage = string.Empty;
			string sSourceMethodName = "ParameterFunctions.SortParametersByNameInGroups";
            if (eventLoggingDSFunctions == null)
            {
                eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetDefaultLoggingComponentName(), true, true, true);
            }
            // A null document is logged under the module name "Other" because there is no path to
            // name the log after. The method then throws.
            if (familyDocument == null)
            {
                eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Error, EncodedStrings.LookupStrings.GetString(25044), sSourceMethodName, "Other");
                throw new ArgumentNullException(EncodedStrings.LookupStrings.GetString(8460));
            }
			string sLoggingModuleName = System.IO.Path.GetFileNameWithoutExtension(familyDocument.PathName);
            try
            {
                // Snapshot of the order before sorting. It is needed because the sort itself does
                // not report whether anything changed.
                IList<FamilyParameter> originalParams = familyDocument.FamilyManager.GetParameters();
                ParametersOrder po = ParametersOrder.Ascending;
                familyDocument.FamilyManager.SortParameters(po);
                IList<FamilyParameter> finalSortedParams = familyDocument.FamilyManager.GetParameters();
                // Compares names with ordinal case-sensitive equality and stops at the first
                // difference. For example, [Width, Depth] sorted to [Depth, Width] differs at
                // index 0, so the flag becomes true. If every position matches, it stays false.
                for (int i = 0; i < originalParams.Count; i++)
                {
                    if (!finalSortedParams[i].Definition.Name.Equals(originalParams[i].Definition.Name, StringComparison.Ordinal))
                    {
                        parameterOrderWasChanged = true;
                        break;
                    }
                }
                // Reordering is logged at Info, and an already sorted family is logged at Debug.
                // Both are skipped when logOnlyErrors is set.
                if (!logOnlyErrors)
                {
                    if (parameterOrderWasChanged)
                    {
                        eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Info, EncodedStrings.LookupStrings.GetString(25124), sSourceMethodName, sLoggingModuleName);
                    }
                    else
                    {
                        eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(SeverityLevel.Debug, EncodedStrings.LookupStrings.GetString(25238), sSourceMethodName, sLoggingModuleName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and then rethrown, so the public overloads decide whether the
                // caller sees them.
                sMessage = String.Format(EncodedStrings.LookupStrings.GetString(25320), ex.Message);
                eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, sMessage, sSourceMethodName, sLoggingModuleName);
                throw;
            }
        }
        /// <summary>
        /// Delegates with an empty parameter name to the three-argument overload, which
        /// ApplyParameterChanges also uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This method is obsolete.  Please use the overload which takes the parameter name as an additional argument.  Empty string is ok.")]
        public string BuildLogStringForSettingValueOrFormula(string sNewFormula, string sNewValue)
        {
            return BuildLogStringForSettingValueOrFormula(sNewFormula, sNewValue, string.Empty);
        }
        #endregion //Public Methods
    }
}

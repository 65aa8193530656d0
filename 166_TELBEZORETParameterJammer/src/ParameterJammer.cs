using System.Windows.Forms ;
using WinF = System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.SqlTypes;
using DB = Autodesk.Revit.DB;
using UI = Autodesk.Revit.UI;
using System;
using System.Diagnostics;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB.ExtensibleStorage;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.FamilyUtils;
using ParameterFunctions = TELBEZO.Revit.FamilyUtils.ParameterFunctions;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Revit.SharedParametersFileTools;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class ParameterJammer
    {
        #region constants

        /// <summary>
        /// A replacement choice, compared literally and never formatted, meaning "add the shared
        /// parameter as a new parameter". Mappings set to it go to paramsConsidered. It is the only
        /// choice that makes the second argument of AddAddParamRow true in DoModifications.
        /// </summary>
        private static readonly string _supplementaryFamilyParameterNameClean = "{0}";
        /// <summary>
        /// The other literal replacement choice. Like the first, it sends a mapping to
        /// paramsConsidered, but the second argument of its AddAddParamRow call is false.
        /// </summary>
        private static readonly string _supplementaryFamilyParameterNameConflictCheck = "{0} - {1}";
        #endregion

        #region methods

        /// <summary>
        /// generates a <see cref="DashboardDS"/> for the model
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <returns>
        /// <see cref="DashboardDS"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS GetDashboardData(DB.Document doc)
        {
            // Every public entry point that takes a model checks it here. Callers that skip their
            // own check still get this exception, because they all go through this method.
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // The accessor is rebuilt on each call, so every caller gets a fresh snapshot of the
            // model rather than the cached dashboard data.
            var d = new ProjectDataAccessor(Common.GetDashboardApplicationObject(), doc);
            var ff = new GetProjectDataFilters();
            // The three flags are set after IncludeAllValues(false), so whatever that call
            // changes, these three sections end up requested.
            ff.IncludeAllValues(false);
            ff.IncludeProjectFamilyDefinitions = true;
            ff.IncludeProjectScheduleDefinition = true;
            ff.IncludeProjectScheduleField = true;
            DashboardDS ds = d.GetProjectData(doc, ff, string.Empty, false, false, string.Empty, null);

            // Only categories that can have a family file created are kept. Delete marks a row,
            // and AcceptChanges below removes the marked rows.
            foreach (DashboardDS.CategoryRow r in ds.Category)
            {
                if (!r.IsFamilyFileCreatable)
                {
                    r.Delete();
                }
            }

            // System and virtual families are dropped, so only families whose definition can be
            // opened are left for the schedule and family-name lookups.
            foreach (DashboardDS.ProjectFamilyRow r in ds.ProjectFamily)
            {
                if (r.IsSystemFamily || r.IsVirtualFamily)
                {
                    r.Delete();
                }
            }

            // Commits the deletions so that marked rows are removed from the tables. Later
            // enumeration then sees only the rows that were kept.
            ds.AcceptChanges();

            return ds;
        }



        /// <summary>
        /// retrieves the Element Ids for the Schedules with the provided name
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <param name="scheduleName">
        /// the Schedule name
        /// </param>
        /// <returns>
        /// <see cref="List{DB.ElementId}"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<DB.ElementId> GetQuantitiesViewScheduleElementIds(DB.Document doc, string scheduleName)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Builds a full dashboard snapshot on every call. Repeated calls each query the model
            // again.
            DashboardDS dashboardDS = GetDashboardData(doc);
            return RevitScheduleFunctions.GetScheduleElementIds(dashboardDS, scheduleName);
        }



        /// <summary>
        /// retrieves the names of each valid schedule in the model
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <returns>
        /// <see cref="List{String}"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetValidScheduleViewNamesForProject(DB.Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Same snapshot as above. The schedule helper picks which schedules can be used for
            // family creation.
            DashboardDS dashboardDS = GetDashboardData(doc);
            return RevitScheduleFunctions.GetValidScheduleViewNamesForCreationOfFamilyFilesOutOfProject(dashboardDS);
        }



        /// <summary>
        /// retrieves the names of each Family in the model
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <param name="scheduleName">
        /// the Schedule name
        /// </param>
        /// <returns>
        /// <see cref="List{String}"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<string> GetValidFamilyNamesBasedOnScheduleViewName(DB.Document doc, string scheduleName)
        {
            // This method has no null check of its own. A null doc still throws
            // ArgumentNullException from GetDashboardData.
            DashboardDS dashboardDS = GetDashboardData(doc);

            // The ids returned for the schedule are compared with each family's CategoryID, so
            // they are used as category ids here. For example, ids 10 and 20 keep a family whose
            // CategoryID is 20 and drop one whose CategoryID is 30.
            List<int> categoryIds = RevitScheduleFunctions.GetScheduleElementIds(dashboardDS, scheduleName).Select(eid => eid.IntegerValue).ToList();

            // Names are returned in table order with no de-duplication.
            return dashboardDS.ProjectFamily.Where(row => categoryIds.Contains(row.CategoryID)).Select(row => row.Name).ToList();
        }



        /// <summary>
        /// retrieves the Revit Type corresponding to the given shared parameters file type string
        /// </summary>
        /// <param name="sharedParameterFileType">
        /// the input type string
        /// </param>
        /// <returns>
        /// <see cref="DB.ParameterType"/>, Invalid if no match was found
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DB.ParameterType GetRevitTypeFromSharedParametersFileType(string sharedParameterFileType)
        {
            // Stays Invalid when no row matches, and callers use that value to reject a type.
            DB.ParameterType ret = DB.ParameterType.Invalid;

            // Uses the cached dashboard data, so this lookup needs no model and does not query
            // Revit.
            DashboardDS dashboardDS = Common.GetCachedDashboardData();

            // The input is upper-cased and then compared exactly with each stored string. A row
            // matches only if its stored string is already in upper case. A null input throws
            // here.
            sharedParameterFileType = sharedParameterFileType.ToUpperInvariant();

            foreach (DashboardDS.ParameterTypeRow row in dashboardDS.ParameterType)
            {
                if (row.SharedParametersFileString.Equals(sharedParameterFileType))
                {
                    // The row ID is cast directly to the ParameterType enum, so the table's IDs
                    // must be that enum's values. The first matching row wins.
                    ret = (DB.ParameterType)row.ID;
                    break;
                }
            }

            return ret;
        }



        /// <summary>
        /// reads the family data
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <param name="sharedParameters">
        /// <see cref="List{SharedParameter}"/>
        /// </param>
        /// <param name="familyName">
        /// the Revit family name
        /// </param>
        /// <returns>
        /// NULL or <see cref="RevitFamily"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal RevitFamily GetReadRevitFamily(DB.Document doc, List<SharedParameter> sharedParameters, string familyName)
        {
            // Rejects a null model before any family lookup or dialog.
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Both are declared outside the try so the catch can close an open family document and
            // clear the result.
            RevitFamily ret = null;
            DB.Document revitFamily = null;

            try
            {
                // Null means the shared parameter list was null, or no editable family has that
                // name; in the second case the helper has already shown a dialog.
                ret = GetRevitFamilyFromModel(doc, sharedParameters, familyName);

                if (ret != null)
                {
                    try
                    {
                        // Opens the family as a separate document. If that fails, a dialog is
                        // shown and revitFamily stays null, which makes the method return null
                        // further down.
                        revitFamily = doc.EditFamily(ret.Family);
                    }
                    catch
                    {
                        new UI.TaskDialog(Strings.ReloadErrors_Caption) { MainInstruction = string.Format(Strings.ReloadErrors_ErrorScanningReloadWithFileName, familyName) }.Show();
                    }

                    if (revitFamily != null)
                    {
                        // Reads every parameter of the opened family document, with its definition
                        // kind, type, group and GUID, into a dataset that this loop walks row by
                        // row.
                        FamilyParametersDS currentFamilyParametersDS = new ParameterFunctions(Common.GetFamilyUtilsApplicationObject(), doc).GetParameters(revitFamily, ParameterDefinitionTypes.FamilyParameter);

                        foreach (FamilyParametersDS.FamilyParameterRow familyParameterRow in currentFamilyParametersDS.FamilyParameter)
                        {
                            // Finds the first mapping that is still available for replacement, has
                            // the same data type and has the same name, ignoring case. Mappings
                            // already completed or in conflict are not matched again.
                            SharedParameterMapping match = ret.SharedParamaterMappings.FirstOrDefault(spm =>
                                                                                                      (int)spm.SharedParameter.DataType == familyParameterRow.ParameterType &&
                                                                                                      spm.IsInState(SharedParameter.StateAvailableForReplacement) &&
                                                                                                      string.Equals(spm.SharedParameter.Name, familyParameterRow.Name, StringComparison.InvariantCultureIgnoreCase));

                            if (match != null)
                            {
                                // A project or shared parameter with the shared parameter's own
                                // name is recorded as eligible for replacement. Only a shared
                                // parameter whose GUID also matches is marked complete. For
                                // example, a family's shared "Width" with the same GUID completes
                                // the mapping, while a different GUID leaves it available.
                                if (familyParameterRow.DefinitionType == (int)ParameterDefinitionTypes.ProjectParameter)
                                {
                                    match.SetNamesEligibleForReplacementBasedOnFamilyParameterList(familyParameterRow.Name);
                                }
                                else if (familyParameterRow.DefinitionType == (int)ParameterDefinitionTypes.SharedParameter)
                                {
                                    match.SetNamesEligibleForReplacementBasedOnFamilyParameterList(familyParameterRow.Name);

                                    if (string.Equals(familyParameterRow.GUID, match.SharedParameter.GUIDString, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        match.Status = SharedParameter.StateComplete;
                                    }
                                }
                            }

                            // Built-in parameters are never offered as replacement candidates.
                            // Every other kind is collected with the type, group and instance flag
                            // needed later for renames.
                            if (familyParameterRow.DefinitionType != (int)ParameterDefinitionTypes.BuiltInParameter)
                            {
                                ret.FamilyParameters.Add(new FamilyParameter(familyParameterRow.Name,
                                                                             (DB.ParameterType)familyParameterRow.ParameterType,
                                                                             familyParameterRow.ParameterTypeName,
                                                                             familyParameterRow.IsInstance,
                                                                             (DB.BuiltInParameterGroup)familyParameterRow.ParameterGroup,
                                                                             (ParameterDefinitionTypes)familyParameterRow.DefinitionType));
                            }
                            else
                            {
                                // Any mapping whose name equals a built-in parameter's name is put
                                // in conflict, whatever its type or state, because that name
                                // cannot be used in the family.
                                match = ret.SharedParamaterMappings.FirstOrDefault(spm => string.Equals(spm.SharedParameter.Name, familyParameterRow.Name, StringComparison.InvariantCultureIgnoreCase));

                                if (match != null)
                                {
                                    match.ReplacementFamilyParameterName = Strings.ReadRevitFamily_SharedParameterNameInConflict;
                                    match.Status = SharedParameter.StateInConflict;
                                }
                            }

                            // Handles pending window messages on each row so the interface stays
                            // responsive during long scans.
                            WinF.Application.DoEvents();
                        }
                        // The family was only read here, so it is closed without saving.
                        // DoModifications opens it again when it makes changes.
                        revitFamily.Close(false);

                        // Rebuilds each mapping's choice list from scratch, in a fixed order:
                        // empty for no selection, then the conflict label, then optionally the two
                        // literal choices, then matching family parameters.
                        foreach (SharedParameterMapping spb in ret.SharedParamaterMappings)
                        {
                            spb.SetValidFamilyParameterNamesForReplacement(new System.ComponentModel.BindingList<string>());                 // set valid candidates for replacement
                            spb.GetValidFamilyParameterNamesForReplacement().Add(string.Empty);                                              // no selection
                            spb.GetValidFamilyParameterNamesForReplacement().Add(Strings.ReadRevitFamily_SharedParameterNameInConflict);     // in conflict

                            // The two "add" choices are offered only to mappings that are not
                            // complete, in conflict or read-only found, so those mappings cannot
                            // be added again.
                            if (!spb.IsInState(SharedParameter.StateComplete) && !spb.IsInState(SharedParameter.StateInConflict) && !spb.IsInState(SharedParameter.StateReadOnlyFound))
                            {
                                spb.GetValidFamilyParameterNamesForReplacement().Add(_supplementaryFamilyParameterNameClean);
                                spb.GetValidFamilyParameterNamesForReplacement().Add(_supplementaryFamilyParameterNameConflictCheck);
                            }

                            // For example, a Length mapping that is available, in a family with
                            // Length parameter A and Text parameter B, gets the list "", conflict
                            // label, "{0}", "{0} - {1}", "A".
                            if (spb.IsAvailableForReplacement())
                            {
                                foreach (FamilyParameter fp in ret.FamilyParameters)
                                {
                                    // Types are compared with the family parameter's
                                    // ParameterType. Because of this, a later replacement always
                                    // pairs the shared parameter with a parameter of the same
                                    // type.
                                    if (fp.ParameterType == spb.SharedParameter.DataType)
                                    {
                                        spb.GetValidFamilyParameterNamesForReplacement().Add(fp.Name);
                                    }
                                }
                            }

                            WinF.Application.DoEvents();
                        }
                    }
                    else
                    {
                        // The family document could not be opened, so no partial mapping is
                        // returned.
                        ret = null;
                    }
                }
                else
                {
                    ret = null;
                }
            }
            catch (Exception e)
            {
                // Any failure discards the partial result. The family document is then closed on a
                // best-effort basis, and errors from closing are swallowed so the original
                // exception is the one reported.
                ret = null;

                try
                {
                    if (revitFamily != null)
                    {
                        revitFamily.Close(false);
                    }
                }
                catch
                {
                }

                // The error is reported through the shared handler, and the caller only sees null.
                Common.GlobalExceptionHandler(e, Strings.ReadRevitFamily_ErrorReadingSourceFamily, null);

            }

            return ret;
        }



        /// <summary>
        /// modifies a family (source or reload) to make it conform to the data mapping in the provided <see cref="RevitFamily"/> object
        /// </summary>
        /// <param name="doc">
        /// the Revit Model
        /// </param>
        /// <param name="targetFamilyLoadPath">
        /// the full path to the family file to be modified
        /// </param>
        /// <param name="dataMapping">
        /// NULL or <see cref="RevitFamily"/>
        /// </param>
        /// <param name="result">
        /// the <see cref="EventLoggingDSFunctions"/> data structure to record log entries
        /// </param>
        /// <param name="logMessages">
        /// the collection where log entries are to be recorded
        /// </param>
        /// <returns>
        /// TRUE if successful, else FALSE
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool DoModifications(DB.Document doc, string targetFamilyLoadPath, RevitFamily dataMapping, ref EventLoggingDSFunctions result, ref List<string> logMessages)
        {
            // Rejects a null model. A null dataMapping is not checked here; it fails inside the
            // try and comes back as false.
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Stays true unless an exception reaches the catch. Failures reported only through the
            // transaction logs do not change it.
            bool isSuccessful = true;
            // Declared outside the try so the catch can roll back the group and close the family
            // document.
            DB.TransactionGroup tg = null;
            DB.Document revitFamily = null;
            // The log target is the model's file name, not the family's. It is empty for a model
            // that has never been saved.
            string targetFamilyFileName = Path.GetFileName(doc.PathName);

            try
            {
                // A null dataMapping throws here, and the catch turns that into a false return.
                string displayMessage01 = string.Format(Strings.DoModifications_AddingSharedParameters, dataMapping.Name);
                string displayMessage02 = string.Format(Strings.DoModifications_ProcessingSharedParametersForFamilyName, Path.GetFileNameWithoutExtension(targetFamilyLoadPath));
                // Opens an editable copy of the family. All three transactions below run on this
                // document, not on the model.
                revitFamily = doc.EditFamily(dataMapping.Family);

                ParameterFunctions pf = new ParameterFunctions(Common.GetFamilyUtilsApplicationObject(), doc);

                // A snapshot of the family's parameter names taken before any change.
                // MakeReRenameUnique checks new names only against this snapshot.
                FamilyParametersDS dsFamilyParameters = pf.GetParameters(revitFamily, ParameterDefinitionTypes.FamilyParameter);

                List<FamilyParameter> familyParametersRename, familyParametersReload;
                List<SharedParameterMapping> paramsConsidered, paramsProcessed;

                // Splits the mappings into replacements of chosen family parameters and literal
                // "add" choices, plus the existing family parameters whose names must be moved
                // aside first.
                SortFamilyParametersIntoProcessingLists(dataMapping, out familyParametersRename, out familyParametersReload, out paramsConsidered, out paramsProcessed);

                string specIDString = null;
                string specDisplayString = null;
                DB.ParameterType parameterType = DB.ParameterType.Invalid;
                ReplaceWithSharedParamsDS ds = new ReplaceWithSharedParamsDS();

                // Each mapping that points at a real family parameter becomes one ReplaceParams
                // row. First throws if no family parameter has that name, and the whole call then
                // returns false.
                foreach (SharedParameterMapping pm in paramsProcessed)
                {
                    FamilyParameter targetRow = dataMapping.FamilyParameters.First(fp => fp.Name == pm.ReplacementFamilyParameterName);

                    // The type comes from the family parameter being replaced. The candidate list
                    // limits choices to the shared parameter's own type, so the two agree.
                    parameterType = targetRow.ParameterType;

                    // The spec type id and its display name are looked up from the legacy type
                    // value. Both are null when the cached table has no row for it.
                    DashboardDS.SpecTypeIdRow specTypeIDRow = Common.GetCachedDashboardData().SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);

                    if (specTypeIDRow != null)
                    {
                        specIDString = specTypeIDRow.TypeId;
                        specDisplayString = specTypeIDRow.DisplayName;
                    }
                    else
                    {
                        specIDString = null;
                        specDisplayString = null;
                    }

                    ds.ReplaceParams.AddReplaceParamsRow(targetRow.Name,
                                                         pm.SharedParameter.GUID,
                                                         (int)parameterType,
                                                         targetRow.ParameterTypeName,
                                                         pm.SharedParameter.Name,
                                                         specIDString,
                                                         specDisplayString);
                }

                string renameParametersTypeIDString = null;
                string renameParametersTypeDisplayString = null;
                string addParametersTypeIDString = null;
                string addParametersTypeDisplayString = null;
                DB.BuiltInParameterGroup builtInParameterGroup;
                AddParamsDS addParametersDS = new AddParamsDS();

                // Each literal "add" choice becomes an AddParam row built from the shared
                // parameter's own name, group, type and GUID.
                foreach (SharedParameterMapping pm in paramsConsidered)
                {
                    parameterType = pm.SharedParameter.DataType;

                    // The group-type id strings are stored in the rename variables, and the
                    // spec-type strings in the add variables. Both are null when no row is found.
                    DashboardDS.GroupTypeIdRow groupTypeIDRow = Common.GetCachedDashboardData().GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(pm.SharedParameter.GroupType);

                    if (groupTypeIDRow != null)
                    {
                        renameParametersTypeIDString = groupTypeIDRow.TypeId;
                        renameParametersTypeDisplayString = groupTypeIDRow.DisplayName;
                    }
                    else
                    {
                        renameParametersTypeIDString = null;
                        renameParametersTypeDisplayString = null;
                    }

                    DashboardDS.SpecTypeIdRow specTypeIDRow = Common.GetCachedDashboardData().SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);

                    if (specTypeIDRow != null)
                    {
                        addParametersTypeIDString = specTypeIDRow.TypeId;
                        addParametersTypeDisplayString = specTypeIDRow.DisplayName;
                    }
                    else
                    {
                        addParametersTypeIDString = null;
                        addParametersTypeDisplayString = null;
                    }

                    // The second argument is true only when the choice is "{0}", and false for
                    // "{0} - {1}".
                    addParametersDS.AddParam.AddAddParamRow(pm.SharedParameter.Name,
                                                            string.Equals(pm.ReplacementFamilyParameterName, _supplementaryFamilyParameterNameClean),
                                                            pm.SharedParameter.GroupType,
                                                            (int)parameterType,
                                                            pm.SharedParameter.GUID,
                                                            string.Empty,
                                                            string.Empty,
                                                            renameParametersTypeIDString,
                                                            renameParametersTypeDisplayString,
                                                            addParametersTypeIDString,
                                                            addParametersTypeDisplayString);
                }

                // Builds one ChangeParam row per ordinary family parameter whose name collides
                // with an incoming shared parameter. Each row holds the old name, a unique new
                // name, the current value and the formula.
                ChangeParamsDS changeParametersDS = new ChangeParamsDS();
                string formulaTypeIDString = null;
                string formulaTypeDisplayString = null;
                builtInParameterGroup = DB.BuiltInParameterGroup.INVALID;

                foreach (FamilyParameter fp in familyParametersRename)
                {
                    // If no family parameter has this name, get_Parameter gives null, building the
                    // row below then fails, and the method returns false.
                    DB.FamilyParameter frp = revitFamily.FamilyManager.get_Parameter(fp.Name);

                    parameterType = fp.ParameterType;

                    // The group and spec type ids for the renamed parameter come from its own
                    // group and type, so the renamed parameter keeps them.
                    builtInParameterGroup = fp.ParameterGroup;

                    DashboardDS.GroupTypeIdRow groupTypeIDRow = Common.GetCachedDashboardData().GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)builtInParameterGroup);

                    if (groupTypeIDRow != null)
                    {
                        formulaTypeIDString = groupTypeIDRow.TypeId;
                        formulaTypeDisplayString = groupTypeIDRow.DisplayName;
                    }
                    else
                    {
                        formulaTypeIDString = null;
                        formulaTypeDisplayString = null;
                    }

                    DashboardDS.SpecTypeIdRow specTypeIDRow = Common.GetCachedDashboardData().SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);

                    if (specTypeIDRow != null)
                    {
                        addParametersTypeIDString = specTypeIDRow.TypeId;
                        addParametersTypeDisplayString = specTypeIDRow.DisplayName;
                    }
                    else
                    {
                        addParametersTypeIDString = null;
                        addParametersTypeDisplayString = null;
                    }

                    // The new name comes from a format string applied to the old name and made
                    // unique. The current value is read from the family's current type.
                    changeParametersDS.ChangeParam.AddChangeParamRow(fp.Name,
                                                            MakeReRenameUnique(string.Format(Strings.DoModifications_TargetHasReadOnlyFormatRename, fp.Name), dsFamilyParameters),
                                                            fp.IsInstance,
                                                            -1,
                                                            (int)builtInParameterGroup,
                                                            (int)parameterType,
                                                            fp.ParameterTypeName,
                                                            revitFamily.FamilyManager.CurrentType.AsValueString(frp),
                                                            frp.Formula,
                                                            formulaTypeIDString,
                                                            formulaTypeDisplayString,
                                                            addParametersTypeIDString,
                                                            addParametersTypeDisplayString);
                }
                // Handles pending window messages before the three transactions start.
                WinF.Application.DoEvents();

                // The transaction group is opened on the model, while each transaction inside it
                // runs on the family document.
                using (tg = new DB.TransactionGroup(doc))
                {
                    tg.Start(Strings.DoModifications_TransactionGroup_AssingParameters);

                    DB.Transaction t;

                    // The first transaction frees the incoming shared names. The replace and add
                    // steps that follow need those names to be unused.
                    using (t = new DB.Transaction(revitFamily))
                    {
                        t.Start(Strings.DoModifications_TransactionRenameParamsConsidered);
                        bool transactionSuccess;
                        EventLoggingDSFunctions tmpEventLoggingDSFunctions;

                        foreach (FamilyParameter fp in familyParametersReload)
                        {
                            // Each existing shared parameter that carries an incoming name is
                            // turned into an ordinary family parameter by ReplaceParameter, under
                            // a unique new name, keeping its group and instance flag.
                            DB.FamilyParameter frp = revitFamily.FamilyManager.get_Parameter(fp.Name);

                            string newName = MakeReRenameUnique(string.Format(Strings.DoModifications_TargetHasReadOnlyFormatRename, fp.Name), dsFamilyParameters);

                            revitFamily.FamilyManager.ReplaceParameter(frp, newName, fp.ParameterGroup, fp.IsInstance);

                            // Every such rename is logged as Critical, with the old and new names
                            // inserted into the combined message.
                            ProcessLogEntries(result, SeverityLevel.Critical, string.Format(displayMessage01 + Strings.DoModifications_RenamingParameter, fp.Name, newName), targetFamilyFileName);
                        }
                        transactionSuccess = false;
                        tmpEventLoggingDSFunctions = GetNewEventLoggingDSFunctions();
                        // Renames the colliding ordinary parameters in the same transaction. Its
                        // results are collected in a fresh logger and merged into result
                        // afterwards.
                        pf.ChangeParameters(changeParametersDS, revitFamily, doc.Application, ref transactionSuccess, tmpEventLoggingDSFunctions, true, false);
                        // The transaction is committed whatever ChangeParameters reported.
                        // Failures show up only as log entries.
                        t.Commit();
                        ProcessLogEntries(result,
                                          logMessages,
                                          tmpEventLoggingDSFunctions,
                                          targetFamilyFileName,
                                          displayMessage01,
                                          displayMessage02,
                                          Strings.DoModifications_ChangeParamsDSAssignParametersFailed,
                                          Strings.DoModifications_ChangeParamsDSAssignParametersFailed,
                                          Strings.DoModifications_ChangeParamsDSAssignParametersFailed);
                    }
                    WinF.Application.DoEvents();

                    // The second transaction replaces each chosen family parameter with its shared
                    // parameter, now that the shared names have been freed.
                    using (t = new DB.Transaction(revitFamily))
                    {
                        t.Start(Strings.DoModifications_TransactionReplaceParametersWithSharedParameters);

                        bool transactionSuccess = false;

                        EventLoggingDSFunctions tmpEventLoggingDSFunctions = GetNewEventLoggingDSFunctions();

                        // Takes the ReplaceParams rows built earlier. Its log entries are merged
                        // into result in the same way as the first step's.
                        pf.ReplaceWithSharedParameters(targetFamilyLoadPath, ds, revitFamily, ref transactionSuccess, tmpEventLoggingDSFunctions, true, false);
                        t.Commit();
                        ProcessLogEntries(result,
                                          logMessages,
                                          tmpEventLoggingDSFunctions,
                                          targetFamilyFileName,
                                          displayMessage01,
                                          displayMessage02,
                                          Strings.DoModifications_ReplaceSharedParametersFailed,
                                          Strings.DoModifications_ReplaceSharedParametersFailed,
                                          Strings.DoModifications_ReplaceSharedParametersFailed);
                    }
                    WinF.Application.DoEvents();

                    // The third transaction adds the shared parameters chosen through the literal
                    // choices. It runs last so that renames and replacements have already settled
                    // which names are taken.
                    using (t = new DB.Transaction(revitFamily))
                    {
                        t.Start(Strings.DoModifications_TransactionAddParameters);
                        bool transactionSuccess = false;
                        EventLoggingDSFunctions tmpEventLoggingDSFunctions = GetNewEventLoggingDSFunctions();
                        pf.AddSharedParameters(targetFamilyLoadPath, addParametersDS, revitFamily, ref transactionSuccess, tmpEventLoggingDSFunctions, true, false);
                        t.Commit();
                        ProcessLogEntries(result,
                                          logMessages,
                                          tmpEventLoggingDSFunctions,
                                          targetFamilyFileName,
                                          displayMessage01,
                                          displayMessage02,
                                          Strings.DoModifications_AddSharedParametersFailed,
                                          Strings.DoModifications_AddSharedParametersFailed,
                                          Strings.DoModifications_AddSharedParametersFailed);
                    }
                    WinF.Application.DoEvents();
                    // The group is committed only after all three transactions have committed.
                    tg.Commit();
                }
                // Loads the edited family back into the model, replacing dataMapping.Family with
                // the reloaded element so later calls use it. The family document is then closed
                // without saving, because the changes now live in the model.
                dataMapping.Family = revitFamily.LoadFamily(doc, new FamilyLoadOptions());
                revitFamily.Close(false);
            }
            catch (Exception e)
            {
                // Any exception marks the call as failed. Cleanup is best-effort, and errors from
                // the rollback or close are swallowed.
                isSuccessful = false;

                try
                {
                    if (tg != null && tg.HasStarted())
                    {
                        tg.RollBack();
                    }
                }
                catch
                {
                }

                try
                {
                    if (revitFamily != null)
                    {
                        revitFamily.Close(false);
                    }
                }
                catch
                {
                }

                // Because result is passed by ref, the caller's logger is replaced by a new one
                // that holds only this error. Entries recorded earlier in the call are no longer
                // reachable through it.
                result = GetNewEventLoggingDSFunctions();
                result.AddEvent(SeverityLevel.Error, e.Message, targetFamilyFileName);
                // The exception is also reported through the shared handler.
                Common.GlobalExceptionHandler(e, Strings.DoModifications_Error, null);
            }

            return isSuccessful;
        }



        /// <summary>
        /// sorts the provided revit family mapping into its component lists
        /// </summary>
        /// <param name="i">
        /// <see cref="RevitFamily"/>
        /// </param>
        /// <param name="FamilyParametersRename">
        /// <see cref="List{FamilyParameter}"/>
        /// </param>
        /// <param name="FamilyParametersReload">
        /// <see cref="List{FamilyParameter}"/>
        /// </param>
        /// <param name="paramsConsidered">
        /// <see cref="List{SharedParameterMapping}"/>
        /// </param>
        /// <param name="paramsProcessed">
        /// <see cref="List{SharedParameterMapping}"/>
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SortFamilyParametersIntoProcessingLists(RevitFamily i,
                                                            out List<FamilyParameter> FamilyParametersRename,
                                                            out List<FamilyParameter> FamilyParametersReload,
                                                            out List<SharedParameterMapping> paramsConsidered,
                                                            out List<SharedParameterMapping> paramsProcessed)
        {
            // Both lists start empty and are filled only by GetFamilyParameters below.
            FamilyParametersRename = new List<FamilyParameter>();
            FamilyParametersReload = new List<FamilyParameter>();
            // Mappings that are available and set to either literal choice will be added as new
            // shared parameters.
            paramsConsidered = i.SharedParamaterMappings.Where(sp =>
                                                               sp.IsAvailableForReplacement() && (
                                                               string.Equals(sp.ReplacementFamilyParameterName, _supplementaryFamilyParameterNameClean) ||
                                                               string.Equals(sp.ReplacementFamilyParameterName, _supplementaryFamilyParameterNameConflictCheck))).ToList();
            // An empty replacement name means "no selection", so such a mapping is not passed on
            // even when it is available for replacement.
            paramsProcessed = i.SharedParamaterMappings.Where(sp =>
                                                              sp.IsAvailableForReplacement() &&
                                                              !string.IsNullOrEmpty(sp.ReplacementFamilyParameterName) &&
                                                              !string.Equals(sp.ReplacementFamilyParameterName, _supplementaryFamilyParameterNameClean) &&
                                                              !string.Equals(sp.ReplacementFamilyParameterName, _supplementaryFamilyParameterNameConflictCheck) &&
                                                              !string.Equals(sp.ReplacementFamilyParameterName, Strings.ReadRevitFamily_SharedParameterNameInConflict)).ToList();

            // precheck incoming values to see if we have any values to rename

            foreach (SharedParameterMapping sp in paramsProcessed)
            {
                // A collision can only exist when the shared name differs, ignoring case, from the
                // chosen family parameter. For example, shared "Width" mapped onto "W" looks up
                // "Width" so that an existing "Width" can be moved aside. Mapping onto "width"
                // skips this step, because that parameter is the one being replaced.
                if (!string.Equals(sp.SharedParameter.Name, sp.ReplacementFamilyParameterName, StringComparison.InvariantCultureIgnoreCase))
                {
                    GetFamilyParameters(sp.SharedParameter.Name, i, ref FamilyParametersRename, ref FamilyParametersReload);
                }
            }


            // Each added shared parameter brings its own name into the family, so an existing
            // parameter with that name is always looked up.
            foreach (SharedParameterMapping sp in paramsConsidered)
            {
                GetFamilyParameters(sp.SharedParameter.Name, i, ref FamilyParametersRename, ref FamilyParametersReload);
            }
        }



        /// <summary>
        /// records log data and pushes it to the debug log
        /// </summary>
        /// <param name="result">
        /// the <see cref="EventLoggingDSFunctions"/> data structure for reocording log messages
        /// </param>
        /// <param name="logMessages">
        /// the prepopulated collection of log messages
        /// </param>
        /// <param name="transactionResult">
        /// the <see cref="EventLoggingDSFunctions"/> for storing messages from the active transaction
        /// </param>
        /// <param name="targetFamilyFileName">
        /// the current Revit familyiy file name
        /// </param>
        /// <param name="displayMessage01">
        /// summary status update message
        /// </param>
        /// <param name="displayMessage02">
        /// detail status update message
        /// </param>
        /// <param name="failStatusText">
        /// fail message for log
        /// </param>
        /// <param name="successStatusText">
        /// success message for log
        /// </param>
        /// <param name="otherStatusText">
        /// all other results message for log
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ProcessLogEntries(EventLoggingDSFunctions result,
                                      List<string> logMessages,
                                      EventLoggingDSFunctions transactionResult,
                                      string targetFamilyFileName,
                                      string displayMessage01,
                                      string displayMessage02,
                                      string failStatusText,
                                      string successStatusText,
                                      string otherStatusText)
        {
            // Copies one transaction's events into result, with a different message text for each
            // severity. Critical and Warning events are also added to logMessages as the first
            // display message followed by the event text. Events with any other level are dropped.
            foreach (EventLoggingDS.EventRow r in transactionResult.EventLoggingDS.Event)
            {
                // At the call sites in DoModifications, all three status texts are the same
                // string, so only the severity differs. For example, "A", "F", "M" and "D" join
                // with no separators into "AFMD".
                if (r.SeverityRow.LevelValueEnum == SeverityLevel.Critical || r.SeverityRow.LevelValueEnum == SeverityLevel.Warning)
                {
                    logMessages.Add(displayMessage01 + r.Message);
                    ProcessLogEntries(result,
                                      r.SeverityRow.LevelValueEnum == null ? SeverityLevel.Trace : (SeverityLevel)r.SeverityRow.LevelValueEnum,
                                      displayMessage01 + failStatusText + r.Message + displayMessage02,
                                      targetFamilyFileName);
                }
                else if (r.SeverityRow.LevelValueEnum == SeverityLevel.Info)
                {
                    ProcessLogEntries(result,
                                      r.SeverityRow.LevelValueEnum == null ? SeverityLevel.Trace : (SeverityLevel)r.SeverityRow.LevelValueEnum,
                                      displayMessage01 + successStatusText + r.Message + displayMessage02,
                                      targetFamilyFileName);
                }
                else if (r.SeverityRow.LevelValueEnum == SeverityLevel.Error)
                {
                    ProcessLogEntries(result,
                                      r.SeverityRow.LevelValueEnum == null ? SeverityLevel.Trace : (SeverityLevel)r.SeverityRow.LevelValueEnum,
                                      displayMessage01 + otherStatusText + r.Message + displayMessage02,
                                      targetFamilyFileName);
                }
            }
        }



        /// <summary>
        /// returns a <see cref="EventLoggingDSFunctions"/> data structure instance configured with user and computer info
        /// </summary>
        /// <returns>
        /// <see cref="EventLoggingDSFunctions"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static EventLoggingDSFunctions GetNewEventLoggingDSFunctions()
        {
            // Each transaction step gets its own logger, so its entries can be read on their own
            // before being merged into result.
            return new EventLoggingDSFunctions(Common.GetEventLog(), true, true, true);
        }



        /// <summary>
        /// delegates the write of a log message to the debug log
        /// </summary>
        /// <param name="result">
        /// the <see cref="EventLoggingDSFunctions"/> to use
        /// </param>
        /// <param name="severityLevel">
        /// the severity level for the log entry
        /// </param>
        /// <param name="message">
        /// the message to write
        /// </param>
        /// <param name="targetFamilyFileName">
        /// the current Revit family file name
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ProcessLogEntries(EventLoggingDSFunctions result, SeverityLevel severityLevel, string message, string targetFamilyFileName)
        {
            // All entries go through the current user and computer variant, so every entry is
            // recorded against the family file name passed in.
            result.AddEventForCurrentUserAndComputer(severityLevel, message, targetFamilyFileName);
        }



        /// <summary>
        /// checks a built shared parameter list to see if any of the provided instances match the parameter named
        /// </summary>
        /// <param name="newSharedParameterName">
        /// the name of the parameter to check for
        /// </param>
        /// <param name="familyData">
        /// <see cref="RevitFamily"/>
        /// </param>
        /// <param name="FamilyParametersRename">
        /// <see cref="List{FamilyParameter}"/>
        /// </param>
        /// <param name="FamilyParametersReload">
        /// <see cref="List{FamilyParameter}"/>
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetFamilyParameters(string newSharedParameterName, RevitFamily familyData, ref List<FamilyParameter> FamilyParametersRename, ref List<FamilyParameter> FamilyParametersReload)
        {
            // Matches names exactly, including case. This differs from the case-insensitive
            // comparison used when mappings are sorted. When nothing matches, neither list
            // changes.
            FamilyParameter match = familyData.FamilyParameters.FirstOrDefault(fp => string.Equals(fp.Name, newSharedParameterName));

            if (match != null)
            {
                // An existing shared parameter cannot simply be renamed, so it goes to the reload
                // list, which is converted with ReplaceParameter. Any other kind goes to the
                // rename list, which is handled by ChangeParameters.
                if (match.DefinitionType == ParameterDefinitionTypes.SharedParameter)
                {
                    FamilyParametersReload.Add(match);
                    return;
                }

                FamilyParametersRename.Add(match);
            }
        }



        /// <summary>
        /// ensures that the provided value is unique for the family parameter collection
        /// </summary>
        /// <param name="suppliedParameterName">
        /// the name to check against
        /// </param>
        /// <param name="currentFamilyParametersDS">
        /// the <see cref="FamilyParametersDS"/> data stucture containing the matching family parameter
        /// </param>
        /// <returns>
        /// the supplied parameter name or a new name that is guaranteed to be unique
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string MakeReRenameUnique(string suppliedParameterName, FamilyParametersDS currentFamilyParametersDS)
        {
            // Tries the supplied name first, then the numbered format with 1, 2 and so on. For
            // example, if "X" and the numbered name for 1 both exist, the result is the numbered
            // name for 2.
            string ret = suppliedParameterName;
            int i = 0;

            // Only names in the supplied dataset are checked. Names returned by earlier calls are
            // not added to it.
            while (currentFamilyParametersDS.FamilyParameter.FindByName(ret) != null)
            {
                i += 1;
                ret = string.Format(Strings.MakeReRenameUnique_NameNumberFormat, suppliedParameterName, i);
            }

            return ret;
        }



        /// <summary>
        /// gets the Revit family that matches the provided name
        /// </summary>
        /// <param name="doc">
        /// the active Revit document
        /// </param>
        /// <param name="sharedParameters">
        /// <see cref="List{SharedParameter}"/>
        /// </param>
        /// <param name="familyName">
        /// the family name to find
        /// </param>
        /// <returns>
        /// NULL or <see cref="RevitFamily"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private RevitFamily GetRevitFamilyFromModel(DB.Document doc, List<SharedParameter> sharedParameters, string familyName)
        {
            RevitFamily ret = null;

            // A null shared parameter list returns null without showing a dialog.
            if (sharedParameters != null)
            {
                DB.FilteredElementCollector fec = new DB.FilteredElementCollector(doc);
                // Takes the first family in the model whose name matches, ignoring case.
                DB.Family revitFamily = fec.OfClass(typeof(DB.Family)).Cast<DB.Family>().FirstOrDefault(candidate => string.Equals(candidate.Name, familyName, StringComparison.InvariantCultureIgnoreCase));

                // A family that is missing or cannot be edited is reported with the same dialog,
                // and null is returned.
                if (revitFamily != null && revitFamily.IsEditable)
                {
                    ret = new RevitFamily(revitFamily);

                    // One mapping per shared parameter, in list order, all created in their
                    // starting state.
                    foreach (SharedParameter sp in sharedParameters)
                    {
                        ret.SharedParamaterMappings.Add(new SharedParameterMapping(sp));
                    }
                }
                else
                {
                    new UI.TaskDialog(Strings.ReloadErrors_Caption) { MainInstruction = string.Format(Strings.ReloadErrors_SourceFamilyIsNotEditable, familyName) }.Show();
                }
            }

            return ret;
        }



        /// <summary>
        /// reads a shared parameters file into a data structure
        /// </summary>
        /// <param name="sharedParametersFilePath">
        /// path to the shared parameters file
        /// </param>
        /// <returns>
        /// NULL or <see cref="SharedParametersFileDS"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SharedParametersFileDS ReadSharedParametersFileDataStructure(string sharedParametersFilePath)
        {
            SharedParametersFileDS ret = null;

            // A null, empty or missing path returns null without trying to load.
            if (System.IO.File.Exists(sharedParametersFilePath))
            {
                SharedParametersFileFunctions spff = new SharedParametersFileFunctions(Common.GetSharedParametersFileToolsApplicationObject());
                string spfFileLoadStatus = string.Empty;
                // The load status text is filled in by Load but is not read afterwards.
                ret = spff.Load(sharedParametersFilePath, ref spfFileLoadStatus);
            }

            return ret;
        }



        /// <summary>
        /// builds a list of <see cref="SharedParameter"/> objects from the provided shared parameters file data
        /// </summary>
        /// <remarks>
        /// during this process the technique of checking the schedulable fields within the model is exploited to ensure that only
        /// shared parameters that are eligible for putting into a created family are included in the final 
        /// list of <see cref="SharedParameter"/> objects
        /// </remarks>
        /// <param name="doc">
        /// the active Revit document
        /// </param>
        /// <param name="sharedParamsFile">
        /// <see cref="SharedParametersFileDS"/>
        /// </param>
        /// <param name="scheduleFieldParameters">
        /// <see cref="List{ScheduleFieldParameter}"/>
        /// </param>
        /// <param name="check4Conflicts">
        /// TRUE to check the eligible list for parameters that have the same name (and data type) and notify the user, else FALSE
        /// </param>
        /// <returns>
        /// <see cref="List{SharedParameter}"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<SharedParameter> BuildListOfEligibleSharedParameters(DB.Document doc, SharedParametersFileDS sharedParamsFile, List<ScheduleFieldParameter> scheduleFieldParameters, bool check4Conflicts)
        {
            List<SharedParameter> ret = new List<SharedParameter>();

            if (sharedParamsFile != null)
            {
                // Scans every row and counts all rows with the same name and type, ignoring case
                // and including the row itself. This makes the scan quadratic in the file's size.
                foreach (SharedParametersFileDS.ParameterRow sharedParameterRow in sharedParamsFile.Parameter)
                {
                    List<SharedParametersFileDS.ParameterRow> selectedSharedParameterRows = sharedParamsFile.Parameter.Where(param =>
                                                                                                                             string.Equals(sharedParameterRow.Name, param.Name, StringComparison.InvariantCultureIgnoreCase) &&
                                                                                                                             string.Equals(sharedParameterRow.DataType, param.DataType, StringComparison.InvariantCultureIgnoreCase))
                                                                                                                  .ToList();

                    // Rows whose type string has no match in the cached table give Invalid and are
                    // skipped.
                    DB.ParameterType sharedParameterType = GetRevitTypeFromSharedParametersFileType(sharedParameterRow.DataType);

                    // Only the first row for each name and type is kept, and later duplicates are
                    // skipped. For example, two "Width" rows of type LENGTH with different GUIDs
                    // keep only the first, created with its last argument true.
                    if (sharedParameterType != DB.ParameterType.Invalid && ret.FirstOrDefault(sp => string.Equals(sp.Name, sharedParameterRow.Name, StringComparison.InvariantCultureIgnoreCase) && sp.DataType == sharedParameterType) == null)
                    {
                        // A row is kept only if a schedule field has the same name, ignoring case,
                        // and the same type. The parameter id stored with it comes from that
                        // schedule field.
                        ScheduleFieldParameter sfp = scheduleFieldParameters.FirstOrDefault(param => string.Equals(param.Name, sharedParameterRow.Name, StringComparison.InvariantCultureIgnoreCase) && param.DataType == sharedParameterType);
                        if (sfp != null)
                        {
                            ret.Add(new SharedParameter(sharedParameterRow.Name, sharedParameterRow.DataType, sfp.ParameterId.IntegerValue, sharedParameterRow.GroupID, sharedParameterRow.GUID, (selectedSharedParameterRows.Count > 1)));
                        }
                    }
                }

                // Conflict reporting is a single informational dialog. Parameters with aliases
                // stay in the returned list.
                if (ret != null && check4Conflicts)
                {
                    if (ret.Count(sp => sp.HasAliases) > 0)
                    {
                        UI.TaskDialog d = new UI.TaskDialog(Strings.AddSharedParametersToFamily_AliasExpansion_Caption)
                        {
                            MainInstruction = Strings.AddSharedParametersToFamily_MainInstruction,
                            MainContent = Strings.AddSharedParametersToFamily_MainContent,
                            ExpandedContent = Strings.AddSharedParametersToFamily_ExpandedContentHeader
                        };

                        foreach (SharedParameter sp in (ret.Where(sp => sp.HasAliases)))
                        {
                            // Adds one name per line under the header of the expanded content.
                            d.ExpandedContent = d.ExpandedContent + Environment.NewLine + sp.Name;
                        }
                        d.Show();
                    }
                }
            }
            else
            {
                // A null file gives null rather than an empty list, after a dialog is shown.
                new UI.TaskDialog(Strings.ReloadErrors_Caption) { MainInstruction = Strings.ReadSharedParametersFileDataStructure_NoParametersFileSelected }.Show();
                ret = null;
            }

            return ret;
        }



        /// <summary>
        /// build a list of <see cref="ScheduleFieldParameter"/> objects from the provided list os schedule names
        /// </summary>
        /// <param name="doc">
        /// the active Revit document
        /// </param>
        /// <param name="scheduleNames">
        /// <see cref="List{string}"/> of schedule names
        /// </param>
        /// <param name="familyNames">
        /// <see cref="List{string}"/> of selected family names
        /// </param>
        /// <returns>
        /// <see cref="List{ScheduleFieldParameter}"/>
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<ScheduleFieldParameter> GetEligibleScheduleFieldList(DB.Document doc, List<string> scheduleNames, List<string> familyNames)
        {
            // Schedule names must match exactly, including case.
            List<DB.ViewSchedule> viewSchedules = new DB.FilteredElementCollector(doc).OfClass(typeof(DB.ViewSchedule)).Cast<DB.ViewSchedule>().Where(v => scheduleNames.Contains(v.Name)).ToList();

            // Only instances in the categories that the named schedules show are examined below.
            List<DB.ElementId> categoryIds = RevitScheduleFunctions.GetVisibleScheduleCategoryIds(doc, scheduleNames);

            // Maps each parameter id to its type. The first time an id is seen wins, and later
            // sightings are ignored.
            Dictionary<DB.ElementId, DB.ParameterType> parametersSeen = new Dictionary<DB.ElementId, DB.ParameterType>();

            // Collects the instance, type and family parameters of each matching instance, in that
            // order, so that a field can later be matched to a parameter that exists on some
            // placed element.
            foreach (DB.FamilyInstance familyInstance in new DB.FilteredElementCollector(doc).OfClass(typeof(DB.FamilyInstance)).Cast<DB.FamilyInstance>().Where(fi => categoryIds.Contains(fi.Category.Id)))
            {
                foreach (DB.Parameter p in familyInstance.Parameters)
                {
                    if (!parametersSeen.ContainsKey(p.Id))
                    {
                        parametersSeen.Add(p.Id, p.Definition.ParameterType);
                    }
                }

                foreach (DB.Parameter p in familyInstance.Symbol.Parameters)
                {
                    if (!parametersSeen.ContainsKey(p.Id))
                    {
                        parametersSeen.Add(p.Id, p.Definition.ParameterType);
                    }
                }

                foreach (DB.Parameter p in familyInstance.Symbol.Family.Parameters)
                {
                    if (!parametersSeen.ContainsKey(p.Id))
                    {
                        parametersSeen.Add(p.Id, p.Definition.ParameterType);
                    }
                }
            }

            List<ScheduleFieldParameter> ret = new List<ScheduleFieldParameter>();

            foreach (DB.ViewSchedule vs in viewSchedules)
            {
                // Every field of every listed schedule is checked in field order.
                for (int i = 0; i < vs.Definition.GetFieldCount(); i++)
                {
                    DB.ScheduleField field = vs.Definition.GetField(i);

                    // Each parameter id appears once across all schedules. Fields whose parameter
                    // was not found on any examined instance are left out. Name and type come from
                    // the first schedule field and the map respectively.
                    if (ret.FirstOrDefault(sfp => sfp.ParameterId.Equals(field.ParameterId)) == null && parametersSeen.ContainsKey(field.ParameterId))
                    {
                        ret.Add(new ScheduleFieldParameter(field.GetName(), field.ParameterId, parametersSeen[field.ParameterId]));
                    }
                }
            }

            return ret;
        }
        #endregion
    }
}

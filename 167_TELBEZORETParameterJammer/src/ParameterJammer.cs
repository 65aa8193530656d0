/*
 * Works out which shared parameters a loadable family in a Revit project should carry, then edits
 * that family so its parameters match those shared definitions and loads it back into the project.
 * ValidateFamily finds the family by name, reads its parameters into a RevitFamily, pairs them
 * with the required SharedParameterMapping entries by name and spec type, and fills each mapping's
 * list of replacement choices. After a replacement name is set on each mapping, ReloadFamily
 * relies on those records. It sorts the mappings through GroupFamilyAndSharedParameters, builds
 * change, replace and add data sets, and applies them in three family transactions inside one
 * project transaction group before reloading the family. The static helpers gather dashboard data,
 * schedule field definitions and summary shared-parameter-file entries, which together supply the
 * required shared parameters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.RET.SuiteDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.ParameterJammer
{
    /// <summary>
    /// Keeps no state of its own. The RevitFamily returned by ValidateFamily carries the parameter
    /// records and mapping choices into ReloadFamily, and the static members need no instance.
    /// </summary>
    internal class ParameterJammer
    {
        /// <summary>
        /// Marker value, not a real parameter name. ValidateFamily offers it as a replacement
        /// choice, GroupFamilyAndSharedParameters sends a mapping carrying it to
        /// remove-and-reapply, and ReloadFamily passes true in the second AddParam column only for
        /// it. Every comparison with these markers is ordinal and case-sensitive.
        /// </summary>
        internal const string sharedFamilyParamName1 = "All Sample Shared Parameters";
        /// <summary>
        /// Marker that ValidateFamily offers to every mapping and assigns to mappings matched by
        /// name to a built-in parameter. GroupFamilyAndSharedParameters leaves mappings carrying it
        /// out of both reload lists.
        /// </summary>
        internal const string sharedFamilyParamName2 = "372139468 All Sample Shared Parameters";
        /// <summary>
        /// Marker that, like sharedFamilyParamName1, sends a mapping to remove-and-reapply. It
        /// gives false in the second AddParam column because that column compares only against
        /// sharedFamilyParamName1.
        /// </summary>
        internal const string newFamilyParamName = "46333871 Test";
        /// <summary>
        /// Each call queries the project through ProjectDataAccessor with family definitions,
        /// schedule definitions and schedule fields switched on. It then deletes the category rows
        /// that cannot be created as family files, and the system and virtual family rows.
        /// AcceptChanges removes the rows marked deleted from their tables, so callers that query
        /// Category and ProjectFamily see only the rows that remain. A null doc throws
        /// ArgumentNullException before any query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS GetAllDashboardData(Document doc)
        {
            // Get additional Category and Family Information
            if (doc == null)
                throw new ArgumentNullException("doc can not be null");
            ProjectDataAccessor da = new ProjectDataAccessor(Common.GetProductDataAccessor(), doc);
            GetProjectDataFilters projectDataFilters = new GetProjectDataFilters();
            projectDataFilters.IncludeAllValues(false);
            projectDataFilters.IncludeProjectFamilyDefinitions = true;
            projectDataFilters.IncludeProjectScheduleDefinition = true;
            projectDataFilters.IncludeProjectScheduleField = true;
            DashboardDS projectDataDS = da.GetProjectData(doc, projectDataFilters, string.Empty, false, false, string.Empty, null);

            // Remove Categories that are not loadable as Revit Families
            foreach (DashboardDS.CategoryRow categoryRow in projectDataDS.Category)
                if (!categoryRow.IsFamilyFileCreatable)
                    categoryRow.Delete();

            // Remove System Families and Virtual Families (these are not loadable families)
            foreach (DashboardDS.ProjectFamilyRow projectFamily in projectDataDS.ProjectFamily)
                if (projectFamily.IsSystemFamily || projectFamily.IsVirtualFamily)
                    projectFamily.Delete();

            // Accept the deletions
            projectDataDS.AcceptChanges();

            return projectDataDS;
        }

        /// <summary>
        /// Rebuilds the whole dashboard data set on every call and hands it to
        /// RevitScheduleFunctions to pick the category ids used by the named schedule, so each
        /// lookup pays for a fresh project query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ElementId> GetObjectCategoryIdsUsedByScheduleList(Document doc, string scheduleName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc can not be null");

            // Get Dashboard Data
            DashboardDS projectDataDS = GetAllDashboardData(doc);

            // Get Category Ids
            return RevitScheduleFunctions.GetCategoryIdsForScheduleName(projectDataDS, scheduleName);
        }

        /// <summary>
        /// Same pattern as GetObjectCategoryIdsUsedByScheduleList: fresh dashboard data, then
        /// RevitScheduleFunctions picks the category names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetObjectCategoryNamesSupportingShardParameters(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc can not be null");

            // Get Dashboard Data
            DashboardDS projectDataDS = GetAllDashboardData(doc);

            // Get Category Names
            return RevitScheduleFunctions.GetCategoryNamesSupportingSharedParameters(projectDataDS);
        }

        /// <summary>
        /// Has no null check of its own; a null doc reaches GetAllDashboardData, which throws.
        /// Category ids are turned into integers because ProjectFamily.CategoryID holds integers.
        /// Since system and virtual families were already removed, only loadable families are
        /// named; e.g. schedule categories A and B with families in A, B and C yield the names of
        /// the first two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetObjectFamilyNamesWithScheduleCategoryType(Document doc, string scheduleName)
        {
            // Get Dashboard Data
            DashboardDS projectDataDS = GetAllDashboardData(doc);

            // Get Category Ids
            List<int> categoryIds = RevitScheduleFunctions.GetCategoryIdsForScheduleName(projectDataDS, scheduleName).Select(x => x.IntegerValue).ToList();

            // Get Family Names with the same category Id
            return projectDataDS.ProjectFamily.Where(row => categoryIds.Contains(row.CategoryID)).Select(row => row.Name).ToList();
        }

        /// <summary>
        /// Builds the RevitFamily that ReloadFamily later uses and returns null on each failure
        /// path: no matching editable family, a family document that cannot be opened, or any
        /// exception. filePathName is passed on as the family name and compared case-insensitively
        /// with loaded family names, so it matches only when it equals a family name. The family
        /// document is only read here, then closed without saving before the replacement choices
        /// are built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RevitFamily ValidateFamily(Document doc, List<SharedParameter> requiredSharedParameters, string filePathName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc can not be null");
            // Both start null so the catch can tell whether a family document was opened.
            RevitFamily returnRevitFamily = null;
            Document family = null;

            try
            {
                returnRevitFamily = TryToLoadAndValidateRequiredSharedParameters(doc, requiredSharedParameters, filePathName);

                if (returnRevitFamily != null)
                {
                    try
                    {
                        // EditFamily opens a separate family document; on failure a dialog is
                        // shown, family stays null and the method returns null further down.
                        family = doc.EditFamily(returnRevitFamily.RevitFamilyObject);
                    }
                    catch
                    {
                        new TaskDialog("Revit 2022 Family Parameter Jammer")
                        {
                            MainInstruction = string.Format("Family Doc for {0} could not be opened for editing. This process cannot proceed.", filePathName)
                        }.Show();
                    }

                    if (family != null)
                    {
                        // One row per family parameter of both primary and secondary definition
                        // types; each row is matched and recorded before the next is read.
                        foreach (FamilyParametersDS.FamilyParameterRow fp in new ParameterFunctions(Common.GetApplicationServices(), doc).GetParameters(family, ParameterDefinitionTypes.PrimaryAndSecondary).FamilyParameter)
                        {
                            // try port to shared params
                            SharedParameterMapping masterSpm = null;

                            // A row carrying only a legacy parameter type gets its spec id filled
                            // in from the product data set by the legacy enum value, so the
                            // spec-based match and the record below can use it. If no spec is
                            // found the row stays without one and cannot match by spec.
                            if (fp.IsSpecTypeIdVersionlessNull() && (!fp.IsParameterTypeNull()))
                            {
                                var spec = Common.GetProductDataSet().SpecTypeId.FindByLegacyParameterTypeEnumValue(fp.ParameterType);
                                if (spec != null)
                                    fp.SpecTypeIdVersionless = spec.TypeId;
                            }

                            // Map the family parameter to shared parameter by Name and SpecTypeId
                            if (!fp.IsSpecTypeIdVersionlessNull())
                                masterSpm = returnRevitFamily.SharedParamaterMappings.FirstOrDefault(spm => string.Equals(spm.SharedParameter.SpecTypeIdVersionless, fp.SpecTypeIdVersionless, StringComparison.InvariantCultureIgnoreCase) && spm.SharedParameterFileContainsSpecTypeId(SharedParameter.InSharedParameterFile) && string.Equals(spm.SharedParameter.SharedParamName, fp.Name, StringComparison.InvariantCultureIgnoreCase));

                            // A match needs equal spec id and equal name, both compared
                            // case-insensitively, plus
                            // SharedParameterFileContainsSpecTypeId(InSharedParameterFile) on the
                            // mapping. A plain family parameter only records its name on the
                            // mapping. A shared parameter also sets Synchronized when its GUID
                            // equals the mapping's; otherwise the status is left as it was.
                            if (masterSpm != null)
                            {
                                if (fp.DefinitionType == (int)ParameterDefinitionTypes.FamilyParameter)
                                {
                                    masterSpm.SetFamilyParamName(fp.Name);
                                }
                                else if (fp.DefinitionType == (int)ParameterDefinitionTypes.ShairedParameter)
                                {
                                    masterSpm.SetFamilyParamName(fp.Name);
                                    if (string.Equals(fp.GUID, masterSpm.SharedParameter.SharedParamGUID, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        masterSpm.Status = SharedParameter.Synchronized;
                                    }
                                }
                            }

                            // Every parameter that is not built in is recorded on the RevitFamily,
                            // with empty strings for missing spec or group ids. ReloadFamily and
                            // the replacement lists below read these records after the family
                            // document is closed.
                            if (fp.DefinitionType != (int)ParameterDefinitionTypes.BuiltInParameter)
                            {
                                string specTypeIdVersionless = string.Empty;
                                string groupTypeIdVersionless = string.Empty;

                                if (!fp.IsSpecTypeIdVersionlessNull())
                                    specTypeIdVersionless = fp.SpecTypeIdVersionless;

                                if (!fp.IsGroupTypeIdVersionlessNull())
                                    groupTypeIdVersionless = fp.GroupTypeIdVersionless;

                                returnRevitFamily.FamilyParameters.Add(new FamilyParameter(fp.Name, specTypeIdVersionless, fp.ParameterTypeName, fp.IsInstance, groupTypeIdVersionless, (ParameterDefinitionTypes)fp.DefinitionType));
                            }
                            else
                            {
                                // Super jank but needed for definitions lacking parameter type information
                                masterSpm = returnRevitFamily.SharedParamaterMappings.FirstOrDefault(spm => string.Equals(spm.SharedParameter.SharedParamName, fp.Name, StringComparison.InvariantCultureIgnoreCase));
                                // Built-in parameters are matched by name alone, and a hit
                                // overwrites any match found above. It marks the mapping
                                // NameMatched and sets its replacement to sharedFamilyParamName2,
                                // which keeps the reload from touching that mapping.
                                if (masterSpm != null)
                                {
                                    masterSpm.ReplacementFamilyParameterName = sharedFamilyParamName2;
                                    masterSpm.Status = SharedParameter.NameMatched;
                                }
                            }

                            // DoEvents pumps pending Windows Forms messages on this thread between
                            // parameters, so the UI keeps repainting during a long loop; queued UI
                            // events can also run in the middle of this method.
                            Application.DoEvents();
                        }
                        // Nothing was changed in the family document, so closing without saving
                        // loses nothing; all further work uses the RevitFamily records.
                        family.Close(false);


                        // Each mapping gets a fresh list of choices: first an empty entry meaning
                        // no selection, then sharedFamilyParamName2. For example, a length mapping
                        // whose spec and GUID are reported present, on a family recording length
                        // parameters Width and Depth, ends with "", sharedFamilyParamName2,
                        // possibly the two markers below, then Width and Depth.
                        foreach (SharedParameterMapping spm in returnRevitFamily.SharedParamaterMappings)
                        {
                            spm.SetAvailableReplacementParameterNames(new BindingList<string>());
                            spm.GetAvailableReplacementParameterNames().Add(string.Empty);
                            spm.GetAvailableReplacementParameterNames().Add(sharedFamilyParamName2);

                            // sharedFamilyParamName1 and newFamilyParamName are offered only when
                            // SharedParameterFileContainsSpecTypeId is false for all three of
                            // NameMatched, Synchronized and Unknown.
                            if (!(spm.SharedParameterFileContainsSpecTypeId(SharedParameter.NameMatched) || spm.SharedParameterFileContainsSpecTypeId(SharedParameter.Synchronized) || spm.SharedParameterFileContainsSpecTypeId(SharedParameter.Unknown)))
                            {
                                spm.GetAvailableReplacementParameterNames().Add(sharedFamilyParamName1);
                                spm.GetAvailableReplacementParameterNames().Add(newFamilyParamName);
                            }
                            // Recorded family parameters qualify only by an equal spec id
                            // (case-insensitive), and only when DoSpecTypeIdAndGuidExistInFamily
                            // holds for the mapping.
                            if (spm.DoSpecTypeIdAndGuidExistInFamily())
                            {
                                foreach (FamilyParameter fp in returnRevitFamily.FamilyParameters)
                                {
                                    if (string.Equals(fp.SpecTypeIdVersionless, spm.SharedParameter.SpecTypeIdVersionless, StringComparison.InvariantCultureIgnoreCase))
                                        spm.GetAvailableReplacementParameterNames().Add(fp.Name);
                                }
                            }

                            Application.DoEvents();
                        }

                    }
                    else
                    {
                        returnRevitFamily = null;
                    }
                }
                else
                {
                    returnRevitFamily = null;
                }
            }
            catch (Exception ex)
            {
                // The family document is closed if it was opened, with any close error ignored, so
                // HandleException reports the original exception and the caller gets null.
                returnRevitFamily = null;
                
                try
                {
                    if (family != null)
                    {  family.Close(false); }
                }
                catch { }

                Common.HandleException(ex, "[ParameterJammer][ValidateFamily]", null);
            }

            return returnRevitFamily;
        }

        /// <summary>
        /// Applies the replacement names chosen on revitFamily's mappings, using
        /// revitFamily.FamilyParameters as filled by ValidateFamily. It edits a fresh copy of the
        /// family document and loads it back into doc. Returns false only when an exception is
        /// caught; problems logged by the steps do not change the result. On failure the caller's
        /// eventLoggingDSFun reference is replaced by a new logger that holds just the error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ReloadFamily(Document doc, string filePathName, RevitFamily revitFamily, ref EventLoggingDSFunctions eventLoggingDSFun, ref List<string> sucessfullyChangedParamNameList)
        {
            if (doc == null)
                throw new ArgumentNullException("doc can not be null");

            bool returnSuccess = true;

            // Declared outside the try so the catch can roll back the group and close the family
            // document.
            TransactionGroup transGroup = null;
            Document family = null;
            // The project file name is the file field of every log entry written here.
            string fileName = Path.GetFileName(doc.PathName);

            try
            {
                string familyName = "Family: " + revitFamily.Name;
                // e.g. a filePathName ending in Door.rfa gives "New Family File: Door", which is
                // appended to each step message.
                string newFamilyName = "New Family File: " + Path.GetFileNameWithoutExtension(filePathName);

                // ValidateFamily closed its own family document, so the family is opened again
                // here; every edit below goes to this copy.
                family = doc.EditFamily(revitFamily.RevitFamilyObject);
                ParameterFunctions parameterFunctions = new ParameterFunctions(Common.GetApplicationServices(), doc);

                // Get family params for evaluation
                TELBEZO.Revit.FamilyUtilsData.FamilyParametersDS familyParamsDS = parameterFunctions.GetParameters(family, ParameterDefinitionTypes.PrimaryAndSecondary);

                // Determine which params in family need updated placement in project
                List<FamilyParameter> removeAndReapplyFamilyParameters, changeOnlyFamilyParameters;
                List<SharedParameterMapping> removeAndReapplySharedParameters, changeOnlySharedParameters;

                // Afterwards changeOnlySharedParameters feeds ReplaceParams rows and
                // removeAndReapplySharedParameters feeds AddParam rows. changeOnlyFamilyParameters
                // feeds ChangeParam rows, and removeAndReapplyFamilyParameters is renamed
                // directly.
                GroupFamilyAndSharedParameters(revitFamily, out changeOnlyFamilyParameters, out removeAndReapplyFamilyParameters, out removeAndReapplySharedParameters, out changeOnlySharedParameters);

                string specTypeIdVersionless = null, specDisplayName = null;
                ForgeTypeId forgeTypeId = null;

                // One row per change-only mapping; this data set is applied in the second family
                // transaction.
                ReplaceWithSharedParamsDS replaceParamsDS = new ReplaceWithSharedParamsDS();

                foreach (var spm in changeOnlySharedParameters)
                {
                    // The mapping's chosen replacement name must match a recorded family parameter
                    // exactly. First throws when none does, and the catch below turns that into a
                    // false result before the family is changed.
                    FamilyParameter fp = revitFamily.FamilyParameters.First(delegate (FamilyParameter p) { return string.Equals(p.Name, spm.ReplacementFamilyParameterName); });

                    forgeTypeId = fp.SpecTypeId;
                    DashboardDS.SpecTypeIdRow specTypeIdSelectedRow = null;
                    // The spec row is looked up by ForgeTypeId first, then by the versionless
                    // string. Without either, nulls are written for spec id and display name, and
                    // the legacy type stays 0.
                    if (forgeTypeId != null)
                    {
                        specTypeIdSelectedRow = Common.GetProductDataSet().SpecTypeId.FindBySpecTypeId(forgeTypeId);
                    }
                    else if (!string.IsNullOrEmpty(fp.SpecTypeIdVersionless))
                    {
                        specTypeIdSelectedRow = Common.GetProductDataSet().SpecTypeId.FindByTypeId(fp.SpecTypeIdVersionless);
                    }

                    int changeOnlyParameterType = 0;

                    if (specTypeIdSelectedRow != null)
                    {
                        specTypeIdVersionless = specTypeIdSelectedRow.TypeId;
                        specDisplayName = specTypeIdSelectedRow.DisplayName;
                        if (!specTypeIdSelectedRow.IsLegacyParameterTypeEnumValueNull())
                        {
                            changeOnlyParameterType = specTypeIdSelectedRow.LegacyParameterTypeEnumValue;
                        }
                    }
                    else
                    {
                        specTypeIdVersionless = null;
                        specDisplayName = null;
                    }

                    // Each row pairs an existing family parameter, by name and instance flag, with
                    // the shared parameter name and group that should take its place.
                    replaceParamsDS.ReplaceParams.AddReplaceParamsRow(
                        fp.Name,
                        spm.SharedParameter.CurrentParameterGroup,
                        changeOnlyParameterType,
                        fp.IsInstance,
                        spm.SharedParameter.SharedParamName,
                        specTypeIdVersionless,
                        specDisplayName);
                }

                // Declared outside the loop but reset in both branches for every mapping, so
                // values from one mapping do not carry into the next.
                string groupTypeIdVersionlessAdd, groupDisplayName, specTypeIDVersionlessAdd, specDisplayNameAdd;
                groupTypeIdVersionlessAdd = groupDisplayName = specTypeIDVersionlessAdd = specDisplayNameAdd = null;
                // One row per remove-and-reapply mapping; this data set is applied in the third
                // family transaction.
                AddParamsDS addParamsDS = new AddParamsDS();

                // Each remove-and-reapply mapping becomes an AddParam row under its shared name.
                // The group comes from CurrentParameterGroup and the spec from the shared
                // parameter, looked up the same way as in the loop above.
                foreach (var spm in removeAndReapplySharedParameters)
                {
                    forgeTypeId = spm.SharedParameter.SpecTypeId;
                    DashboardDS.SpecTypeIdRow specTypeIdSelectedRowAdd = null;

                    if (forgeTypeId != null)
                    {
                        specTypeIdSelectedRowAdd = Common.GetProductDataSet().SpecTypeId.FindBySpecTypeId(forgeTypeId);
                    }
                    else if (!string.IsNullOrEmpty(spm.SharedParameter.SpecTypeIdVersionless))
                    {
                        specTypeIdSelectedRowAdd = Common.GetProductDataSet().SpecTypeId.FindByTypeId(spm.SharedParameter.SpecTypeIdVersionless);
                    }

                    int changeOnlyParameterType = 0;
                    // -1 is kept when no group row or legacy group value is found.
                    int changeOnlyBuiltInParameterGroup = -1;
                    var groupSelectedRowAdd = Common.GetProductDataSet().GroupTypeId.FindByTypeId(spm.SharedParameter.CurrentParameterGroup);


                    if (groupSelectedRowAdd != null)
                    {
                        groupTypeIdVersionlessAdd = groupSelectedRowAdd.TypeId;
                        groupDisplayName = groupSelectedRowAdd.DisplayName;
                        if (!groupSelectedRowAdd.IsLegacyBuiltInParameterGroupEnumValueNull())
                        {
                            changeOnlyBuiltInParameterGroup = groupSelectedRowAdd.LegacyBuiltInParameterGroupEnumValue;
                        }
                    }
                    else
                    {
                        groupTypeIdVersionlessAdd = null;
                        groupDisplayName = null;
                    }

                    if (specTypeIdSelectedRowAdd != null)
                    {
                        specTypeIDVersionlessAdd = specTypeIdSelectedRowAdd.TypeId;
                        specDisplayNameAdd = specTypeIdSelectedRowAdd.DisplayName;
                        if (!specTypeIdSelectedRowAdd.IsLegacyParameterTypeEnumValueNull())
                        {
                            changeOnlyParameterType = specTypeIdSelectedRowAdd.LegacyParameterTypeEnumValue;
                        }
                    }
                    else
                    {
                        specTypeIDVersionlessAdd = null;
                        specDisplayNameAdd = null;
                    }

                    addParamsDS.AddParam.AddAddParamRow(
                        spm.SharedParameter.SharedParamName,
                        string.Equals(spm.ReplacementFamilyParameterName, sharedFamilyParamName1),
                        changeOnlyBuiltInParameterGroup,
                        changeOnlyParameterType,
                        spm.SharedParameter.CurrentParameterGroup,
                        string.Empty,
                        string.Empty,
                        groupTypeIdVersionlessAdd,
                        groupDisplayName,
                        specTypeIDVersionlessAdd,
                        specDisplayNameAdd);
                }

                // Change Params, Not Remove and Reapply
                ChangeParamsDS changeParamsDS = new ChangeParamsDS();

                string changeOnlyGroupTypeIdVersionless = null, changeOnlyGroupDisplayName = null, changeOnlySpecTypeIdVersionless = null, changeOnlySpecDisplayName = null;
                // Each change-only family parameter gets a ChangeParam row with a temporary unique
                // name, the value string and formula of the family's current type, and group and
                // spec details. Unlike the add loop, a failed lookup keeps the parameter's raw
                // versionless id instead of null, while its display name is null.
                foreach (var fp in changeOnlyFamilyParameters)
                {
                    Autodesk.Revit.DB.FamilyParameter famManParam = family.FamilyManager.get_Parameter(fp.Name);

                    var groupSelectedRowChange = Common.GetProductDataSet().GroupTypeId.FindByTypeId(fp.GroupTypeIdVersionless);
                    int changeOnlyBuiltInParameterGroup = -1;

                    if (groupSelectedRowChange != null)
                    {
                        changeOnlyGroupTypeIdVersionless = groupSelectedRowChange.TypeId;
                        changeOnlyGroupDisplayName = groupSelectedRowChange.DisplayName;
                        if (!groupSelectedRowChange.IsLegacyBuiltInParameterGroupEnumValueNull())
                        {
                            changeOnlyBuiltInParameterGroup = groupSelectedRowChange.LegacyBuiltInParameterGroupEnumValue;
                        }
                    }
                    else
                    {
                        changeOnlyGroupTypeIdVersionless = fp.GroupTypeIdVersionless;
                        changeOnlyGroupDisplayName = null;
                    }

                    int changeOnlyParameterType = 0;
                    var specSelectedRowChange = Common.GetProductDataSet().SpecTypeId.FindByTypeId(fp.SpecTypeIdVersionless);

                    if (specSelectedRowChange != null)
                    {
                        changeOnlySpecTypeIdVersionless = specSelectedRowChange.TypeId;
                        changeOnlySpecDisplayName = specSelectedRowChange.DisplayName;
                        if (!specSelectedRowChange.IsLegacyParameterTypeEnumValueNull())
                        {
                            changeOnlyParameterType = specSelectedRowChange.LegacyParameterTypeEnumValue;
                        }
                    }
                    else
                    {
                        changeOnlySpecTypeIdVersionless = fp.SpecTypeIdVersionless;
                        changeOnlySpecDisplayName = null;
                    }

                    // Temporary names follow UniqueNameForListTemp; e.g. Width becomes Width_ or,
                    // if Width_ already exists, Width__1.
                    changeParamsDS.ChangeParam.AddChangeParamRow(
                        fp.Name,
                        UniqueNameForListTemp(string.Format("{0}_", fp.Name), familyParamsDS),
                        fp.IsShared,
                        -1,
                        changeOnlyBuiltInParameterGroup,
                        changeOnlyParameterType,
                        fp.IsInstance,
                        family.FamilyManager.CurrentType.AsValueString(famManParam),
                        famManParam.Formula,
                        changeOnlyGroupTypeIdVersionless,
                        changeOnlyGroupDisplayName,
                        changeOnlySpecTypeIdVersionless,
                        changeOnlySpecDisplayName);
                }

                Application.DoEvents();

                // update shared params not loaded/exists in family
                using (transGroup = new TransactionGroup(doc))
                {
                    // The group runs on the project document while the three transactions below
                    // run on the family document, in a fixed order. Shared parameters found under
                    // a remove-and-reapply mapping's shared name are renamed first, which frees
                    // that name for the AddParam row added last under the same shared name.
                    transGroup.Start("FRSEH Family Reload Reconciliation Process");

                    // change parameter names in loaded family
                    using (Transaction t = new Transaction(family))
                    {
                        t.Start("Rename Parameters For Proper Reload");
                        // These records were found by the shared name of a remove-and-reapply
                        // mapping, or of a change-only mapping with a different replacement name,
                        // and they are shared parameters.
                        foreach (var fp in removeAndReapplyFamilyParameters)
                        {
                            var familyManagerParam = family.FamilyManager.get_Parameter(fp.Name);
                            var uniqueName = UniqueNameForListTemp(string.Format("{0}_", fp.Name), familyParamsDS);

                            // ReplaceParameter keeps the parameter's group and its instance flag and
                            // changes only the name.
                            family.FamilyManager.ReplaceParameter(familyManagerParam, uniqueName, fp.PropertiesGroup, fp.IsInstance);

                            AddLogTempMsg(eventLoggingDSFun, SeverityLevel.Detail, string.Format(familyName + " parameter {0} changed to temporary unique name {1}.", fp.Name, uniqueName), fileName);
                        }
                        bool revitRegenFailed = false;
                        // Each step gets a fresh logger, so PlaceMessageInOutputList reports only
                        // that step's events.
                        EventLoggingDSFunctions changeLoggingDSFun = GetFamilyLoggingFunction();
                        parameterFunctions.ChangeParameters(changeParamsDS, family, doc.Application, ref revitRegenFailed, changeLoggingDSFun, true, false);
                        t.Commit();
                        // The same text is passed for success, warning and error, so only the
                        // event severity tells the entries apart.
                        PlaceMessageInOutputList(eventLoggingDSFun, sucessfullyChangedParamNameList, changeLoggingDSFun, fileName, familyName, newFamilyName, "Family not requiring reload", "Family not requiring reload", "Family not requiring reload");
                    }
                    Application.DoEvents();

                    // Replace placeholder parameters with their shared parameter equivalent
                    using (Transaction t = new Transaction(family))
                    {
                        t.Start("Replace Parameters with Shared Equivalents");
                        bool revitRegenFailed = false;
                        EventLoggingDSFunctions replaceLoggingDSFun = GetFamilyLoggingFunction();
                        parameterFunctions.ReplaceWithSharedParameters(filePathName, replaceParamsDS, family, ref revitRegenFailed, replaceLoggingDSFun, true, false);

                        t.Commit();
                        PlaceMessageInOutputList(eventLoggingDSFun, sucessfullyChangedParamNameList, replaceLoggingDSFun, fileName, familyName, newFamilyName, "Family structure not requiring reload ", "Family structure not requiring reload ", "Family structure not requiring reload ");

                    }
                    Application.DoEvents();

                    //create the shared parameters in the family
                    using (Transaction t = new Transaction(family))
                    {
                        t.Start("Add Shared Parameters to Family");
                        bool revitRegenFailed = false;
                        EventLoggingDSFunctions addLoggingDSFun = GetFamilyLoggingFunction();
                        parameterFunctions.AddSharedParameters(filePathName, addParamsDS, family, ref revitRegenFailed, addLoggingDSFun, true, false);

                        t.Commit();
                        PlaceMessageInOutputList(eventLoggingDSFun, sucessfullyChangedParamNameList, addLoggingDSFun, fileName, familyName, newFamilyName, "No family structure changes", "No family structure changes", "No family structure changes");

                    }
                    Application.DoEvents();
                    // Committing the group keeps all three family transactions; if an exception
                    // escapes first, the catch rolls the group back.
                    transGroup.Commit();
                }
                // The edited copy reaches the project only through this load. The returned family
                // replaces RevitFamilyObject, so later calls work on the reloaded element.
                revitFamily.RevitFamilyObject = family.LoadFamily(doc, new FamilyLoadOptions());

                family.Close(false);
            }
            catch (Exception ex)
            {
                // Each cleanup step sits in its own try, so a failing rollback or close cannot
                // hide the original exception that is logged and reported below.
                returnSuccess = false;

                if (transGroup != null)
                {
                    try { if (transGroup.HasStarted()) transGroup.RollBack(); } catch { }
                }

                if (family != null)
                {
                    try { family.Close(false); } catch { }
                }

                eventLoggingDSFun = GetFamilyLoggingFunction();
                eventLoggingDSFun.AddEvent(SeverityLevel.Error, ex.Message, fileName);

                Common.HandleException(ex, "[FormJammerHaeventPortEtc][ReloadFamilyParameters]", null);
            }

            return returnSuccess;
        }

        /// <summary>
        /// Sorts the mappings by their chosen replacement name, then sorts the recorded family
        /// parameters that stand in the way of those choices. Example: a mapping for shared Width
        /// with replacement W goes to change-only. Because Width differs from W, a recorded
        /// parameter named exactly Width is looked up: it goes to removeAndReapplyFamilyParameters
        /// if shared, else to changeOnlyFamilyParameters. If none is named Width, nothing is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GroupFamilyAndSharedParameters(RevitFamily revitFamilyObject, out List<FamilyParameter> changeOnlyFamilyParameters, out List<FamilyParameter> removeAndReapplyFamilyParameters, out List<SharedParameterMapping> removeAndReapplySharedParameters, out List<SharedParameterMapping> changeOnlySharedParameters)
        {
            changeOnlyFamilyParameters = new List<FamilyParameter>();
            removeAndReapplyFamilyParameters = new List<FamilyParameter>();

            // A mapping goes to remove-and-reapply only if its replacement name is
            // sharedFamilyParamName1 or newFamilyParamName. It goes to change-only if its
            // replacement name is anything other than those two and sharedFamilyParamName2;
            // an empty name means no selection and goes to neither list.
            // Mappings set to sharedFamilyParamName2, including the built-in name matches flagged
            // in ValidateFamily, fall into neither list, so the reload leaves them alone. Both
            // filters also require DoSpecTypeIdAndGuidExistInFamily.
            removeAndReapplySharedParameters = revitFamilyObject.SharedParamaterMappings.Where(sharedParam => sharedParam.DoSpecTypeIdAndGuidExistInFamily() && (string.Equals(sharedParam.ReplacementFamilyParameterName, sharedFamilyParamName1) || string.Equals(sharedParam.ReplacementFamilyParameterName, newFamilyParamName))).ToList();
            changeOnlySharedParameters = revitFamilyObject.SharedParamaterMappings.Where(sharedParam => sharedParam.DoSpecTypeIdAndGuidExistInFamily() && !string.IsNullOrEmpty(sharedParam.ReplacementFamilyParameterName) && !string.Equals(sharedParam.ReplacementFamilyParameterName, sharedFamilyParamName1) && !string.Equals(sharedParam.ReplacementFamilyParameterName, newFamilyParamName) && !string.Equals(sharedParam.ReplacementFamilyParameterName, sharedFamilyParamName2)).ToList();

            // shared parameters from family which are diverged and need to be removed and reapplied from shared parameter file
            foreach (SharedParameterMapping sp in changeOnlySharedParameters)
            {
                // A change-only mapping whose shared name equals its replacement name, ignoring
                // case, is left to the ReplaceParams step alone.
                if (!string.Equals(sp.SharedParameter.SharedParamName, sp.ReplacementFamilyParameterName, StringComparison.InvariantCultureIgnoreCase))
                    AddFamilyParameterByName(sp.SharedParameter.SharedParamName, revitFamilyObject, ref changeOnlyFamilyParameters, ref removeAndReapplyFamilyParameters);
            }

            // shared parameters from shared parameter file which need to be reapplied to the project
            foreach (SharedParameterMapping sp in removeAndReapplySharedParameters)
            {
                // Remove-and-reapply mappings always look for a recorded parameter with the shared
                // name, since the shared definition is added under that name.
                AddFamilyParameterByName(sp.SharedParameter.SharedParamName, revitFamilyObject, ref changeOnlyFamilyParameters, ref removeAndReapplyFamilyParameters);
            }
        }

        /// <summary>
        /// Copies one step's events into the run's log. Detail and Information events go to the
        /// success list and are logged with messageSuccess; Warning and Error events are logged
        /// with their own text; events of any other severity or none are dropped. Parts are joined
        /// without separators, e.g. "Family: Door" + "No family structure changes" + event text +
        /// "New Family File: Door".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PlaceMessageInOutputList(EventLoggingDSFunctions eventLoggingDSFun, List<string> sucessfullyChangedParamNameList, EventLoggingDSFunctions transactionLoggingDSFun, string fileName, string familyName, string newFamilyName, string messageSuccess, string messageWarning, string messageError)
        {
            foreach (EventLoggingDS.EventRow eventRow in transactionLoggingDSFun.EventLoggingDS.Event)
            {
                if (eventRow.SeverityRow.LevelValueEnum == SeverityLevel.Detail
                 || eventRow.SeverityRow.LevelValueEnum == SeverityLevel.Information)
                {
                    sucessfullyChangedParamNameList.Add(familyName + eventRow.Message);

                    AddLogTempMsg(eventLoggingDSFun, eventRow.SeverityRow.LevelValueEnum ?? SeverityLevel.Fatal, familyName + messageSuccess + eventRow.Message + newFamilyName, fileName);
                }
                else
                {
                    if (eventRow.SeverityRow.LevelValueEnum == SeverityLevel.Warning)
                    {
                        AddLogTempMsg(eventLoggingDSFun, eventRow.SeverityRow.LevelValueEnum ?? SeverityLevel.Fatal, familyName + messageWarning + eventRow.Message + newFamilyName, fileName);
                    }
                    else if (eventRow.SeverityRow.LevelValueEnum == SeverityLevel.Error)
                    {
                        AddLogTempMsg(eventLoggingDSFun, eventRow.SeverityRow.LevelValueEnum ?? SeverityLevel.Fatal, familyName + messageError + eventRow.Message + newFamilyName, fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new logger on each call, so no two steps share one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static EventLoggingDSFunctions GetFamilyLoggingFunction()
        {
            return new EventLoggingDSFunctions(Common.GetEventLoggingDataAccessor(), true, true, true);
        }

        /// <summary>
        /// Stamps the entry with the current user and computer through the given logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddLogTempMsg(EventLoggingDSFunctions eventLoggingDSFun, SeverityLevel severityLevel, string msgDescr, string msgFileName)
        {
            eventLoggingDSFun.AddEventForCurrentUserAndComputer(severityLevel, msgDescr, msgFileName);
        }

        /// <summary>
        /// Matches the name exactly and case-sensitively, unlike the case-insensitive matches
        /// elsewhere; no match adds nothing. A shared parameter goes to remove-and-reapply, any
        /// other definition type to change-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddFamilyParameterByName(string newSharedParameterName, RevitFamily revitFamilyObject, ref List<FamilyParameter> changeOnlyFamilyParameters, ref List<FamilyParameter> removeAndReapplyFamilyParameters)
        {
            FamilyParameter reloadFamilyParameter = revitFamilyObject.FamilyParameters.FirstOrDefault(fp => string.Equals(fp.Name, newSharedParameterName));

            if (reloadFamilyParameter != null)
            {
                if (reloadFamilyParameter.DefinitionType == ParameterDefinitionTypes.ShairedParameter)
                    removeAndReapplyFamilyParameters.Add(reloadFamilyParameter);
                else
                    changeOnlyFamilyParameters.Add(reloadFamilyParameter);
            }
        }

        /// <summary>
        /// Tries desiredName, then desiredName followed by _1, _2 and so on, until the name is
        /// absent from the given data set. Example: desiredName Width_ with Width_ and Width__1
        /// already taken gives Width__2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UniqueNameForListTemp(string desiredName, FamilyParametersDS familyParameters)
        {
            string newName = desiredName;
            int i = 0;

            while (familyParameters.FamilyParameter.FindByName(newName) != null)
            {
                i++;
                newName = String.Format("{0}_{1}", desiredName, i);
            }

            return newName;
        }

        /// <summary>
        /// Builds the required shared parameters from the summary file rows. Rows whose spec cannot
        /// be resolved, or whose name and versionless spec were already taken, are skipped. A row
        /// is kept only when a schedule field has the same name (case-insensitive) and the same
        /// versionless spec, and it takes that field's parameter id. A null summary data set shows
        /// a dialog and returns null; otherwise the list may be empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<SharedParameter> GetParamsUsedForCategoryFromSummaryAndScheduleFiles(Document doc, SharedParametersFileDS summarySpfDS, List<ScheduleFieldParameter> scheduleFieldParameters, bool inlcudeSharedParametersSummaryMissingMessage) // if true gather warnings message
        {
            List<SharedParameter> sharedParameters = new List<SharedParameter>();

            if (summarySpfDS != null)
            {
                //Fill all summaryFile shared params with data from shared params file
                foreach (var sharedParameterRow in summarySpfDS.Parameter)
                {
                    // The row itself is in this list, so more than one entry means the file
                    // defines that name and data type again; e.g. two rows named Width with the
                    // same data type both pass true to SharedParameter.
                    var sameNameList = summarySpfDS.Parameter.Where(delegate (SharedParametersFileDS.ParameterRow param) { return string.Equals(sharedParameterRow.Name, param.Name, StringComparison.InvariantCultureIgnoreCase) && string.Equals(sharedParameterRow.DataType, param.DataType, StringComparison.InvariantCultureIgnoreCase); }).ToList<SharedParametersFileDS.ParameterRow>();

                    ForgeTypeId sharedParameterSpecTypeId = Common.GetRevitFamilyHelperFunctions().GetSpecTypeIdForSharedParamDefinition(sharedParameterRow);

                    // Checks against the parameters already collected, so each name and
                    // versionless spec is added at most once, with the first row winning.
                    if ((sharedParameterSpecTypeId != null) && sharedParameters.FirstOrDefault(sp => string.Equals(sp.SharedParamName, sharedParameterRow.Name, StringComparison.InvariantCultureIgnoreCase) && sp.SpecTypeIdVersionless == ForgeUtils.GetForgeTypeIDWithoutVersionNumber(sharedParameterSpecTypeId.TypeId)) == null)
                    {
                        // get the revit parameter definition for the shared param
                        ScheduleFieldParameter scheduleFieldParam = scheduleFieldParameters.FirstOrDefault(sfp => string.Equals(sfp.Name, sharedParameterRow.Name, StringComparison.InvariantCultureIgnoreCase) && (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(sfp.SpecTypeId.TypeId) == ForgeUtils.GetForgeTypeIDWithoutVersionNumber(sharedParameterSpecTypeId.TypeId)));

                        if (scheduleFieldParam != null)
                            sharedParameters.Add(new SharedParameter(sharedParameterRow, scheduleFieldParam.ParameterId.IntegerValue, sameNameList.Count > 1));
                    }
                }

                // if parameters are missing from the common shared parameter file => show warning dialog so details can be fixed
                if ((sharedParameters != null) && inlcudeSharedParametersSummaryMissingMessage)
                {
                    // The dialog lists each flagged name after two line breaks in its expanded
                    // content.
                    if (sharedParameters.Count(sp => sp.SharedParamNotInSpfCommonFile) > 0)
                    {
                        TaskDialog eDialog = new TaskDialog("Shared Parameter File Missing Parameters");
                        eDialog.MainInstruction = "Missing Shared Parameter Definitions";
                        eDialog.MainContent = @"Although the schedule data is correct, following shared parameters detected in project used for category, can not be found in the designated summary shared parameter file.  All the parameters in the schedule will get ported correctly to this category as they are listed in the shared parameter file for this category. The Missing parameter make cause a problem with using output if added to your job or project schedules as well.";

                        eDialog.ExpandedContent = "Folder used - ";
                        foreach (var sharedParam in sharedParameters.Where(sp => sp.SharedParamNotInSpfCommonFile))
                        {
                            eDialog.ExpandedContent = eDialog.ExpandedContent + "\n\n" + sharedParam.SharedParamName;
                        }
                        eDialog.Show();
                    }
                }
            }
            else
            {
                new TaskDialog("Revit 2022 Family Parameter Jammer")
                {
                    MainInstruction = "In order to proceed you need to load a shared parameter summary file containing required parameters"
                }.Show();
                sharedParameters = null;
            }

            return sharedParameters;
        }

        /// <summary>
        /// Collects spec types for every parameter found on family instances of the schedules'
        /// categories, on their types and on their families, keeping the first spec seen for each
        /// parameter id. It then walks the fields of each schedule whose name is in the list and
        /// keeps one entry per parameter id. A field whose parameter no placed instance carries is
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ScheduleFieldParameter> GetScheduleFieldDefinitionForParameters(Document doc, List<string> lv_as_ScheduleNames, List<string> ReturnCategoryNames)
        {
            List<string> scheduleNames = lv_as_ScheduleNames;

            // List.Contains compares schedule names exactly and case-sensitively.
            List<ViewSchedule> validSchedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().Where(v => scheduleNames.Contains(v.Name)).ToList();

            List<ElementId> categoryIds = RevitScheduleFunctions.GetCategoryIdsForScheduleName(doc, scheduleNames);

            Dictionary<ElementId, ForgeTypeId> specTypeIdByParameterIdDictionary = new Dictionary<ElementId, ForgeTypeId>();
            // gather SpecTypeId for all parmeters present on object instances, symbols and families of the type included in the indicated schedules
            foreach (var fi in new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(fi => categoryIds.Contains(fi.Category.Id)))
            {
                foreach (Parameter parameter in fi.Parameters)
                {
                    ForgeTypeId forgeTypeId = Common.GetRevitFamilyHelperFunctions().GetSpecTypeIdFromParameterDefinition(parameter.Definition);

                    if (!specTypeIdByParameterIdDictionary.ContainsKey(parameter.Id))
                        specTypeIdByParameterIdDictionary.Add(parameter.Id, forgeTypeId);
                }
                // Type parameters come after instance parameters and family parameters last; an id
                // already seen keeps its first spec.
                foreach (Parameter parameter in fi.Symbol.Parameters)
                {
                    ForgeTypeId forgeTypeId = Common.GetRevitFamilyHelperFunctions().GetSpecTypeIdFromParameterDefinition(parameter.Definition);

                    if (!specTypeIdByParameterIdDictionary.ContainsKey(parameter.Id))
                        specTypeIdByParameterIdDictionary.Add(parameter.Id, forgeTypeId);
                }
                foreach (Parameter parameter in fi.Symbol.Family.Parameters)
                {
                    ForgeTypeId forgeTypeId = Common.GetRevitFamilyHelperFunctions().GetSpecTypeIdFromParameterDefinition(parameter.Definition);
                    if (!specTypeIdByParameterIdDictionary.ContainsKey(parameter.Id))
                        specTypeIdByParameterIdDictionary.Add(parameter.Id, forgeTypeId);
                }
            }

            List<ScheduleFieldParameter> fieldParameters = new List<ScheduleFieldParameter>();
            // Schedules and fields are walked in order, so when several fields share a parameter
            // id, the first one's name is kept.
            foreach (var schedule in validSchedules)
            {
                for (int i = 0; i < schedule.Definition.GetFieldCount(); i++)
                {
                    var field = schedule.Definition.GetField(i);

                    // Exclude duplicates
                    if (fieldParameters.FirstOrDefault((sfp) => sfp.ParameterId.Equals(field.ParameterId)) == null)
                    {
                        // Only fields whose parameter was found on a family instance of the schedule's categories are kept
                        if (specTypeIdByParameterIdDictionary.ContainsKey(field.ParameterId))
                            fieldParameters.Add(new ScheduleFieldParameter(field.GetName(), field.ParameterId, specTypeIdByParameterIdDictionary[field.ParameterId]));
                    }
                }
            }

            return fieldParameters;
        }

        /// <summary>
        /// Returns null without a dialog when requiredSharedParameters is null, and with a dialog
        /// when no editable family of that name (compared case-insensitively) is loaded. Otherwise
        /// the RevitFamily starts with one mapping per required parameter, in list order, and no
        /// family parameter records.
        /// </summary>
        private RevitFamily TryToLoadAndValidateRequiredSharedParameters(Document doc, List<SharedParameter> requiredSharedParameters, string familyName)
        {
            RevitFamily returnValue = null;

            if (requiredSharedParameters != null)
            {
                // Get ALL loaded family names
                FilteredElementCollector families = new FilteredElementCollector(doc);

                // Find the specific family by name
                Family candidateFamily = families.OfClass(typeof(Family))
                                              .Cast<Family>()
                                              .FirstOrDefault(candidate => string.Equals(candidate.Name,
                                            familyName, StringComparison.InvariantCultureIgnoreCase));

                if (candidateFamily != null && candidateFamily.IsEditable)
                {
                    returnValue = new RevitFamily(candidateFamily);
                    foreach (SharedParameter shareParam in requiredSharedParameters)
                    {
                        returnValue.SharedParamaterMappings.Add(new SharedParameterMapping(shareParam));
                    }
                }
                else
                {
                    new TaskDialog("Revit 2022 Family Parameter Jammer")
                    {
                        MainInstruction = string.Format("Family {0} cannot be loaded as it is a built in system family", familyName)
                    }.Show();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null when the file does not exist; otherwise returns the loader's data set and
        /// discards the path value it hands back by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SharedParametersFileDS GetSharedParameterFileDataSet(string sSpfFilePathName)
        {
            if (System.IO.File.Exists(sSpfFilePathName))
            {
                SharedParametersFileFunctions sharedParametersFileFunctions = new SharedParametersFileFunctions(Common.GetLoggingDataAccessor());
                string filePathNodePath = string.Empty;
                return sharedParametersFileFunctions.Load(sSpfFilePathName, ref filePathNodePath);
            }
            else
            {
                return null;
            }
        }
    }
}

/*
 * Filters and queries the dashboard's stored family instance rows, often checking them against a
 * live Revit document. GetFilteredRows takes the valid rows of one project file snapshot and keeps
 * those passing every active filter: design option or main-model membership, level name, category,
 * and phase created, demolished or existed in. The phase and level checks lean on the helpers
 * below, which resolve phase rows, read the stored level value and test category spatiality. The
 * GetParameterValueRow overloads find an instance's stored value by virtual parameter or by
 * ForgeTypeId. Every method calls the authorization check, directly or through the overload it
 * delegates to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class ProjectFamilyInstanceTableExtensions
    {
        /// <summary>
        /// Overload with the main-model filter switched off; every other argument is passed through
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<DashboardDS.ProjectFamilyInstanceRow> GetFilteredRows(this DashboardDS.ProjectFamilyInstanceDataTable familyInstanceTable,
            Document projectDocument, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, string phaseCreatedName,
            string phaseDemolishedName, string phaseExistedName, bool designOptionIsPrimary,
            List<string> levelNames, List<BuiltInCategory> categories)
        {
            return GetFilteredRows(familyInstanceTable, projectDocument, projectFileSnapshotRow, phaseCreatedName, phaseDemolishedName,
                phaseExistedName, designOptionIsPrimary, false, levelNames, categories);
        }

        /// <summary>
        /// Returns rows in GetValidRows order, dropping any row that fails an active filter.
        /// Different filters combine with AND, while the two design-option flags and the three
        /// phase names each combine with OR among themselves. Blank strings and null or empty lists
        /// count as filters that are off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<DashboardDS.ProjectFamilyInstanceRow> GetFilteredRows(this DashboardDS.ProjectFamilyInstanceDataTable familyInstanceTable,
            Document projectDocument, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, string phaseCreatedName,
            string phaseDemolishedName, string phaseExistedName, bool designOptionIsPrimary, bool designOptionIsMainModel,
            List<string> levelNames, List<BuiltInCategory> categories)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            DashboardDS projectDS = (DashboardDS)familyInstanceTable.DataSet;
            bool filterPhase = false;
            bool filterDemolished = false;
            bool filterExisted = false;
            bool filterLevel = false;
            bool filterCategory = false;
            // A phase name counts only if it has non-whitespace text; null, empty or all-space
            // names leave that phase filter off.
            if (!string.IsNullOrEmpty(phaseCreatedName) && !string.IsNullOrEmpty(phaseCreatedName.Trim()))
            { filterPhase = true; }
            if (!string.IsNullOrEmpty(phaseDemolishedName) && !string.IsNullOrEmpty(phaseDemolishedName.Trim()))
            { filterDemolished = true; }
            if (!string.IsNullOrEmpty(phaseExistedName) && !string.IsNullOrEmpty(phaseExistedName.Trim()))
            { filterExisted = true; }
            // The level filter turns on if at least one entry is non-blank; a list holding only
            // blanks behaves like no list.
            if (levelNames != null && levelNames.Count() > 0)
            {
                foreach (string levelName in levelNames)
                {
                    if (!string.IsNullOrEmpty(levelName) && !string.IsNullOrEmpty(levelName.Trim()))
                    {
                        filterLevel = true;
                        break;
                    }
                }
            }
            // Any non-empty category list turns the filter on; an empty list means no category
            // filtering rather than matching nothing.
            if (categories != null && categories.Count() > 0)
            {
                filterCategory = true;
            }
            // With no filter active, the valid rows are returned as they are, and the document
            // queries below are skipped.
            if (!filterPhase && !filterDemolished && !filterExisted && !filterLevel && !filterCategory && !designOptionIsPrimary
                && !designOptionIsMainModel)
            {
                return familyInstanceTable.GetValidRows(projectFileSnapshotRow);
            }
            else
            {
                // Phase filtering needs phase rows; the count here is taken over the whole
                // ProjectPhase table rather than only this snapshot's phases.
                if ((filterPhase || filterDemolished || filterExisted) && projectDS.ProjectPhase.Count() == 0)
                {
                    throw new Exception("There are no project phases.\nIn this project, Family Instances do not have phase information.");
                }
            }
            DashboardDS ds = (DashboardDS)familyInstanceTable.DataSet;
            List<DashboardDS.ProjectFamilyInstanceRow> filteredRowList = new List<DashboardDS.ProjectFamilyInstanceRow>();
            List<Element> mainModelElements = new List<Element>();
            HashSet<int> categoryIdsAdded = new HashSet<int>();
            // First pass: for each distinct CategoryID among the valid rows, collects every
            // element of that category from the live document, and the HashSet makes each category
            // be queried once. These elements are the pool the main-model check searches by
            // element ID; the pass runs whenever any filter is active, whether or not
            // designOptionIsMainModel is set.
            foreach (DashboardDS.ProjectFamilyInstanceRow ProjectFamilyInstanceRow in familyInstanceTable.GetValidRows(projectFileSnapshotRow))
            {
                if (!categoryIdsAdded.Contains(ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID))
                {
                    Category category = Category.GetCategory(projectDocument, (BuiltInCategory)ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID);
                    List<Element> elementsOfCategory = Common.GetAllElementsOfCategory(projectDocument, category) as List<Element>;
                    mainModelElements.AddRange(elementsOfCategory);
                    categoryIdsAdded.Add(ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID);
                }
            }

            foreach (DashboardDS.ProjectFamilyInstanceRow ProjectFamilyInstanceRow in familyInstanceTable.GetValidRows(projectFileSnapshotRow))
            {
                // When either design-option flag is set, a row survives if it passes at least one
                // of the enabled checks; with both off, this block is skipped and design options
                // do not restrict the result.
                if (designOptionIsPrimary || designOptionIsMainModel)
                {
                    bool matchDesignOption = false;
                    bool matchMainModel = false;
                    if (designOptionIsPrimary)
                    {
                        // A row with no stored primary flag is treated as primary.
                        if (ProjectFamilyInstanceRow.IsIsDesignOptionPrimaryNull() || ProjectFamilyInstanceRow.IsDesignOptionPrimary)
                        {
                            matchDesignOption = true;
                        }
                    }
                    if (designOptionIsMainModel)
                    {
                        // Linear scan over the collected document elements, comparing the row's
                        // ElementID with each element's ID as an integer; a row whose ID is not
                        // among them fails this check.
                        foreach (Element mainModelElement in mainModelElements)
                        {
                            if (ProjectFamilyInstanceRow.ElementID == Common.GetElementIDAsIntegerSafely(mainModelElement.Id))
                            {
                                matchMainModel = true;
                                break;
                            }
                        }
                    }
                    if (!matchDesignOption && !matchMainModel)
                    {
                        continue;
                    }
                }
                // A row passes if any non-blank name in levelNames matches its level; blank
                // entries are skipped, since MatchesLevelName throws on them.
                if (filterLevel)
                {
                    bool foundMatch = false;
                    foreach (string levelName in levelNames)
                    {
                        string currlevelName = levelName;
                        if (!string.IsNullOrEmpty(currlevelName) && !string.IsNullOrEmpty(currlevelName.Trim()))
                        {
                            if (ProjectFamilyInstanceRow.MatchesLevelName(levelName, projectDocument))
                            {
                                foundMatch = true;
                                break;
                            }
                        }
                    }
                    if (!foundMatch)
                    {
                        continue;
                    }
                }
                // The row's category ID is cast to BuiltInCategory and looked up in the list; if
                // reading the category throws, for example when there is no category row, only
                // this row is dropped and the call does not fail.
                if (filterCategory)
                {
                    try
                    {
                        if (!categories.Contains((BuiltInCategory)ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryRow.ID))
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
                // Rows start as included; when any phase filter is on, the flag is reset and the
                // row must match at least one of created, demolished or existed, tried in that
                // order and stopping at the first match.
                bool try_to_add_this = true;
                if (filterPhase | filterDemolished | filterExisted)
                {
                    try_to_add_this = false;
                    // Phase rows named phaseCreatedName in this snapshot; several rows may share
                    // the name, and the row matches if its CreatedPhaseID equals the ElementID of
                    // any of them.
                    List<DashboardDS.ProjectPhaseRow> phaseCreatedRows = ds.ProjectPhase.FindByName(phaseCreatedName, projectFileSnapshotRow);
                    if (filterPhase && !ProjectFamilyInstanceRow.IsCreatedPhaseIDNull())
                    {
                        foreach (DashboardDS.ProjectPhaseRow phaseRow in phaseCreatedRows)
                        {
                            if (ProjectFamilyInstanceRow.CreatedPhaseID == phaseRow.ElementID)
                            {
                                try_to_add_this = true;
                                break;
                            }
                        }
                    }
                    if (!try_to_add_this)
                    {
                        // Tried only when the created-phase check did not match; a row with no
                        // demolished phase cannot match here.
                        if (filterDemolished && !ProjectFamilyInstanceRow.IsDemolishedPhaseIDNull())
                        {
                            List<DashboardDS.ProjectPhaseRow> phaseDemolishedRows = ds.ProjectPhase.FindByName(phaseDemolishedName, projectFileSnapshotRow);
                            foreach (DashboardDS.ProjectPhaseRow phaseRow in phaseDemolishedRows)
                            {
                                if (ProjectFamilyInstanceRow.DemolishedPhaseID == phaseRow.ElementID)
                                {
                                    try_to_add_this = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!try_to_add_this)
                    {
                        if (filterExisted)
                        {
                            // Since Revit family templates offer so many different ways to indicate the family existed
                            // in a phase, we use this more complex logic to include any family that is required to have
                            // a phase created the same as, or before, and have a phase demolished that is missing or is
                            // after, the chosen phase.
                            if (ProjectFamilyInstanceRow.IsCategorySpatial())
                            {
                                // For spatial categories the existed check does not compare phase
                                // positions: it looks through the instance's stored parameter
                                // values for a phase-created value and includes the row when that
                                // value's phase is named exactly phaseExistedName.
                                DashboardDS.ProjectFamilyInstanceParameterValueRow[] pfiPvRows = ProjectFamilyInstanceRow.GetProjectFamilyInstanceParameterValueRows();
                                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow pfiPvRow in pfiPvRows)
                                {
                                    bool additionalMatchCheck = false;
                                    if (!pfiPvRow.IsValueAsElementIDNull())
                                    {
                                        // A value counts as phase created if its definition has
                                        // the fixed phase-created type ID string or, failing that,
                                        // the fixed definition element ID; only values stored as
                                        // an element ID are considered.
                                        if (!pfiPvRow.ProjectFamilyParameterDefinitionRowParent.IsParameterTypeIdTypeIDNull()
                                            && pfiPvRow.ProjectFamilyParameterDefinitionRowParent.ParameterTypeIdTypeID
                                            == "autodesk.revit.parameter:phaseCreated-2.0.0")
                                        {
                                            additionalMatchCheck = true;
                                        }
                                        if (!additionalMatchCheck && pfiPvRow.ProjectFamilyParameterDefinitionElementID
                                            == -1012113L)
                                        {
                                            additionalMatchCheck = true;
                                        }
                                    }
                                    if (additionalMatchCheck)
                                    {
                                        // The stored element ID is resolved to a phase row within
                                        // the value's own snapshot; an unresolved ID or a phase
                                        // with another name moves on to the next value.
                                        DashboardDS.ProjectPhaseRow phaseRow = ds.ProjectPhase
                                            .FindByElementIDProjectFileSnapshotID(pfiPvRow.ValueAsElementID, pfiPvRow.ProjectFileSnapshotID);
                                        if (phaseRow != null && phaseRow.Name.Equals(phaseExistedName, StringComparison.CurrentCulture))
                                        {
                                            try_to_add_this = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-spatial rows use phase order within this snapshot: the
                                // position of the first phase named phaseExistedName and the
                                // positions of the row's created and demolished phases. A name
                                // that is not found gives -1 here, and the row then cannot match.
                                int phasePositionExisted = ds.ProjectPhase.FindFirstIndexByName(phaseExistedName, projectFileSnapshotRow);

                                int? createdPhasePosition = null;
                                int? demolishedPhasePosition = null;

                                if (phasePositionExisted > -1)
                                {
                                    if (!ProjectFamilyInstanceRow.IsCreatedPhaseIDNull())
                                    {
                                        DashboardDS.ProjectPhaseRow createdPhaseRow = ds.ProjectPhase.FindByElementIDProjectFileSnapshotID(ProjectFamilyInstanceRow.CreatedPhaseID, projectFileSnapshotRow.ID);
                                        if (createdPhaseRow != null)
                                        {
                                            createdPhasePosition = ds.ProjectPhase.FindIndexByElementID(createdPhaseRow.ElementID, projectFileSnapshotRow);
                                        }
                                    }
                                    if (!ProjectFamilyInstanceRow.IsDemolishedPhaseIDNull())
                                    {
                                        DashboardDS.ProjectPhaseRow demolishedPhaseRow = ds.ProjectPhase.FindByElementIDProjectFileSnapshotID(ProjectFamilyInstanceRow.DemolishedPhaseID, projectFileSnapshotRow.ID);
                                        if (demolishedPhaseRow != null)
                                        {
                                            demolishedPhasePosition = ds.ProjectPhase.FindIndexByElementID(demolishedPhaseRow.ElementID, projectFileSnapshotRow);
                                        }
                                    }
                                    // Existed in means created at or before the chosen phase and
                                    // either never demolished or demolished after it. With phases
                                    // at positions 0, 1, 2 and the chosen phase at 1: created 0
                                    // and never demolished is included; created 0 and demolished 1
                                    // is excluded, since 1 is not greater than 1; created 2 is
                                    // excluded. A created phase that could not be resolved also
                                    // excludes the row.
                                    if (createdPhasePosition != null && (int)createdPhasePosition <= phasePositionExisted)
                                    {
                                        if (demolishedPhasePosition == null)
                                        {
                                            try_to_add_this = true;
                                        }
                                        else
                                        {
                                            if ((int)demolishedPhasePosition > phasePositionExisted)
                                            {
                                                try_to_add_this = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!try_to_add_this)
                    {
                        continue;
                    }
                }
                // Reached only when every active filter has passed.
                filteredRowList.Add(ProjectFamilyInstanceRow);
            }
            return filteredRowList;
        }
        /// <summary>
        /// Finds the instance's value for a virtual parameter: the first child value row that is
        /// neither deleted nor detached, whose definition is flagged virtual and whose definition
        /// element ID equals the enum's integer value. Returns null if none matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyInstanceParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyInstanceRow familyInstanceRow, ProjectVirtualParameter virtualParameter)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            // The instance row itself must not be deleted; this throws before its child rows are
            // walked.
            if (familyInstanceRow.RowState == DataRowState.Deleted)
            {
                throw new Exception("You have attempted to call GetParameterValueRow() on a deleted ProjectFamilyInstanceRow");
            }
            foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow ProjectFamilyInstanceParameterValueRow in familyInstanceRow.GetProjectFamilyInstanceParameterValueRows())
            {
                if (ProjectFamilyInstanceParameterValueRow.RowState != DataRowState.Deleted
                    && ProjectFamilyInstanceParameterValueRow.RowState != DataRowState.Detached
                    && ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual
                    && ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionElementID == (int)virtualParameter)
                {
                    return ProjectFamilyInstanceParameterValueRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a stored non-virtual value for a Revit parameter given by ForgeTypeId. The
        /// document is validated and, when present, must share the Revit language of the instance's
        /// snapshot, because the fallback match below compares display names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyInstanceParameterValueRow GetParameterValueRow(this DashboardDS.ProjectFamilyInstanceRow familyInstanceRow, ForgeTypeId parameterTypeId, Document projectDocument)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            Common.ValidatorFactory().ValidateProjectDocument(projectDocument);
            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException("FamilyInstanceRow can not be null.");
            }
            if (projectDocument != null)
            {
                Common.ValidatorFactory().ValidateSameRevitLanguage(projectDocument, familyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent
                    .ProjectFileSnapshotRow);
            }
            // The version suffix is stripped so that the key compares with the stored
            // ParameterTypeIdTypeID values.
            string parameterTypeIdTypeId = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(parameterTypeId.TypeId);
            DashboardDS projectDS = (DashboardDS)familyInstanceRow.Table.DataSet;
            // The display name from the ParameterTypeId table is the fallback key for definitions
            // with no stored type ID or a different one.
            DashboardDS.ParameterTypeIdRow parameterTypeIdRow = projectDS.ParameterTypeId.FindByParameterTypeId(parameterTypeId);
            string parameterName = string.Empty;
            if (parameterTypeIdRow != null)
            {
                parameterName = parameterTypeIdRow.DisplayName;
            }
            // Each live, non-virtual value row is checked for a case-insensitive type ID match
            // first, then for an exact current-culture name match. The first row that matches
            // either way is returned, so a name match on an earlier row wins over a type ID match
            // on a later one.
            foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow ProjectFamilyInstanceParameterValueRow in familyInstanceRow.GetProjectFamilyInstanceParameterValueRows())
            {
                if (ProjectFamilyInstanceParameterValueRow.RowState != DataRowState.Deleted
                    && ProjectFamilyInstanceParameterValueRow.RowState != DataRowState.Detached
                    && !ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsVirtual)
                {
                    if (!ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsParameterTypeIdTypeIDNull()
                        && ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.ParameterTypeIdTypeID
                        .Equals(parameterTypeIdTypeId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return ProjectFamilyInstanceParameterValueRow;
                    }
                    else if (ProjectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.Name
                        .Equals(parameterName, StringComparison.CurrentCulture))
                    {
                        return ProjectFamilyInstanceParameterValueRow;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the created phase within the instance's own snapshot; returns null when the
        /// instance has no created phase ID or no phase row in that snapshot has that element ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectPhaseRow GetCreatedPhaseRow(this DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            if (projectFamilyInstanceRow.IsCreatedPhaseIDNull())
            {
                return null;
            }
            else
            {
                DashboardDS projectDS = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;
                return projectDS.ProjectPhase.FindByElementIDProjectFileSnapshotID(projectFamilyInstanceRow.CreatedPhaseID, projectFamilyInstanceRow.ProjectFileSnapshotID);
            }
        }

        /// <summary>
        /// Same as GetCreatedPhaseRow, for the demolished phase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectPhaseRow GetDemolishedPhaseRow(this DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            if (projectFamilyInstanceRow.IsDemolishedPhaseIDNull())
            {
                return null;
            }
            else
            {
                DashboardDS projectDS = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;
                return projectDS.ProjectPhase.FindByElementIDProjectFileSnapshotID(projectFamilyInstanceRow.DemolishedPhaseID, projectFamilyInstanceRow.ProjectFileSnapshotID);
            }
        }

        /// <summary>
        /// Reads the level name from the instance's stored Level parameter value; a non-null
        /// LevelElementID only gates the lookup. Returns the trimmed text, or null when there is no
        /// level ID, no value row or only blank text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLevelName(this DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow, Document projectDocument)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            if (!projectFamilyInstanceRow.IsLevelElementIDNull())
            {
                DashboardDS.ProjectFamilyInstanceParameterValueRow pjfInstPvRowPhaseCreated =
                    projectFamilyInstanceRow.GetParameterValueRow(ParameterTypeId.LevelParam, projectDocument);
                if (pjfInstPvRowPhaseCreated != null && !string.IsNullOrEmpty(pjfInstPvRowPhaseCreated.ValueAsString)
                    && !string.IsNullOrEmpty(pjfInstPvRowPhaseCreated.ValueAsString.Trim()))
                {
                    return pjfInstPvRowPhaseCreated.ValueAsString.Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// Throws on a blank levelName. Otherwise it is true only when the instance's trimmed level
        /// name equals levelName exactly under current-culture rules, so a name with surrounding
        /// spaces does not match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MatchesLevelName(this DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow, string levelName, Document projectDocument)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            if (string.IsNullOrEmpty(levelName) || string.IsNullOrEmpty(levelName.Trim()))
            {
                throw new ArgumentNullException("levelName can not be null or empty or whitespace.");
            }
            string matchingLevelName = projectFamilyInstanceRow.GetLevelName(projectDocument);
            if (string.IsNullOrEmpty(matchingLevelName) || string.IsNullOrEmpty(matchingLevelName.Trim()))
            {
                return false;
            }
            if (matchingLevelName.Equals(levelName, StringComparison.CurrentCulture))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when the parent family has no category row; otherwise the category manager
        /// decides, using the BuiltInCategory cast of the category row ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCategorySpatial(this DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            bool spatial = false;
            DashboardDS.CategoryRow catRow = projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryRow;
            if (catRow != null)
            {
                BuiltInCategory bic = (BuiltInCategory)catRow.ID;
                spatial = Common.GetCategoryManager().IsCategorySpatial(bic);
            }
            return spatial;
        }
    }
}

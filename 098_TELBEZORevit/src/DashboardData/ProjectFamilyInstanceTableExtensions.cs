using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the ProjectFamilyInstance DataTable
    /// </summary>
    public static class ProjectFamilyInstanceTableExtensions
    {
        /// <summary>
        /// This function gets the valid rows that correspond to the given filter
        /// parameters.
        /// </summary>
        /// <param name="familyInstanceTable">
        /// The ProjectFamilyInstance DataTable from which to obtain the filtered rows.
        /// </param>
        /// <param name="projectFileSnapshotRow">
        /// The ProjectFileSnapshot parent row.
        /// </param>
        /// <param name="phaseCreatedName">
        /// The name of the Created Phase for filtering, or null if no Created Phase filter 
        /// is to be used.
        /// </param>
        /// <param name="phaseDemolishedName">
        /// The name of the Demolished Phase for filtering, or null if no Demolished Phase filter 
        /// is to be used.
        /// </param>
        /// <param name="designOptionIsPrimary">
        /// True if only those in a primary design option, false otherwise.
        /// </param>
        /// <param name="levelNames">
        /// The names of the levels to include, or null if all levels are to be
        /// used.
        /// </param>
        /// <param name="categories">
        /// The valid BuiltInCategories, or null if all categories are to be included.
        /// </param>
        /// <returns>
        /// The filtered ProjectFamilyInstance rows as a List of such rows.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DashboardDS.ProjectFamilyInstanceRow> GetFilteredRows
            (
            this DashboardDS.ProjectFamilyInstanceDataTable familyInstanceTable,
            Document projectDocument,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            string phaseCreatedName,
            string phaseDemolishedName,
            string phaseExistedName,
            bool designOptionIsPrimary, 
            List<string> levelNames,
            List<BuiltInCategory> categories
            )
        {
            // This overload passes false for designOptionIsMainModel, so the main-model design
            // option filter is off.
            return GetFilteredRows(
                familyInstanceTable,
                projectDocument,
                projectFileSnapshotRow,
                phaseCreatedName,
                phaseDemolishedName,
                phaseExistedName,
                designOptionIsPrimary, 
                false, 
                levelNames,
                categories); 
        }

        /// <summary>
        /// This function gets the valid rows that correspond to the given filter
        /// parameters.
        /// </summary>
        /// <param name="familyInstanceTable">
        /// The ProjectFamilyInstance DataTable from which to obtain the filtered rows.
        /// </param>
        /// <param name="projectFileSnapshotRow">
        /// The ProjectFileSnapshot parent row.
        /// </param>
        /// <param name="phaseCreatedName">
        /// The name of the Created Phase for filtering, or null if no Created Phase filter 
        /// is to be used.
        /// </param>
        /// <param name="phaseDemolishedName">
        /// The name of the Demolished Phase for filtering, or null if no Demolished Phase filter 
        /// is to be used.
        /// </param>
        /// <param name="designOptionIsPrimary">
        /// True if only those in a primary design option, false otherwise.
        /// </param>
        /// <param name="designOptionIsMainModel">
        /// True if only those in the main model, false otherwise.
        /// </param>
        /// <param name="levelNames">
        /// The names of the levels to include, or null if all levels are to be
        /// used.
        /// </param>
        /// <param name="categories">
        /// The valid BuiltInCategories, or null if all categories are to be included.
        /// </param>
        /// <returns>
        /// The filtered ProjectFamilyInstance rows as a List of such rows.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DashboardDS.ProjectFamilyInstanceRow> GetFilteredRows
            (
            this DashboardDS.ProjectFamilyInstanceDataTable familyInstanceTable,
            Document projectDocument,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            string phaseCreatedName,
            string phaseDemolishedName,
            string phaseExistedName,
            bool designOptionIsPrimary, 
            bool designOptionIsMainModel, 
            List<string> levelNames,
            List<BuiltInCategory> categories
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            DashboardDS dashboardDS = (DashboardDS)familyInstanceTable.DataSet;
            bool isPhaseCreatedNameValid = false;
            bool isPhaseDemolishedNameValid = false;
            bool isPhaseExistedNameValid = false;
            bool isLevelFilterValid = false; 
            bool isCategoryFilterValid = false; 
       
            //Determine if the created phase name is valid
            if ((!string.IsNullOrEmpty(phaseCreatedName)) && (!string.IsNullOrEmpty(phaseCreatedName.Trim())))
            {
                isPhaseCreatedNameValid = true;
            }

            //Determine if the demolished phase name is valid
            if ((!string.IsNullOrEmpty(phaseDemolishedName)) && (!string.IsNullOrEmpty(phaseDemolishedName.Trim())))
            {
                isPhaseDemolishedNameValid = true;
            }

            //Determine if the existed phase name is valid
            if ((!string.IsNullOrEmpty(phaseExistedName)) && (!string.IsNullOrEmpty(phaseExistedName.Trim())))
            {
                isPhaseExistedNameValid = true;
            }

            //Determine if the levels filter is valid
            if ((levelNames != null) && (levelNames.Count > 0))
            {
                // The level filter is active if at least one level name is non-blank; blank
                // entries are skipped again later during matching.
                foreach (string levelName in levelNames)
                {
                    if ((!string.IsNullOrEmpty(levelName)) && (!string.IsNullOrEmpty(levelName.Trim())))
                    {
                        isLevelFilterValid = true; 
                        break; 
                    }
                }
            }

            //Determine if the category filter is valid
            if ((categories != null) && (categories.Count > 0))
            {
                isCategoryFilterValid = true; 
            }

            //If no filters, just return all valid instances
            if ((!isPhaseCreatedNameValid) && (!isPhaseDemolishedNameValid) && (!isPhaseExistedNameValid) &&
                (!isLevelFilterValid) && (!isCategoryFilterValid) && (!designOptionIsPrimary) && (!designOptionIsMainModel))
            {
                return familyInstanceTable.GetValidRows(projectFileSnapshotRow);
            }
            else
            {
                // Any phase filter needs phase rows to compare against, so a project with no phase
                // rows fails here and does not return an empty result.
                if (((isPhaseCreatedNameValid) || (isPhaseDemolishedNameValid) || (isPhaseExistedNameValid))
                    && (dashboardDS.ProjectPhase.Count == 0))
                {
                    throw new Exception("There are no phases in the project.");
                }
            }

            DashboardDS dataSource = (DashboardDS)familyInstanceTable.DataSet;
            List<DashboardDS.ProjectFamilyInstanceRow> result = new List<DashboardDS.ProjectFamilyInstanceRow>();

            // Design option elements are gathered once per distinct category that appears among
            // the valid rows, not once per row; the handledCategoryIds set prevents fetching the
            // same category twice.
            List<Element> designOptionElementsOfFilteredCategories = new List<Element>();
            HashSet<int> handledCategoryIds = new HashSet<int>();
            foreach (DashboardDS.ProjectFamilyInstanceRow currFamilyInstanceRow in familyInstanceTable.GetValidRows(projectFileSnapshotRow))
            {
                if (!handledCategoryIds.Contains(currFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID))
                {
                    Autodesk.Revit.DB.Category category = Autodesk.Revit.DB.Category.GetCategory(projectDocument, (BuiltInCategory)currFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID);
                    // The "as" cast gives null if GetDesignOptionElements returns something other
                    // than a List<Element>, and AddRange would then throw.
                    List<Element> currCategoryElements = TELBEZO.Revit.DashboardDAL.Common.GetDesignOptionElements(projectDocument, category) as List<Element>;
                    designOptionElementsOfFilteredCategories.AddRange(currCategoryElements);
                    handledCategoryIds.Add(currFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryID);
                }
            }

            foreach (DashboardDS.ProjectFamilyInstanceRow currRow in familyInstanceTable.GetValidRows(projectFileSnapshotRow))
            {
                //1) Check for design option exclusion
                    if (designOptionIsPrimary || designOptionIsMainModel)
                    {
                        bool satisfyPrimaryDesignOption = false;
                        bool satisfyMainModel = false; 
                        if (designOptionIsPrimary)
                        {
                            // A null IsDesignOptionPrimary counts as primary, so rows that were
                            // stored with no design option value pass this filter.
                            if (currRow.IsIsDesignOptionPrimaryNull() || currRow.IsDesignOptionPrimary)
                            {
                                satisfyPrimaryDesignOption = true;
                            }
                        }
                        if (designOptionIsMainModel)
                        {
                            // This is a linear scan over all gathered elements for every row, so
                            // the cost grows with rows times elements.
                            foreach (Element designOptionedElement in designOptionElementsOfFilteredCategories)
                            {
                                if (currRow.ElementID == TELBEZO.Revit.DashboardDAL.Common.GetElementIdValue(designOptionedElement.Id))
                                {
                                    satisfyMainModel = true;
                                    break;
                                }
                            }
                        }
                        
                        if (!satisfyPrimaryDesignOption && !satisfyMainModel)
                        {
                            continue;
                        }
                    }

                //2) Check for level exclusion
                if (isLevelFilterValid)
                {
                    bool satisfiedLevelFilter = false; 
                    // Only one listed level has to match; blank names in the list are skipped
                    // rather than passed to IsTheName, which throws on blank input.
                    foreach (string currLevelName in levelNames)
                    {
                        string filteredLevelName = currLevelName; 
                        if ((!string.IsNullOrEmpty(filteredLevelName))
                            && (!string.IsNullOrEmpty(filteredLevelName.Trim())) 
                            && (currRow.IsTheName(currLevelName, projectDocument)))
                        {
                            satisfiedLevelFilter = true; 
                            break; 
                        }
                    }
                    if (!satisfiedLevelFilter)
                    {
                        continue; 
                    }
                }

                //3) Check for category exclusion
                if (isCategoryFilterValid)
                {
                    // If the category row is missing, navigating to its ID throws, and the row is
                    // then treated as outside the category filter and skipped.
                    try
                    {
                        BuiltInCategory categoryOfCurrRow = (BuiltInCategory)currRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryRow.ID;
                        if (categories.Contains(categoryOfCurrRow) == false)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                    
                }
                

                //4) Check for phase existence
                {
                    // The three phase checks are alternatives: a row is kept if it matches
                    // Created, Demolished or Existed.
                    bool validRow = true; 
                    if (isPhaseCreatedNameValid || isPhaseDemolishedNameValid || isPhaseExistedNameValid)
                    {
                        //Perform the lifecycle testing.  This testing will be aborted
                        //if it fails a check
                        validRow = false;

                        //Get the phases that correspond to the CreatedPhase name
                        List<DashboardDS.ProjectPhaseRow> validCreatedPhases
                            = dataSource.ProjectPhase.FindByName(phaseCreatedName, projectFileSnapshotRow);

                        //CreatedPhase exclusion filtering
                        if (isPhaseCreatedNameValid && (!currRow.IsCreatedPhaseIDNull()))
                        {
                            foreach (DashboardDS.ProjectPhaseRow validCreatedPhase in validCreatedPhases)
                            {
                                if (currRow.CreatedPhaseID == validCreatedPhase.ElementID)
                                {
                                    validRow = true;
                                    break;
                                }
                            }
                        }

                        //DemolishedPhase exclusion filtering
                        if (!validRow)
                        {
                            if (isPhaseDemolishedNameValid && (!currRow.IsDemolishedPhaseIDNull()))
                            {
                                List<DashboardDS.ProjectPhaseRow> validDemolishedPhases
                                    = dataSource.ProjectPhase.FindByName(phaseDemolishedName, projectFileSnapshotRow);
                                foreach (DashboardDS.ProjectPhaseRow validDemolishedPhase in validDemolishedPhases)
                                {
                                    if (currRow.DemolishedPhaseID == validDemolishedPhase.ElementID)
                                    {
                                        validRow = true;
                                        break;
                                    }
                                }
                            }
                        }

                        //Existed exclusion filtering
                        if (!validRow)
                        {
                            //If it still didn't make the cut, see if it matches Existed
                            if (isPhaseExistedNameValid)
                            {
                                //Spatial elements store the existed phase as a parameter value
                                if (currRow.IsSpatialElement())
                                {
                                    DashboardDS.ProjectFamilyInstanceParameterValueRow[] parameterValueRows = currRow.GetProjectFamilyInstanceParameterValueRows();
                                    foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow phaseExistedRow in parameterValueRows)
                                    {
                                        bool isPhaseExisted = false;
                                        if (!phaseExistedRow.IsValueAsElementIDNull())
                                        {
                                            //The phase ID can differ with the language of the Revit application,
                                            //so match the parameter type as well as the parameter ID
                                            if (!phaseExistedRow.ProjectFamilyParameterDefinitionRowParent.IsParameterTypeIdTypeIDNull()
                                                && phaseExistedRow.ProjectFamilyParameterDefinitionRowParent.ParameterTypeIdTypeID == "autodesk.spec:revit.phase-1.0.0")
                                            {
                                                isPhaseExisted = true;
                                            }
                                            if (!isPhaseExisted && phaseExistedRow.ProjectFamilyParameterDefinitionElementID == -1012113L)
                                            {
                                                isPhaseExisted = true;
                                            }

                                        }
                                        if (isPhaseExisted)
                                        {

                                            // The phase row is looked up using the stored
                                            // ValueAsElementID.
                                            DashboardDS.ProjectPhaseRow phaseNameRow = dataSource.ProjectPhase.FindByElementIDProjectFileSnapshotID(
                                                phaseExistedRow.ValueAsElementID,
                                                phaseExistedRow.ProjectFileSnapshotID);
                                            // The name comparison uses the current culture and is
                                            // case-sensitive.
                                            if ((phaseNameRow != null) && phaseNameRow.Name.Equals(phaseExistedName, StringComparison.CurrentCulture))
                                            {
                                                validRow = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Use CreatedPhase and DemolishedPhase to verify if Existed is true
                                    {
                                        // Phase order is taken from each phase's index within the
                                        // snapshot's phases; an index of -1 means the existed
                                        // phase name was not found, and the row then fails this
                                        // check.
                                        int indexOfExistedPhase = dataSource.ProjectPhase.FindFirstIndexByName(phaseExistedName, projectFileSnapshotRow);
                                        int? indexOfCreatedPhase = null; 
                                        int? indexOfDemolishedPhase = null;
                                        if (indexOfExistedPhase > -1)
                                        {
                                            if (!currRow.IsCreatedPhaseIDNull())
                                            {
                                                DashboardDS.ProjectPhaseRow projectPhaseRowForCreatedPhase = dataSource.ProjectPhase.FindByElementIDProjectFileSnapshotID(currRow.CreatedPhaseID, projectFileSnapshotRow.ID);
                                                if (projectPhaseRowForCreatedPhase != null)
                                                {
                                                    indexOfCreatedPhase = dataSource.ProjectPhase.FindIndexByElementID(projectPhaseRowForCreatedPhase.ElementID, projectFileSnapshotRow);
                                                }
                                            }
                                            if (!currRow.IsDemolishedPhaseIDNull())
                                            {
                                                DashboardDS.ProjectPhaseRow projectPhaseRowForDemolishedPhase = dataSource.ProjectPhase.FindByElementIDProjectFileSnapshotID(currRow.DemolishedPhaseID, projectFileSnapshotRow.ID);
                                                if (projectPhaseRowForDemolishedPhase != null)
                                                {
                                                    indexOfDemolishedPhase = dataSource.ProjectPhase.FindIndexByElementID(projectPhaseRowForDemolishedPhase.ElementID, projectFileSnapshotRow);
                                                }
                                            }

                                            // A row existed in phase X if it was created at or
                                            // before X and was either never demolished or
                                            // demolished after X. For example, created at index 1,
                                            // existed at 2 and demolished at 3 passes; demolished
                                            // at 2 fails. A row with no resolved created phase
                                            // always fails.
                                            if (indexOfCreatedPhase.HasValue)
                                            {
                                                if (indexOfCreatedPhase <= indexOfExistedPhase)
                                                {
                                                    if (!indexOfDemolishedPhase.HasValue)
                                                    {
                                                        validRow = true;
                                                    }
                                                    else
                                                    {
                                                        if (indexOfDemolishedPhase > indexOfExistedPhase)
                                                        {
                                                            validRow = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        if (!validRow)
                        {
                            continue;
                        }
                    }

                    //Add the row
                    result.Add(currRow);
                }
            }
            return result;
        }

        /// <summary>
        /// This function returns the first parameter value row that corresponds to
        /// the given virtual parameter.  Note that parameters with the same name could be
        /// on the Family and Type, and locating one from the Family Instance could be
        /// a bit unpredictable.  Use with caution. 
        /// </summary>
        /// <param name="familyInstanceRow">
        /// The ProjectFamilyInstanceRow from which to search for the parameter value row.
        /// Note that location this value from the Family Instance, Type, or Category would
        /// return different results, especially if there are two parameters with the same name but
        /// one is bound to an instance and the other to the type.  Use with caution.  
        /// </param>
        /// <param name="virtualParameter">
        /// The virtual parameter to match.
        /// </param>
        /// <returns>
        /// The matching parameter value row for the given virtual parameter, or null if the corresponding
        /// value for the virtual parameter is null.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyInstanceParameterValueRow GetParameterValueRow(
            this DashboardDS.ProjectFamilyInstanceRow familyInstanceRow,
            ProjectVirtualParameter virtualParameter)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // A deleted row cannot have its relations read, so it is rejected up front.
            if (familyInstanceRow.RowState == DataRowState.Deleted)
            {
                throw new Exception("The given ProjectFamilyInstanceRow has been deleted.");
            }

            foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow row in familyInstanceRow.GetProjectFamilyInstanceParameterValueRows())
            {
                // Only virtual definitions whose element id equals the enum value can match, and
                // deleted or detached value rows are skipped.
                if ((row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached)
                    && row.ProjectFamilyParameterDefinitionRowParent.IsVirtual
                    && row.ProjectFamilyParameterDefinitionElementID == (long)virtualParameter)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// This function returns the first parameter value row that corresponds to
        /// the given BuiltinParameter.  Note that parameters with the same name could be
        /// on the Family COMMON, Instance, and Type, and locating one from the Family Instance
        /// could be a bit unpredictable.  Use with caution.
        /// </summary>
        /// <param name="familyInstanceRow">
        /// The ProjectFamilyInstanceRow from which to search for the parameter value row.
        /// Note that location this value from the Family COMMON, Instance, or Type would
        /// return different results, especially if there are two parameters with the same name but
        /// one is bound to an instance and the other to the type.  Use with caution.
        /// </param>
        /// <param name="builtinParameter">
        /// The builtinparameter to use to match.
        /// </param>
        /// <param name="projectDocument">
        /// The disconnected Document of the Family COMMON, Instance, or Type.
        /// We need to get language specific (as used by the user for that particular session)
        /// when looking up the name of the parameter.  If the parameter is language specific, as
        /// in the 2013 build, then it will be in the database in a language independent
        /// key.  We need to query for this language independent key.  Since getting parameter
        /// names is not really a function of the disconnected and database state, it is thought
        /// to be ok to pass in a disconnected model to accomplish this lookup.  If the value is
        /// null, then we will not get language independent names, and queries based on this
        /// method to succeed if the Document underlying Family COMMON, Instance, or Type
        /// is not English.  Note that older revit parameters were English independent, so if the
        /// Document is null and was first saved in a pre 2013 version of Revit, our queries
        /// against the disconnected Document would try to use (non language independent) names
        /// and succeed.  
        /// </param>
        /// <returns>
        /// The matching parameter value row for the given builtinparameter, or null
        /// if none exists.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.ProjectFamilyInstanceParameterValueRow GetParameterValueRow(
            this DashboardDS.ProjectFamilyInstanceRow familyInstanceRow,
            Autodesk.Revit.DB.BuiltInParameter builtinParameter,
            Autodesk.Revit.DB.Document projectDocument)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // The document is validated before the null check on the row, so an invalid document
            // is reported first.
            TELBEZO.Revit.DashboardDAL.Common.GetDocumentValidator().ValidateProjectDocument(projectDocument);

            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException("familyInstanceRow");
            }

            // The language check runs only when a document is given; matching is by localized
            // label, so a language mismatch between document and snapshot would produce false
            // misses.
            if (projectDocument != null)
            {
                TELBEZO.Revit.DashboardDAL.Common.GetDocumentValidator().ValidateSameRevitLanguage(
                    projectDocument, familyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ProjectFileSnapshotRow);
            }

            // The match is on the label text in the current session's language, not on the
            // BuiltInParameter id, and the first non-virtual definition with that name wins.
            string builtinParameterString = Autodesk.Revit.DB.LabelUtils.GetLabelFor(builtinParameter);
            foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow row in familyInstanceRow.GetProjectFamilyInstanceParameterValueRows())
            {
                if ((row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached)
                    && row.ProjectFamilyParameterDefinitionRowParent.Name.Equals(builtinParameterString, StringComparison.CurrentCulture))
                {
                    if (!row.ProjectFamilyParameterDefinitionRowParent.IsVirtual)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the row corresponding to the created phase.
        /// </summary>
        /// <param name="e">
        /// the ProjectFamilyInstanceRow.
        /// </param>
        /// <returns>
        /// the created phase for the instance, or null if no
        /// ProjectPhaseRow was found.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectPhaseRow GetCreatedPhaseRow(
            this DashboardDS.ProjectFamilyInstanceRow e)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            if (e.IsCreatedPhaseIDNull())
            {
                return null;
            }
            // The phase is looked up within the instance's own snapshot, because phase element ids
            // are only unique per snapshot.
            DashboardDS dataSource = (DashboardDS)e.Table.DataSet;
            return dataSource.ProjectPhase.FindByElementIDProjectFileSnapshotID(
                e.CreatedPhaseID, e.ProjectFileSnapshotID);
        }

        /// <summary>
        /// Gets the row corresponding to the demolished phase.
        /// </summary>
        /// <param name="e">
        /// the ProjectFamilyInstanceRow.
        /// </param>
        /// <returns>
        /// the demolished phase for the instance, or null if no
        /// ProjectPhaseRow was found.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectPhaseRow GetDemolishedPhaseRow(
            this DashboardDS.ProjectFamilyInstanceRow e)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            if (e.IsDemolishedPhaseIDNull())
            {
                return null;
            }
            DashboardDS dataSource = (DashboardDS)e.Table.DataSet;
            return dataSource.ProjectPhase.FindByElementIDProjectFileSnapshotID(
                e.DemolishedPhaseID, e.ProjectFileSnapshotID);
        }

        /// <summary>
        /// Get the level name for the given instance, or null if the level
        /// element id is null.
        /// </summary>
        /// <param name="e">
        /// the project family instance.
        /// </param>
        /// <param name="o">
        /// the corresponding disconnected Document.
        /// </param>
        /// <returns>
        /// the instance level name.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLevelName(
            this DashboardDS.ProjectFamilyInstanceRow e,
            Document o)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            //See if the instance has a level value
            if (!e.IsLevelElementIDNull())
            {
                // The level name comes from the FAMILY_LEVEL_PARAM value, matched by its localized
                // label.
                DashboardDS.ProjectFamilyInstanceParameterValueRow levelParameterValueRow
                    = e.GetParameterValueRow(BuiltInParameter.FAMILY_LEVEL_PARAM, o);
                if ((levelParameterValueRow != null) && (!string.IsNullOrEmpty(levelParameterValueRow.ValueAsString)) && (!string.IsNullOrEmpty(levelParameterValueRow.ValueAsString.Trim())))
                {
                    // The returned name is trimmed, but IsTheName compares it against an untrimmed
                    // argument, so extra spaces in a filter name prevent a match.
                    return levelParameterValueRow.ValueAsString.Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// This function determines if the given ProjectFamilyInstanceRow has a level name
        /// that matches the given name. 
        /// </summary>
        /// <param name="e">
        /// The ProjectFamilyInstanceRow to check.
        /// </param>
        /// <param name="levelName">
        /// The level name to check.
        /// </param>
        /// <param name="o">
        /// the corresponding disconnected Document.
        /// </param>
        /// <returns>
        /// True if the row matches the name, false otherwise.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTheName(
            this DashboardDS.ProjectFamilyInstanceRow e,
            string levelName,
            Document o)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // This method rejects a blank name, which is why callers filter out blank level names
            // first.
            if ((string.IsNullOrEmpty(levelName)) || (string.IsNullOrEmpty(levelName.Trim())))
            {
                throw new ArgumentNullException("levelName"); 
            }

            string levelNameOfInstance = e.GetLevelName(o); 
            if ((string.IsNullOrEmpty(levelNameOfInstance)) || (string.IsNullOrEmpty(levelNameOfInstance.Trim())))
            {
                return false; 
            }
            else
            {
                // The comparison uses the current culture and is case-sensitive.
                if (levelNameOfInstance.Equals(levelName, StringComparison.CurrentCulture))
                {
                    return true;
                }
                else
                {
                    return false; 
                }
            }
        }

        /// <summary>
        /// This function determines if a family instance belongs to a spatial category.
        /// </summary>
        /// <param name="e">
        /// The family instance row to check.
        /// </param>
        /// <returns>
        /// True if the family instance has a non null category row and the category
        /// is spatial; false otherwise. 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSpatialElement(
            this DashboardDS.ProjectFamilyInstanceRow e)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            bool isSpatialElement = false; 
            // A family whose category row is missing is reported as non-spatial.
            DashboardDS.CategoryRow categoryRow = e.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.CategoryRow; 
            if (categoryRow != null)
            {
                BuiltInCategory builtInCategory = (BuiltInCategory)categoryRow.ID;
                isSpatialElement = TELBEZO.Revit.DashboardDAL.Common.GetCategoryClassifier().IsCategorySpatial(builtInCategory);
            }
            return isSpatialElement; 
        }
    }
}

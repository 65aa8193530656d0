/*
 * Narrows a list of Revit family instances for one category to those that pass the category's
 * saved filters: primary design option (optionally or main model), visibility in the active view,
 * level names, created/demolished/existed phase, and parameter values. Settings come from
 * UserSettings2DS rows keyed by the category element id, and two early returns hand back the input
 * list unchanged when no filter is in effect. Each instance then goes through the checks in a
 * fixed order, and a failing check skips it with continue, while survivors are added to a new
 * list. The existed-phase check reads the structural phase parameter for structural built-in
 * categories and compares phase positions otherwise.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FilterFunctions
    {
        /// <summary>
        /// Built-in parameter id matched by number against Parameter.Id.IntegerValue in the
        /// structural existed-phase check below.
        /// </summary>
        private const int StructuralPhaseStatusParameterId = -1012113;

        /// <summary>
        /// Returns a list of FamilyInstance elements that pass all filters.
        /// If a family instance has no filters defined, then its included.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="familyInstances"></param>
        /// <returns>List of FamilyInstance typed elements</returns>
        public static List<FamilyInstance> FilterFamilyInstancesBy_Filters(
            UserSettings2DS settings,
            List<FamilyInstance> familyInstances, int familyInstanceId)
        {
            // Fetched once and used only for its ActiveView in the active-view check inside the
            // loop.
            Document currentDocument = Common.GetRevitDocument();

            // FirstOrDefault gives null when no filter row is saved for the category, and every
            // check guarded by filters != null is then skipped, so only parameter filters can
            // remove instances.
            UserSettings2DS.FilterRow filters = settings.Filter.Where(x => x.CategoryElementID == familyInstanceId).FirstOrDefault();
            // Category row that supplies the parameter filter rows evaluated at the end of the
            // loop.
            UserSettings2DS.CategoryRow category = settings.Category.Where(x => x.ElementID == familyInstanceId).FirstOrDefault();
            // All level filter rows for the category, possibly empty; the instance's level must
            // match one of their names.
            List<UserSettings2DS.LevelFilterRow> levelFilterRows = settings.LevelFilter.Where(x => x.CategoryElementID == familyInstanceId).ToList();

            // to be returned when finished...
            List<FamilyInstance> rtnFamilyInstances = new List<FamilyInstance>();

            // The four flags start false and are set only when a filter is checked and has a
            // usable name, so a checked phase filter with a blank name counts as off.
            bool isPhaseCreatedFilterEnabled = false;
            bool isPhaseDemolishedFilterEnabled = false;
            bool isPhaseExistedFilterEnabled = false;
            bool isLevelFilterEnabled = false;

            // no filters defined in UserSettings OR no parameter filters defined
            // for the category... to save time, just return the passed in
            // list of family instances.
            if (filters == null && !category.GetParameterFilterRows().Any())
            {
                // Returns the caller's own list object, not a copy.
                return familyInstances;
            }

            if (filters != null)
            {
                // A whitespace-only phase name leaves the flag false.
                if (filters.IsPhaseCreatedFilterEnabled && !string.IsNullOrWhiteSpace(filters.PhaseCreatedName))
                    isPhaseCreatedFilterEnabled = true;
                if (filters.IsPhaseDemolishedFilterEnabled && !string.IsNullOrWhiteSpace(filters.PhaseDemolishedName))
                    isPhaseDemolishedFilterEnabled = true;
                if (filters.IsPhaseExistedFilterEnabled && !string.IsNullOrWhiteSpace(filters.PhaseExistedName))
                    isPhaseExistedFilterEnabled = true;

                // The level filter is on only if it is checked and at least one row has a
                // non-blank name, e.g. rows "", "  ", "Level 1" turn it on at the third row.
                if (filters.IsLevelFilterEnabled && levelFilterRows.Count > 0)
                {
                    foreach (UserSettings2DS.LevelFilterRow lvlFilterRow in levelFilterRows)
                    {
                        if (!string.IsNullOrWhiteSpace(lvlFilterRow.LevelName))
                        {
                            isLevelFilterEnabled = true;
                            break;
                        }
                    }
                }

                // All filters are disabled, nothing to do...
                if (isPhaseCreatedFilterEnabled == false
                    && isPhaseDemolishedFilterEnabled == false
                    && isPhaseExistedFilterEnabled == false
                    && isLevelFilterEnabled == false
                    && filters.IsDesignOptionPrimaryFilterEnabled == false
                    && filters.IsActiveViewFilterEnabled == false
                    && !category.GetParameterFilterRows().Any())
                {
                    // Design option and active-view flags are read directly from the row, since
                    // they need no name.
                    return familyInstances;
                }

                // Checked once before the loop so a project without phases fails with a localized
                // message instead of filtering everything out.
                if ((isPhaseCreatedFilterEnabled || isPhaseDemolishedFilterEnabled || isPhaseExistedFilterEnabled) == true
                    && Common.GetRevitDocument().Phases.Size == 0)
                {
                    throw new Exception(Localization.GetString("RevitProjectDoesNotContainPhases"));
                }
            }

            // Main-model instances are fetched once here rather than per instance; they are
            // scanned only when the design option "or main model" setting is on.
            var mainModelFamilyInstances = Common.GetMainModelFamilyInstances() as List<Element>;

            foreach (FamilyInstance familyInstance in familyInstances)
            {
                // Passes if the instance's design option is primary or, with the "or main model"
                // setting, if its id is among the main-model instances; an instance with no design
                // option can pass only through the main-model check.
                if (filters != null && filters.IsDesignOptionPrimaryFilterEnabled == true)
                {
                    bool isPrimaryDesignOption = false;
                    bool isInMainModel = false;
                    if (familyInstance.DesignOption != null)
                    {
                        if (familyInstance.DesignOption.IsPrimary == true)
                        {
                            isPrimaryDesignOption = true;
                        }
                    }

                    // if "or" is checked along with primary design option, check if in the main model as well...
                    if (filters.IsDesignOptionPrimaryFilterAndMainModelEnabled == true)
                    {
                        foreach (Element mainFamInstance in mainModelFamilyInstances)
                        {
                            // Ids are compared by integer value in a linear scan.
                            if (familyInstance.Id.IntegerValue == mainFamInstance.Id.IntegerValue)
                            {
                                isInMainModel = true;
                                break;
                            }
                        }
                    }

                    // if design option is not primary option and is not in the main model, continue...
                    if (isPrimaryDesignOption == false && isInMainModel == false)
                        continue;
                }

                // if "show only from active view" filter is checked, then check if the family instance is visible in the current view
                if (filters != null && filters.IsActiveViewFilterEnabled == true)
                {
                    // The active view's instances are queried again for each family instance;
                    // SingleOrDefault yields null when the instance is not displayed, and throws
                    // if the id occurs more than once.
                    FamilyInstance fam = Common.GetInstancesDisplayedInAView(currentDocument.ActiveView.Id)
                                            .Where(x => x.Id == familyInstance.Id)
                                            .SingleOrDefault();

                    bool shouldContinue = fam == null;

                    if (shouldContinue)
                        continue;
                }

                // level filter
                if (isLevelFilterEnabled)
                {
                    Level familyInstanceLevel = null;

                    bool isInLevelFilterNameList = false;

                    // The family instance is on a level
                    if (familyInstance.LevelId.IntegerValue != -1)
                    {
                        familyInstanceLevel = Common.GetLevels()
                                                        .Where(x => x.Id == familyInstance.LevelId)
                                                        .SingleOrDefault();

                        string familyInstanceLevelName = familyInstanceLevel.Name;

                        // loop through the level filters, see if they match
                        foreach (UserSettings2DS.LevelFilterRow lvlFilterRow in levelFilterRows)
                        {
                            string lvlFilterName = lvlFilterRow.LevelName;

                            // Trimming is used only for the blank test; the match uses the
                            // untrimmed name with a case-sensitive invariant-culture comparison,
                            // so "level 1" does not match "Level 1".
                            if (!String.IsNullOrEmpty(lvlFilterName) && !string.IsNullOrEmpty(lvlFilterName.Trim()))
                            {
                                if (familyInstanceLevelName.Equals(lvlFilterRow.LevelName, StringComparison.InvariantCulture))
                                {
                                    isInLevelFilterNameList = true;
                                    break;
                                }
                            }
                        }
                    }

                    // if the level name filters list does not contain this family instance's level,
                    // continue...
                    if (!isInLevelFilterNameList)
                        continue;
                }

                // Starts true so that, with no phase filter on, phases never block an instance;
                // the created, demolished and existed tests are OR'ed, each later one running only
                // if the earlier ones failed.
                bool isPhaseFilterPassed = true;
                List<Phase> phases;

                if (isPhaseCreatedFilterEnabled || isPhaseDemolishedFilterEnabled || isPhaseExistedFilterEnabled)
                {
                    isPhaseFilterPassed = false;

                    phases = Common.GetPhases();

                    if (isPhaseCreatedFilterEnabled && familyInstance.CreatedPhaseId != null)
                    {
                        foreach (Phase ph in phases)
                        {
                            // Requires both the chosen name to equal this phase's name and the
                            // instance's created phase to be that phase.
                            if (filters.PhaseCreatedName.Equals(ph.Name, StringComparison.InvariantCulture) && familyInstance.CreatedPhaseId == ph.Id)
                            {
                                isPhaseFilterPassed = true;
                                break;
                            }
                        }
                    }

                    if (!isPhaseFilterPassed)
                    {
                        if (isPhaseDemolishedFilterEnabled && familyInstance.DemolishedPhaseId != null)
                        {
                            foreach (Phase ph in phases)
                            {
                                if (filters.PhaseDemolishedName.Equals(ph.Name, StringComparison.InvariantCulture) && familyInstance.DemolishedPhaseId == ph.Id)
                                {
                                    isPhaseFilterPassed = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!isPhaseFilterPassed)
                    {
                        if (isPhaseExistedFilterEnabled)
                        {
                            // Built-in categories have negative ids; the < -1 test excludes -1 and
                            // positive ids before the cast to BuiltInCategory.
                            int familyInstanceCategoryBuiltInCategoryId = familyInstance.Category.Id.IntegerValue;

                            // If a built-in category, specifically a structural category, use the Structural Phase parameter value
                            if (familyInstanceCategoryBuiltInCategoryId < -1
                                && Common.IsBuiltInCategoryStructural((BuiltInCategory)familyInstanceCategoryBuiltInCategoryId))
                            {
                                // Passes when the structural phase parameter has a value whose
                                // display string equals the chosen existed-phase name exactly.
                                foreach (Parameter p in familyInstance.Parameters)
                                {
                                    // The Description parameter value may not be translated, so use the built-in parameter id directly...
                                    if (p.Id.IntegerValue == StructuralPhaseStatusParameterId
                                        && p.HasValue && p.AsElementId() != null
                                        && filters.PhaseExistedName.Equals(p.AsValueString(), StringComparison.InvariantCulture))
                                    {
                                        isPhaseFilterPassed = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // else, its an instance family, use the created and demolished phases...
                                int phaseIndex = Common.GetPhases().FindIndex(x => x.Name == filters.PhaseExistedName);

                                int? createdPhaseIndex = null;
                                int? demolishedPhaseIndex = null;

                                if (phaseIndex > -1)
                                {
                                    if (familyInstance.CreatedPhaseId != null)
                                    {
                                        createdPhaseIndex = Common.GetPhases().FindIndex(x => x.Id == familyInstance.CreatedPhaseId);
                                    }
                                    if (familyInstance.DemolishedPhaseId != null)
                                    {
                                        demolishedPhaseIndex = Common.GetPhases().FindIndex(x => x.Id == familyInstance.DemolishedPhaseId);
                                    }

                                    if (createdPhaseIndex != null)
                                    {
                                        // Example with phases [A, B, C] and B chosen (index 1):
                                        // created A (0) and a demolished id not in the list (-1)
                                        // passes; created A, demolished C (2) passes since 2 > 1;
                                        // created A, demolished B (1) fails; created C (2) fails
                                        // since 2 > 1.
                                        if (createdPhaseIndex <= phaseIndex)
                                        {
                                            // special case: demolished phase index = -1
                                            if (demolishedPhaseIndex == -1)
                                            {
                                                isPhaseFilterPassed = true;
                                            }

                                            // phase created? phase demolished?
                                            else if (demolishedPhaseIndex > phaseIndex)
                                            {
                                                // if demolished index = -1, then its not been demolished...
                                                // else if demolished phase index is greater than phase index...
                                                isPhaseFilterPassed = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Skips the instance when none of the enabled phase tests passed.
                    if (isPhaseFilterPassed == false)
                        continue;
                }

                // If the user hasn't selected any parameter filters...
                bool anyParameterFiltersSelected = category.GetParameterFilterRows().Any();

                // AND is the default; the category's filter row can switch to ANY.
                bool logicalFilterIsAnd = true;

                // Seeded true for AND and false for ANY, then updated by
                // FilterParameterListByOperator through ref as each parameter row is tested.
                bool anyParametersPassed = logicalFilterIsAnd;

                bool operatorPassed = false;

                bool parametersPassed = false;

                if (anyParameterFiltersSelected == true)
                {
                    // The UserSettings FilterRow is'nt the "real" filter row. Its nested under
                    // CategoryTable->ParametersFilterTable(child table). So, as for the filters,
                    // get the rows (FilterRow) for the category row...
                    UserSettings2DS.FilterRow filterRow = FilterTableFunctions.GetFilterForCategoryRow(category);

                    if (filterRow != null)
                    {
                        logicalFilterIsAnd = !filterRow.LogicalFilterAny;
                        anyParametersPassed = logicalFilterIsAnd;
                    }

                    foreach (UserSettings2DS.ParameterFilterRow pfr in category.GetParameterFilterRows())
                    {
                        string value = String.Empty;
                        decimal? valueAsDecimal = null;

                        bool isInstanceDisplayValue = false;

                        // Looks up the parameter on this instance by name and type id, then gets
                        // both its display string and its decimal value for the operator
                        // comparison.
                        DisplayBackgroundValue dispVal = ParameterValue.GetDisplayValueAndDecimalValue(Common.GetParameter(pfr.ParameterName, pfr.ParameterTypeID, familyInstance));

                        // An exact string match with the saved value marks a direct display match,
                        // independent of the operator.
                        if (dispVal.GetDisplayValue() == pfr.ValueAsString)
                        {
                            value = dispVal.GetDisplayValue();
                            valueAsDecimal = dispVal.GetParameterValueAsDecimal();
                            isInstanceDisplayValue = true;
                            parametersPassed = true;
                        }
                        else
                        {
                            value = dispVal.GetDisplayValue();
                            valueAsDecimal = dispVal.GetParameterValueAsDecimal();
                        }

                        // The helper applies the row's operator to the value and folds the outcome
                        // into the running result according to AND or ANY.
                        ParameterFunctions.FilterParameterListByOperator(pfr, value, valueAsDecimal, logicalFilterIsAnd, ref operatorPassed, ref anyParametersPassed);

                        // Overwritten on every row, so after the loop it reflects only the last
                        // parameter row: true when that row matched directly or the running result
                        // is true.
                        if (isInstanceDisplayValue == false && anyParametersPassed == false)
                        {
                            parametersPassed = false;
                        }
                        else
                        {
                            parametersPassed = true;
                        }
                    }
                }

                // With parameter filters, both the running result and the last-row flag must be
                // true; with none, every instance that reached this point is kept.
                if (anyParameterFiltersSelected == true && anyParametersPassed == true && parametersPassed == true)
                {
                    rtnFamilyInstances.Add(familyInstance);
                }
                else if (anyParameterFiltersSelected == false)
                {
                    rtnFamilyInstances.Add(familyInstance);
                }
            }

            // A new list, in the same order as the input.
            return rtnFamilyInstances;
        }
    }
}

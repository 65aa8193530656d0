/*
 * Fills the dashboard dataset's project-family tables from one Revit document for one project file
 * snapshot. ReadProjectFamilies walks the selected built-in and virtual categories, collecting
 * element types and then instances, and maps each element to a ProjectFamily row: a family row
 * keyed by the family's element id, or a shared row keyed by a category id when the element has no
 * family. GetOrAddProjectFamilyRow and the GetOrAddSystemProjectFamilyRow overloads look a row up
 * by id and snapshot before adding one, so a family or category gets one row per snapshot. The
 * AddProjectFamilyData overloads then pass each type or instance to the type,
 * parameter-definition, parameter-value and instance table helpers as the filter flags allow.
 * AddVirtualParameterValues and AddVirtualParameterValue record Revit family properties as virtual
 * parameter definitions and values on the family row.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Holds no state of its own. Every method works only on its arguments and on the DashboardDS
    /// that owns the passed rows, reached through Table.DataSet. Calls share data only through that
    /// dataset.
    /// </summary>
    internal static class ProjectFamilyTableFunctions
    {
        /// <summary>
        /// Entry point for reading project families. It returns at once when
        /// IncludeProjectFamilyDefinitions is off. It also returns whenever progress.ReportProgress
        /// answers true, and any rows added before that point stay in the dataset. Each built-in
        /// category takes two progress steps, one for types and one for instances. Each virtual
        /// category takes one step and collects only instances.
        /// </summary>
        internal static void ReadProjectFamilies(Autodesk.Revit.DB.Document document, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot, GetProjectDataFilters filters, ProjectDataAccessor progress)
        {
            // filters is checked first because the definitions flag is read from it. The document
            // and progress checks come after that flag, so neither is validated when the flag is
            // off.
            if (filters == null) { throw new System.ArgumentNullException("filters"); }
            if (!(filters.IncludeProjectFamilyDefinitions)) { return; }
            Common.GetValidation().ValidateProjectDocument(document);
            if ((progress == null)) { throw new System.ArgumentNullException("progress"); }
            // Counts progress units across all category loops below and feeds the percent formula;
            // it only grows.
            int step = 0;
            // Reports the starting 25 percent with a caption. Later calls pass null text and only
            // move the percentage.
            if (progress.ReportProgress("Reading Project Family Definitions", 25)) { return; }
            int categoryCount = 0;
            bool isVirtual = false;
            // Both flags start true and are cleared from the filters below. They are then passed
            // into the built-in and virtual category getters.
            bool includeImportsAndLinks = true;
            bool includeSchedules = true;
            // Starts empty and is filled only inside the built-in branch. When
            // FindElementsForBuiltInCategories is false, the virtual-category loop at the end
            // therefore iterates nothing.
            System.Collections.Generic.List<TELBEZO.Revit.DashboardData.VirtualCategory> virtualCategories = new System.Collections.Generic.List<TELBEZO.Revit.DashboardData.VirtualCategory>();
            if (!(filters.IncludeProjectImportsAndLinks))
            {
                includeImportsAndLinks = false;
            }
            if (!(filters.IncludeProjectScheduleDefinition))
            {
                includeSchedules = false;
            }
            if ((filters.FindElementsForBuiltInCategories))
            {
                System.Collections.Generic.List<Autodesk.Revit.DB.BuiltInCategory> builtInCategories = Common.GetBuiltInCategories(includeImportsAndLinks, includeSchedules);
                // This first pass only counts the selected categories, so the percent formula has
                // a fixed denominator before any elements are read. An empty
                // FilterProjectFamiliesByBuiltInCategories list selects every category the getter
                // returns.
                foreach (Autodesk.Revit.DB.BuiltInCategory category in builtInCategories)
                {
                    if ((filters.IncludesCategory(category) || (filters.FilterProjectFamiliesByBuiltInCategories.Count == 0)))
                    {
                        categoryCount = (categoryCount + 1);
                    }
                }
                if ((filters.FindElementsForVirtualCategories))
                {
                    // Virtual categories add to the same count. An empty
                    // FilterProjectFamiliesByVirtualCategories list selects all of them.
                    virtualCategories = Common.GetVirtualCategories(includeImportsAndLinks, includeSchedules);
                    foreach (TELBEZO.Revit.DashboardData.VirtualCategory virtualCategory in virtualCategories)
                    {
                        if ((filters.IncludesCategory(virtualCategory) || (filters.FilterProjectFamiliesByVirtualCategories.Count == 0)))
                        {
                            categoryCount = (categoryCount + 1);
                        }
                    }
                }
                // The second pass repeats the first pass's test, so step only advances for
                // categories that were counted. categoryCount is therefore at least one whenever
                // the division below runs.
                foreach (Autodesk.Revit.DB.BuiltInCategory category in builtInCategories)
                {
                    if ((filters.IncludesCategory(category) || (filters.FilterProjectFamiliesByBuiltInCategories.Count == 0)))
                    {
                        step = (step + 1);
                        // Maps progress into the 25 to 100 band using integer division. Example:
                        // with 3 built-in and 1 virtual category, categoryCount is 4 and the
                        // denominator is 12. Step 1 gives 25 + 75/12 = 31, and step 2 gives 25 +
                        // 150/12 = 37.
                        int percent = (25 + ((step * 75) / (3 * categoryCount)));
                        if (progress.ReportProgress(null, percent)) { return; }
                        // Collects the element types of this category, not its instances. Each
                        // type is mapped to its family row, or to the category's shared row when
                        // GetFamily yields null.
                        Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(document);
                        collector.OfClass(typeof(Autodesk.Revit.DB.ElementType));
                        collector.OfCategory(category);
                        foreach (Autodesk.Revit.DB.Element elementType in collector.ToElements())
                        {
                            // Checked once per element, so a large category can be stopped
                            // part-way. The percentage stays the same inside the loop.
                            if (progress.ReportProgress(null, percent)) { return; }
                            Autodesk.Revit.DB.Element family = Common.GetFamilyTypeReader().GetFamily(elementType);
                            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = null;
                            // Reset for each element because the same local is also written in the
                            // virtual-category loop.
                            isVirtual = false;
                            if ((family != null))
                            {
                                // The category id comes from the type element, not from the
                                // family. It only matters when this call is the one that creates
                                // the family row.
                                projFam = GetOrAddProjectFamilyRow(projFileSnapshot, family, Common.GetCategoryId(elementType), isVirtual, filters);
                            }
                            else
                            {
                                projFam = GetOrAddSystemProjectFamilyRow(elementType, projFileSnapshot);
                            }
                            // When no row comes back, the element is logged and the loop moves on
                            // to the next element.
                            if ((projFam != null))
                            {
                                AddProjectFamilyData(elementType, projFam, filters);
                            }
                            else
                            {
                                // The message carries the element's name, its id value and its
                                // unique id, so the element can be found in the model.
                                Common.WriteLog(String.Format(("Project Family Type {0}" + (" [Element Id: {1}; Unique Id {2}]" + (" is not a Family or " + 
                                                        "DirectShape Type and should be investigated.\n"))), elementType.Name, Common.GetIdValue(elementType.Id), Common.GetUniqueIdText(elementType)));
                            }
                        }
                        // The second step for this category covers its instances, so each built-in
                        // category moves progress twice.
                        step = (step + 1);
                        percent = (25 + ((step * 75) / (3 * categoryCount)));
                        if (progress.ReportProgress(null, percent)) { return; }
                        // The category, document and filters all go to the shared instance
                        // collector. Each instance it yields is mapped in the same way as the
                        // types above.
                        foreach (Autodesk.Revit.DB.Element instance in Common.GetFamilyInstanceCollector().GetFamilyInstances(category, document, filters))
                        {
                            if (progress.ReportProgress(null, percent)) { return; }
                            // The family is resolved through the instance collector here, not
                            // through the type reader used in the type loop.
                            Autodesk.Revit.DB.Element family = Common.GetFamilyInstanceCollector().GetFamily(instance);
                            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = null;
                            isVirtual = false;
                            if ((family != null))
                            {
                                projFam = GetOrAddProjectFamilyRow(projFileSnapshot, family, Common.GetCategoryId(instance), isVirtual, filters);
                            }
                            else
                            {
                                // Keyed by the instance's category id, so an instance without a
                                // family lands in the same shared row as the types of its
                                // category.
                                projFam = GetOrAddSystemProjectFamilyRow(instance, projFileSnapshot);
                            }
                            if ((projFam != null))
                            {
                                // Uses the instance overload. The family symbol may be null, and
                                // the null virtual category sends that overload down its built-in
                                // branch.
                                AddProjectFamilyData(Common.GetFamilyInstanceCollector().GetFamilySymbol(instance), instance, null, projFam, filters);
                            }
                            else
                            {
                                Common.WriteLog(String.Format(("Project Family Type {0}" 
                                                + (" [Element Id: {1}; Unique Id {2}]" + " is not a Family or DirectShape Instance and should be investigated.\n")),
                                                instance.Name, Common.GetIdValue(instance.Id), Common.GetUniqueIdText(instance)));
                            }
                        }
                    }
                }
            }
            // Virtual categories take a single step each and collect only instances, because no
            // type collector runs for them.
            if ((filters.FindElementsForVirtualCategories))
            {
                foreach (TELBEZO.Revit.DashboardData.VirtualCategory virtualCategory in virtualCategories)
                {
                    if ((filters.IncludesCategory(virtualCategory) || (filters.FilterProjectFamiliesByVirtualCategories.Count == 0)))
                    {
                        step = (step + 1);
                        // Uses the same denominator as the built-in loop, so virtual steps
                        // continue the same 25 to 100 scale.
                        int percent = (25 + ((step * 75) / (3 * categoryCount)));
                        if (progress.ReportProgress(null, percent)) { return; }
                        foreach (Autodesk.Revit.DB.Element instance in Common.GetFamilyInstanceCollector().GetFamilyInstances(virtualCategory, document, filters))
                        {
                            if (progress.ReportProgress(null, percent)) { return; }
                            Autodesk.Revit.DB.Element family = Common.GetFamilyInstanceCollector().GetFamily(instance);
                            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = null;
                            if ((family != null))
                            {
                                isVirtual = false;
                                // The virtual category enum is cast to int and passed as the
                                // category id for the family row if that row is created here.
                                projFam = GetOrAddProjectFamilyRow(projFileSnapshot, family, ((int)(virtualCategory)), isVirtual, filters);
                            }
                            else
                            {
                                isVirtual = true;
                                // An instance without a family is grouped under a row for the
                                // virtual category itself, keyed by the enum value.
                                projFam = GetOrAddSystemProjectFamilyRow(virtualCategory, projFileSnapshot);
                            }
                            if ((projFam != null))
                            {
                                // Passing the virtual category lets AddProjectFamilyData build the
                                // type row from that category when the instance has no family
                                // symbol.
                                AddProjectFamilyData(Common.GetFamilyInstanceCollector().GetFamilySymbol(instance), instance, virtualCategory, projFam, filters);
                            }
                            else
                            {
                                Common.WriteLog(string.Format(("Project Family Type {0}" + (" [Element Id: {1}; Unique Id {2}]" + (" is not a Family or " + ("DirectShape Instance and s" + 
                                                        "hould be investigated.\n")))),
                                            instance.Name, Common.GetIdValue(instance.Id), Common.GetUniqueIdText(instance)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type-level path used by the type loop. It adds type rows when IncludeProjectFamilyTypes
        /// is on and parameter definitions when that flag is on. It then writes the type's
        /// parameter values for the snapshot without any flag check here.
        /// </summary>
        private static void AddProjectFamilyData(Autodesk.Revit.DB.Element elementType, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam, GetProjectDataFilters filters)
        {
            if ((projFam == null)) { throw new System.ArgumentNullException("projFam"); }
            if ((filters == null)) { throw new System.ArgumentNullException("filters"); }
            if ((filters.IncludeProjectFamilyTypes))
            {
                ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(elementType, projFam, filters);
            }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = (TELBEZO.Revit.DashboardData.DashboardDS)projFam.Table.DataSet;
            // The snapshot row is read back from the dataset by id, because only the family row is
            // passed in.
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot = dashboardDS.ProjectFileSnapshot.FindByID(projFam.ProjectFileSnapshotID);
            if ((filters.IncludeProjectFamilyParameterDefinitions))
            {
                ProjectFamilyParameterDefinitionTableFunctions.GatherProjectFamilyParameterDefinitions(elementType, projFam, filters);
            }
            // Not gated by any flag in this method; filters is handed on to the helper.
            ProjectFamilyTypeParameterValueTableFunctions.PopulateParameterValuesForType(elementType, projFileSnapshot, filters);
        }

        /// <summary>
        /// Instance-level overload. When IncludeProjectFamilyTypes is on a type row is required,
        /// so it throws if none can be found or created.
        /// </summary>
        private static void AddProjectFamilyData(Autodesk.Revit.DB.Element familySymbol, Autodesk.Revit.DB.Element revitFamily, System.Nullable<TELBEZO.Revit.DashboardData.VirtualCategory> virtualCategory, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam, GetProjectDataFilters filters)
        {
            // familySymbol may be null, and virtualCategory may be null. Only filters and
            // revitFamily are required.
            if ((filters == null)) { throw new System.ArgumentNullException("filters"); }
            if ((revitFamily == null)) { throw new System.ArgumentNullException("revitFamily"); }
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow projFamType = null;
            // Chooses where the type row comes from. The family symbol is used when present;
            // otherwise the element itself is used when there is no virtual category; otherwise
            // the virtual category value is used. Each branch calls a different
            // AddFamilyTypesForPhases overload.
            if (filters.IncludeProjectFamilyTypes)
            {
                if ((familySymbol != null))
                {
                    projFamType = ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(familySymbol, projFam, filters);
                }
                else if ((virtualCategory == null))
                {
                    projFamType = ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(revitFamily, projFam, revitFamily.Document, filters);
                }
                else
                {
                    projFamType = ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(virtualCategory.Value, projFam, revitFamily.Document, filters);
                }
            }
            // When types are off, projFamType stays null and no exception is thrown. Nothing below
            // runs in that case, because every later step sits inside the same flag.
            if (filters.IncludeProjectFamilyTypes && (projFamType == null)) { throw new System.Exception(String.Format("No Project Family Type could be found or created for {0}.", revitFamily.Name)); }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFam.Table.DataSet));
            if (filters.IncludeProjectFamilyTypes)
            {
                if (filters.IncludeProjectFamilyParameterDefinitions)
                {
                    // Passes both the symbol, which may be null, and the element to the definition
                    // helper.
                    ProjectFamilyParameterDefinitionTableFunctions.GatherProjectFamilyParameterDefinitions(familySymbol, revitFamily, projFam, filters);
                }
                // Type parameter values are written only when a symbol exists. Instances that fell
                // back to the element or to a virtual category get no type values from this call.
                if ((familySymbol != null))
                {
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot = dashboardDS.ProjectFileSnapshot.FindByID(projFam.ProjectFileSnapshotID);
                    ProjectFamilyTypeParameterValueTableFunctions.PopulateParameterValuesForType(familySymbol, projFileSnapshot, filters);
                }
                // The instance row hangs off projFamType, which the throw above has already made
                // non-null at this point.
                if (filters.IncludeProjectFamilyInstances)
                {
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow projFamInstance = ProjectFamilyInstanceTableFunctions.Fill_ProjectFamilyInstanceTable(revitFamily, projFamType, filters);
                    if ((filters.IncludeProjectFamilyInstanceParameterValues))
                    {
                        // The true argument here differs from the false passed when a family's own
                        // parameters are read in GetOrAddProjectFamilyRow. Each returned parameter
                        // must still pass IncludesParameter before a value row is added.
                        foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterReader().GetAllParameters(revitFamily, dashboardDS, true, filters))
                        {
                            if ((filters.IncludesParameter(parameter)))
                            {
                                ProjectFamilyInstanceParameterValueTableFunctions.AddParameterValueRow(parameter, projFamInstance, revitFamily.Document);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the family row for this family and snapshot, creating it the first time it is
        /// needed. Parameter definitions, parameter values and virtual values are gathered only
        /// when the row is created. Later types and instances of the same family therefore reuse
        /// the row without repeating that work.
        /// </summary>
        internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow GetOrAddProjectFamilyRow(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot, Autodesk.Revit.DB.Element family, int categoryId, bool isVirtual, GetProjectDataFilters filters)
        {
            if ((projFileSnapshot == null)) { throw new System.ArgumentNullException("projFileSnapshot"); }
            if ((family == null)) { throw new System.ArgumentNullException("family"); }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFileSnapshot.Table.DataSet));
            // The key is the family's element id plus the snapshot id, so the same family in
            // another snapshot gets its own row.
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(Common.GetIdValue(family.Id), projFileSnapshot.ID);
            if ((projFam == null))
            {
                TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow = null;
                // Only the first caller's categoryId is used, because later calls find the
                // existing row and skip this block.
                categoryRow = dashboardDS.Category.FindByID(categoryId, false);
                bool isSystemFamily = false;
                // Rows made here always carry isSystemFamily false. Rows for elements without a
                // family come from GetOrAddSystemProjectFamilyRow instead.
                projFam = dashboardDS.ProjectFamily.AddProjectFamilyRow(Common.GetIdValue(family.Id), projFileSnapshot, categoryRow, isSystemFamily, family.Name, isVirtual, Common.GetUniqueIdReader().GetUniqueID(family));
                if ((filters.IncludeProjectFamilyParameterDefinitions))
                {
                    // Adds one definition row under the new family row for each parameter that
                    // IncludesParameter accepts.
                    foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterReader().GetAllParameters(family, dashboardDS, false, filters))
                    {
                        if ((filters.IncludesParameter(parameter)))
                        {
                            ProjectFamilyParameterDefinitionTableFunctions.GetProjectFamilyParameterDefinitionRow(parameter, false, projFam);
                        }
                    }
                }
                if ((filters.IncludeProjectFamilyParameterValues))
                {
                    // Family parameter values are gathered per snapshot, and only while the row is
                    // new.
                    ProjectFamilyParameterValueTableFunctions.GatherProjectFamilyParameterValues(family, projFileSnapshot, filters);
                    // The stored CategoryID is cast to BuiltInCategory to test it against the
                    // exclusion list. A row created from a virtual category carries the enum's
                    // number, and that number is compared in the same way.
                    Autodesk.Revit.DB.BuiltInCategory builtInCategory = ((Autodesk.Revit.DB.BuiltInCategory)(projFam.CategoryID));
                    if ((((filters != null) 
                                && (filters.IncludeAllVirtualParameterValues 
                                && !filters.ExcludeVirtualParametersByBuiltInCategories.Contains(builtInCategory)))))
                    {
                        // Runs only when the parameter-values flag and
                        // IncludeAllVirtualParameterValues are both on, and the category is not in
                        // ExcludeVirtualParametersByBuiltInCategories.
                        AddVirtualParameterValues(projFam, family, filters);
                    }
                }
            }
            return projFam;
        }

        internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow GetOrAddProjectFamilyRow(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot, Autodesk.Revit.DB.Element family, bool isVirtual, GetProjectDataFilters filters)
        {
            // Takes the category id from the family element itself, not from a type or an
            // instance.
            return GetOrAddProjectFamilyRow(projFileSnapshot, family, Common.GetCategoryId(family), isVirtual, filters);
        }

        /// <summary>
        /// Returns the shared row for an element that has no family. The row is keyed by the
        /// category id, stored in the ElementID column. Every such element of one category in one
        /// snapshot therefore maps to a single row.
        /// </summary>
        internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow GetOrAddSystemProjectFamilyRow(Autodesk.Revit.DB.Element element, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot)
        {
            if ((projFileSnapshot == null)) { throw new System.ArgumentNullException("projFileSnapshot"); }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFileSnapshot.Table.DataSet));
            int categoryId = Common.GetCategoryId(element);
            // The name is chosen in this order: the category name in parentheses, then
            // (DirectShape) for an ImportInstance with no category, otherwise None. Example: a
            // category named Floors gives (Floors). The name is fixed when the row is first
            // created; later elements of the same category do not rename it.
            string familyName = "None";
            if ((element.Category != null))
            {
                familyName = ("(" + element.Category.Name + ")");
            }
            else if ((element is Autodesk.Revit.DB.ImportInstance))
            {
                familyName = "(DirectShape)";
            }
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = null;
            // The category id is widened to long and looked up in the element-id position of the
            // key.
            projFam = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(((long)(categoryId)), projFileSnapshot.ID);
            if ((projFam == null))
            {
                TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID(categoryId, false);
                bool isSystemFamily = true;
                bool isVirtual = false;
                // Created as a system family that is not virtual, with an empty unique id.
                projFam = dashboardDS.ProjectFamily.AddProjectFamilyRow(((long)(categoryId)), projFileSnapshot, categoryRow, isSystemFamily, familyName, isVirtual, string.Empty);
            }
            return projFam;
        }

        /// <summary>
        /// Returns the row for instances of a virtual category that have no family. The row is
        /// keyed by the enum value and marked virtual rather than system. Its name is the enum name
        /// after an opening parenthesis.
        /// </summary>
        internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow GetOrAddSystemProjectFamilyRow(TELBEZO.Revit.DashboardData.VirtualCategory virtualCategory, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot)
        {
            if ((projFileSnapshot == null)) { throw new System.ArgumentNullException("projFileSnapshot"); }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFileSnapshot.Table.DataSet));
            int categoryId = ((int)(virtualCategory));
            string familyName = ("(" + virtualCategory.ToString());
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = null;
            projFam = dashboardDS.ProjectFamily.FindByElementIDProjectFileSnapshotID(((long)(categoryId)), projFileSnapshot.ID);
            if ((projFam == null))
            {
                // The Category table is searched with the enum value, and the result is linked to
                // the new row.
                TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID(((int)(virtualCategory)), false);
                bool isSystemFamily = false;
                bool isVirtual = true;
                projFam = dashboardDS.ProjectFamily.AddProjectFamilyRow(((long)(categoryId)), projFileSnapshot, categoryRow, isSystemFamily, familyName, isVirtual, string.Empty);
            }
            return projFam;
        }

        /// <summary>
        /// Variant that also records type, instance and instance parameter rows for an element
        /// without a family. The row comes from the two-argument overload. Type rows are built from
        /// the element and its document. Instance rows follow only when both
        /// IncludeProjectFamilyTypes and IncludeProjectFamilyInstances are on.
        /// </summary>
        internal static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow GetOrAddSystemProjectFamilyRow(Autodesk.Revit.DB.Element element, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow projFileSnapshot, GetProjectDataFilters filters)
        {
            if ((projFileSnapshot == null)) { throw new System.ArgumentNullException("projFileSnapshot"); }
            if ((element == null)) { throw new System.ArgumentNullException("revitFamily"); }
            if ((filters == null)) { throw new System.ArgumentNullException("filters"); }
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam = GetOrAddSystemProjectFamilyRow(element, projFileSnapshot);
            if ((filters.IncludeProjectFamilyTypes))
            {
                // Uses the element and its document to build the type row, with no family symbol
                // involved.
                TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow projFamType = ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(element, projFam, element.Document, filters);
                if ((filters.IncludeProjectFamilyInstances))
                {
                    ProjectFamilyInstanceTableFunctions.Fill_ProjectFamilyInstanceTable(element, projFamType, filters);
                    if ((filters.IncludeProjectFamilyInstanceParameterValues))
                    {
                        // Instance parameter values are written for the whole element through the
                        // snapshot row. AddProjectFamilyData instead adds them one parameter at a
                        // time.
                        ProjectFamilyInstanceParameterValueTableFunctions.AddParameterValueRows(element, projFileSnapshot, filters);
                    }
                }
            }
            return projFam;
        }

        /// <summary>
        /// Records Revit properties as virtual parameter values on the family row. Each property is
        /// read inside its own try block. A failing read is passed to
        /// HandleVirtualParameterException, and the next property is still tried. Every block
        /// checks IncludesVirtualParameter with the property's name before it reads anything.
        /// </summary>
        private static void AddVirtualParameterValues(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam, Autodesk.Revit.DB.Element element, GetProjectDataFilters filters)
        {
            if ((projFam == null)) { throw new System.ArgumentNullException("projFam"); }
            if ((filters == null)) { throw new System.ArgumentNullException("filters"); }
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFam.Table.DataSet));
            bool isVirtualParameter = true;
            // These locals are shared by all the blocks below. Each block assigns the values it
            // passes before it calls AddVirtualParameterValue.
            TELBEZO.Revit.DashboardData.ProjectVirtualParameter virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.Invalid;
            string parameterName = string.Empty;
            // double.MinValue and the long equal to int.MinValue mean no value.
            // AddVirtualParameterValue turns them into nulls on the value row.
            double valueInSystemUnits = double.MinValue;
            string valueAsString = string.Empty;
            long valueAsElementId = -2147483648L;
            TELBEZO.Revit.DashboardData.DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            Autodesk.Revit.DB.StorageType storageType = Autodesk.Revit.DB.StorageType.None;
            Autodesk.Revit.DB.ForgeTypeId unitTypeId = null;
            Autodesk.Revit.DB.Family family;
            try
            {
                virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Family_Unique_ID;
                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                // Blank or whitespace-only unique ids are skipped, so no row is written for them.
                if ((filters.IncludesVirtualParameter(parameterName) 
                            && !string.IsNullOrEmpty(element.UniqueId) 
                            && !string.IsNullOrEmpty(element.UniqueId.Trim())))
                {
                    unitTypeId = null;
                    valueAsString = element.UniqueId;
                    valueInSystemUnits = double.MinValue;
                    valueAsElementId = -2147483648L;
                    // Text spec and Identity Data group. These rows give the definition its
                    // parameter type and group when the definition is first created.
                    specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.String.Text);
                    groupTypeIdRow = TELBEZO.Revit.DashboardData.GroupTypeIdTableExtensions.FindByGroupTypeId(dashboardDS.GroupTypeId, Autodesk.Revit.DB.GroupTypeId.IdentityData);
                    storageType = Autodesk.Revit.DB.StorageType.String;
                    isVirtualParameter = true;
                    AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
            }
            catch (System.Exception ex)
            {
                HandleVirtualParameterException(element, virtualParameter, ex);
            }
            try
            {
                virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Family_Name;
                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                // Same pattern as the unique id block: a blank or whitespace-only name writes
                // nothing.
                if ((filters.IncludesVirtualParameter(parameterName) 
                            && !string.IsNullOrEmpty(element.Name) 
                            && !string.IsNullOrEmpty(element.Name.Trim())))
                {
                    unitTypeId = null;
                    valueAsString = element.Name;
                    valueInSystemUnits = double.MinValue;
                    valueAsElementId = -2147483648L;
                    specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.String.Text);
                    groupTypeIdRow = TELBEZO.Revit.DashboardData.GroupTypeIdTableExtensions.FindByGroupTypeId(dashboardDS.GroupTypeId, Autodesk.Revit.DB.GroupTypeId.IdentityData);
                    storageType = Autodesk.Revit.DB.StorageType.String;
                    isVirtualParameter = true;
                    AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
            }
            catch (System.Exception ex)
            {
                HandleVirtualParameterException(element, virtualParameter, ex);
            }
            family = null;
            if ((element != null))
            {
                // The cast yields null for anything that is not a Revit Family. Such elements stop
                // after the two text values above.
                family = (element as Autodesk.Revit.DB.Family);
            }
            if ((family != null))
            {
                bool isCurtainPanelCategory = false;
                // CategoryID is compared with a fixed set of values. Only rows in that set get the
                // spacing, tile pattern and placement type values.
                switch (((int)(projFam.CategoryID)))
                {
                    case -2009531:
                    case -2009511:
                    case -2009510:
                    case -2005025:
                    case -2000341:
                    case -2000340:
                    case -2000323:
                    case -2000322:
                    case -2000321:
                    case -2000320:
                    case -2000173:
                    case -2000172:
                    case -2000090:
                        isCurtainPanelCategory = true;
                        break;
                }
                if (isCurtainPanelCategory)
                {
                    try
                    {
                        virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Curtain_Panel_Horizontal_Spacing;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                        if ((filters.IncludesVirtualParameter(parameterName)))
                        {
                            // Spacing is stored in feet as the system value. The text form appends
                            // Common.FeetUnitSuffix to the double's ToString, which follows the
                            // current culture. Example: 2.5 becomes "2.5" followed by the suffix.
                            unitTypeId = Autodesk.Revit.DB.UnitTypeId.Feet;
                            valueInSystemUnits = family.CurtainPanelHorizontalSpacing;
                            valueAsString = string.Concat(valueInSystemUnits.ToString(), Common.FeetUnitSuffix);
                            valueAsElementId = -2147483648L;
                            specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Length);
                            groupTypeIdRow = TELBEZO.Revit.DashboardData.GroupTypeIdTableExtensions.FindByGroupTypeId(dashboardDS.GroupTypeId, Autodesk.Revit.DB.GroupTypeId.Geometry);
                            storageType = Autodesk.Revit.DB.StorageType.Double;
                            isVirtualParameter = true;
                            AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        HandleVirtualParameterException(family, virtualParameter, ex);
                    }
                    try
                    {
                        virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Curtain_Panel_Tile_Pattern;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                        if ((filters.IncludesVirtualParameter(parameterName)))
                        {
                            unitTypeId = null;
                            // Enum properties store their numeric value as an Integer value and
                            // their enum name as the text. They use the virtual-invalid spec and
                            // group rows.
                            valueInSystemUnits = ((int)(family.CurtainPanelTilePattern));
                            valueAsString = family.CurtainPanelTilePattern.ToString();
                            valueAsElementId = -2147483648L;
                            specTypeIdRow = dashboardDS.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = Autodesk.Revit.DB.StorageType.Integer;
                            isVirtualParameter = true;
                            AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        HandleVirtualParameterException(family, virtualParameter, ex);
                    }
                    try
                    {
                        virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Curtain_Panel_Vertical_Spacing;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                        if ((filters.IncludesVirtualParameter(parameterName)))
                        {
                            unitTypeId = Autodesk.Revit.DB.UnitTypeId.Feet;
                            valueInSystemUnits = family.CurtainPanelVerticalSpacing;
                            valueAsString = string.Concat(valueInSystemUnits.ToString(), Common.FeetUnitSuffix);
                            valueAsElementId = -2147483648L;
                            specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Length);
                            groupTypeIdRow = TELBEZO.Revit.DashboardData.GroupTypeIdTableExtensions.FindByGroupTypeId(dashboardDS.GroupTypeId, Autodesk.Revit.DB.GroupTypeId.Geometry);
                            storageType = Autodesk.Revit.DB.StorageType.Double;
                            isVirtualParameter = true;
                            AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        HandleVirtualParameterException(family, virtualParameter, ex);
                    }
                    try
                    {
                        virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Family_Placement_Type;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                        if ((filters.IncludesVirtualParameter(parameterName)))
                        {
                            unitTypeId = null;
                            // Same enum pattern as the tile pattern: the number as the value and
                            // the enum name as the text.
                            valueInSystemUnits = ((int)(family.FamilyPlacementType));
                            valueAsString = family.FamilyPlacementType.ToString();
                            valueAsElementId = -2147483648L;
                            specTypeIdRow = dashboardDS.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = Autodesk.Revit.DB.StorageType.Integer;
                            isVirtualParameter = true;
                            AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        HandleVirtualParameterException(family, virtualParameter, ex);
                    }
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Is_Conceptual_Mass_Family;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        // Yes/No properties store 1.0 or 0.0 with Integer storage and the YesNo
                        // spec, next to the text Yes or No.
                        if (family.IsConceptualMassFamily)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Is_Curtain_Panel_Family;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        if (family.IsCurtainPanelFamily)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Is_Editable;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        // Same Yes/No pattern, read from the family's IsEditable property.
                        if (family.IsEditable)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Is_InPlace;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        if (family.IsInPlace)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Is_System_Family;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        // Read from the dataset row's IsSystemFamily flag, not from the Revit
                        // family. Rows created by GetOrAddProjectFamilyRow carry false.
                        if (projFam.IsSystemFamily)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Show_Spatial_Element_Calculation_Point;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        if (family.ShowSpatialElementCalculationPoint)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_Structural_Material_Type;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        // Uses the Structural group row, while the spec stays the virtual-invalid
                        // row.
                        valueInSystemUnits = ((int)(family.StructuralMaterialType));
                        valueAsString = family.StructuralMaterialType.ToString();
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = dashboardDS.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = TELBEZO.Revit.DashboardData.GroupTypeIdTableExtensions.FindByGroupTypeId(dashboardDS.GroupTypeId, Autodesk.Revit.DB.GroupTypeId.Structural);
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.FamProp_View_Specific;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                    if ((filters.IncludesVirtualParameter(parameterName)))
                    {
                        unitTypeId = null;
                        if (family.ViewSpecific)
                        {
                            valueInSystemUnits = 1.0;
                            valueAsString = "Yes";
                        }
                        else
                        {
                            valueInSystemUnits = 0.0;
                            valueAsString = "No";
                        }
                        valueAsElementId = -2147483648L;
                        specTypeIdRow = TELBEZO.Revit.DashboardData.SpecTypeIdTableExtensions.FindBySpecTypeId(dashboardDS.SpecTypeId, Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = Autodesk.Revit.DB.StorageType.Integer;
                        isVirtualParameter = true;
                        AddVirtualParameterValue(virtualParameter, projFam, isVirtualParameter, valueInSystemUnits, valueAsString, valueAsElementId, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    HandleVirtualParameterException(family, virtualParameter, ex);
                }
            }
        }
        
        /// <summary>
        /// Adds one value row for a virtual parameter and creates its definition the first time it
        /// is needed. The definition key is the virtual parameter's enum value, the snapshot id and
        /// the family's element id. Each family therefore gets its own definition per property, and
        /// later calls reuse it.
        /// </summary>
        private static TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterValueRow AddVirtualParameterValue(TELBEZO.Revit.DashboardData.ProjectVirtualParameter virtualParameter, TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projFam, bool isVirtualParameter, double valueInSystemUnits, string valueAsString, long valueAsElementId, Autodesk.Revit.DB.ForgeTypeId unitTypeId, TELBEZO.Revit.DashboardData.DashboardDS.GroupTypeIdRow groupTypeIdRow, TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow, Autodesk.Revit.DB.StorageType storageType)
        {
            if ((projFam == null)) { throw new System.ArgumentNullException("projFam"); }
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow paramDef = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterValueRow paramValue = null;
            TELBEZO.Revit.DashboardData.DashboardDS dashboardDS = ((TELBEZO.Revit.DashboardData.DashboardDS)(projFam.Table.DataSet));
            // The enum value is widened to long to fill the element-id position of the definition
            // key.
            paramDef = dashboardDS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(((long)(((int)(virtualParameter)))), projFam.ProjectFileSnapshotID, projFam.ElementID);
            if ((paramDef == null))
            {
                string emptyText = string.Empty;
                bool isShared = false;
                bool isInstance = false;
                bool isVisible = true;
                bool isUserModifiable = true;
                bool isReporting = false;
                bool isFormulaDriven = false;
                TELBEZO.Revit.DashboardData.DashboardDS.StorageTypeRow storageTypeRow = dashboardDS.StorageType.FindByID(((int)(storageType)), false);
                TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow parameterTypeRow = null;
                // The parameter type falls back to row id 0 when the spec row is missing or has no
                // linked parameter type.
                if ((specTypeIdRow != null))
                {
                    parameterTypeRow = specTypeIdRow.ParameterTypeRow;
                }
                if ((parameterTypeRow == null))
                {
                    parameterTypeRow = dashboardDS.ParameterType.FindByID(0);
                }
                TELBEZO.Revit.DashboardData.DashboardDS.ParameterGroupRow parameterGroupRow = null;
                // The group falls back to row id -1 when no group row was given or its legacy enum
                // value is null.
                if (((groupTypeIdRow != null) 
                            && !groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull()))
                {
                    parameterGroupRow = dashboardDS.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue, false);
                }
                if ((parameterGroupRow == null))
                {
                    parameterGroupRow = dashboardDS.ParameterGroup.FindByID(-1);
                }
                string parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(virtualParameter);
                string formula = string.Empty;
                bool isVirtual = true;
                // The definition is added as type-level, visible, user-modifiable, not shared, not
                // reporting, not formula-driven and with no category. The caller's spec and group
                // rows are attached to it.
                paramDef = dashboardDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(((long)(((int)(virtualParameter)))), projFam.ProjectFileSnapshotID, projFam.ElementID, parameterName, parameterGroupRow, parameterTypeRow, storageTypeRow, isShared, isReporting, isVirtualParameter, isInstance, isVisible, isUserModifiable, isFormulaDriven, emptyText, int.MinValue, ((int)(virtualParameter)), ((TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow)(null)), formula, isVirtual, specTypeIdRow, groupTypeIdRow, ((string)(null)));
                // The built-in parameter id, parameter type id and shared GUID columns are cleared
                // to null on the new definition.
                paramDef.SetBuiltInParameterIDNull();
                paramDef.SetParameterTypeIdTypeIDNull();
                paramDef.SetSharedParameterGUIDNull();
            }
            bool hasValue = true;
            System.Nullable<double> valueInDisplayUnits = null;
            System.Nullable<int> intValueInDisplayUnits = null;
            TELBEZO.Revit.DashboardData.DashboardDS.SymbolTypeIdRow symbolRow = null;
            System.Nullable<double> doubleValue = null;
            System.Nullable<int> intValue = null;
            // double.MinValue means no numeric value, so both typed values stay null for the
            // symbol lookup.
            if ((valueInSystemUnits != -1.7976931348623157E+308))
            {
                // The switch reads the stored definition's storage type, so a definition created
                // by an earlier call decides how this value is converted. Convert.ToInt32 rounds
                // to the nearest integer, with ties to even: 1.0 gives 1 and 2.5 gives 2.
                switch (((Autodesk.Revit.DB.StorageType)(paramDef.StorageTypeID)))
                {
                    case Autodesk.Revit.DB.StorageType.Integer:
                        intValue = System.Convert.ToInt32(valueInSystemUnits);
                        break;
                    case Autodesk.Revit.DB.StorageType.Double:
                        doubleValue = valueInSystemUnits;
                        break;
                }
            }
            // Only numeric storage types get a display symbol and a display value. String values
            // keep both null.
            if (((paramDef.StorageTypeID == ((int)(Autodesk.Revit.DB.StorageType.Double))) 
                        || (paramDef.StorageTypeID == ((int)(Autodesk.Revit.DB.StorageType.Integer)))))
            {
                symbolRow = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(paramDef.Name, ((Autodesk.Revit.DB.StorageType)(paramDef.StorageTypeID)), unitTypeId, paramDef.SpecTypeIdRow, hasValue, doubleValue, intValue, valueAsString, dashboardDS, out valueInDisplayUnits, out intValueInDisplayUnits);
                // For integer storage the display value comes from the integer output converted to
                // double, and replaces whatever the double output held.
                if ((storageType == Autodesk.Revit.DB.StorageType.Integer))
                {
                    if (intValueInDisplayUnits.HasValue)
                    {
                        valueInDisplayUnits = ((double)(intValueInDisplayUnits.Value));
                    }
                    else
                    {
                        valueInDisplayUnits = null;
                    }
                }
            }
            // The row is added with double.MinValue in the display-units slot, plus the symbol
            // text and prefix flag when a symbol was found. The checks below then set the unused
            // columns to null.
            paramValue = dashboardDS.ProjectFamilyParameterValue.AddProjectFamilyParameterValueRow(paramDef.ElementID, projFam.ProjectFileSnapshotID, projFam.ElementID, hasValue, paramDef.IsReadOnly, valueAsElementId, valueAsString, valueInSystemUnits, -1.7976931348623157E+308, ((TELBEZO.Revit.DashboardData.DashboardDS.UnitSymbolRow)(null)), (symbolRow != null ? symbolRow.Symbol : ((string)(null))), (symbolRow != null ? symbolRow.IsPrefixed : false));
            if ((symbolRow == null))
            {
                // With no symbol, the prefix flag is stored as null rather than false.
                paramValue.SetDisplayUnitsSymbolIsPrefixedNull();
            }
            // int.MinValue as the element id means there is no element reference.
            if ((valueAsElementId == -2147483648))
            {
                paramValue.SetValueAsElementIDNull();
            }
            // The no-value marker becomes a null system value, so the placeholder is not stored as
            // a real number.
            if ((valueInSystemUnits == -1.7976931348623157E+308))
            {
                paramValue.SetValueInSystemUnitsNull();
            }
            // The display value set here overwrites the placeholder passed to the add call.
            if (valueInDisplayUnits.HasValue)
            {
                paramValue.ValueInDisplayUnits = valueInDisplayUnits.Value;
            }
            else
            {
                paramValue.SetValueInDisplayUnitsNull();
            }
            return paramValue;
        }
        
        /// <summary>
        /// Called from each catch block in AddVirtualParameterValues with the element, the virtual
        /// parameter being read and the caught exception. Once it returns, that method moves on to
        /// the next property.
        /// </summary>
        internal static void HandleVirtualParameterException(Autodesk.Revit.DB.Element element, TELBEZO.Revit.DashboardData.ProjectVirtualParameter virtualParameter, System.Exception exception)
        {
        }
    }
}

/*
 * Builds the ProjectFamily part of a dashboard snapshot from an open Revit project document,
 * adding rows to the typed DashboardDS data set that owns the given snapshot row.
 * GetProjectFamilyTable first walks the built-in categories, reading each one's element types and
 * then its placed instances, and afterwards the virtual categories. For every element it finds or
 * creates a family row keyed by element ID and snapshot ID, so repeated elements of one family
 * share one row, and parameter data is gathered only when that row is first added. Type, instance,
 * definition and value rows are delegated to sibling table-function classes, each gated by a flag
 * on GetProjectDataFilters. Family-level virtual parameters are built here as definition and value
 * rows whose IDs come from the ProjectVirtualParameter enumeration.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Holds no fields. Every method reads and writes only the data set it reaches through its row
    /// arguments, so callers share state through DashboardDS rather than through this class.
    /// </summary>
    internal static class ProjectFamilyTableFunctions
    {
        /// <summary>
        /// Entry point for the family table. The filters null check and the
        /// IncludeProjectFamilyDefinitions switch come first, so a disabled run returns without
        /// validating the document or touching dataAccessor. Progress runs from 25 upward. Any
        /// UpdateGetProjectDataProgressInfo call that returns true ends the method at once, and
        /// rows already added stay in the data set. Elements whose family lookup yields nothing are
        /// grouped under a per-category pseudo-family row. An element whose family row still comes
        /// back null is logged as a warning and skipped, and the run continues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetProjectFamilyTable(Document document, DashboardDS.ProjectFileSnapshotRow projectFileSnapshot, GetProjectDataFilters filters, ProjectDataAccessor dataAccessor)
        {
            // filters is required because its flags decide every later branch.
            if (filters == null)
                throw new System.ArgumentNullException(StringTable.Get(0x47E));

            // When family definitions are not requested, nothing else in the family table is
            // gathered, since type, instance and parameter rows all hang off family rows.
            if (!filters.IncludeProjectFamilyDefinitions)
                return;

            DashboardDS DS = (DashboardDS)projectFileSnapshot.Table.DataSet;

            //Add ProjectFamilies
            Common.GetDocumentValidator().ValidateProjectDocument(document);

            // This check runs after document validation, so a null accessor is reported only for a
            // valid project document.
            if (dataAccessor == null)
                throw new System.ArgumentNullException(StringTable.Get(0x618));

            // Holds the number of categories that pass the filter and is the denominator of every
            // progress step below. The first status update sets 25 percent, and a true result
            // stops the method before any category work.
            int categoriesToProcess = 0;

            //Change status text and update progressbar to 25% when starting this method
            if (dataAccessor.UpdateGetProjectDataProgressInfo(StringTable.Get(0x642), 25))
                return;

            //Loop through all ProjectElements
            Int32 elementsDbCtr = 0;
            // Passed only to GetOrAddProjectFamilyRow, which stores it on newly added family rows.
            // It is reset before each call so a value from an earlier element never carries over.
            bool bUsingBoundingBoxFilter = false;
            bool includeImportsAndLinks = true;
            bool includeSchedules = true;
            // Stays empty unless FindElementsForBuiltInCategories and
            // FindElementsForVirtualCategories are both set, because it is filled only inside the
            // built-in block. When it is empty, the virtual-category loop at the end has nothing
            // to walk.
            List<VirtualCategory> virtualCategoryList = new List<VirtualCategory>();

            // Imports and links, and schedules, are opt-in by filter. These two flags narrow the
            // category lists that Common returns, for built-in and virtual categories alike.
            if (!filters.IncludeProjectImportsAndLinks)
                includeImportsAndLinks = false;

            if (!filters.IncludeProjectScheduleDefinition)
                includeSchedules = false;

            if (filters.FindElementsForBuiltInCategories)
            {
                // This first pass only counts. The processing loop repeats the same inclusion
                // test, so the count matches the number of categories actually processed.
                List<BuiltInCategory> builtInCategories = Common.GetBuiltInCategories(includeImportsAndLinks, includeSchedules);

                foreach (BuiltInCategory builtInCategory in builtInCategories)
                {
                    // An empty FilterProjectFamiliesByBuiltInCategories list means no restriction,
                    // so every listed category counts. Otherwise only categories accepted by
                    // IsCategoryIncluded count.
                    if (filters.IsCategoryIncluded(builtInCategory) || filters.FilterProjectFamiliesByBuiltInCategories.Count == 0)
                        categoriesToProcess++;
                }

                // Virtual categories are added to the same total so the percentage spans both
                // loops.
                if (filters.FindElementsForVirtualCategories)
                {
                    virtualCategoryList = Common.GetVirtualCategories(includeImportsAndLinks, includeSchedules);

                    foreach (VirtualCategory virtualCategory in virtualCategoryList)
                    {
                        if (filters.IsCategoryIncluded(virtualCategory) || filters.FilterProjectFamiliesByVirtualCategories.Count == 0)
                            categoriesToProcess++;
                    }
                }

                FilteredElementCollector processedCategories = new FilteredElementCollector(document);

                // Second pass. For each included built-in category, element types are read first
                // and placed instances second, and each phase advances the counter by one.
                foreach (BuiltInCategory builtInCategory in builtInCategories)
                {
                    if (filters.IsCategoryIncluded(builtInCategory) || filters.FilterProjectFamiliesByBuiltInCategories.Count == 0)
                    {
                        // Built-in categories add two steps each (types, then instances) and
                        // virtual categories add one, which is why the step size divides by three
                        // times the category count.
                        elementsDbCtr++;

                        // Uses integer arithmetic. With categoriesToProcess = 4, all built-in: the
                        // first step gives 25 + 75 / 12 = 31, the second gives 25 + 150 / 12 = 37,
                        // and the eighth gives 25 + 600 / 12 = 75. The denominator cannot be zero
                        // here because this branch runs only for a category that was counted.
                        int percentage = 25 + (elementsDbCtr * 75) / (3 * categoriesToProcess);

                        //change progress bar 
                        if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                            return;

                        // Collects the element types, not instances, of this category. For each
                        // type the owning family is resolved and the type's own descendant data is
                        // stored.
                        FilteredElementCollector objColl = new FilteredElementCollector(document);
                        objColl.OfClass(typeof(ElementType));
                        objColl.OfCategory(builtInCategory);
                        Element builtInCategorFamily;

                        // ToElements materializes the collector's matches. Each type is visited
                        // once, but several types of one family resolve to the same family row by
                        // lookup.
                        foreach (Element currTypeElem in objColl.ToElements())
                        {
                            builtInCategorFamily = null;

                            // Progress is re-sent for each element with the same percentage,
                            // giving the receiver a chance to stop the run mid-category.
                            if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                                return;

                            //Get Family
                            builtInCategorFamily = Common.GetElementTypeFunctions().GetFamily(currTypeElem);

                            DashboardDS.ProjectFamilyRow projectFamily = null;

                            bUsingBoundingBoxFilter = false;

                            // A type with a family goes under that family's row, with the category
                            // ID taken from the type element. A type with no family goes under a
                            // pseudo-family row keyed by its category ID.
                            if (builtInCategorFamily != null)
                                projectFamily = GetOrAddProjectFamilyRow(projectFileSnapshot, builtInCategorFamily, Common.GetCategoryID(currTypeElem), bUsingBoundingBoxFilter, filters);
                            else
                                projectFamily = GetOrAddCategoryProjectFamilyRow(currTypeElem, projectFileSnapshot);

                            // A null row produces a warning with the element's name, ID value and
                            // category instead of an exception, and the loop moves to the next
                            // type.
                            if (projectFamily != null)
                                GetORAddProjectFamilyDescendantInformation(currTypeElem, projectFamily, filters);
                            else
                                Common.LogWarning(String.Format(StringTable.Get(0x696), currTypeElem.Name, Common.GetElementIdValue(currTypeElem.Id), Common.GetCategoryName(currTypeElem)));
                        }

                        // Marks the start of the instance phase for this category, so the bar
                        // moves once between types and instances.
                        elementsDbCtr++;

                        percentage = 25 + (elementsDbCtr * 75) / (3 * categoriesToProcess);

                        //change progress bar 
                        if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                            return;

                        // Placed instances of the same category, as selected by GetFamilyInstances
                        // under the current filters. A family already stored during the type phase
                        // is found again by lookup rather than added twice.
                        foreach (Element familyInstance in Common.GetFamilyInstanceFunctions().GetFamilyInstances(builtInCategory, document, filters))
                        {
                            if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                                return;

                            // The family is resolved through the family-instance helper here, not
                            // the element-type helper used in the type phase.
                            Element builtinCategoryFamily = Common.GetFamilyInstanceFunctions().GetFamily(familyInstance);

                            DashboardDS.ProjectFamilyRow projectFamily = null;

                            bUsingBoundingBoxFilter = false;

                            if (builtinCategoryFamily != null)
                                projectFamily = GetOrAddProjectFamilyRow(projectFileSnapshot, builtinCategoryFamily, Common.GetCategoryID(familyInstance), bUsingBoundingBoxFilter, filters);
                            else
                                projectFamily = GetOrAddCategoryProjectFamilyRow(familyInstance, projectFileSnapshot);

                            // virtualCategory is passed as null, so when the instance has no
                            // family symbol the descendant method builds the type row from the
                            // instance itself.
                            if (projectFamily != null)
                                GetORAddProjectFamilyDescendantInformation(Common.GetFamilyInstanceFunctions().GetFamilySymbol(familyInstance), familyInstance, null, projectFamily, filters);
                            else
                                Common.LogWarning(String.Format(StringTable.Get(0x756), familyInstance.Name, Common.GetElementIdValue(familyInstance.Id), Common.GetCategoryName(familyInstance)));
                        }
                    }
                } //(BuiltInCategory builtInCategory in builtInCategories)
            } //if (filters.FindElementsForBuiltInCategories)

            // Virtual categories have no element-type phase. Each one contributes one progress
            // step, and only its instances are visited.
            if (filters.FindElementsForVirtualCategories)
            {
                // Walks the list filled during counting with the same inclusion test, so its steps
                // continue the numbering left by the built-in loop.
                foreach (VirtualCategory virtualCategory in virtualCategoryList)
                {
                    if (filters.IsCategoryIncluded(virtualCategory) || filters.FilterProjectFamiliesByVirtualCategories.Count == 0)
                    {
                        // One step per virtual category. With two built-in categories and one
                        // virtual, categoriesToProcess = 3. The built-in loop ends at count 4 with
                        // 25 + 300 / 9 = 58, and the virtual step at count 5 gives 25 + 375 / 9 =
                        // 66.
                        elementsDbCtr++;

                        int percentage = 25 + (elementsDbCtr * 75) / (3 * categoriesToProcess);

                        //change progress bar 
                        if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                            return;

                        // When a family exists, its row is filed under the virtual category's
                        // integer value instead of the element's own category ID.
                        foreach (Element familyInstance in Common.GetFamilyInstanceFunctions().GetFamilyInstances(virtualCategory, document, filters))
                        {
                            if (dataAccessor.UpdateGetProjectDataProgressInfo(null, percentage))
                                return;

                            Element builtinCategoryFamily = Common.GetFamilyInstanceFunctions().GetFamily(familyInstance);

                            DashboardDS.ProjectFamilyRow projectFamily = null;

                            if (builtinCategoryFamily != null)
                            {
                                bUsingBoundingBoxFilter = false;
                                projectFamily = GetOrAddProjectFamilyRow(projectFileSnapshot, builtinCategoryFamily, (int)virtualCategory, bUsingBoundingBoxFilter, filters);
                            }
                            else
                            {
                                // The per-virtual-category pseudo-family row gets its bounding-box
                                // flag set to true inside
                                // GetOrAddCategoryProjectFamilyRow(VirtualCategory, ...), which
                                // takes no flag argument.
                                bUsingBoundingBoxFilter = true;
                                projectFamily = GetOrAddCategoryProjectFamilyRow(virtualCategory, projectFileSnapshot);
                            }

                            // Passing the virtual category lets the descendant method build a type
                            // row from it when the instance has no family symbol.
                            if (projectFamily != null)
                                GetORAddProjectFamilyDescendantInformation(Common.GetFamilyInstanceFunctions().GetFamilySymbol(familyInstance), familyInstance, virtualCategory, projectFamily, filters);
                            else
                                Common.LogWarning(String.Format(StringTable.Get(0x756), familyInstance.Name, Common.GetElementIdValue(familyInstance.Id), Common.GetCategoryName(familyInstance)));
                        }
                    }
                } //(VirtualCategory virtualCategory in virtualCategoryList)
            } //if (filters.FindElementsForVirtualCategories)
        }

        /// <summary>
        /// Stores the data under an element type that is already filed under projectFamily: its
        /// type row, its family parameter definitions and its type parameter values. Type and
        /// definition rows depend on their filter flags. The type parameter value call runs on
        /// every call and receives the filters to make its own selection. The snapshot row is
        /// recovered from the family row's ProjectFileSnapshotID, so callers need not pass it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetORAddProjectFamilyDescendantInformation(Element builtinCategoryfamilyTypes, DashboardDS.ProjectFamilyRow projectFamily, GetProjectDataFilters filters)
        {
            // projectFamily and filters are required. builtinCategoryfamilyTypes is passed on
            // without a check.
            if (projectFamily == null)
                throw new System.ArgumentNullException(StringTable.Get(0x576));

            if (filters == null)
                throw new System.ArgumentNullException(StringTable.Get(0x47E));

            //Store ProjectFamilyType info when option is true
            if (filters.IncludeProjectFamilyTypes)
                ProjectFamilyTypeTableFunctions.GetORAddProjectFamilyTypeInformation(builtinCategoryfamilyTypes, projectFamily, filters);

            // Looked up in the snapshot table of the same data set that holds the family row,
            // using the snapshot ID the family row was created with.
            DashboardDS.ProjectFileSnapshotRow iProjectFileSnapshotRow = ((DashboardDS)projectFamily.Table.DataSet).ProjectFileSnapshot.FindByID(projectFamily.ProjectFileSnapshotID);

            if (filters.IncludeProjectFamilyParameterDefinitions)
                ProjectFamilyParameterDefinitionTableFunctions.GetORAddProjectFamilyParameterDefinitionInformation(builtinCategoryfamilyTypes, projectFamily, filters);

            ProjectFamilyTypeParameterValueTableFunctions.GetORAddProjectFamilyTypeParameterValueInformation(builtinCategoryfamilyTypes, iProjectFileSnapshotRow, filters);
        }

        /// <summary>
        /// Instance variant. It creates or finds the type row for the instance, then optionally
        /// writes parameter definitions, type parameter values, the instance row and its parameter
        /// values. Everything after the type row is written only when IncludeProjectFamilyTypes is
        /// set, because instance rows attach to a type row. builtinCategoryfamilyTypes is null when
        /// the instance has no family symbol, and familyInstance must not be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetORAddProjectFamilyDescendantInformation(Element builtinCategoryfamilyTypes, Element familyInstance, VirtualCategory? virtualCategory, DashboardDS.ProjectFamilyRow projectFamily, GetProjectDataFilters filters)
        {
            if (filters == null)
                throw new System.ArgumentNullException(StringTable.Get(0x47E));

            // familyInstance is required because its Document is used and the type row may be
            // built from it.
            if (familyInstance == null)
                throw new System.ArgumentNullException(StringTable.Get(0x3E0));

            // Stays null when types are not requested, and the check below throws only when types
            // were requested.
            DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = null;

            //Store ProjectFamilyType info when option is true
            if (filters.IncludeProjectFamilyTypes)
            {
                //Get family type element when not null
                if (builtinCategoryfamilyTypes != null)
                {
                    // With a symbol, the type row is keyed on the symbol, so all instances of one
                    // type share it. Without a symbol, the row is derived from the instance itself
                    // when no virtual category was passed, or from the virtual category otherwise.
                    projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.GetORAddProjectFamilyTypeInformation(builtinCategoryfamilyTypes, projectFamily, filters);
                }
                else
                {
                    //Element is described by a Revit category
                    if (!virtualCategory.HasValue)
                        projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.GetORAddProjectFamilyTypeInformationWithoutSymbol(familyInstance, projectFamily, familyInstance.Document, filters);
                    else
                        projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.GetORAddProjectFamilyTypeInformationWithoutSymbol(virtualCategory.Value, projectFamily, familyInstance.Document, filters);
                }
            }

            // A type row is needed before instances can be attached. When
            // IncludeProjectFamilyTypes is false the row is never set and nothing below runs,
            // so no exception is raised in that case.
            if (filters.IncludeProjectFamilyTypes && projectFamilyTypeRow == null)
                throw new System.Exception(String.Format(StringTable.Get(0x820), familyInstance.Name));

            DashboardDS DS = (DashboardDS)projectFamily.Table.DataSet;

            // Definitions are read through the overload that takes both the symbol, which may be
            // null, and the instance.
            if (filters.IncludeProjectFamilyTypes)
            {
                if (filters.IncludeProjectFamilyParameterDefinitions)
                    ProjectFamilyParameterDefinitionTableFunctions.GetORAddProjectFamilyParameterDefinitionInformation(builtinCategoryfamilyTypes, familyInstance, projectFamily, filters);

                // Type parameter values need a real symbol, so instances without one get none
                // here.
                if (builtinCategoryfamilyTypes != null)
                {
                    DashboardDS.ProjectFileSnapshotRow iProjectFileSnapshotRow = DS.ProjectFileSnapshot.FindByID(projectFamily.ProjectFileSnapshotID);
                    ProjectFamilyTypeParameterValueTableFunctions.GetORAddProjectFamilyTypeParameterValueInformation(builtinCategoryfamilyTypes, iProjectFileSnapshotRow, filters);
                }

                // The instance row is attached to projectFamilyTypeRow, which the earlier throw
                // guarantees is non-null at this point.
                if (filters.IncludeProjectFamilyInstances)
                {
                    DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = ProjectFamilyInstanceTableFunctions.GetORAddProjectFamilyInstanceInformation(familyInstance, projectFamilyTypeRow, filters);

                    if (filters.IncludeProjectFamilyInstanceParameterValues)
                    {
                        // The third argument is true here and false in GetOrAddProjectFamilyRow.
                        // Each returned parameter is checked again with IsParameterIncluded before
                        // a value row is written against the instance row.
                        foreach (Autodesk.Revit.DB.Parameter parameter in Common.GetParameterFunctions().GetAllParameters(familyInstance, DS, true, filters))
                        {
                            if (filters.IsParameterIncluded(parameter))
                            {
                                ProjectFamilyInstanceParameterValueTableFunctions.GetORAddProjectFamilyInstanceParameterValueInformation(parameter, projectFamilyInstanceRow, familyInstance.Document);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get-or-add for a real family. It looks up the family row by the family element's ID
        /// value and the snapshot ID, and returns an existing row unchanged. Only a new row
        /// triggers reading the family's parameter definitions, its parameter values and, when
        /// allowed, its virtual parameter values. That work therefore runs once per family per
        /// snapshot, even though the scan meets the family through many types and instances.
        /// filters must be non-null whenever a new row is added, because it is read there without a
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyRow GetOrAddProjectFamilyRow(DashboardDS.ProjectFileSnapshotRow projectFileSnapshot, Element builtinCategoryFamily, int categoryID, bool usingBoundingBoxFilter, GetProjectDataFilters filters)
        {
            if (projectFileSnapshot == null)
                throw new System.ArgumentNullException(StringTable.Get(0x44E));

            if (builtinCategoryFamily == null)
                throw new System.ArgumentNullException(StringTable.Get(0x5D6));

            DashboardDS DS = (DashboardDS)projectFileSnapshot.Table.DataSet;

            // The pair of element ID value and snapshot ID is the lookup key, so the same family
            // in two snapshots of one data set gets two rows.
            DashboardDS.ProjectFamilyRow projectFamily = DS.ProjectFamily.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(builtinCategoryFamily.Id), projectFileSnapshot.ID);

            // Everything inside this block runs only for a new row. An existing row is returned
            // without refreshing its parameter data.
            if (projectFamily == null)
            {
                // Whatever FindByID returns for this category ID is passed straight to
                // AddProjectFamilyRow.
                DashboardDS.CategoryRow iCategoryRow = DS.Category.FindByID(categoryID, false);
                // Rows for real families are stored with isSystemFamily false here. The
                // per-category pseudo-family rows set this flag themselves.
                bool isSystemFamily = false;
                projectFamily = DS.ProjectFamily.AddProjectFamilyRow(Common.GetElementIdValue(builtinCategoryFamily.Id), projectFileSnapshot, iCategoryRow, isSystemFamily, builtinCategoryFamily.Name, usingBoundingBoxFilter, Common.GetUniqueIdFunctions().GetUniqueID(builtinCategoryFamily));

                //Store ProjectFamilyParameterDefinitions
                if (filters.IncludeProjectFamilyParameterDefinitions)
                {
                    // Definitions come from the parameters GetAllParameters returns for the family
                    // element. Each is kept only when IsParameterIncluded accepts it, and is added
                    // or found through GetORAddProjectFamilyParameterDefinitionRow.
                    foreach (Autodesk.Revit.DB.Parameter param in Common.GetParameterFunctions().GetAllParameters(builtinCategoryFamily, DS, false, filters))
                    {
                        if (filters.IsParameterIncluded(param))
                            ProjectFamilyParameterDefinitionTableFunctions.GetORAddProjectFamilyParameterDefinitionRow(param, false, projectFamily);
                    }
                }

                // Family parameter values are read for the snapshot first, then the virtual ones
                // are added for this family row.
                if (filters.IncludeProjectFamilyParameterValues)
                {
                    //Store FamilyParameterValues
                    ProjectFamilyParameterValueTableFunctions.GetORAddProjectFamilyParameterValueInformation(builtinCategoryFamily, projectFileSnapshot, filters);

                    // The category ID stored on the new row is read back as a BuiltInCategory so
                    // it can be matched against ExcludeVirtualParametersByBuiltInCategories.
                    // Virtual values are added only when IncludeAllVirtualParameterValues is set
                    // and this category is not excluded.
                    BuiltInCategory builtInCategory = (BuiltInCategory)projectFamily.CategoryID;

                    //Options allow for retrieval of All virtual parameters, so create new ProjectFamilyParameterValues on the fly based on what Categories are virtualized.
                    if (filters != null && filters.IncludeAllVirtualParameterValues && !filters.ExcludeVirtualParametersByBuiltInCategories.Contains(builtInCategory))
                        AddAdditionalCategorySpecificProjectFamilyParameterValue(projectFamily, builtinCategoryFamily, filters);
                }
            }

            return projectFamily;
        }

        /// <summary>
        /// Convenience overload that takes the category ID from the family element itself. The scan
        /// in GetProjectFamilyTable passes its IDs explicitly instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyRow GetOrAddProjectFamilyRow(DashboardDS.ProjectFileSnapshotRow projectFileSnapshot, Element builtinCategoryFamily, bool usingBoundingBoxFilter, GetProjectDataFilters filters)
        {
            return GetOrAddProjectFamilyRow(projectFileSnapshot, builtinCategoryFamily, Common.GetCategoryID(builtinCategoryFamily), usingBoundingBoxFilter, filters);
        }

        /// <summary>
        /// Get-or-add for elements that have no family. It keeps one pseudo-family row per category
        /// and snapshot, keyed by the category ID in the ElementID position. The row is stored with
        /// isSystemFamily true, the bounding-box flag false and an empty unique ID. No parameter
        /// data is gathered for these rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyRow GetOrAddCategoryProjectFamilyRow(Element builtinCategoryFamily, DashboardDS.ProjectFileSnapshotRow projectFileSnapshot)
        {
            // Only the snapshot row is checked. builtinCategoryFamily is used for its Category
            // without a check.
            if (projectFileSnapshot == null)
                throw new System.ArgumentNullException(StringTable.Get(0x44E));

            DashboardDS DS = (DashboardDS)projectFileSnapshot.Table.DataSet;

            int categoryID = Common.GetCategoryID(builtinCategoryFamily);
            // The row name falls back to a fixed table string. When the element has a category,
            // the name is a fixed prefix followed by the category name. A category-less import
            // instance uses a separate fixed string.
            string categoryName = StringTable.Get(0x8B0);

            if (builtinCategoryFamily.Category != null)
            {
                categoryName = StringTable.Get(0x8C6) + builtinCategoryFamily.Category.Name;
            }
            else if (builtinCategoryFamily is ImportInstance)
            {
                categoryName = StringTable.Get(0x32E);
            }

            DashboardDS.ProjectFamilyRow projectFamily = null;

            // The category ID is the ElementID half of the key, so every family-less element of
            // one category in one snapshot maps to the same row.
            projectFamily = DS.ProjectFamily.FindByElementIDProjectFileSnapshotID(categoryID, projectFileSnapshot.ID);

            if (projectFamily == null)
            {
                DashboardDS.CategoryRow iCategoryRow = DS.Category.FindByID(categoryID, false);

                // Stored as a system family, unlike rows for real families and for virtual
                // categories.
                bool isSystemFamily = true;
                bool usingBoundingBoxFilter = false;

                projectFamily = DS.ProjectFamily.AddProjectFamilyRow(categoryID, projectFileSnapshot, iCategoryRow, isSystemFamily, categoryName, usingBoundingBoxFilter, string.Empty);
            }

            return projectFamily;
        }

        /// <summary>
        /// Virtual-category counterpart. It keeps one pseudo-family row per virtual category and
        /// snapshot, keyed by the enumeration's integer value. The row is named with a fixed prefix
        /// plus the member name, and stored with isSystemFamily false and the bounding-box flag
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyRow GetOrAddCategoryProjectFamilyRow(VirtualCategory virtualCategory, DashboardDS.ProjectFileSnapshotRow projectFileSnapshot)
        {
            if (projectFileSnapshot == null)
                throw new System.ArgumentNullException(StringTable.Get(0x44E));

            DashboardDS DS = (DashboardDS)projectFileSnapshot.Table.DataSet;

            // The enumeration's integer serves as the pseudo-family's ElementID and is also used
            // to look up its category row.
            int categoryID = (int)virtualCategory;
            // Enum ToString gives the member name, or the number as text when the value has no
            // named member.
            string categoryName = StringTable.Get(0x8DC) + virtualCategory.ToString();

            DashboardDS.ProjectFamilyRow projectFamily = null;

            projectFamily = DS.ProjectFamily.FindByElementIDProjectFileSnapshotID(categoryID, projectFileSnapshot.ID);

            if (projectFamily == null)
            {
                DashboardDS.CategoryRow iCategoryRow = DS.Category.FindByID((int)virtualCategory, false);

                bool isSystemFamily = false;
                bool usingBoundingBoxFilter = true;

                projectFamily = DS.ProjectFamily.AddProjectFamilyRow(categoryID, projectFileSnapshot, iCategoryRow, isSystemFamily, categoryName, usingBoundingBoxFilter, string.Empty);
            }

            return projectFamily;
        }

        /// <summary>
        /// Combines the category pseudo-family row with the rows below it for one element. It
        /// writes a type row built without a symbol, then the instance row and the instance
        /// parameter values, each gated by its filter flag. All three arguments are checked for
        /// null before any row is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyRow GetOrAddCategoryProjectFamilyRow(Element builtinCategoryFamily, DashboardDS.ProjectFileSnapshotRow projectFileSnapshot, GetProjectDataFilters filters)
        {
            if (projectFileSnapshot == null)
                throw new System.ArgumentNullException(StringTable.Get(0x44E));

            if (builtinCategoryFamily == null)
                throw new System.ArgumentNullException(StringTable.Get(0x3E0));

            if (filters == null)
                throw new System.ArgumentNullException(StringTable.Get(0x47E));

            // The pseudo-family row is shared by every family-less element of the category. The
            // rows below are found or added for this element.
            DashboardDS.ProjectFamilyRow projectFamily = GetOrAddCategoryProjectFamilyRow(builtinCategoryFamily, projectFileSnapshot);

            if (filters.IncludeProjectFamilyTypes)
            {
                // The type row is created from the element itself, so the instance row below
                // attaches to that type row.
                DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.GetORAddProjectFamilyTypeInformationWithoutSymbol(builtinCategoryFamily, projectFamily, builtinCategoryFamily.Document, filters);

                if (filters.IncludeProjectFamilyInstances)
                {
                    ProjectFamilyInstanceTableFunctions.GetORAddProjectFamilyInstanceInformation(builtinCategoryFamily, projectFamilyTypeRow, filters);

                    if (filters.IncludeProjectFamilyInstanceParameterValues)
                    {
                        // Instance values are written by element and snapshot, not against the
                        // instance row returned above.
                        ProjectFamilyInstanceParameterValueTableFunctions.GetORAddProjectFamilyInstanceParameterValues(builtinCategoryFamily, projectFileSnapshot, filters);
                    }
                }
            }

            return projectFamily;
        }


        /// <summary>
        /// Adds virtual parameter values that are read from the family element and the project family row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddAdditionalCategorySpecificProjectFamilyParameterValue(DashboardDS.ProjectFamilyRow projectFamily, Element builtinCategoryFamily, GetProjectDataFilters filters)
        {
            // Each virtual parameter is handled in its own try block, so a property that throws
            // for one family skips only that parameter. The exception goes to HandleException and
            // processing continues with the next block. Type Id and Type Name apply to any
            // element; the remaining blocks need the element to be a Family.
            if (projectFamily == null)
                throw new System.ArgumentNullException(StringTable.Get(0x5F4));

            if (filters == null)
                throw new System.ArgumentNullException(StringTable.Get(0x47E));

            // Sentinels are used throughout: double.MinValue means no numeric value and
            // int.MinValue means no element ID. AddCategorySpecificProjectFamilyParameterValue
            // turns both into DBNull columns, so every block resets them before its call.
            bool isReadOnly = true;
            // Holds -1 until the first block assigns a member. Every block assigns it before any
            // call that can throw, so HandleException receives the parameter being processed.
            ProjectVirtualParameter iVirtualParameter = (ProjectVirtualParameter)(-1);
            string valueAsString = string.Empty;
            double valueDbl = double.MinValue;
            string valueStr = string.Empty;
            long valueAsElementID = int.MinValue;
            BuiltInParameterGroup parameterGroupType = BuiltInParameterGroup.INVALID;
            ParameterType parameterType = ParameterType.Invalid;
            StorageType storageType = StorageType.None;
            DisplayUnitType? displayUnitType = null;

            //Add Type Id
            try
            {
                // Type Id stores the element's UniqueId as a string. The block is skipped when
                // UniqueId is null, empty or only whitespace, so no value row is written with a
                // blank ID.
                iVirtualParameter = ProjectVirtualParameter.virtualId;
                // Each block filters by the name returned for the enumeration member, not by the
                // member itself.
                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                if (filters.IsVirtualParameterIncluded(valueAsString) && !String.IsNullOrEmpty(builtinCategoryFamily.UniqueId) && !String.IsNullOrEmpty(builtinCategoryFamily.UniqueId.Trim()))
                {
                    displayUnitType = null;
                    valueStr = builtinCategoryFamily.UniqueId;
                    valueDbl = double.MinValue;
                    valueAsElementID = int.MinValue;
                    parameterType = ParameterType.Invalid;
                    parameterGroupType = BuiltInParameterGroup.PG_DATA;
                    storageType = StorageType.String;
                    isReadOnly = true;

                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                }
            }
            catch (System.Exception ex)
            {
                //May exist when not in a family - mostly a placeholder to handle errors
                HandleException(builtinCategoryFamily, iVirtualParameter, ex);
            }

            //Add Type Name
            try
            {
                // Type Name follows the same rules as Type Id, using the element's Name.
                iVirtualParameter = ProjectVirtualParameter.virtualTypeName;
                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                if (filters.IsVirtualParameterIncluded(valueAsString) && !String.IsNullOrEmpty(builtinCategoryFamily.Name) && !String.IsNullOrEmpty(builtinCategoryFamily.Name.Trim()))
                {
                    displayUnitType = null;
                    valueStr = builtinCategoryFamily.Name;
                    valueDbl = double.MinValue;
                    valueAsElementID = int.MinValue;
                    parameterType = ParameterType.Invalid;
                    parameterGroupType = BuiltInParameterGroup.PG_DATA;
                    storageType = StorageType.String;
                    isReadOnly = true;

                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                }
            }
            catch (System.Exception ex)
            {
                //May exist when not in a family - mostly a placeholder to handle errors
                HandleException(builtinCategoryFamily, iVirtualParameter, ex);
            }

            Family iFamily = null;

            // The as-cast yields null for any element that is not a Family, which skips every
            // Family-only block below.
            if (builtinCategoryFamily != null)
                iFamily = builtinCategoryFamily as Family;

            if (iFamily != null)
            {
                //Get property values only available from a Family
                BuiltInCategory builtInCategory = (BuiltInCategory)projectFamily.CategoryID;

                // The switch selects only the curtain-related properties. The yes/no and material
                // blocks after it run for every Family, whatever its category.
                switch (builtInCategory)
                {
                    // The three curtain categories share one case and get four curtain values. Any
                    // other category leaves the switch without a default and adds none.
                    case BuiltInCategory.OST_CurtainWallMullions:
                    case BuiltInCategory.OST_CurtainWallPanels:
                    case BuiltInCategory.OST_CurtaSystem:
                        {
                            try
                            {
                                iVirtualParameter = ProjectVirtualParameter.virtualCuratinPanelVerticalSpacing;
                                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                                if (filters.IsVirtualParameterIncluded(valueAsString))
                                {
                                    // Length values are marked in decimal feet, Revit's internal
                                    // length unit. The text is the raw number followed by
                                    // Common.DecimalFeetSymbol, so 4 becomes "4" plus that symbol.
                                    displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    valueDbl = iFamily.CurtainPanelHorizontalSpacing;
                                    valueStr = valueDbl.ToString() + Common.DecimalFeetSymbol;
                                    valueAsElementID = int.MinValue;
                                    parameterType = ParameterType.Length;
                                    parameterGroupType = BuiltInParameterGroup.PG_GENERAL;
                                    storageType = StorageType.Double;
                                    isReadOnly = true;

                                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                //May exist when not in a family - mostly a placeholder to handle errors
                                HandleException(iFamily, iVirtualParameter, ex);
                            }

                            try
                            {
                                iVirtualParameter = ProjectVirtualParameter.virtualCurtainPanelTilePattern;
                                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                                if (filters.IsVirtualParameterIncluded(valueAsString))
                                {
                                    displayUnitType = null;
                                    // Enumeration-backed values store the numeric member as the
                                    // number and the member name as text. Their storage is
                                    // Integer, so the number later passes through Convert.ToInt32,
                                    // and a member with value 2 is stored as 2 with its name.
                                    valueDbl = (int)iFamily.CurtainPanelTilePattern; //Use an index value
                                    valueStr = iFamily.CurtainPanelTilePattern.ToString(); //Use a defined constant string value
                                    valueAsElementID = int.MinValue;
                                    parameterType = ParameterType.Invalid;
                                    parameterGroupType = BuiltInParameterGroup.INVALID;
                                    storageType = StorageType.Integer;
                                    isReadOnly = true;

                                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                //May exist when not in a family - mostly a placeholder to handle errors
                                HandleException(iFamily, iVirtualParameter, ex);
                            }

                            try
                            {
                                iVirtualParameter = ProjectVirtualParameter.virtualCuratinPanelHorizontalSpacing;
                                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                                if (filters.IsVirtualParameterIncluded(valueAsString))
                                {
                                    displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    valueDbl = iFamily.CurtainPanelVerticalSpacing;
                                    valueStr = valueDbl.ToString() + Common.DecimalFeetSymbol;
                                    valueAsElementID = int.MinValue;
                                    parameterType = ParameterType.Length;
                                    parameterGroupType = BuiltInParameterGroup.PG_GENERAL;
                                    storageType = StorageType.Double;
                                    isReadOnly = true;

                                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                //May exist when not in a family - mostly a placeholder to handle errors
                                HandleException(iFamily, iVirtualParameter, ex);
                            }

                            try
                            {
                                iVirtualParameter = ProjectVirtualParameter.virtualCurtainPanelPlacementType;
                                valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                                if (filters.IsVirtualParameterIncluded(valueAsString))
                                {
                                    displayUnitType = null;
                                    // The numeric value and the text both come from
                                    // FamilyPlacementType.
                                    valueDbl = (int)iFamily.FamilyPlacementType; //Use an index value
                                    valueStr = iFamily.FamilyPlacementType.ToString(); //Use a defined constant string value
                                    valueAsElementID = int.MinValue;
                                    parameterType = ParameterType.Invalid;
                                    parameterGroupType = BuiltInParameterGroup.INVALID;
                                    storageType = StorageType.Integer;
                                    isReadOnly = true;

                                    AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                //May exist when not in a family - mostly a placeholder to handle errors
                                HandleException(iFamily, iVirtualParameter, ex);
                            }

                            break;
                        }
                }

                try
                {
                    // Yes/no values are encoded as 1 or 0 with the matching fixed table strings,
                    // stored as Integer with parameter type YesNo. A true flag therefore becomes
                    // valueInt 1 downstream.
                    iVirtualParameter = ProjectVirtualParameter.virtualIsAdaptive;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        if (iFamily.IsConceptualMassFamily)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }
                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsCurtainPanel;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;

                        if (iFamily.IsCurtainPanelFamily)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }

                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;
                        valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsEditable;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        if (iFamily.IsEditable)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }

                        valueAsElementID = int.MinValue;
                        displayUnitType = null;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsInPlace;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        if (iFamily.IsInPlace)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }

                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;
                        valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsSystemFamily;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        // Read from the family row, not from the Family element. Rows added by
                        // GetOrAddProjectFamilyRow carry isSystemFamily false, so for those the
                        // stored value is 0.
                        if (projectFamily.IsSystemFamily)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }
                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;
                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsWorkPlaneBased;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        if (iFamily.ShowSpatialElementCalculationPoint)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }

                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualGetStructuralMaterialType;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        // Stored like the other enumeration values, grouped under PG_MATERIALS.
                        valueDbl = (int)iFamily.StructuralMaterialType;
                        valueStr = iFamily.StructuralMaterialType.ToString();
                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.Invalid;
                        parameterGroupType = BuiltInParameterGroup.PG_MATERIALS;
                        storageType = StorageType.Integer;
                        isReadOnly = true;

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }

                try
                {
                    iVirtualParameter = ProjectVirtualParameter.virtualIsViewSpecific;
                    valueAsString = ProjectVirtualParameterFunctions.GetVirtualParameterName(iVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(valueAsString))
                    {
                        displayUnitType = null;
                        if (iFamily.ViewSpecific)
                        {
                            valueDbl = 1;
                            valueStr = StringTable.Get(0x52A);
                        }
                        else
                        {
                            valueDbl = 0;
                            valueStr = StringTable.Get(0x530);
                        }

                        valueAsElementID = int.MinValue;
                        parameterType = ParameterType.YesNo;
                        parameterGroupType = BuiltInParameterGroup.INVALID;
                        storageType = StorageType.Integer;
                        isReadOnly = true;

                        AddCategorySpecificProjectFamilyParameterValue(iVirtualParameter, projectFamily, isReadOnly, valueDbl, valueStr, valueAsElementID, displayUnitType, parameterGroupType, parameterType, storageType);
                    }
                }
                catch (System.Exception ex)
                {
                    //May exist when not in a family - mostly a placeholder to handle errors
                    HandleException(iFamily, iVirtualParameter, ex);
                }
            }
        }

        /// <summary>
        /// Receives the element, the virtual parameter being processed and the caught exception.
        /// The body is empty, so the exception is discarded and the caller moves on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HandleException(Autodesk.Revit.DB.Element element, ProjectVirtualParameter virtualParameter, Exception exception)
        {
            //Exception may exist when not in a family - mostly a placeholder to handle errors
        }

        /// <summary>
        /// Writes one virtual parameter for a family. It finds or creates the definition row,
        /// converts the value by the definition's storage type, looks up a display unit symbol for
        /// numeric values, then adds a value row. double.MinValue for value and int.MinValue for
        /// valueAsElementID mark columns that become DBNull. The value row is added without a prior
        /// lookup. In this class the call is reached only for a newly added family row, giving one
        /// value row per virtual parameter per family per snapshot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DashboardDS.ProjectFamilyParameterValueRow AddCategorySpecificProjectFamilyParameterValue(ProjectVirtualParameter projectVirtualParameter, DashboardDS.ProjectFamilyRow projectFamily, bool readOnly, double value, string valueAsString, long valueAsElementID, DisplayUnitType? displayUnitType, BuiltInParameterGroup parameterGroupType, ParameterType parameterType, StorageType storageType)
        {
            if (projectFamily == null)
                throw new System.ArgumentNullException(StringTable.Get(0x5F4));

            DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = null;
            DashboardDS.ProjectFamilyParameterValueRow projectFamilyParameterValueRow = null;

            DashboardDS DS = (DashboardDS)projectFamily.Table.DataSet;

            // Definitions are keyed by the virtual parameter's integer in the ElementID position,
            // plus the snapshot ID and the family's element ID, so each family gets its own
            // definition of each virtual parameter.
            projectFamilyParameterDefinitionRow = DS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((int)projectVirtualParameter, projectFamily.ProjectFileSnapshotID, projectFamily.ElementID);

            //Does a ProjectFamilyParameterDefinition row exist for this parameter?
            if (projectFamilyParameterDefinitionRow == null)
            {
                //Parameter definition does not exist so we must add it on the fly.
                string description = string.Empty;
                // These attributes are the same for every new virtual definition: type-level, not
                // user-modifiable, read-only, marked shared, not built-in and not reporting.
                // builtInParameterID keeps int.MinValue only until that column is nulled below.
                bool isInstance = false;
                bool usesBuiltInParameter = false;
                bool isShared = true;
                bool isReadOnly = true;
                bool isUserModifiable = false;
                bool isReportingParameter = false;
                int builtInParameterID = int.MinValue;

                //Get BuiltInParameterGroup Check to see if it exists
                DashboardDS.ParameterGroupRow iBuiltInParameterGroupRow;
                // Group, type and storage rows are found from the enum values passed in, and
                // whatever FindByID returns is handed to the add call.
                iBuiltInParameterGroupRow = DS.ParameterGroup.FindByID((int)parameterGroupType, false);

                //Get ParameterType
                DashboardDS.ParameterTypeRow iParameterTypeRow;
                iParameterTypeRow = DS.ParameterType.FindByID((int)parameterType, false);

                DashboardDS.StorageTypeRow iStorageTypeRow;
                iStorageTypeRow = DS.StorageType.FindByID((int)storageType, false);

                string parameterDropDownSourceString;

                parameterDropDownSourceString = ProjectVirtualParameterFunctions.GetVirtualParameterName(projectVirtualParameter);

                DashboardDS.SpecTypeIdRow specTypeIdRow;
                DashboardDS.GroupTypeIdRow groupTypeIdRow;

                // Spec and group type rows are found through their legacy enum values, the same
                // parameterType and parameterGroupType numbers.
                specTypeIdRow = DS.SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);
                groupTypeIdRow = DS.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)parameterGroupType);

                string parameterDataCategory = null;
                string guidAsString = string.Empty;
                bool virtualParameter = true;

                // The virtual flag is set to true on these definitions, and the description and
                // GUID are empty strings.
                projectFamilyParameterDefinitionRow = DS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((int)projectVirtualParameter, projectFamily.ProjectFileSnapshotID, projectFamily.ElementID, parameterDropDownSourceString, iBuiltInParameterGroupRow, iParameterTypeRow, iStorageTypeRow,
                        isInstance, isUserModifiable, readOnly, usesBuiltInParameter, isShared, isReadOnly, isReportingParameter, description, builtInParameterID, (int)projectVirtualParameter, (DashboardDS.CategoryRow)null, guidAsString, virtualParameter, specTypeIdRow, groupTypeIdRow, parameterDataCategory);

                // Right after the add, three columns are set to DBNull: the built-in parameter ID,
                // the parameter type ID and the shared parameter GUID.
                projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
                projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
                projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
            }
            //else Do nothing: the record already exists in the table.

            bool includeParameterValuesNotAvailableFromRevitUI = true;
            // valueInSystemUnits keeps double.MinValue and is passed as is. The system-units
            // column is nulled below whenever value itself is the sentinel.
            double valueInSystemUnits = double.MinValue;
            double? valueInDisplayUnits = null;
            int? valueInDisplayUnitsInt = null;
            DashboardDS.UnitSymbolRow iUnitSymbolRow = null;
            double? valueDbl = null;
            int? valueInt = null;

            //Store out proposed parameter value
            if (value != double.MinValue)
            {
                // The storage type is read from the definition row, which for an existing
                // definition is the one stored when it was first added. Storage types other than
                // Integer and Double leave both typed values null.
                switch ((StorageType)projectFamilyParameterDefinitionRow.StorageTypeID)
                {
                    case StorageType.Integer:
                        {
                            // Convert.ToInt32 rounds to the nearest integer with ties to even, and
                            // throws OverflowException outside the Int32 range. The enum and
                            // yes/no values passed here are whole numbers, so 1.0 becomes 1.
                            valueInt = System.Convert.ToInt32(value);
                            break;
                        }
                    case StorageType.Double:
                        {
                            valueDbl = value;
                            break;
                        }
                    default:
                        break;
                };
            }

            //Get display unit symbol for ProjectFamilyParameterValue when appropriate
            if (projectFamilyParameterDefinitionRow.StorageTypeID == (int)StorageType.Double ||
                projectFamilyParameterDefinitionRow.StorageTypeID == (int)StorageType.Integer)
            {
                // Numeric definitions get a unit symbol row from the helper. The display-unit
                // result comes back through out parameters, as a double or as an int.
                iUnitSymbolRow = UnitsOfMeasureFunctions.GetUnitSymbolRow(projectFamilyParameterDefinitionRow.Name, (StorageType)projectFamilyParameterDefinitionRow.StorageTypeID, displayUnitType, (ParameterType)projectFamilyParameterDefinitionRow.ParameterTypeID, includeParameterValuesNotAvailableFromRevitUI, valueDbl, valueInt, valueAsString, DS, out valueInDisplayUnits, out valueInDisplayUnitsInt);

                //Integer values are stored as a Double for display
                if (storageType == StorageType.Integer)
                {
                    // This branch tests the storageType argument. The int result is copied into
                    // the double field, so 1 becomes 1.0, and a null result leaves the field null.
                    if (valueInDisplayUnitsInt != null)
                        valueInDisplayUnits = System.Convert.ToDouble(valueInDisplayUnitsInt.Value);
                    else
                        valueInDisplayUnits = null;
                }
            }

            //Save ProjectFamilyParameterValue
            //Format decimal and integer values in Display_units. Format values formatted as string, raw, but adjust text from an enumeration as appropriate
            projectFamilyParameterValueRow = DS.ProjectFamilyParameterValue.AddProjectFamilyParameterValueRow(projectFamilyParameterDefinitionRow.ElementID,
                projectFamily.ProjectFileSnapshotID, projectFamily.ElementID, includeParameterValuesNotAvailableFromRevitUI, projectFamilyParameterDefinitionRow.IsReadOnly, valueAsElementID, valueAsString, value, valueInSystemUnits,
                iUnitSymbolRow, (iUnitSymbolRow != null) ? iUnitSymbolRow.Symbol : null,
                (iUnitSymbolRow != null) ? iUnitSymbolRow.IsPrefixed : false);

            //When null, set Table field to DBNull
            if (iUnitSymbolRow == null)
                projectFamilyParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();

            // int.MinValue is the no-element-ID sentinel. Every block in
            // AddAdditionalCategorySpecificProjectFamilyParameterValue passes it, so those value
            // rows all get DBNull here.
            if (valueAsElementID == int.MinValue)
                projectFamilyParameterValueRow.SetValueAsElementIDNull();

            // Same sentinel check for the numeric value. Type Id and Type Name pass
            // double.MinValue, so only their text is kept.
            if (value == double.MinValue)
                projectFamilyParameterValueRow.SetValueInSystemUnitsNull();

            // Display units are written only when the unit helper or the integer copy produced a
            // value; otherwise the column is DBNull.
            if (valueInDisplayUnits.HasValue)
                projectFamilyParameterValueRow.ValueInDisplayUnits = valueInDisplayUnits.Value;
            else
                projectFamilyParameterValueRow.SetValueInDisplayUnitsNull();

            // AddAdditionalCategorySpecificProjectFamilyParameterValue ignores the returned row.
            return projectFamilyParameterValueRow;
        }
    }
}

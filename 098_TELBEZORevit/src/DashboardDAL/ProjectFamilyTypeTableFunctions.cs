/*
 * Fills the ProjectFamilyType table of an in-memory DashboardDS snapshot and attaches virtual
 * parameter values to each new type row. Rows come from three sources: the family symbols of a
 * Revit family, a single element treated as a category, or a VirtualCategory enum value. Each path
 * first looks up an existing row by element ID and snapshot ID, and builds a new row with its
 * virtual parameter values only when none exists. AddVirtualParameterValues uses the filters to
 * decide which virtual parameters apply. AddVirtualParameterValue creates the parameter definition
 * for a family once, then adds a value row on every call. The matching ProjectFamily row must
 * already be in the dataset before any of its types are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using TELBEZO.Util.DataSetTools;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class is private to the DAL layer and should only
    /// be used by the DAL layer's table functions code.
    /// </summary>
    internal static class ProjectFamilyTypeTableFunctions
    {
        #region Constructors and Destructors
        #endregion

        #region Methods
        #region Internal Methods

        /// 
        /// <summary>
        /// Extracts all instance types of a family and makes rows in the ProjectFamilyType table for each type.
        /// </summary>
        /// 
        /// <param name="family">A Revit family object representing a family in the Revit project.</param>
        /// 
        /// <param name="snapshotRow">The ProjectFileSnapshot row of the project snapshot that holds the family.</param>
        /// 
        /// <param name="filters">The filters that decide which project data is extracted.</param>
        ///
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddProjectFamilyTypes(
            Autodesk.Revit.DB.Element family, DashboardDS.ProjectFileSnapshotRow snapshotRow, GetProjectDataFilters filters)
        {
            // A missing filters object is an error rather than "include everything", because the
            // next check reads a flag from it.
            if (filters == null)
            {
                throw new System.ArgumentNullException(nameof(filters));
            }

            // When family types are filtered out, nothing is added and the ProjectFamily row is
            // left without type rows; no lookup or Revit access happens.
            if (false == filters.IncludeProjectFamilyTypes)
            {
                return;
            }

            // The family's row is found by its Revit element ID and the snapshot ID, so it must
            // have been added earlier for this same snapshot. If it is missing, the lookup returns
            // null and AddProjectFamilyType throws ArgumentNullException for familyRow on the
            // first symbol.
            DashboardDS.ProjectFamilyRow database_row_for_family =
                ((DashboardDS)snapshotRow.Table.DataSet).ProjectFamily.FindByElementIDProjectFileSnapshotID(
                Common.ElementIdToLong(family.Id), snapshotRow.ID);

            //Extract all family types in a family. All of these family types would be shown in the types dropdown
            //for a selected instance of the family in Revit's property panel.
            //NOTE: the family symbols are the types as listed in the types dropdown for a selected instance of the
            //family in Revit's property panel.
            foreach (Autodesk.Revit.DB.Element family_symbol in Common.FamilyFunctions().GetFamilySymbols(family))
            {
                // Each symbol is added independently; a symbol that already has a row for this
                // snapshot is returned unchanged, so calling this twice for one family adds no
                // duplicates.
                AddProjectFamilyType(
                    family_symbol, database_row_for_family, filters);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the ProjectFamilyType row for one family symbol, creating it on first sight. The
        /// row is keyed by the symbol's element ID and the family row's snapshot ID and points back
        /// to the family through familyRow.ElementID. Virtual parameters and construction layers
        /// are added only when the row is new, so an existing row is returned without being touched
        /// again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddProjectFamilyType(
            Autodesk.Revit.DB.Element element, DashboardDS.ProjectFamilyRow familyRow, GetProjectDataFilters filters)
        {
            if (null == element)
            {
                throw new System.ArgumentNullException(nameof(element));
            }

            if (null == familyRow)
            {
                throw new System.ArgumentNullException(nameof(familyRow));
            }

            // The DataSet is reached through the parent row's table, so the new type row always
            // lands in the same DashboardDS as its family.
            DashboardDS dataset = (DashboardDS)familyRow.Table.DataSet;

            long revit_element_id_as_long = Common.ElementIdToLong(element.Id);
            DashboardDS.ProjectFamilyTypeRow database_row_for_family_type =
                dataset.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(revit_element_id_as_long, familyRow.ProjectFileSnapshotID);

            // Only the creation path does the extra work; a repeated call for the same symbol and
            // snapshot skips both virtual parameters and construction layers.
            if (null == database_row_for_family_type)
            {
                // Compared with the category overloads, which pass named isQueriable and
                // isUserDefined locals in the same positions, a real family symbol is stored as
                // not queriable and not user defined, with its Revit name and unique ID.
                database_row_for_family_type =
                    dataset.ProjectFamilyType.AddProjectFamilyTypeRow(
                            revit_element_id_as_long,
                            familyRow.ProjectFileSnapshotID,
                            familyRow.ElementID,
                            false,
                            element.Name,
                            false,
                            Common.ElementFunctions().GetUniqueID(element));

                // The family row's CategoryID is treated as a BuiltInCategory value so it can be
                // matched against the filter's exclusion list.
                BuiltInCategory built_in_category = (BuiltInCategory)familyRow.CategoryID;

                // Virtual values need three conditions: filters present, all virtual values
                // requested, and the family's category not excluded. A null filters object simply
                // skips them here instead of throwing.
                if ((filters != null) && filters.IncludeAllVirtualParameterValues && (!filters.ExcludeVirtualParametersByBuiltInCategories.Contains(built_in_category)))
                {
                    // For a family symbol the element's UniqueId is passed in the family-name slot
                    // and the symbol's name in the family-category slot.
                    AddVirtualParameterValues(
                        database_row_for_family_type, element.Document, element.UniqueId, element.Name, filters);
                }


                //Create construction layers for each family type
                ProjectFamilyTypeConstructionLayerTableFunctions.AddConstructionLayers(
                    element, familyRow.ProjectFileSnapshotID, database_row_for_family_type);
            }

            // Returns either the row found at the start or the one just created.
            return database_row_for_family_type;
        }


        /// <summary>
        /// Returns a ProjectFamilyType row that represents a single element's category rather than
        /// a family symbol. The row uses the element's own ID, the category name as its display
        /// name, an empty unique ID, and is marked queriable and not user defined. Only new rows
        /// receive virtual parameter values; no construction layers are created on this path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddProjectFamilyTypeForCategory(
            Autodesk.Revit.DB.Element element, DashboardDS.ProjectFamilyRow familyRow, Document document, GetProjectDataFilters filters)
        {
            if (null == familyRow)
            {
                throw new System.ArgumentNullException(nameof(familyRow));
            }

            // The element is dereferenced here and below without a null check, so only familyRow
            // is validated up front.
            long long_element_id = Common.GetElementIdAsInt(element);

            string category_id = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(5294);
            string category_name = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(5294);
            // The element's category takes priority; an ImportInstance without a category gets its
            // own fixed pair; any other element keeps the fallback values set just above.
            if (element.Category != null)
            {
                // The ID string is a fixed prefix followed by the numeric category ID, so a
                // category ID of -2000011 ends the string with "-2000011".
                category_id = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(5306) + Common.ElementIdToLong(element.Category.Id).ToString();
                category_name = element.Category.Name;
            }
            else if (element is ImportInstance)
            {
                category_id = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(3154);
                category_name = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(3154);
            }

            bool isUserDefined = false;

            DashboardDS dataset = (DashboardDS)familyRow.Table.DataSet;
            DashboardDS.ProjectFamilyTypeRow database_row_for_family_type =
                dataset.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(long_element_id, familyRow.ProjectFileSnapshotID);

            // As with family symbols, a row already present for this element and snapshot is
            // returned as is, with no second set of virtual values.
            if (null == database_row_for_family_type)
            {
                bool isQueriable = true;

                database_row_for_family_type =
                    dataset.ProjectFamilyType.AddProjectFamilyTypeRow(
                            long_element_id,
                            familyRow.ProjectFileSnapshotID,
                            familyRow.ElementID,
                            isQueriable,
                            category_name,
                            isUserDefined,
                            String.Empty);

                // The exclusion check uses the parent family's category, not the element's own
                // category computed above.
                BuiltInCategory built_in_category = (BuiltInCategory)familyRow.CategoryID;

                if ((filters != null) && filters.IncludeAllVirtualParameterValues && (!filters.ExcludeVirtualParametersByBuiltInCategories.Contains(built_in_category)))
                {
                    // The category ID string and category name fill the family-name and
                    // family-category virtual parameters respectively.
                    AddVirtualParameterValues(
                        database_row_for_family_type, document, category_id, category_name, filters);
                }
            }

            return database_row_for_family_type;
        }

        /// <summary>
        /// Returns a ProjectFamilyType row for a VirtualCategory enum value. The enum's integer
        /// serves as the row's element ID, so all lookups for it use that number within the
        /// snapshot. The row is marked user defined and not queriable, is named by the enum
        /// member's name, and gets virtual parameter values only when first created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddProjectFamilyTypeForCategory(
            TELBEZO.Revit.DashboardData.VirtualCategory virtualCategory, DashboardDS.ProjectFamilyRow familyRow, Document document, GetProjectDataFilters filters)
        {
            if (null == familyRow)
            {
                throw new System.ArgumentNullException(nameof(familyRow));
            }

            // The enum's integer becomes the element ID, so a member with value 7 is stored and
            // found as ElementID 7 in this snapshot.
            long long_element_id = (int)virtualCategory;

            // The category ID string is a fixed prefix followed by the enum's integer, mirroring
            // the numeric suffix used for real categories.
            string category_id = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(5330) + ((int)virtualCategory).ToString();
            string category_name = virtualCategory.ToString();

            bool isUserDefined = true;

            DashboardDS dataset = (DashboardDS)familyRow.Table.DataSet;
            DashboardDS.ProjectFamilyTypeRow database_row_for_family_type =
                dataset.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(long_element_id, familyRow.ProjectFileSnapshotID);

            if (null == database_row_for_family_type)
            {
                // Unlike the element overload, this row is marked not queriable and user defined.
                bool isQueriable = false;

                database_row_for_family_type =
                    dataset.ProjectFamilyType.AddProjectFamilyTypeRow(
                            long_element_id,
                            familyRow.ProjectFileSnapshotID,
                            familyRow.ElementID,
                            isQueriable,
                            category_name,
                            isUserDefined,
                            String.Empty);

                BuiltInCategory built_in_category = (BuiltInCategory)familyRow.CategoryID;

                // Filtering again goes by the parent family row's category, regardless of which
                // virtual category is being added.
                if ((filters != null) && filters.IncludeAllVirtualParameterValues && (!filters.ExcludeVirtualParametersByBuiltInCategories.Contains(built_in_category)))
                {
                    AddVirtualParameterValues(
                        database_row_for_family_type,
                        document,
                        category_id, category_name, filters);
                }
            }

            return database_row_for_family_type;
        }



        /// <summary>
        /// Adds the virtual parameter values for one new family type row. Family name and family
        /// category are added from the passed strings. Path values are added only when the type's
        /// element in the document is a RevitLinkType or CADLinkType. Each parameter is wrapped in
        /// its own try block, so an exception while building one is swallowed and the rest are
        /// still attempted. All parameters here are text values in the identity-data group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddVirtualParameterValues(
            DashboardDS.ProjectFamilyTypeRow familyTypeRow, Document document, string familyNameValue, string familyCategoryValue, GetProjectDataFilters filters)
        {
            if (null == familyTypeRow)
            {
                throw new System.ArgumentNullException(nameof(familyTypeRow));
            }

            if (null == document)
            {
                throw new System.ArgumentNullException(nameof(document));
            }

            if (null == filters)
            {
                throw new System.ArgumentNullException(nameof(filters));
            }


            // These locals are reused by every block below, and each block assigns all of them
            // before use, so one block's values cannot leak into the next.
            bool isQueriable = true;
            ProjectVirtualParameter projectVirtualParameter = ProjectVirtualParameter.Undefined;
            string projectVirtualParameterIdentifier = String.Empty;

            //ElementID Field
            string dataValue = String.Empty;
            // Double.MinValue and Int32.MinValue act as "no value" markers;
            // AddVirtualParameterValue turns them into database nulls.
            double dataValue_Numeric = Double.MinValue;

            long dataValueAsElementID = Int32.MinValue;
            BuiltInParameterGroup builtInParameterGroup = BuiltInParameterGroup.INVALID;
            ParameterType parameterType = ParameterType.Invalid;
            StorageType storageType = StorageType.None;
            DisplayUnitType? mayBeDisplayUnitType = null;

            try
            {
                projectVirtualParameter = ProjectVirtualParameter.FamilyName;

                projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                            projectVirtualParameter);


                // A parameter is added only when the filters include its identifier string.
                if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                {
                    // Null, empty or whitespace-only names are skipped; for example "  " trims to
                    // "" and no value row is added.
                    if (!String.IsNullOrEmpty(familyNameValue) && !String.IsNullOrEmpty(familyNameValue.Trim()))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = familyNameValue;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        AddVirtualParameterValue(
                            projectVirtualParameter,
                            familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                builtInParameterGroup, parameterType, storageType);
                    }
                }
            }
            catch (Exception)
            {
            }


            try
            {
                projectVirtualParameter = ProjectVirtualParameter.FamilyCategory;

                projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                            projectVirtualParameter);

                if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                {
                    // Same rule for the category: a blank category value adds no row for this
                    // parameter.
                    if (!String.IsNullOrEmpty(familyCategoryValue) && !String.IsNullOrEmpty(familyCategoryValue.Trim()))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = familyCategoryValue;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        AddVirtualParameterValue(
                             projectVirtualParameter,
                             familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                builtInParameterGroup, parameterType, storageType);
                    }
                }
            }
            catch (Exception)
            {
            }


            // The element is looked up from the type row's stored ID narrowed to int. Only link
            // types trigger the path parameters below; any other result skips both blocks.
            ElementId element_id = new ElementId(Convert.ToInt32(familyTypeRow.ElementID));
            Autodesk.Revit.DB.Element element = Common.ElementFunctions().GetElementByID(document, element_id);

            if (element is RevitLinkType)
            {
                try
                {
                    projectVirtualParameter = ProjectVirtualParameter.FamilyRVTServerPath;

                    projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                                projectVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = String.Empty;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        // System and virtual family types keep an empty path, but the value row is
                        // still added with that empty string.
                        if ((!familyTypeRow.IsSystemFamilyType) && (!familyTypeRow.IsVirtualFamilyType))
                        {
                            RevitLinkType r = element as RevitLinkType;

                            // Only a link loaded from an external file has a path; otherwise the
                            // value stays empty.
                            if (r.IsExternalFileReference())
                            {
                                // GetPath gives the reference's stored path, converted to the
                                // user-visible form.
                                dataValue = ModelPathUtils.ConvertModelPathToUserVisiblePath(r.GetExternalFileReference().GetPath());
                            }
                        }

                        AddVirtualParameterValue(
                             projectVirtualParameter,
                             familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                builtInParameterGroup, parameterType, storageType);
                    }
                }
                catch (Exception)
                {
                }


                try
                {
                    projectVirtualParameter = ProjectVirtualParameter.FamilyAbsoluteServerPath;

                    projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                                projectVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = String.Empty;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        if ((!familyTypeRow.IsSystemFamilyType) && (!familyTypeRow.IsVirtualFamilyType))
                        {
                            RevitLinkType r = element as RevitLinkType;

                            if (r.IsExternalFileReference())
                            {
                                // GetAbsolutePath resolves the reference to an absolute path
                                // before the same conversion, so this value can differ from the
                                // one added just above.
                                dataValue = ModelPathUtils.ConvertModelPathToUserVisiblePath(r.GetExternalFileReference().GetAbsolutePath());
                            }
                        }

                        AddVirtualParameterValue(
                             projectVirtualParameter,
                             familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                builtInParameterGroup, parameterType, storageType);
                    }
                }
                catch (Exception)
                {
                }
            }

            // CAD links get the same pair of path parameters as Revit links, under their own
            // parameter kinds.
            if (element is CADLinkType)
            {
                try
                {
                    projectVirtualParameter = ProjectVirtualParameter.FamilyCADServerPath;

                    projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                                projectVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = String.Empty;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        if ((!familyTypeRow.IsSystemFamilyType) && (!familyTypeRow.IsVirtualFamilyType))
                        {
                            CADLinkType cadLink = element as CADLinkType;

                            if (cadLink.IsExternalFileReference())
                            {
                                dataValue = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadLink.GetExternalFileReference().GetPath());
                            }
                        }

                        AddVirtualParameterValue(
                                projectVirtualParameter,
                                familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                    builtInParameterGroup, parameterType, storageType);
                    }
                }
                catch (Exception)
                {
                }


                try
                {
                    projectVirtualParameter = ProjectVirtualParameter.FamilyCADAbsoluteServerPath;

                    projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                                                                projectVirtualParameter);

                    if (filters.IsVirtualParameterIncluded(projectVirtualParameterIdentifier))
                    {
                        mayBeDisplayUnitType = null;

                        dataValue = String.Empty;
                        dataValue_Numeric = Double.MinValue;
                        dataValueAsElementID = Int32.MinValue;
                        parameterType = ParameterType.Text;
                        builtInParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                        storageType = StorageType.String;
                        isQueriable = true;

                        if ((!familyTypeRow.IsSystemFamilyType) && (!familyTypeRow.IsVirtualFamilyType))
                        {
                            CADLinkType cadLink = element as CADLinkType;

                            if (cadLink.IsExternalFileReference())
                            {
                                dataValue = ModelPathUtils.ConvertModelPathToUserVisiblePath(cadLink.GetExternalFileReference().GetAbsolutePath());
                            }
                        }

                        AddVirtualParameterValue(
                                projectVirtualParameter,
                                familyTypeRow, isQueriable, dataValue_Numeric, dataValue, dataValueAsElementID, mayBeDisplayUnitType,
                                    builtInParameterGroup, parameterType, storageType);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adds one value row for a virtual parameter on a family type. The parameter definition is
        /// keyed by the virtual parameter's integer, the snapshot ID and the parent family's
        /// element ID, so all types of one family share a single definition, created by the first
        /// call. A value row is added on every call. Numeric values pass through the unit-symbol
        /// lookup; the MinValue markers become nulls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DashboardDS.ProjectFamilyTypeParameterValueRow AddVirtualParameterValue(
            ProjectVirtualParameter virtualParameter,
            DashboardDS.ProjectFamilyTypeRow familyTypeRow, bool isValueQueriable, double valueInSystemUnits, string value, long valueAsElementID, DisplayUnitType? displayUnitType,
                BuiltInParameterGroup parameterGroup, ParameterType parameterType, StorageType storageType)
        {
            if (null == familyTypeRow)
            {
                throw new System.ArgumentNullException(nameof(familyTypeRow));
            }

            DashboardDS.ProjectFamilyParameterDefinitionRow database_row_for_pfpd = null;
            DashboardDS.ProjectFamilyTypeParameterValueRow database_row_for_pftpv = null;

            DashboardDS dataset = (DashboardDS)familyTypeRow.Table.DataSet;
            // The definition's element ID is the virtual parameter's enum integer, so it sits in
            // the same ID space as real parameter IDs within the family.
            database_row_for_pfpd =
                dataset.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID(
                    (int)virtualParameter, familyTypeRow.ProjectFileSnapshotID, familyTypeRow.ProjectFamilyRowParent.ElementID);

            if (null == database_row_for_pfpd)
            {
                string name = (string)c.DuWgwfQcWQcaaafQSHrkAlttLmlOP(7296);
                bool IsFixed = false;
                bool isFabricationDatabaseParameter = false;
                bool isBuiltInParameter = false;
                bool isQueriable = true;
                bool isObsolete = false;
                bool isShared = false;

                // Group, parameter type and storage type rows are resolved from their enum
                // integers and linked into the definition.
                DashboardDS.ParameterGroupRow o4 = dataset.ParameterGroup.FindByID((int)parameterGroup, false);

                DashboardDS.ParameterTypeRow o5 = dataset.ParameterType.FindByID((int)parameterType, false);

                DashboardDS.StorageTypeRow o6 = dataset.StorageType.FindByID((int)storageType, false);

                string projectVirtualParameterIdentifier = ProjectVirtualParameterFunctions.GetIdentifier(
                        virtualParameter);



                string parameterTypeId = string.Empty;

                bool isAutodeskParameter = true;

                // The spec and group rows are looked up by their legacy enum values so the
                // definition carries both the old and the newer identifiers.
                DashboardDS.SpecTypeIdRow specRow = dataset.SpecTypeId.FindByLegacyParameterTypeEnumValue((int)parameterType);
                DashboardDS.GroupTypeIdRow groupRow = dataset.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)parameterGroup);

                string sharedParameterGuid = null;

                database_row_for_pfpd =

                    dataset.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(
                            (int)virtualParameter, familyTypeRow.ProjectFileSnapshotID, familyTypeRow.ProjectFamilyElementID,


                            projectVirtualParameterIdentifier,
                            o4, o5, o6, IsFixed, isObsolete,

                            isValueQueriable,
                            isFabricationDatabaseParameter,
                            isBuiltInParameter, isQueriable, isShared, name, int.MinValue,
                        (int)virtualParameter, null, parameterTypeId, isAutodeskParameter, specRow, groupRow, sharedParameterGuid
                    );

                // A virtual parameter has no built-in parameter ID, parameter type ID or shared
                // GUID, so these columns are nulled after the row is created.
                database_row_for_pfpd.SetBuiltInParameterIDNull();
                database_row_for_pfpd.SetParameterTypeIdTypeIDNull();
                database_row_for_pfpd.SetSharedParameterGUIDNull();
            }

            TELBEZO.Revit.DashboardData.DashboardDS.UnitSymbolRow rowUnitSymbol = null;

            // Values are always treated as already in system units; this flag is passed to the
            // unit lookup and stored on the value row.
            bool marketplaceDataIsInSystemUnits = true;
            double? dataValueInDisplayUnits = null;
            int? marketplaceDataValueInSystemUnitsIntValue = null;
            int? dataValueAsEnumValueFromModel = null;
            System.Nullable<double> dataValueInSystemUnits = null;
            // The switch runs only when a real number was supplied. Every call in this class
            // passes Double.MinValue with String storage, so for them neither the switch nor the
            // unit lookup below is reached.
            if (valueInSystemUnits != Double.MinValue)
            {
                switch ((Autodesk.Revit.DB.StorageType)database_row_for_pfpd.StorageTypeID)
                {
                    case Autodesk.Revit.DB.StorageType.String:
                        break;
                    case Autodesk.Revit.DB.StorageType.Double:
                        dataValueInSystemUnits = valueInSystemUnits;
                        break;
                    case Autodesk.Revit.DB.StorageType.ElementId:
                        break;
                    case Autodesk.Revit.DB.StorageType.Integer:
                        // Convert.ToInt32 rounds to the nearest integer and takes the even one on
                        // ties, so 2.5 becomes 2 and 3.5 becomes 4.
                        marketplaceDataValueInSystemUnitsIntValue = Convert.ToInt32(valueInSystemUnits);
                        break;
                    case Autodesk.Revit.DB.StorageType.None:
                        break;
                    default:
                        break;
                }
            }

            // Unit symbols apply only to numeric storage; text, element ID and none leave
            // rowUnitSymbol null.
            if ((database_row_for_pfpd.StorageTypeID == (int)StorageType.Double) ||
                (database_row_for_pfpd.StorageTypeID == (int)StorageType.Integer))
            {
                rowUnitSymbol = UnitsOfMeasureFunctions.GetUnitSymbol(
                    database_row_for_pfpd.Name, (Autodesk.Revit.DB.StorageType)database_row_for_pfpd.StorageTypeID,
                        displayUnitType,
                        (Autodesk.Revit.DB.ParameterType)database_row_for_pfpd.ParameterTypeID,
                            marketplaceDataIsInSystemUnits,
                                dataValueInSystemUnits,
                                    marketplaceDataValueInSystemUnitsIntValue,
                                        value, dataset,
                                            out dataValueInDisplayUnits,
                                                out dataValueAsEnumValueFromModel);

                // With Integer storage, the display value becomes the returned enum value as a
                // double, for example 4 becomes 4.0. If no enum value came back, it is null.
                if (storageType == Autodesk.Revit.DB.StorageType.Integer)
                {
                    if (dataValueAsEnumValueFromModel != null)
                    {
                        dataValueInDisplayUnits = Convert.ToDouble(dataValueAsEnumValueFromModel.GetValueOrDefault());
                    }
                    else
                    {
                        dataValueInDisplayUnits = null;
                    }
                }
            }

            // The value row links the definition, the snapshot, the type and the family, and
            // stores the raw text alongside the numeric and element ID values.
            database_row_for_pftpv =
                dataset.ProjectFamilyTypeParameterValue.AddProjectFamilyTypeParameterValueRow(

                    database_row_for_pfpd.ElementID,
                        familyTypeRow.ProjectFileSnapshotID,
                            familyTypeRow.ElementID, familyTypeRow.ProjectFamilyRowParent.ElementID,


                    marketplaceDataIsInSystemUnits,
                        database_row_for_pfpd.IsReadOnly, valueAsElementID,
                            value, valueInSystemUnits, Double.MinValue,

                    rowUnitSymbol, rowUnitSymbol != null ? rowUnitSymbol.Symbol : null, rowUnitSymbol != null ? rowUnitSymbol.IsPrefixed : false);


            // Without a unit symbol, the prefixed flag is stored as null rather than the false
            // passed above.
            if (rowUnitSymbol == null)
            {
                database_row_for_pftpv.SetDisplayUnitsSymbolIsPrefixedNull();
            }

            // The sentinel markers are turned into real database nulls so that readers never see
            // Int32.MinValue or Double.MinValue as data.
            if (valueAsElementID == Int32.MinValue)
            {
                database_row_for_pftpv.SetValueAsElementIDNull();
            }

            if (valueInSystemUnits == Double.MinValue)
            {
                database_row_for_pftpv.SetValueInSystemUnitsNull();
            }

            // The display value is written only when one was computed; otherwise the column is
            // null.
            if (dataValueInDisplayUnits.HasValue)
            {
                database_row_for_pftpv.ValueInDisplayUnits = dataValueInDisplayUnits.GetValueOrDefault();
            }
            else
            {
                database_row_for_pftpv.SetValueInDisplayUnitsNull();
            }

            return database_row_for_pftpv;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReportVirtualParameterError(
            Autodesk.Revit.DB.Element element, ProjectVirtualParameter virtualParameter, Exception exception)
        {
        }
        #endregion
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Juggling all the parameter data into a simpler vessel Data Access Layer class.
    /// </summary>
    internal class ProjectParameterData
    {
        /// <summary>
        /// The definition for this parameter.
        /// </summary>
        public Autodesk.Revit.DB.Definition Definition;

        /// <summary>
        /// The element binding for this parameter.
        /// </summary>
        public Autodesk.Revit.DB.ElementBinding ElementBinding;

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// The built in parameter group.
        /// </summary>
        public Autodesk.Revit.DB.BuiltInParameterGroup BuiltInParameterGroup = Autodesk.Revit.DB.BuiltInParameterGroup.INVALID;

        /// <summary>
        /// The parameter type.
        /// </summary>
        public Autodesk.Revit.DB.ParameterType ParameterType;

        /// <summary>
        /// True if Shared Parameter, false if not.
        /// </summary>
        public bool IsSharedParameter;

        /// <summary>
        /// True if the parameter has a parameter element in the document, false otherwise.
        /// </summary>
        public bool IsProjectParameterElement;

        /// <summary>
        /// The GUID value of the shared parameter.
        /// </summary>
        public string GUIDValue = string.Empty;

        /// <summary>
        /// True if Instance Binding, false if Type Binding.
        /// </summary>
        public bool IsInstance;

        /// <summary>
        /// The description of the shared parameter.
        /// </summary>
        public string SharedParameterDescription = string.Empty;

        /// <summary>
        /// True if Revit defaults to display/use this parameter, false otherwise.
        /// </summary>
        public bool DefaultDisplayValue = true;

        /// <summary>
        /// True if the user can edit the parameter, false otherwise.
        /// </summary>
        public bool UserModifiable = true;

        /// <summary>
        /// True if the visibility of the parameter is known, false otherwise.
        /// </summary>
        public bool HasVisibility;

        /// <summary>
        /// The element ID of the ProjectParameter.
        /// </summary>
        public int ProjectParameterElementId = -1;
    }

    /// <summary>
    /// This static class contains database-related functions used by the parent <see cref="DALUtils"/> class.
    /// It is responsible for adding all parameters that live within a project document.
    /// </summary>
    internal static class ProjectParameterTableFunctions
    {
        #region Private methods

        /// <summary>
        /// Gets a list of Project Parameter data from the passed in document.
        /// </summary>
        /// <param name="document">The document from which to collect Project Parameters.</param>
        /// <returns>A list of Project Parameter data from the passed in document.</returns>
        private static List<ProjectParameterData> GetOrderedListOfProjectParameterData(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Parameter bindings are collected only from project documents; a family document is
            // rejected.
            if (document.IsFamilyDocument)
            {
                throw new Exception("Bad workflow.");
            }

            List<ProjectParameterData> twoOrderedLists = new List<ProjectParameterData>();
            DefinitionBindingMapIterator it = document.ParameterBindings.ForwardIterator();
            // Reset places the iterator before the first binding so the first MoveNext returns the
            // first entry.
            it.Reset();

            // Loop through since this container does not have an indexer.
            while (it.MoveNext())
            {
                ProjectParameterData projParam = new ProjectParameterData();
                projParam.Definition = it.Key;
                projParam.Name = projParam.Definition.Name;
                projParam.BuiltInParameterGroup = projParam.Definition.ParameterGroup;
                projParam.ParameterType = projParam.Definition.ParameterType;
                // A binding that is not an ElementBinding leaves this field null, and later use of
                // its categories would then throw.
                projParam.ElementBinding = it.Current as ElementBinding;

                // Get the project parameter element ID.
                InternalDefinition id = projParam.Definition as InternalDefinition;
                // Only internal definitions have an element id; other definitions keep -1 as their
                // element id.
                if (id != null)
                {
                    Element projParamElem = document.GetElement(id.Id);
                    if (projParamElem != null)
                    {
                        projParam.ProjectParameterElementId = projParamElem.Id.IntegerValue;
                    }
                }

                twoOrderedLists.Add(projParam);
            }

            return twoOrderedLists;
        }
        #endregion // Private methods

        #region Update database methods

        /// <summary>Adds data from the source document to the ProjectParameter table.</summary>
        /// <param name="doc">The source document being examined.</param>
        /// <param name="snapshotRow">The root row for each save of the project document, cannot be null.</param>
        /// <param name="filters">Specifies which types of elements should be analyzed.</param>
        /// <param name="persistToDatabase">True to persist changes to the database, false to not.</param>
        internal static void AddToDatabase(
            Document doc,
            DashboardDS.ProjectFileSnapshotRow snapshotRow,
            GetProjectDataFilters filters,
            bool persistToDatabase)
        {
            Common.GetFileValidationUtils().ValidateProjectDocument(doc);

            if (snapshotRow == null)
            {
                throw new ArgumentNullException("snapshotRow");
            }

            if (filters == null)
            {
                throw new ArgumentNullException("filters");
            }

            // The dataset is taken once here because both the project parameter rows and their
            // category rows are added to it.
            DashboardDS snapshotRowDataSet = (DashboardDS)snapshotRow.Table.DataSet;

            // The case can happen where the tableadapter delete query fails because the rows have already been deleted (through DeleteExistingRootChildRows).
            if (persistToDatabase)
            {
                // The table is cleared even when the filter below is off, so stale rows from an
                // earlier run never remain.
                Common.GetDataSetUtilities().DeleteAllRowsAndChildTableRows(snapshotRowDataSet.ProjectParameter, true);
            }

            if (filters.IncludeProjectParameters)
            {
                DashboardDS.ProjectParameterRow projectParameterRow = null;
                foreach (ProjectParameterData o in GetOrderedListOfProjectParameterData(doc))
                {
                    // Make sure there's something there.
                    if (o.Definition != null)
                    {
                        // Instance or Type?
                        if (o.ElementBinding is InstanceBinding)
                        {
                            // Any binding that is not an InstanceBinding, including a type
                            // binding, is stored as a type parameter.
                            o.IsInstance = true;
                        }
                        else
                        {
                            o.IsInstance = false;
                        }

                        // See if this is a shared parameter definition.
                        InternalDefinition id = o.Definition as InternalDefinition;
                        if (id != null)
                        {
                            Element elem = doc.GetElement(id.Id);
                            // Group and type are read again from the internal definition and, for
                            // shared parameters, from the shared parameter element's definition
                            // below, replacing the values set while collecting.
                            o.BuiltInParameterGroup = id.ParameterGroup;
                            o.ParameterType = id.ParameterType;

                            if (elem != null)
                            {
                                SharedParameterElement spe = elem as SharedParameterElement;

                                // Both shared and non-shared parameters with an element count as
                                // project parameter elements; only shared ones get a GUID and a
                                // known visibility.
                                if (spe == null)
                                {
                                    // Not a shared parameter.
                                    o.IsSharedParameter = false;

                                    // Yes, this is a Project Parameter.
                                    o.IsProjectParameterElement = true;
                                }
                                else
                                {
                                    // Yes, this is a shared parameter.
                                    o.IsSharedParameter = true;

                                    // Yes, this is a Project Parameter.
                                    o.IsProjectParameterElement = true;

                                    // Add the Project Parameter GUID to the dataset.
                                    o.GUIDValue = spe.GuidValue.ToString();

                                    // Get the parameter group from the SharedParameterElement.
                                    o.BuiltInParameterGroup = spe.GetDefinition().ParameterGroup;

                                    // Get the parameter type from the SharedParameterElement.
                                    o.ParameterType = spe.GetDefinition().ParameterType;

                                    // The visibility is known.
                                    o.HasVisibility = true;

                                    // Visible
                                    o.DefaultDisplayValue = spe.GetDefinition().Visible;
                                }

                                // The tooltip text is read only when the definition's id resolves
                                // to an element; otherwise the description stays empty.
                                o.SharedParameterDescription = Common.GetRevitParameterUtils().GetParameterTooltipText(o.Definition);
                            }
                        }

                        // Add the project parameter info.
                        projectParameterRow = AddToDatabase(o, snapshotRow);

                        // Now add the categories that are bound to it.
                        if (o.ElementBinding.Categories != null)
                        {
                            foreach (Category cat in o.ElementBinding.Categories)
                            {
                                if (cat != null)
                                {
                                    // A category with no matching row gives a null here, which is
                                    // passed on to the category row unchanged.
                                    DashboardDS.CategoryRow dSCategory = snapshotRowDataSet.Category.FindByCategoryClass(cat);

                                    // Category rows are keyed by the parameter's element id and
                                    // snapshot id, and carry the name and GUID so they can be read
                                    // without a join.
                                    snapshotRowDataSet.ProjectParameterCategory.AddProjectParameterCategoryRow(
                                        projectParameterRow.ElementID,
                                        snapshotRow.ID,
                                        dSCategory,
                                        projectParameterRow.Name,
                                        o.GUIDValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Adds a row for the passed in parameter.</summary>
        /// <param name="e">The parameter to be added.</param>
        /// <param name="snapshotRow">Row object from the ProjectFileSnapshot table, cannot be null.</param>
        /// <returns>A new row added to the table or the existing row for the input parameter.</returns>
        internal static DashboardDS.ProjectParameterRow AddToDatabase(ProjectParameterData e, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (snapshotRow == null)
            {
                throw new ArgumentNullException("snapshotRow");
            }

            DashboardDS dset = (DashboardDS)snapshotRow.Table.DataSet;

            // Find out if a row was already created for this element ID, possibly when running UpdateTable.
            DashboardDS.ProjectParameterRow newParameterRow = dset.ProjectParameter.FindByElementIDProjectFileSnapshotID(e.ProjectParameterElementId, snapshotRow.ID);
            bool hasDuplicateName = false;

            // add the new row to the ProjectParameter table
            if (newParameterRow == null)
            {
                // Add this parameter to the dataset.
                DashboardDS.ProjectParameterDataTable projParams = dset.ProjectParameter;
                // The scan stops at the first row with the same name; that row and the new one are
                // both flagged, so two rows named "Area" both read as duplicates.
                foreach (DashboardDS.ProjectParameterRow pp in projParams)
                {
                    // The comparison is case sensitive, so "Area" and "area" are not treated as
                    // duplicates.
                    if (pp.Name.Equals((string)e.Name, StringComparison.InvariantCulture))
                    {
                        pp.HasDuplicateName = true;
                        hasDuplicateName = true;
                        break;
                    }
                }

                // False keeps unknown enum values from adding placeholder rows; such values give
                // null group or type rows.
                DashboardDS.ParameterGroupRow parameterGroupRow = dset.ParameterGroup.FindByID((int)e.BuiltInParameterGroup, false);
                DashboardDS.ParameterTypeRow parameterTypeRow = dset.ParameterType.FindByID((int)e.ParameterType, false);

                DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
                // Both branches look up the same enum value, since a found group row's ID is that
                // value.
                if (parameterGroupRow != null)
                {
                    groupTypeIdRow = dset.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(parameterGroupRow.ID);
                }
                else
                {
                    groupTypeIdRow = dset.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((int)e.BuiltInParameterGroup);
                }

                DashboardDS.SpecTypeIdRow specTypeIdRow = null;
                // Without a parameter type row there is no spec type id, and the column gets null.
                if (parameterTypeRow != null)
                {
                    specTypeIdRow = parameterTypeRow.GetSpecTypeIdRow();
                }

                newParameterRow = dset.ProjectParameter.AddProjectParameterRow(
                    e.ProjectParameterElementId,
                    snapshotRow,
                    e.Name,
                    e.GUIDValue,
                    parameterGroupRow,
                    parameterTypeRow,
                    e.IsInstance,
                    e.SharedParameterDescription,
                    e.UserModifiable,
                    e.DefaultDisplayValue,
                    hasDuplicateName,
                    specTypeIdRow,
                    groupTypeIdRow);

                // Visibility is only known for shared parameters; others store null instead of the
                // default true.
                if (!e.HasVisibility)
                {
                    newParameterRow.SetIsVisibleNull();
                }
            }

            return newParameterRow;
        }
        #endregion // Update database methods
    }
}

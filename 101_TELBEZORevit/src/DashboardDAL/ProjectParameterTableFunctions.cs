/*
 * Builds one ProjectParameter row per parameter binding in a project document, plus one
 * ProjectParameterCategory row for each category a binding covers. GetParameters walks the
 * document's binding map into mutable ProjectParameterData holders. CacheAll enriches each holder
 * (instance or type binding, shared GUID, visibility, tooltip) and passes it to
 * CacheProjectParameter, which turns it into a row. Group and data type are resolved through
 * lookup tables held in the same DashboardDS, so those tables need to be filled first for the
 * references to be set.
 */
using System.Collections.Generic;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using System.Linq;
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Filled in two passes, first by GetParameters and then by CacheAll. DefinitionElementID -1
    /// marks a definition with no element in the document. IsReadOnly stays true because nothing in
    /// this class changes it.
    /// </summary>
    internal class ProjectParameterData
    {
        public Definition Definition;
        public ElementBinding Binding;
        public string DefinitionName = string.Empty;
        public ForgeTypeId GroupTypeId;
        public ForgeTypeId DataType;
        public bool IsBuiltInParameter;
        public bool IsDefinitionVisible;
        public string SharedParamDefinitionGuid = string.Empty;
        public bool IsSharedParameter;
        public string Description = string.Empty;
        public bool IsReadOnly = true;
        public bool VisibleIfNotModifiable;
        public bool IsUserModifiable = true;
        public long DefinitionElementID = -1L;
        public ProjectParameterData() { }
    }

    internal static class ProjectParameterTableFunctions
    {
        /// <summary>
        /// Walks the definition-to-binding map once, in iterator order, and returns one unfiltered
        /// holder per entry. Throws for a null or family document.
        /// </summary>
        private static List<ProjectParameterData> GetParameters(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            if (doc.IsFamilyDocument)
            {
                throw new Exception("Cannot load project parameters from family documents.");
            }

            List<ProjectParameterData> results = new List<ProjectParameterData>();

            DefinitionBindingMap bindings = doc.ParameterBindings;
            DefinitionBindingMapIterator definitionBindingIterator = bindings.ForwardIterator();
            definitionBindingIterator.Reset();
            while (definitionBindingIterator.MoveNext())
            {
                // the definition is the key of the iterator
                //  and the ElementBinding is the value

                ProjectParameterData data = new ProjectParameterData();
                data.Definition = definitionBindingIterator.Key;
                data.DefinitionName = data.Definition.Name;
                // GetGroupTypeId can throw for some definitions; a null group then means no group
                // row later.
                try
                {
                    data.GroupTypeId = data.Definition.GetGroupTypeId();
                }
                catch
                {
                    data.GroupTypeId = null;
                }
                data.DataType = data.Definition.GetDataType();
                data.Binding = definitionBindingIterator.Current as ElementBinding;
                // Only internal definitions carry an element id. When that element exists, its id
                // becomes the row key; otherwise DefinitionElementID stays -1.
                if (data.Definition is InternalDefinition internalDefinition)
                {
                    Element sharedParameterElement = doc.GetElement(internalDefinition.Id);
                    if (sharedParameterElement != null)
                    {
                        data.DefinitionElementID = Common.GetElementIdValue(sharedParameterElement.Id);
                    }
                }

                results.Add(data);
            }

            return results;
        }

        /// <summary>
        /// The document and argument checks run before the filter test, so a bad argument throws
        /// even when IncludeProjectParameters is false.
        /// </summary>
        internal static void CacheAll(Document doc, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters, bool clearExisting)
        {
            //confirm that the doc is a project
            Common.GetDocumentFunctions().ValidateProjectDocument(doc);

            if (snapshot == null)
            {
                throw new ArgumentNullException(nameof(snapshot));
            }
            if (filters == null)
            {
                throw new ArgumentNullException(nameof(filters));
            }
            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;

            // Passes the whole ProjectParameter table, not a per-snapshot selection of its rows.
            if (clearExisting)
            {
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(
                    ds.ProjectParameter, true);
            }

            if (filters.IncludeProjectParameters)
            {
                DashboardDS.ProjectParameterRow projectParameterRow = null;

                foreach (ProjectParameterData parameterData in GetParameters(doc))
                {
                    if (parameterData.Definition != null)
                    {
                        // Only instance bindings count as user modifiable; a type binding or any
                        // other binding stores false.
                        if (parameterData.Binding is InstanceBinding)
                        {
                            parameterData.IsUserModifiable = true;
                        }
                        else
                        {
                            parameterData.IsUserModifiable = false;
                        }
                        // Group and data type are re-read here, overwriting GetParameters' values.
                        // A shared parameter element overwrites them again, so the last source
                        // that succeeds wins.
                        if (parameterData.Definition is InternalDefinition internalDefinition)
                        {
                            Element sharedParameterElement = doc.GetElement(internalDefinition.Id);
                            //following doesn't always work -- try catch just in case
                            try
                            {
                                parameterData.GroupTypeId = internalDefinition.GetGroupTypeId();
                            }
                            catch
                            {
                                parameterData.GroupTypeId = null;
                            }
                            parameterData.DataType = internalDefinition.GetDataType();

                            if (sharedParameterElement != null)
                            {
                                SharedParameterElement spe = sharedParameterElement as SharedParameterElement;
                                // A non-shared element gets no GUID, and VisibleIfNotModifiable
                                // stays false, which later nulls IsVisible on the row.
                                if (spe == null)
                                {
                                    parameterData.IsSharedParameter = false;
                                    parameterData.IsBuiltInParameter = true;
                                }
                                else
                                {
                                    parameterData.IsSharedParameter = true;
                                    parameterData.IsBuiltInParameter = true;
                                    parameterData.SharedParamDefinitionGuid = spe.GuidValue.ToString();
                                    //following doesn't always work -- try catch just in case
                                    try
                                    {
                                        parameterData.GroupTypeId = spe.GetDefinition().GetGroupTypeId();
                                    }
                                    catch
                                    {
                                        parameterData.GroupTypeId = null;
                                    }
                                    parameterData.DataType = spe.GetDefinition().GetDataType();
                                    parameterData.VisibleIfNotModifiable = true;
                                    parameterData.IsDefinitionVisible = spe.GetDefinition().Visible;
                                }
                                // Description is filled only when the definition has an element;
                                // otherwise it stays empty.
                                parameterData.Description = Common.GetParameterFunctions().GetParameterTooltipText(parameterData.Definition);
                            }
                        }

                        projectParameterRow = CacheProjectParameter(parameterData, snapshot);

                        if (parameterData.Binding.Categories != null)
                        {
                            // Adds one ProjectParameterCategory row per non-null bound category,
                            // keyed by the parameter row's ElementID and the snapshot ID. A
                            // category missing from the Category table gives a null category row.
                            foreach (Category category in parameterData.Binding.Categories)
                            {
                                if (category != null)
                                {
                                    DashboardDS.CategoryRow categoryRow = ds.Category.FindByCategoryClass(category);
                                    ds.ProjectParameterCategory.AddProjectParameterCategoryRow(
                                        projectParameterRow.ElementID,
                                        snapshot.ID,
                                        categoryRow,
                                        projectParameterRow.Name,
                                        parameterData.SharedParamDefinitionGuid);

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the existing row unchanged when the element id is already cached for the
        /// snapshot. Definitions without an element all share the key -1, so the first such one in
        /// a snapshot creates the row and later ones get that same row back.
        /// </summary>
        internal static DashboardDS.ProjectParameterRow CacheProjectParameter(ProjectParameterData data, DashboardDS.ProjectFileSnapshotRow snapshot)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (snapshot == null)
            {
                throw new ArgumentNullException(nameof(snapshot));
            }

            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;

            DashboardDS.ProjectParameterRow row = ds.ProjectParameter.FindByElementIDProjectFileSnapshotID(
                data.DefinitionElementID,
                snapshot.ID);
            bool hasDuplicateName = false;

            if (row == null)
            {
                // Scans every ProjectParameter row in the data set, not only this snapshot's,
                // using a case-sensitive invariant comparison, and stops at the first match.
                // Example: an existing row named Fire Rating and a new definition named Fire
                // Rating leave both rows with HasDuplicateName true.
                foreach (DashboardDS.ProjectParameterRow r in ds.ProjectParameter)
                {
                    if (r.Name.Equals(data.DefinitionName, System.StringComparison.InvariantCulture))
                    {
                        r.HasDuplicateName = true;
                        hasDuplicateName = true;
                        break;
                    }
                }

                DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
                DashboardDS.ParameterGroupRow parameterGroup = null;
                // Resolves the ForgeTypeId to a GroupTypeId row, then to the legacy ParameterGroup
                // row when one is recorded; either step can leave null.
                if (data.GroupTypeId != null)
                {
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(data.GroupTypeId);
                    if (groupTypeIdRow != null && !groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull())
                    {
                        parameterGroup = ds.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
                    }
                }

                DashboardDS.ParameterTypeRow parameterType = null;
                DashboardDS.SpecTypeIdRow specTypeId = null;
                // Data type resolves the same way: to a SpecTypeId row, then to the legacy
                // ParameterType row.
                if (data.DataType != null)
                {
                    specTypeId = ds.SpecTypeId.FindBySpecTypeId(data.DataType);
                    if (specTypeId != null && !specTypeId.IsLegacyParameterTypeEnumValueNull())
                    {
                        parameterType = ds.ParameterType.FindByID(specTypeId.LegacyParameterTypeEnumValue);
                    }
                }

                row = ds.ProjectParameter.AddProjectParameterRow(
                    data.DefinitionElementID, //long? ElementID
                    snapshot, //ProjectFileSnapshotRow
                    data.DefinitionName, //string? Name
                    data.SharedParamDefinitionGuid, //string? SharedParamGuid
                    parameterGroup, //ParameterGroupRow? ParameterGroupRow
                    parameterType, //ParameterTypeRow? DisplayUnitTypeRow
                    data.IsUserModifiable, //bool IsUserModifiable
                    data.Description, //string? Description
                    data.IsReadOnly, //bool IsReadOnly
                    data.IsDefinitionVisible, //bool IsVisible
                    hasDuplicateName, //bool HasDuplicateName
                    specTypeId, //SpecTypeIdRow? SpecTypeId
                    groupTypeIdRow //GroupTypeIdRow groupTypeIdRow
                );

                // In CacheAll only shared parameter elements set VisibleIfNotModifiable, so every
                // other parameter gets a null IsVisible rather than false.
                if (!data.VisibleIfNotModifiable)
                {
                    row.SetIsVisibleNull();
                }
            }
            return row;
        }
    }
}

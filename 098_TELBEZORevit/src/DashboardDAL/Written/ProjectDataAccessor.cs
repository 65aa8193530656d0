using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using View = Autodesk.Revit.DB.View;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its callers (issue 10): reads one Revit project document into a DashboardDS
    /// snapshot (project, file, snapshot, categories, families, types, instances, parameter
    /// definitions and values, levels, views), as far as the filters include each data type.
    /// Progress is reported through GetProjectDataProgressEvent (a handler may cancel) and the end
    /// through GetProjectDataCompletedEvent.
    /// </summary>
    public class ProjectDataAccessor
    {
        private readonly object m_Owner;
        private readonly Document m_Document;
        private int m_NextParameterDefinitionId = -2;
        private GetProjectDataProgressForm m_ProgressForm;

        public event GetProjectDataProgressEventHandler GetProjectDataProgressEvent;
        public event GetProjectDataCompletedEventHandler GetProjectDataCompletedEvent;

        public ProjectDataAccessor(object owner, Document document)
        {
            m_Owner = owner;
            m_Document = document;
        }

        /// <summary>
        /// Reads the document into a new DashboardDS. Returns null when a progress handler or the
        /// progress window (shown when showProgress, over owner, with Cancel when allowCancel) cancels.
        /// </summary>
        public DashboardDS GetProjectData(Document document, GetProjectDataFilters filters, string snapshotName, bool showProgress, bool allowCancel, string progressTitle, IWin32Window owner)
        {
            Authorization.ValidateAuthorization();
            Common.ValidateProjectDocument(document);
            if (filters == null)
                throw new ArgumentNullException("filters");

            DashboardDS ds = null;
            bool canceled = false;
            if (showProgress)
            {
                m_ProgressForm = new GetProjectDataProgressForm(progressTitle, allowCancel);
                m_ProgressForm.Show(owner);
            }
            try
            {
                ds = new DashboardDS();
                DashboardDS.ProjectFileSnapshotRow snapshot = AddSnapshot(ds, document, snapshotName);
                // The snapshot keeps the filters it was taken with (read back by the model compare).
                snapshot.Settings = filters.ToXML();
                if (document.ActiveView != null)
                    snapshot.ActiveViewName = document.ActiveView.Name;

                canceled = UpdateGetProjectDataProgressInfo("Reading Project Levels", 5)
                    || !AddLevels(document, snapshot, filters)
                    || UpdateGetProjectDataProgressInfo("Reading Project Views", 15)
                    || !AddViews(document, snapshot, filters)
                    || UpdateGetProjectDataProgressInfo("Reading Project Family Definitions", 25)
                    || !AddFamilies(document, snapshot, filters);
                if (canceled)
                    ds = null;
                else
                    UpdateGetProjectDataProgressInfo(null, 100);
            }
            catch (Exception ex)
            {
                GetProjectDataCompletedEvent?.Invoke(this, new GetProjectDataCompletedEventArgs(null, false, ex));
                throw;
            }
            finally
            {
                if (m_ProgressForm != null)
                {
                    m_ProgressForm.Close();
                    m_ProgressForm.Dispose();
                    m_ProgressForm = null;
                }
            }
            GetProjectDataCompletedEvent?.Invoke(this, new GetProjectDataCompletedEventArgs(ds, canceled, null));
            return ds;
        }

        /// <summary>Raises the progress event; returns true when a handler asked to cancel.</summary>
        internal bool UpdateGetProjectDataProgressInfo(string progressMessage, int progressPercent)
        {
            GetProjectDataProgressEventArgs e = new GetProjectDataProgressEventArgs(progressMessage, progressPercent);
            GetProjectDataProgressEvent?.Invoke(this, e);
            if (m_ProgressForm != null)
            {
                m_ProgressForm.UpdateProgress(progressMessage, progressPercent);
                return e.Cancel || m_ProgressForm.CancelRequested;
            }
            return e.Cancel;
        }

        private static DashboardDS.ProjectFileSnapshotRow AddSnapshot(DashboardDS ds, Document document, string snapshotName)
        {
            DashboardDS.ProjectRow project = ds.Project.NewProjectRow();
            project.ID = Guid.NewGuid();
            project.Description = document.Title;
            project.LastSaveTime = DateTime.Now;
            ds.Project.Rows.Add(project);

            DashboardDS.ProjectFileRow file = ds.ProjectFile.NewProjectFileRow();
            file.ID = Guid.NewGuid();
            file.ProjectID = project.ID;
            file.RootlessPathToFile = string.IsNullOrEmpty(document.PathName) ? (string.IsNullOrEmpty(snapshotName) ? document.Title : snapshotName) : document.PathName;
            ds.ProjectFile.Rows.Add(file);

            DashboardDS.ProjectFileSnapshotRow snapshot = ds.ProjectFileSnapshot.NewProjectFileSnapshotRow();
            snapshot.ID = Guid.NewGuid();
            snapshot.ProjectFileID = file.ID;
            ds.ProjectFileSnapshot.Rows.Add(snapshot);
            return snapshot;
        }

        private bool AddLevels(Document document, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters)
        {
            if (!filters.IncludeProjectLevels)
                return true;
            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
            foreach (Level level in new ProjectLevelFunctions().GetAllLevels(document))
            {
                ds.ProjectLevel.AddProjectLevelRow(Common.GetElementIdValue(level.Id), snapshot.ID, level.Name, level.Elevation, false, level.Elevation,
                    new ElementFunctions().GetUniqueID(level));
            }
            return true;
        }

        private bool AddViews(Document document, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters)
        {
            if (!filters.IncludeProjectViews)
                return true;
            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
            ProjectViewFunctions viewFunctions = new ProjectViewFunctions();
            View activeView = viewFunctions.GetActiveView(document);
            int standardViews = 0;
            foreach (View view in viewFunctions.GetAllViews(document))
            {
                DashboardDS.ProjectViewRow row = ds.ProjectView.NewProjectViewRow();
                row.ElementID = Common.GetElementIdValue(view.Id);
                row.ProjectFileSnapshotID = snapshot.ID;
                row.Name = view.Name;
                row.IsActiveView = activeView != null && activeView.Id == view.Id;
                row.IsTemplate = view.IsTemplate;
                row.Scale = view.Scale;
                row.ViewTypeID = (int)view.ViewType;
                row.GeneratedByLevelElementID = Common.GetElementIdValue(view.GenLevelId);
                ds.ProjectView.Rows.Add(row);
                standardViews++;
            }
            snapshot.StandardViewsCount = standardViews;
            return true;
        }

        private bool AddFamilies(Document document, DashboardDS.ProjectFileSnapshotRow snapshot, GetProjectDataFilters filters)
        {
            if (!filters.IncludeProjectFamilyDefinitions)
                return true;
            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
            ProjectFamilySymbolFunctions symbolFunctions = new ProjectFamilySymbolFunctions();
            List<Element> types = new FilteredElementCollector(document).WhereElementIsElementType().ToElements()
                .Where(t => t.BuiltInCategory != BuiltInCategory.INVALID).ToList();
            List<Element> instances = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements()
                .Where(i => i.TypeId != ElementId.InvalidElementId).ToList();
            int done = 0;
            foreach (Element type in types)
            {
                if (filters.FindElementsForBuiltInCategories && filters.FilterProjectFamiliesByBuiltInCategories.Count > 0
                    && !filters.IsCategoryIncluded(type.BuiltInCategory))
                    continue;
                if (UpdateGetProjectDataProgressInfo(null, 25 + (75 * done++) / Math.Max(1, types.Count)))
                    return false;

                // A type without a loadable family belongs to its category's system family, kept
                // under the category id (negative, as built-in category ids are).
                Element family = type is FamilySymbol ? symbolFunctions.GetFamily(type) : null;
                int familyId = family != null ? Common.GetElementIdValue(family.Id) : (int)type.BuiltInCategory;
                bool newFamily = ds.ProjectFamily.FindByElementIDProjectFileSnapshotID(familyId, snapshot.ID) == null;
                DashboardDS.ProjectFamilyRow familyRow = GetOrAddFamilyRow(ds, snapshot, familyId, type, family);
                if (newFamily && family != null && filters.IncludeProjectFamilyParameterValues)
                {
                    foreach (Parameter parameter in family.Parameters)
                        if (filters.IsParameterIncluded(parameter))
                            AddFamilyParameterValue(ds, familyRow, parameter, ValueAsString(document, parameter));
                }
                if (!filters.IncludeProjectFamilyTypes)
                    continue;

                DashboardDS.ProjectFamilyTypeRow typeRow = ds.ProjectFamilyType.NewProjectFamilyTypeRow();
                typeRow.ElementID = Common.GetElementIdValue(type.Id);
                typeRow.ProjectFileSnapshotID = snapshot.ID;
                typeRow.ProjectFamilyElementID = familyId;
                typeRow.IsSystemFamilyType = family == null;
                typeRow.IsVirtualFamilyType = false;
                typeRow.Name = type.Name;
                typeRow.UniqueID = type.UniqueId;
                ds.ProjectFamilyType.Rows.Add(typeRow);
                if (filters.IncludeProjectFamilyTypeParameterValues)
                {
                    foreach (Parameter parameter in type.Parameters)
                    {
                        if (!filters.IsParameterIncluded(parameter))
                            continue;
                        DashboardDS.ProjectFamilyTypeParameterValueRow value = ds.ProjectFamilyTypeParameterValue.NewProjectFamilyTypeParameterValueRow();
                        value.ProjectFamilyParameterDefinitionElementID = GetOrAddParameterDefinition(ds, familyRow, parameter, false).ElementID;
                        value.ProjectFileSnapshotID = snapshot.ID;
                        value.ProjectFamilyElementID = familyId;
                        value.ProjectFamilyTypeElementID = typeRow.ElementID;
                        value.ValueAsElementID = ValueAsElementId(parameter);
                        value.ValueInSystemUnits = value.ValueInDisplayUnits = ValueAsDouble(parameter);
                        value.ValueAsString = ValueAsString(document, parameter);
                        ds.ProjectFamilyTypeParameterValue.Rows.Add(value);
                    }
                }
                if (!filters.IncludeProjectFamilyInstances)
                    continue;

                foreach (Element instance in instances.Where(i => i.TypeId == type.Id))
                {
                    Level level = document.GetElement(instance.LevelId) as Level;
                    if (!filters.IncludeElementLevel(level))
                        continue;
                    DashboardDS.ProjectFamilyInstanceRow instanceRow = ds.ProjectFamilyInstance.NewProjectFamilyInstanceRow();
                    instanceRow.ElementID = Common.GetElementIdValue(instance.Id);
                    instanceRow.ProjectFileSnapshotID = snapshot.ID;
                    instanceRow.ProjectFamilyTypeElementID = typeRow.ElementID;
                    instanceRow.LevelElementID = Common.GetElementIdValue(instance.LevelId);
                    instanceRow.OwnerViewElementID = Common.GetElementIdValue(instance.OwnerViewId);
                    instanceRow.UniqueID = instance.UniqueId;
                    ds.ProjectFamilyInstance.Rows.Add(instanceRow);
                    if (!filters.IncludeProjectFamilyInstanceParameterValues)
                        continue;
                    foreach (Parameter parameter in instance.Parameters)
                    {
                        if (!filters.IsParameterIncluded(parameter))
                            continue;
                        DashboardDS.ProjectFamilyInstanceParameterValueRow value = ds.ProjectFamilyInstanceParameterValue.NewProjectFamilyInstanceParameterValueRow();
                        value.ProjectFamilyInstanceElementID = instanceRow.ElementID;
                        value.ProjectFileSnapshotID = snapshot.ID;
                        value.ProjectFamilyParameterDefinitionElementID = GetOrAddParameterDefinition(ds, familyRow, parameter, true).ElementID;
                        value.ProjectFamilyElementID = familyId;
                        value.ValueAsElementID = ValueAsElementId(parameter);
                        value.ValueInSystemUnits = value.ValueInDisplayUnits = ValueAsDouble(parameter);
                        value.ValueAsString = ValueAsString(document, parameter);
                        ds.ProjectFamilyInstanceParameterValue.Rows.Add(value);
                    }
                }
            }
            return true;
        }

        private static DashboardDS.ProjectFamilyRow GetOrAddFamilyRow(DashboardDS ds, DashboardDS.ProjectFileSnapshotRow snapshot, int familyId, Element type, Element family)
        {
            DashboardDS.ProjectFamilyRow row = ds.ProjectFamily.FindByElementIDProjectFileSnapshotID(familyId, snapshot.ID);
            if (row != null)
                return row;
            int categoryId = (int)type.BuiltInCategory;
            if (ds.Category.FindByID(categoryId) == null)
                ds.Category.AddCategoryRow(categoryId, type.BuiltInCategory.ToString(), type.Category != null ? type.Category.Name : type.BuiltInCategory.ToString());
            row = ds.ProjectFamily.NewProjectFamilyRow();
            row.ProjectFileSnapshotID = snapshot.ID;
            row.CategoryID = categoryId;
            row.ElementID = familyId;
            row.IsSystemFamily = family == null;
            // A system family is named after its category.
            row.Name = family != null ? family.Name : ds.Category.FindByID(categoryId).DisplayName;
            if (family != null)
                row.UniqueID = family.UniqueId;
            ds.ProjectFamily.Rows.Add(row);
            return row;
        }

        private void AddFamilyParameterValue(DashboardDS ds, DashboardDS.ProjectFamilyRow familyRow, Parameter parameter, string valueAsString)
        {
            DashboardDS.ProjectFamilyParameterDefinitionRow definition = GetOrAddParameterDefinition(ds, familyRow, parameter, false);
            DashboardDS.ProjectFamilyParameterValueRow row = ds.ProjectFamilyParameterValue.NewProjectFamilyParameterValueRow();
            row.ProjectFileSnapshotID = familyRow.ProjectFileSnapshotID;
            row.ProjectFamilyElementID = familyRow.ElementID;
            row.ProjectFamilyParameterDefinitionElementID = definition.ElementID;
            row.ValueAsString = valueAsString;
            ds.ProjectFamilyParameterValue.Rows.Add(row);
        }

        /// <summary>
        /// One definition row per family and parameter: built-in parameters are kept under their
        /// built-in id, others (shared/project parameters) under the next free negative id by name.
        /// </summary>
        private DashboardDS.ProjectFamilyParameterDefinitionRow GetOrAddParameterDefinition(DashboardDS ds, DashboardDS.ProjectFamilyRow familyRow, Parameter parameter, bool isInstance)
        {
            string name = parameter.Definition.Name;
            DashboardDS.ProjectFamilyParameterDefinitionRow found = ds.ProjectFamilyParameterDefinition
                .FirstOrDefault(d => d.ProjectFamilyElementID == familyRow.ElementID && d.ProjectFileSnapshotID == familyRow.ProjectFileSnapshotID && d.Name == name);
            if (found != null)
                return found;
            bool isBuiltIn = parameter.BuiltIn != BuiltInParameter.INVALID;
            DashboardDS.ProjectFamilyParameterDefinitionRow row = ds.ProjectFamilyParameterDefinition.NewProjectFamilyParameterDefinitionRow();
            row.ElementID = isBuiltIn ? (int)parameter.BuiltIn : m_NextParameterDefinitionId--;
            row.ProjectFileSnapshotID = familyRow.ProjectFileSnapshotID;
            row.ProjectFamilyElementID = familyRow.ElementID;
            row.Name = name;
            row.IsBuiltIn = isBuiltIn;
            row.BuiltInParameterID = isBuiltIn ? (int)parameter.BuiltIn : -1;
            row.IsReadOnly = parameter.IsReadOnly;
            row.IsInstance = isInstance;
            // The stand-in has no family or phase parameters: readers that ask (PlotterAndExporter's
            // file naming) take every definition as a plain type or instance one.
            row.IsFamily = false;
            row.IsPhaseSpecific = false;
            ds.ProjectFamilyParameterDefinition.Rows.Add(row);
            return row;
        }

        private static int ValueAsElementId(Parameter parameter)
        {
            return parameter.StorageType == StorageType.ElementId ? Common.GetElementIdValue(parameter.AsElementId()) : -1;
        }

        /// <summary>The value as text; an element id value is shown by the referenced element's name.</summary>
        private static string ValueAsString(Document document, Parameter parameter)
        {
            if (parameter.StorageType != StorageType.ElementId)
                return parameter.AsValueString();
            Element target = document.GetElement(parameter.AsElementId());
            return target == null ? null : target.Name;
        }

        private static double ValueAsDouble(Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double: return parameter.AsDouble();
                case StorageType.Integer: return parameter.AsInteger();
                default: return 0.0;
            }
        }
    }
}

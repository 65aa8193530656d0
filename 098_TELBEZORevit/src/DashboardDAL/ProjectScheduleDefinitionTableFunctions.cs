/*
 * Builds dashboard rows for every schedule view in a Revit project document. For each schedule it
 * gets or adds a definition row and then fills the field, filter and group tables. It also records
 * the schedule as its own family, family type and family instance, so the schedule's definition
 * flags can be stored as eleven virtual parameter values on that instance. All rows go into the
 * DashboardDS that owns the given snapshot row, and the work follows the flags in
 * GetProjectDataFilters.
 */
using TELBEZO.Revit.DashboardData;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardDAL
{
  /// <summary>
  /// Holds only static helpers; they share no state apart from the DashboardDS reached through the
  /// snapshot row.
  /// </summary>
  internal class ProjectScheduleDefinitionTableFunctions
  {
    /// <summary>
    /// Entry point for schedule data of one snapshot; the per-schedule steps depend on each other,
    /// so their order inside the loop matters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddProjectScheduleDefinitionRows(
      Autodesk.Revit.DB.Document document,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
      GetProjectDataFilters getProjectDataFilters,
      bool deleteExistingRows)
    {
      Common.GetDocumentValidator().ValidateProjectDocument(document);
      if (projectFileSnapshotRow == null)
        throw new ArgumentNullException("projectFileSnapshotRow");
      if (getProjectDataFilters == null)
        throw new ArgumentNullException("getProjectDataFilters");
      // The data set is taken from the snapshot row's table, so the snapshot row must already
      // belong to a DashboardDS table; a detached row has no DataSet to cast.
      DashboardDS dataSet = (DashboardDS) projectFileSnapshotRow.Table.DataSet;
      // Clearing happens before the include-filter check, so a call with deleteExistingRows true
      // and the filter off still empties the table and its child table rows.
      if (deleteExistingRows)
        Common.GetDataSetTools().DeleteAllRowsAndChildTableRows((System.Data.DataTable) dataSet.ProjectScheduleDefinition, true);
      if (!getProjectDataFilters.IncludeProjectScheduleDefinition)
        return;
      // These locals are fixed values passed to the family, family type and instance rows; they
      // never change inside the loop.
      DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = (DashboardDS.ProjectFamilyTypeRow) null;
      DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = (DashboardDS.ProjectFamilyInstanceRow) null;
      DashboardDS.CategoryRow categoryRow1 = (DashboardDS.CategoryRow) null;
      bool allowsBeingInPlace = true;
      bool isSystemFamilyImported = false;
      bool flag = true;
      bool isSystemFamilyImported1 = false;
      // The collector's results are copied into a list before the loop runs; every ViewSchedule
      // element in the document is visited, whatever its kind.
      foreach (Autodesk.Revit.DB.ViewSchedule current in new Autodesk.Revit.DB.FilteredElementCollector(document).OfClass(typeof (Autodesk.Revit.DB.ViewSchedule)).ToElements().Cast<Autodesk.Revit.DB.ViewSchedule>().ToList<Autodesk.Revit.DB.ViewSchedule>())
      {
        Autodesk.Revit.DB.ScheduleDefinition definition = current.Definition;
        // Schedules with a null definition are skipped, because
        // GetOrAddProjectScheduleDefinitionRow reads definition.CategoryId; the one category whose
        // id equals -2006070 is skipped as well.
        if (definition != null && Common.GetElementIdValue(definition.CategoryId) != -2006070L)
        {
          dataSet.ModelUpdatesStatus.FindByID(1);
          // The definition row must exist before the child tables are filled, because each child
          // call is keyed on it.
          DashboardDS.ProjectScheduleDefinitionRow definitionRow = ProjectScheduleDefinitionTableFunctions.GetOrAddProjectScheduleDefinitionRow(current, projectFileSnapshotRow);
          // The child helpers get false for deleteExistingRows so that each schedule does not wipe
          // the rows added for earlier schedules in the same run. Field rows must be added before
          // NumberOfFields is computed further down.
          ProjectScheduleFieldTableFuntions.AddProjectScheduleFieldRows(current, definitionRow, document, projectFileSnapshotRow, getProjectDataFilters, false);
          ProjectScheduleFilterTableFunctions.AddProjectScheduleFilterRows(current, definitionRow, projectFileSnapshotRow, getProjectDataFilters, false);
          ProjectScheduleGroupTableFunctions.AddProjectScheduleGroupRows(current, definitionRow, projectFileSnapshotRow, getProjectDataFilters, false);
          // The category row is looked up lazily and kept across iterations. If the lookup returns
          // null, it is retried on the next schedule. In that case no family, instance or virtual
          // parameter rows are written for the schedule, though its definition, field, filter and
          // group rows are.
          if (categoryRow1 == null)
            categoryRow1 = dataSet.Category.FindByID(-2000573);
          if (categoryRow1 != null)
          {
            // The schedule's element id is used as the family id, the family type id and the
            // instance id. For example, schedule 4711 becomes family 4711, with type 4711 and
            // instance 4711 under it.
            dataSet.ProjectFamily.AddProjectFamilyRow(Common.GetElementIdValue(((Autodesk.Revit.DB.Element) current).Id), projectFileSnapshotRow, categoryRow1, isSystemFamilyImported, ((Autodesk.Revit.DB.Element) current).Name, allowsBeingInPlace, ((Autodesk.Revit.DB.Element) current).UniqueId);
            projectFamilyTypeRow = dataSet.ProjectFamilyType.AddProjectFamilyTypeRow(Common.GetElementIdValue(((Autodesk.Revit.DB.Element) current).Id), projectFileSnapshotRow.ID, Common.GetElementIdValue(((Autodesk.Revit.DB.Element) current).Id), isSystemFamilyImported1, ((Autodesk.Revit.DB.Element) current).Name, flag, ((Autodesk.Revit.DB.Element) current).UniqueId);
            // IncludeAllVirtualParameterValues is switched off only for the instance-row call and
            // then set back to the caller's value, so later work sees the original setting.
            bool includeAllVirtualParameterValues = getProjectDataFilters.IncludeAllVirtualParameterValues;
            getProjectDataFilters.IncludeAllVirtualParameterValues = false;
            projectFamilyInstanceRow = ProjectFamilyInstanceTableFunctions.AddProjectFamilyInstanceRow((Autodesk.Revit.DB.Element) current, projectFamilyTypeRow, getProjectDataFilters);
            getProjectDataFilters.IncludeAllVirtualParameterValues = includeAllVirtualParameterValues;
            // Each call reads values stored on definitionRow and hangs a value row off the new
            // instance row, keyed by the instance's family element id.
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.CategoryId, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.HasEmbeddedSchedule, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IncludeLinkedFiles, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsEmbedded, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsInternalKeynoteSchedule, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsItemized, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsKeySchedule, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsMaterialTakeOff, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.IsTitleblockRevisionSchedule, projectFileSnapshotRow, projectFamilyInstanceRow);
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.KeyScheduleParameterName, projectFileSnapshotRow, projectFamilyInstanceRow);
            // NumberOfFields counts the field rows the definition row holds at this point. If
            // IncludeProjectScheduleField is off and no earlier rows exist, the value is 0.
            ProjectScheduleDefinitionTableFunctions.AddVirtualParameterValueRow(definitionRow, dataSet, ProjectVirtualParameter.NumberOfFields, projectFileSnapshotRow, projectFamilyInstanceRow);
            // Ordinary parameter values of the schedule element are added after the virtual ones,
            // through the same snapshot and filters.
            ProjectFamilyInstanceParameterValueTableFunctions.AddProjectFamilyInstanceParameterValueRows(current, projectFileSnapshotRow, getProjectDataFilters);
          }
        }
      }
    }

    /// <summary>
    /// Adds one value row for virtual parameter e on the schedule's instance row. It also creates
    /// the matching parameter definition row the first time e appears for that family and snapshot.
    /// Values that don't apply are held as sentinels and turned into database nulls after the row
    /// is added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static DashboardDS.ProjectFamilyInstanceParameterValueRow AddVirtualParameterValueRow(
      DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
      DashboardDS dashboardDS,
      ProjectVirtualParameter e,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
      DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
    {
      string parameterName = ProjectVirtualParameterFunctions.GetParameterName(e);
      // The group, group type id and category lookups are the same for every virtual parameter;
      // any of them may come back null and is passed on as is.
      DashboardDS.ParameterGroupRow parameterGroupRow = dashboardDS.ParameterGroup.FindByParameterGroup(Autodesk.Revit.DB.BuiltInParameterGroup.PG_IDENTITY_DATA);
      DashboardDS.GroupTypeIdRow definitionRow = dashboardDS.GroupTypeId.FindByTypeId("autodesk.revit.parameter:schedule-1.0.0");
      DashboardDS.ParameterTypeRow parameterTypeRow1 = (DashboardDS.ParameterTypeRow) null;
      DashboardDS.StorageTypeRow storageTypeRow1 = (DashboardDS.StorageTypeRow) null;
      // The definition is marked read-only and not user-modifiable; isUserModifiable is also
      // passed to the value row.
      bool isReadOnly = true;
      bool isShared = false;
      bool isUserModifiable = false;
      bool flag1 = false;
      bool isVisible = false;
      bool userCreated = true;
      bool flag2 = false;
      string columnProperties = string.Empty;
      int columnWidth = -1;
      DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByBuiltInCategory(Autodesk.Revit.DB.BuiltInCategory.OST_SpecialityEquipment);
      string definition = string.Empty;
      bool allowsBeingInPlace = true;
      bool group = true;
      // These values act as "no value" markers. A long holding int.MinValue means no element id,
      // and double.MinValue means no numeric value. The checks after the row is added rely on
      // these exact values.
      long valueAsElementID = -2147483648L;
      string n = string.Empty;
      double valueInSystemUnits = double.MinValue;
      double valueInDisplayUnits = double.MinValue;
      DashboardDS.UnitSymbolRow unitSymbolRow = dashboardDS.UnitSymbol.FindByUnitSymbolType((Autodesk.Revit.DB.UnitSymbolType) 302);
      // Each case picks the parameter type row and storage type row and fills the text value n.
      // Yes/no cases store the bool's ToString text, "True" or "False", with integer storage.
      switch (e)
      {
        case ProjectVirtualParameter.CategoryId:
          // The category row is found by the definition row's CategoryElementID, converted to int.
          // If no row matches, n stays empty.
          DashboardDS.CategoryRow categoryRow1 = dashboardDS.Category.FindByID(Convert.ToInt32(projectScheduleDefinitionRow.CategoryElementID));
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.Text);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.String);
          if (categoryRow1 != null)
          {
            n = categoryRow1.DisplayName;
            break;
          }
          break;
        case ProjectVirtualParameter.HasEmbeddedSchedule:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.HasEmbeddedSchedule.ToString();
          break;
        case ProjectVirtualParameter.IncludeLinkedFiles:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IncludeLinkedFiles.ToString();
          break;
        case ProjectVirtualParameter.IsEmbedded:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsEmbedded.ToString();
          break;
        case ProjectVirtualParameter.IsInternalKeynoteSchedule:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsInternalKeynoteSchedule.ToString();
          break;
        case ProjectVirtualParameter.IsItemized:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsItemized.ToString();
          break;
        case ProjectVirtualParameter.IsKeySchedule:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsKeySchedule.ToString();
          break;
        case ProjectVirtualParameter.IsMaterialTakeOff:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsMaterialTakeOff.ToString();
          break;
        case ProjectVirtualParameter.IsTitleblockRevisionSchedule:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.YesNo);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.IsTitleblockRevisionSchedule.ToString();
          break;
        case ProjectVirtualParameter.KeyScheduleParameterName:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.Text);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.String);
          // When the definition row holds no key schedule parameter name, n stays empty and the
          // group flag passed to the value row becomes false.
          if (!projectScheduleDefinitionRow.IsKeyScheduleParameterNameNull())
          {
            n = projectScheduleDefinitionRow.KeyScheduleParameterName;
            break;
          }
          group = false;
          break;
        // Only this case sets numeric values. For example, three field rows give n = "3" and 3.0
        // in both system and display units. Every other case leaves the numeric values null.
        case ProjectVirtualParameter.NumberOfFields:
          parameterTypeRow1 = dashboardDS.ParameterType.FindByParameterType(Autodesk.Revit.DB.ParameterType.Integer);
          storageTypeRow1 = dashboardDS.StorageType.FindByStorageType(Autodesk.Revit.DB.StorageType.Integer);
          n = projectScheduleDefinitionRow.GetProjectScheduleFieldRows().Length.ToString();
          valueInSystemUnits = (double) projectScheduleDefinitionRow.GetProjectScheduleFieldRows().Length;
          valueInDisplayUnits = valueInSystemUnits;
          break;
        // Any ProjectVirtualParameter outside the eleven handled here throws, so a new enum member
        // needs its own case.
        default:
          throw new Exception(string.Format("ProjectVirtualParameter.ProjectScheduleDefinition not handled by this method: {0}", (object) e.ToString()));
      }
      // The definition row is keyed by (long)e, the snapshot id and the family element id. Because
      // that family id is the schedule's own id, each schedule gets its own set of virtual
      // definitions, reused on repeat calls.
      DashboardDS.ProjectFamilyParameterDefinitionRow parameterDefinitionRow = dashboardDS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((long) e, projectFileSnapshotRow.ID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID);
      if (parameterDefinitionRow == null)
      {
        DashboardDS.SpecTypeIdRow specTypeIdRow = (DashboardDS.SpecTypeIdRow) null;
        if (parameterTypeRow1 != null)
          specTypeIdRow = parameterTypeRow1.GetSpecTypeIdRow();
        // The spec type row is taken from the parameter type row only when one was found;
        // otherwise null is passed.
        parameterDefinitionRow = dashboardDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((long) e, projectFileSnapshotRow.ID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, parameterName, parameterGroupRow, parameterTypeRow1, storageTypeRow1, isReadOnly, isShared, isUserModifiable, flag1, isVisible, userCreated, flag2, columnProperties, columnWidth, (int) e, categoryRow, definition, allowsBeingInPlace, specTypeIdRow, definitionRow, (string) null);
        // Built-in parameter id, parameter type id, family-type category and shared GUID don't
        // apply to a virtual parameter, so they are set to null.
        parameterDefinitionRow.SetBuiltInParameterIDNull();
        parameterDefinitionRow.SetParameterTypeIdTypeIDNull();
        parameterDefinitionRow.SetFamilyTypeParameterCategoryIDNull();
        parameterDefinitionRow.SetSharedParameterGUIDNull();
      }
      // The unit symbol text and its prefix flag are read only when the symbol row exists;
      // otherwise null and false are passed.
      DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow = dashboardDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(parameterDefinitionRow.ElementID, projectFileSnapshotRow.ID, projectFamilyInstanceRow.ElementID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, group, isUserModifiable, valueAsElementID, n, valueInSystemUnits, valueInDisplayUnits, unitSymbolRow, (object) unitSymbolRow != null ? unitSymbolRow.Symbol : (string) null, (object) unitSymbolRow != null && unitSymbolRow.IsPrefixed);
      if (unitSymbolRow == null)
        parameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
      // The sentinel checks turn the markers set above into nulls. ValueAsElementID is never
      // changed in this method, so it always ends up null.
      if ((double) valueInSystemUnits == double.MinValue)
        parameterValueRow.SetValueInSystemUnitsNull();
      if ((double) valueInDisplayUnits == double.MinValue)
        parameterValueRow.SetValueInDisplayUnitsNull();
      if (valueAsElementID == -2147483648L)
        parameterValueRow.SetValueAsElementIDNull();
      // The display-unit symbol id is always stored as null, even when a unit symbol row was
      // found.
      parameterValueRow.SetDisplayUnitsSymbolIDNull();
      return parameterValueRow;
    }

    /// <summary>
    /// Returns the definition row keyed by the schedule's element id and snapshot id, creating it
    /// on first use. An existing row is returned as stored and is not refreshed from the schedule.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DashboardDS.ProjectScheduleDefinitionRow GetOrAddProjectScheduleDefinitionRow(
      Autodesk.Revit.DB.ViewSchedule viewSchedule,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
    {
      if (viewSchedule == null)
        throw new ArgumentNullException(nameof (viewSchedule));
      if (projectFileSnapshotRow == null)
        throw new ArgumentNullException("projectFileSnapshotRow");
      DashboardDS dataSet = (DashboardDS) projectFileSnapshotRow.Table.DataSet;
      DashboardDS.ProjectScheduleDefinitionRow definitionRow = dataSet.ProjectScheduleDefinition.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(((Autodesk.Revit.DB.Element) viewSchedule).Id), projectFileSnapshotRow.ID);
      if (definitionRow == null)
      {
        Autodesk.Revit.DB.ScheduleDefinition definition = viewSchedule.Definition;
        // The row is filled from the live ScheduleDefinition and ViewSchedule. The key schedule
        // parameter name starts empty and is settled just below.
        definitionRow = dataSet.ProjectScheduleDefinition.AddProjectScheduleDefinitionRow(Common.GetElementIdValue(((Autodesk.Revit.DB.Element) viewSchedule).Id), projectFileSnapshotRow, ((Autodesk.Revit.DB.Element) viewSchedule).Name, Common.GetElementIdValue(definition.CategoryId), definition.HasEmbeddedSchedule, definition.IncludeLinkedFiles, definition.IsEmbedded, definition.IsKeySchedule, definition.IsItemized, definition.IsMaterialTakeoff, viewSchedule.IsInternalKeynoteSchedule, viewSchedule.IsTitleblockRevisionSchedule, string.Empty);
        // The name is kept only for key schedules with a non-blank name; a non-key schedule, or a
        // blank name, stores null.
        if (definition.IsKeySchedule && !string.IsNullOrWhiteSpace(viewSchedule.KeyScheduleParameterName))
          definitionRow.KeyScheduleParameterName = viewSchedule.KeyScheduleParameterName;
        else
          definitionRow.SetKeyScheduleParameterNameNull();
      }
      return definitionRow;
    }
  }
}

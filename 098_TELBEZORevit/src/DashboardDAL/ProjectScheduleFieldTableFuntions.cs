/*
 * Adds dashboard rows for the fields of one schedule, walking the fields in the schedule's display
 * order. Each field row is found or created under its schedule definition row and snapshot. For
 * non-calculated fields, the field row also copies its parameter, storage and spec type ids from a
 * parameter definition row already in the data set. For key schedules, the collected field rows
 * are passed on to build key schedule parameter values.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardDAL
{
  /// <summary>
  /// Holds only static helpers that work on the DashboardDS owned by the snapshot row.
  /// </summary>
  internal class ProjectScheduleFieldTableFuntions
  {
    /// <summary>
    /// Called once per schedule by the definition loop, which passes false for deleteExistingRows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddProjectScheduleFieldRows(
      ViewSchedule viewSchedule,
      DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
      Autodesk.Revit.DB.Document document,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
      GetProjectDataFilters getProjectDataFilters,
      bool deleteExistingRows)
    {
      Common.GetDocumentValidator().ValidateProjectDocument(document);
      if (viewSchedule == null)
        throw new ArgumentNullException(nameof (viewSchedule));
      if (projectScheduleDefinitionRow == null)
        throw new ArgumentNullException("projectScheduleDefinitionRow");
      if (document == null)
        throw new ArgumentNullException(nameof (document));
      if (projectFileSnapshotRow == null)
        throw new ArgumentNullException("projectFileSnapshotRow");
      if (getProjectDataFilters == null)
        throw new ArgumentNullException("getProjectDataFilters");
      DashboardDS dataSet = (DashboardDS) projectFileSnapshotRow.Table.DataSet;
      // When true, every ProjectScheduleField row in the data set is removed, along with its child
      // table rows, not only the rows of this schedule.
      if (deleteExistingRows)
        Common.GetDataSetTools().DeleteAllRowsAndChildTableRows((System.Data.DataTable) dataSet.ProjectScheduleField, true);
      if (!getProjectDataFilters.IncludeProjectScheduleField)
        return;
      // GetFieldOrder gives the fields in display order, so the list built here holds rows in that
      // same order, both new and existing ones.
      IList<ScheduleFieldId> fieldOrder = viewSchedule.Definition.GetFieldOrder();
      IList<DashboardDS.ProjectScheduleFieldRow> projectScheduleFieldRowList = (IList<DashboardDS.ProjectScheduleFieldRow>) new List<DashboardDS.ProjectScheduleFieldRow>();
      foreach (ScheduleFieldId scheduleFieldId in (IEnumerable<ScheduleFieldId>) fieldOrder)
      {
        DashboardDS.ProjectScheduleFieldRow scheduleFieldRow = GetOrAddProjectScheduleFieldRow(viewSchedule.Definition.GetField(scheduleFieldId), document, projectScheduleDefinitionRow, projectFileSnapshotRow);
        projectScheduleFieldRowList.Add(scheduleFieldRow);
      }
      // Only key schedules go on to the key schedule value rows; other schedules end here.
      if (!viewSchedule.Definition.IsKeySchedule)
        return;
      ProjectKeyScheduleParameterValueTableFunctions.AddProjectKeyScheduleParameterValueRows(viewSchedule, projectScheduleFieldRowList, document, projectFileSnapshotRow, getProjectDataFilters, false);
    }

    /// <summary>
    /// Finds the field row by field id, definition element id and snapshot id, or creates it from
    /// the ScheduleField. For non-calculated fields it then copies type ids from the matching
    /// parameter definition row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DashboardDS.ProjectScheduleFieldRow GetOrAddProjectScheduleFieldRow(
      ScheduleField scheduleField,
      Autodesk.Revit.DB.Document document,
      DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
      DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
    {
      Common.GetDocumentValidator().ValidateProjectDocument(document);
      if (scheduleField == null)
        throw new ArgumentNullException(nameof (scheduleField));
      if (projectScheduleDefinitionRow == null)
        throw new ArgumentNullException("projectScheduleDefinitionRow");
      if (projectFileSnapshotRow == null)
        throw new ArgumentNullException("projectFileSnapshotRow");
      DashboardDS dataSet = (DashboardDS) projectFileSnapshotRow.Table.DataSet;
      DashboardDS.ProjectScheduleFieldRow scheduleFieldRow = dataSet.ProjectScheduleField.FindByIDProjectScheduleDefinitionElementIDProjectFileSnapshotID(scheduleField.FieldId.IntegerValue, projectScheduleDefinitionRow.ElementID, projectFileSnapshotRow.ID);
      bool flag;
      if (scheduleFieldRow == null)
      {
        // For a new row, the calculated flag comes from the field itself. For an existing row it
        // is read back from the stored row, so the type id copy below runs for both cases.
        flag = scheduleField.IsCalculatedField;
        bool isPercentage = false;
        // The flag passed as isPercentage is true only when the field's display type is Totals.
        if (scheduleField.DisplayType == ScheduleFieldDisplayType.Totals)
          isPercentage = true;
        bool isSystemFamilyNameOrType = false;
        bool flag1 = false;
        string uniqueId = string.Empty;
        // A parameter id below -1 sets isSystemFamilyNameOrType, and one above 0 sets flag1. An id
        // of -1 or 0 leaves both false and stores no GUID.
        if (Common.GetElementIdValue(scheduleField.ParameterId) < -1L)
          isSystemFamilyNameOrType = true;
        // A positive id is resolved in the document. A GUID is kept only when the element is a
        // SharedParameterElement.
        if (Common.GetElementIdValue(scheduleField.ParameterId) > 0L)
        {
          flag1 = true;
          Autodesk.Revit.DB.Element element1 = document.GetElement(scheduleField.ParameterId);
          if (element1 != null)
          {
            SharedParameterElement element2 = element1 as SharedParameterElement;
            if (element2 != null)
              uniqueId = element2.GuidValue.ToString();
          }
        }
        scheduleFieldRow = dataSet.ProjectScheduleField.AddProjectScheduleFieldRow(scheduleField.FieldId.IntegerValue, projectScheduleDefinitionRow.ElementID, projectFileSnapshotRow.ID, scheduleField.CanTotal(), scheduleField.ColumnHeading, scheduleField.FieldIndex, scheduleField.GetName(), scheduleField.GridColumnWidth, isPercentage, (int) scheduleField.HeadingOrientation, (int) scheduleField.HorizontalAlignment, flag, scheduleField.IsHidden, Common.GetElementIdValue(scheduleField.ParameterId), scheduleField.SheetColumnWidth, scheduleField.TotalByAssemblyType, (DashboardDS.ParameterTypeRow) null, (DashboardDS.StorageTypeRow) null, isSystemFamilyNameOrType, flag1, uniqueId, (DashboardDS.SpecTypeIdRow) null);
        // The shared parameter GUID column is null unless flag1 is set and a non-blank GUID was
        // found.
        if (!flag1 || string.IsNullOrWhiteSpace(uniqueId))
          scheduleFieldRow.SetSharedParameterGUIDNull();
      }
      else
        flag = scheduleFieldRow.IsCalculatedField;
      if (!flag)
      {
        // This is a linear scan of the whole definition table, matching on parameter id and
        // snapshot. If no definition row has been added yet, the type columns keep whatever they
        // held, null for a new row.
        DashboardDS.ProjectFamilyParameterDefinitionRow parameterDefinitionRow = ((IEnumerable<DashboardDS.ProjectFamilyParameterDefinitionRow>) dataSet.ProjectFamilyParameterDefinition).FirstOrDefault<DashboardDS.ProjectFamilyParameterDefinitionRow>((Func<DashboardDS.ProjectFamilyParameterDefinitionRow, bool>) (somevariablename => somevariablename.ElementID == Common.GetElementIdValue(scheduleField.ParameterId) && somevariablename.ProjectFileSnapshotID == projectFileSnapshotRow.ID));
        if (parameterDefinitionRow != null)
        {
          scheduleFieldRow.ParameterTypeID = parameterDefinitionRow.ParameterTypeID;
          scheduleFieldRow.StorageTypeID = parameterDefinitionRow.StorageTypeID;
          // The spec type id is copied only when the definition row has one, so a null there
          // leaves the field row's value unchanged.
          if (!parameterDefinitionRow.IsSpecTypeIdTypeIdNull())
            scheduleFieldRow.SpecTypeIdTypeId = parameterDefinitionRow.SpecTypeIdTypeId;
        }
      }
      return scheduleFieldRow;
    }
  }
}

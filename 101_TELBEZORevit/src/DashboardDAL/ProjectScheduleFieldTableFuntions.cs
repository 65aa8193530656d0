/*
 * Fills the ProjectScheduleField table with one row per field of a schedule, in the schedule's
 * field order. PopulateScheduleFieldTable goes through the field IDs and asks
 * GetProjectScheduleFieldRow to find or add each row. For key schedules it then passes the
 * collected rows to the key schedule value loader. GetProjectScheduleFieldRow also copies the
 * parameter, storage and spec types from a matching ProjectFamilyParameterDefinition row of the
 * same snapshot, so those values appear only when that definition row already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectScheduleFieldTableFuntions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PopulateScheduleFieldTable(ViewSchedule viewSchedule, DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow, Document document,
                    DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters, bool clearExistingDataFirst)
        {
            Common.GetDocumentValidator().ValidateProjectDocument(document);

            if (viewSchedule == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5516));
            }

            if (projectScheduleDefinitionRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5558));
            }

            if (document == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2880));
            }

            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1102));
            }

            if (getProjectDataFilters == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1150));
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
            
            // The caller in the definition module passes false, so rows of schedules written
            // earlier are kept.
            if (clearExistingDataFirst)
            {
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectScheduleField, true);
            }

            if (getProjectDataFilters.IncludeProjectScheduleField)
            {
                // GetFieldOrder returns field IDs in the schedule's display order, so the
                // collected list below keeps that same order.
                IList<ScheduleFieldId> scheduleFieldIds = viewSchedule.Definition.GetFieldOrder();

                IList<DashboardDS.ProjectScheduleFieldRow> projectScheduleFieldRows = new List<DashboardDS.ProjectScheduleFieldRow>();

                foreach (ScheduleFieldId scheduleFieldID in scheduleFieldIds)
                {
                    DashboardDS.ProjectScheduleFieldRow projectScheduleFieldRow = GetProjectScheduleFieldRow(viewSchedule.Definition.GetField(scheduleFieldID), document,
                        projectScheduleDefinitionRow, projectFileSnapshotRow);

                    projectScheduleFieldRows.Add(projectScheduleFieldRow);
                }

                // Only key schedules load key parameter values, and they get the field rows
                // gathered above, including rows that already existed.
                if(viewSchedule.Definition.IsKeySchedule)
                {
                    ProjectKeyScheduleParameterValueTableFunctions.LoadProjectKeyScheduleParameterValues(viewSchedule, projectScheduleFieldRows, document, projectFileSnapshotRow,
                        getProjectDataFilters, false);
                }
                
            }

        }


        /// <summary>
        /// Field rows are keyed by the field ID's integer value, the definition element ID and the
        /// snapshot ID. An existing row is reused, and only its calculated flag is read from the
        /// stored row; the type columns are refreshed in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectScheduleFieldRow GetProjectScheduleFieldRow(ScheduleField scheduleField, Document document, DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            Common.GetDocumentValidator().ValidateProjectDocument(document);

            if (scheduleField == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5630));
            }

            if (projectScheduleDefinitionRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5558));
            }

            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1102));
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            DashboardDS.ProjectScheduleFieldRow projectScheduleFieldRow = dashboardDS.ProjectScheduleField.FindByIDProjectScheduleDefinitionElementIDProjectFileSnapshotID(scheduleField.FieldId.IntegerValue,
                projectScheduleDefinitionRow.ElementID, projectFileSnapshotRow.ID);

            bool disolayIsCalculatedField;

            if (projectScheduleFieldRow == null)
            {
                disolayIsCalculatedField = scheduleField.IsCalculatedField;

                bool isScheduleBodyField = false;

                // isScheduleBodyField is true only when the field's display type is Totals; every
                // other display type leaves it false.
                if (scheduleField.DisplayType == ScheduleFieldDisplayType.Totals)
                {
                    isScheduleBodyField = true;
                }

                bool isBuiltinParameter = false;
                bool isParameterInDocument = false;
                string sharedParameterGUIDString = string.Empty;

                // Negative IDs below -1 mark built-in parameters, and positive IDs are elements in
                // the document. -1 and 0 leave both flags false and the GUID empty.
                if (scheduleField.ParameterId.GetIdValue() < -1)
                {
                    isBuiltinParameter = true;
                }
                else if (scheduleField.ParameterId.GetIdValue() > 0)
                {
                    isParameterInDocument = true;
                    Element parameterElement = document.GetElement(scheduleField.ParameterId);

                    if (parameterElement != null)
                    {
                        // Only a SharedParameterElement gives a GUID; other parameter elements, or
                        // an ID with no element, leave the GUID string empty.
                        SharedParameterElement sharedParameterElement = parameterElement as SharedParameterElement;

                        if (sharedParameterElement != null)
                        {
                            sharedParameterGUIDString = sharedParameterElement.GuidValue.ToString();
                        }
                    }

                }

                projectScheduleFieldRow = dashboardDS.ProjectScheduleField.AddProjectScheduleFieldRow(scheduleField.FieldId.IntegerValue, projectScheduleDefinitionRow.ElementID,
                    projectFileSnapshotRow.ID, scheduleField.CanTotal(), scheduleField.ColumnHeading, scheduleField.FieldIndex, scheduleField.GetName(), scheduleField.GridColumnWidth,
                    isScheduleBodyField, (int)scheduleField.HeadingOrientation, (int)scheduleField.HorizontalAlignment, disolayIsCalculatedField, scheduleField.IsHidden,
                    scheduleField.ParameterId.GetIdValue(), scheduleField.SheetColumnWidth, scheduleField.TotalByAssemblyType, null, null, isBuiltinParameter, isParameterInDocument, sharedParameterGUIDString, null  );

                // The GUID column is nulled unless the field refers to a document parameter whose
                // GUID text is non-blank.
                if (!isParameterInDocument || string.IsNullOrWhiteSpace(sharedParameterGUIDString))
                {
                    projectScheduleFieldRow.SetSharedParameterGUIDNull();
                }
            }
            else
            {
                disolayIsCalculatedField = projectScheduleFieldRow.IsCalculatedField;
            }

            // Calculated fields have no parameter definition, so the lookup is skipped and their
            // type columns stay unset.
            if (!disolayIsCalculatedField)
            {

                // This is a linear scan of the definition table, matching the field's parameter ID
                // and this snapshot. The first match wins, and no match leaves the type columns
                // untouched.
                DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = dashboardDS.ProjectFamilyParameterDefinition.FirstOrDefault(
                    somevariablename => somevariablename.ElementID == scheduleField.ParameterId.GetIdValue() &&
                    somevariablename.ProjectFileSnapshotID == projectFileSnapshotRow.ID);

                if (projectFamilyParameterDefinitionRow != null)
                {
                    projectScheduleFieldRow.ParameterTypeID = projectFamilyParameterDefinitionRow.ParameterTypeID;
                    projectScheduleFieldRow.StorageTypeID = projectFamilyParameterDefinitionRow.StorageTypeID;

                    // The spec type is copied only when the definition has one; otherwise the
                    // field row keeps its current spec type value.
                    if (!projectFamilyParameterDefinitionRow.IsSpecTypeIdTypeIdNull())
                    {
                        projectScheduleFieldRow.SpecTypeIdTypeId = projectFamilyParameterDefinitionRow.SpecTypeIdTypeId;
                    }
                }
            }
            return projectScheduleFieldRow;
        }
    }
}

/*
 * Wraps one parameter shown to the user, built from one of three sources: a project family
 * parameter definition row, a project schedule field row, or a Revit schedulable field. Each
 * constructor funnels into Constructor, which copies the element id, name and instance flag from
 * whichever source applies. It also keeps the source row for later access through the row
 * properties.
 */
using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{

    internal partial class ParameterItem
    {
        DashboardDS.ProjectFamilyParameterDefinitionRow _projectFamilyParameterDefinition;
        DashboardDS.ProjectScheduleFieldRow _projectScheduleFieldRow;

        internal int RevitParameterElementId { get; private set; }
        internal string Name { get; private set; }
        internal bool IsInstanceParameter { get; private set; }
        internal CategoryItem CategoryItem { get; private set; }

        internal string Formula { get; set; }

        internal bool ContainCalculation { get; set; }

        /// <summary>
        /// Throws unless the item was built from a family parameter definition row.
        /// </summary>
        internal DashboardDS.ProjectFamilyParameterDefinitionRow ProjectFamilyParameterDefinition
        {
            get
            {
                if (_projectFamilyParameterDefinition == null)
                {
                    throw new NullReferenceException("_projectFamilyParameterDefinition");
                }

                return _projectFamilyParameterDefinition;
            }
        }
        /// <summary>
        /// Throws unless the item was built from a schedule field row. Items built from a
        /// SchedulableField also throw here, because no row is passed on that path.
        /// </summary>
        internal DashboardDS.ProjectScheduleFieldRow ProjectScheduleFieldRow
        {
            get
            {
                if (_projectScheduleFieldRow == null)
                {
                    throw new NullReferenceException(nameof(_projectScheduleFieldRow));
                }

                return _projectScheduleFieldRow;
            }
        }

        internal ParameterItem(DashboardDS.ProjectFamilyParameterDefinitionRow param, CategoryItem category)
        {
            Constructor(param, null, category, false);
        }

        internal ParameterItem(DashboardDS.ProjectScheduleFieldRow scheduleField, CategoryItem category)
        {
            Constructor(null, scheduleField, category, true);
        }

        internal ParameterItem(SchedulableField schedulableField, CategoryItem category)
        {
            Constructor(null, null, category, false, schedulableField);
        }

        /// <summary>
        /// fromScheduleTable picks the schedule-row branch and also sets IsCalculated. Otherwise a
        /// non-null schedulableField wins over param, and param is only checked for null when
        /// neither other source applies.
        /// </summary>
        void Constructor(
            DashboardDS.ProjectFamilyParameterDefinitionRow param,
            DashboardDS.ProjectScheduleFieldRow scheduleField,
            CategoryItem category,
            bool fromScheduleTable,
            SchedulableField schedulableField = null)
        {
            IsCalculated = fromScheduleTable;
            CategoryItem = category;

            if (fromScheduleTable)
            {
                if (scheduleField == null)
                {
                    throw new ArgumentNullException(nameof(scheduleField));
                }

                RevitParameterElementId = scheduleField.ParameterElementID;
                Name = scheduleField.FieldName;
                // Schedule-field items are always marked as instance parameters, whatever the row
                // holds.
                IsInstanceParameter = true;
                _projectScheduleFieldRow = scheduleField;
            }
            else if (schedulableField != null)
            {
                RevitParameterElementId = schedulableField.ParameterId.IntegerValue;
                // The name is resolved against the document returned by Common.GetDocument, so
                // that document must be available when this constructor runs.
                Name = schedulableField.GetName(Common.GetDocument());
                IsInstanceParameter = schedulableField.FieldType == ScheduleFieldType.Instance;
                _projectScheduleFieldRow = scheduleField;
            }
            else
            {
                if (param == null)
                {
                    throw new ArgumentNullException(nameof(param));
                }

                RevitParameterElementId = param.ElementID;
                Name = param.Name;
                IsInstanceParameter = param.IsInstance;
                _projectFamilyParameterDefinition = param;
            }
        }
        public override string ToString()
        {
            // Falls back to an empty string when Name is null.
            return Name ?? string.Empty;
        }

        /// <summary>
        /// True only for items created from a schedule field row.
        /// </summary>
        internal bool IsCalculated { get; private set; }
    }
}

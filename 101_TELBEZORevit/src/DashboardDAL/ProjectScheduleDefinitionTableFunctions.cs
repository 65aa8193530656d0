/*
 * Copies the schedules of a Revit project document into the DashboardDS data set for one project
 * file snapshot. PopulateProjectScheduleDefinitionTable walks the document's ViewSchedules and,
 * for each, finds or adds a definition row through GetProjectScheduleDefinitionRow and has the
 * field, filter and group helpers fill the child tables. It then records the schedule as a family,
 * a type and an instance, and writes eleven virtual parameter values through
 * CreateProjectFamilyInstanceParameterValueRow. Every row goes into the data set that owns the
 * snapshot row. The definition row and its field rows must exist before the virtual values are
 * built, because those values are read from them.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectScheduleDefinitionTableFunctions
    {
        /// <summary>
        /// Populates the rows in the TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleDefinitionDataTable
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PopulateProjectScheduleDefinitionTable(Document document, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters,
                                             bool clearExistingDataFirst)
        {
            // The document is validated before any argument check or data set access, so an
            // invalid document is reported ahead of a null snapshot row or filter.
            Common.GetDocumentValidator().ValidateProjectDocument(document);

            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1102));
            }

            if (getProjectDataFilters == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1150));
            }

            // The target data set is taken from the snapshot row's own table, so every row added
            // below lands in the same DashboardDS that holds the snapshot.
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            // Clearing happens once here, for all schedules; the per-schedule helpers below are
            // called with false, because clearing inside the loop would delete the rows written
            // for earlier schedules.
            if (clearExistingDataFirst)
            {
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectScheduleDefinition, true);
            }

            // When this filter flag is off, nothing is added, but the optional clear above has
            // still run.
            if (getProjectDataFilters.IncludeProjectScheduleDefinition)
            {
                // These locals live outside the loop: the category row is cached across
                // iterations, and the flags are the same fixed values for every schedule.
                DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = null;
                DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = null;

                DashboardDS.CategoryRow scheduleCategoryRow = null;
                bool isSystemFamily = true;
                bool isInPlace = false;
                bool isSchedule = true;
                bool isWorkplane = false;

                FilteredElementCollector viewScheduleCollector = new FilteredElementCollector(document);

                // The collector result is turned into a list before iterating, so the loop works
                // over a fixed set of schedules while rows are being added to the data set.
                foreach (ViewSchedule viewSchedule in viewScheduleCollector.OfClass(typeof(ViewSchedule)).ToElements().Cast<ViewSchedule>().ToList())
                {
                    ScheduleDefinition scheduleDefinition = viewSchedule.Definition;

                    // A schedule with no definition is skipped, because
                    // GetProjectScheduleDefinitionRow reads its CategoryId; schedules in the one
                    // excluded category are skipped as well.
                    if (scheduleDefinition != null && scheduleDefinition.CategoryId.GetIdValue() != -2006070)
                    {

                        dashboardDS.ModelUpdatesStatus.FindByID(1);
                        // Returns the existing definition row for this schedule and snapshot, or
                        // adds one, so the child table helpers always get a non-null parent row.
                        DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow = GetProjectScheduleDefinitionRow(viewSchedule, projectFileSnapshotRow);

                        // Fields are filled before the virtual parameters, because
                        // Schedule_Field_Count counts this definition's field rows; when
                        // IncludeProjectScheduleField is off, that count comes out as 0.
                        ProjectScheduleFieldTableFuntions.PopulateScheduleFieldTable(viewSchedule, projectScheduleDefinitionRow, document, projectFileSnapshotRow, getProjectDataFilters, false);
                        ProjectScheduleFilterTableFunctions.PopulateProjectScheduleFilterTable(viewSchedule, projectScheduleDefinitionRow, projectFileSnapshotRow, getProjectDataFilters, false);
                        ProjectScheduleGroupTableFunctions.PopulateProjectScheduleGroupTable(viewSchedule, projectScheduleDefinitionRow, projectFileSnapshotRow, getProjectDataFilters, false);


                        // The schedule category row is looked up once and reused; if the lookup
                        // returns null, it is tried again on the next schedule.
                        if (scheduleCategoryRow == null)
                        {
                            scheduleCategoryRow = dashboardDS.Category.FindByID((int)BuiltInCategory.OST_Schedules);
                        }

                        // Without a schedule category row, the family, type, instance and virtual
                        // parameter rows are all skipped for this schedule; only the definition
                        // and its child rows are kept.
                        if (scheduleCategoryRow != null)
                        {
                            // The schedule is stored as a system family whose element ID is the
                            // schedule's own ID, under the schedule category, so later lookups
                            // keyed on the family element ID resolve to this schedule.
                            dashboardDS.ProjectFamily.AddProjectFamilyRow(viewSchedule.Id.GetIdValue(), projectFileSnapshotRow, scheduleCategoryRow, isInPlace, viewSchedule.Name,
                            isSystemFamily, viewSchedule.UniqueId);

                            // The type row reuses the schedule's ID and name, giving each schedule
                            // exactly one family type with isSchedule set to true.
                            projectFamilyTypeRow = dashboardDS.ProjectFamilyType.AddProjectFamilyTypeRow(viewSchedule.Id.GetIdValue(),
                                projectFileSnapshotRow.ID, viewSchedule.Id.GetIdValue(),
                                isWorkplane, viewSchedule.Name, isSchedule, viewSchedule.UniqueId);

                            // The filter object is shared with the other calls, so its
                            // IncludeAllVirtualParameterValues setting is saved here, turned off
                            // only while the instance row is filled, and restored right after.
                            bool includeAllVirtualParameterValues = getProjectDataFilters.IncludeAllVirtualParameterValues;
                            getProjectDataFilters.IncludeAllVirtualParameterValues = false;

                            // The instance row returned here is the parent of every virtual
                            // parameter value written below.
                            projectFamilyInstanceRow = ProjectFamilyInstanceTableFunctions.Fill_ProjectFamilyInstanceTable(viewSchedule, projectFamilyTypeRow,
                                getProjectDataFilters);

                            getProjectDataFilters.IncludeAllVirtualParameterValues = includeAllVirtualParameterValues;

                            // Each call adds one value row, and adds a definition row for that
                            // virtual parameter only if the snapshot and family have none yet; the
                            // values come from the definition row built above.
                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Schedule_Category, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Has_Embedded_Schedule, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Include_Linked_Files, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Embedded, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Internal_Keynote_Schedule, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Itemized, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Key_Schedule, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Material_TakeOff, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Is_Title_Block_Revision_Schedule, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Key_Schedule_Parameter_Name, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            CreateProjectFamilyInstanceParameterValueRow(projectScheduleDefinitionRow, dashboardDS, ProjectVirtualParameter.Schedule_Field_Count, projectFileSnapshotRow,
                                projectFamilyInstanceRow);

                            // After the virtual values, the schedule's own Revit parameters are
                            // written through the shared parameter value helper, with the filter
                            // flag back at its original value.
                            ProjectFamilyInstanceParameterValueTableFunctions.AddParameterValueRows(viewSchedule, projectFileSnapshotRow, getProjectDataFilters);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one virtual parameter value for the schedule's instance. The switch picks the
        /// spec type, storage type and value from the definition row, then a matching parameter
        /// definition row is found or added, and finally the value row is added. Columns that were
        /// never given a real value are set to null afterwards. Any enum value outside the eleven
        /// handled cases throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DashboardDS.ProjectFamilyInstanceParameterValueRow CreateProjectFamilyInstanceParameterValueRow(DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
            DashboardDS dashboardDS, ProjectVirtualParameter projectVirtualParameter, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow,
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
        {
            string projectVirtualParameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(projectVirtualParameter);
            // The parameter group, group type and symbol rows are looked up by fixed keys on every
            // call; a null result is passed on as null rather than raising an error.
            DashboardDS.ParameterGroupRow parameterGroupRow = dashboardDS.ParameterGroup.FindByID(-5000100);
            DashboardDS.GroupTypeIdRow groupTypeIdRow = dashboardDS.GroupTypeId.FindByTypeId(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4240));

            DashboardDS.ParameterTypeRow parameterTypeRow = null;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            DashboardDS.StorageTypeRow storageTypeRow = null;

            // These defaults are the same for every virtual parameter; the switch below changes
            // only the spec type, storage type, value fields and expressionHasFunctionCall.
            bool userModifiable = true;

            bool isShared = false;
            bool isTypeParameter = false;
            bool isParameterTypeIdPm = false;
            bool isTypeParameterTypeIdPm = false;

            bool visible = true;
            bool visibilityInProject = false;

            string instanceTypeDefaultValue = string.Empty;
            int parameterTypeIdID = -1;
            DashboardDS.CategoryRow familyTypeParameterCategory = dashboardDS.Category.FindByBuiltInCategory(BuiltInCategory.OST_SpecialityEquipment);
            string sharedParameterGUIDString = string.Empty;
            bool isVariableWidth = true;
            bool expressionHasFunctionCall = true;

            // int.MinValue and double.MinValue act as "no value" markers that are turned into
            // database nulls after the row is added. No case assigns valueAsElementID, so its
            // column always ends up null.
            long valueAsElementID = int.MinValue;
            string valueAsString = string.Empty;
            double valueAsDouble = double.MinValue;
            double displayUnitsDouble = double.MinValue;

            DashboardDS.SymbolTypeIdRow symbolTypeIdRow = dashboardDS.SymbolTypeId.FindByTypeId(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4318));
            
            switch (projectVirtualParameter)
            {
                case ProjectVirtualParameter.Schedule_Schedule_Category:
                    {
                        // Convert.ToInt32 throws OverflowException if the stored category element
                        // ID does not fit in an int; if no category row matches, the value stays
                        // an empty string.
                        DashboardDS.CategoryRow categoryRow = dashboardDS.Category.FindByID(Convert.ToInt32(projectScheduleDefinitionRow.CategoryElementID));

                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.String);

                        if (categoryRow != null)
                        {
                            valueAsString = categoryRow.DisplayName;
                        }

                        break;
                    }

                case ProjectVirtualParameter.Schedule_Has_Embedded_Schedule:
                    {
                        // Yes/No values are stored with integer storage, but the value text is
                        // bool.ToString(), so the string column holds "True" or "False".
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.HasEmbeddedSchedule.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Include_Linked_Files:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IncludeLinkedFiles.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Embedded:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsEmbedded.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Internal_Keynote_Schedule:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsInternalKeynoteSchedule.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Itemized:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsItemized.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Key_Schedule:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsKeySchedule.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Material_TakeOff:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsMaterialTakeOff.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Is_Title_Block_Revision_Schedule:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        valueAsString = projectScheduleDefinitionRow.IsTitleblockRevisionSchedule.ToString();
                        break;
                    }

                case ProjectVirtualParameter.Schedule_Key_Schedule_Parameter_Name:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.String);

                        // A key schedule parameter name is present only for key schedules with a
                        // non-blank name (see GetProjectScheduleDefinitionRow). Otherwise the
                        // value stays an empty string and expressionHasFunctionCall is false
                        // instead of its default true.
                        if (!projectScheduleDefinitionRow.IsKeyScheduleParameterNameNull())
                        {
                            valueAsString = projectScheduleDefinitionRow.KeyScheduleParameterName;
                        }
                        else
                        {
                            expressionHasFunctionCall = false;
                        }

                        break;
                    }

                case ProjectVirtualParameter.Schedule_Field_Count:
                    {
                        specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                        storageTypeRow = dashboardDS.StorageType.FindByStorageType(StorageType.Integer);

                        // Field_Count is the only case that fills the numeric columns. For
                        // example, 5 field rows give a system value of 5.0, a display value of 5.0
                        // and a string of "5"; every other case keeps the double.MinValue markers.
                        valueAsDouble = projectScheduleDefinitionRow.GetProjectScheduleFieldRows().Length;
                        displayUnitsDouble = valueAsDouble;

                        valueAsString = projectScheduleDefinitionRow.GetProjectScheduleFieldRows().Length.ToString();
                        break;
                    }

                default:
                    {
                        throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5386), projectVirtualParameter.ToString()));
                    }
            }

            // Parameter definitions are keyed by the enum value cast to long, the snapshot ID and
            // the element ID of the instance's family, so the same virtual parameter is defined
            // once per family and snapshot and reused after that.
            DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow =
                dashboardDS.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((long)projectVirtualParameter, projectFileSnapshotRow.ID,
                projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID);


            if (projectFamilyParameterDefinitionRow == null)
            {
                // The parameter type comes from the spec type's linked row; if either is missing,
                // the row with ID 0 is used instead.
                if (specTypeIdRow != null)
                {
                    parameterTypeRow = specTypeIdRow.ParameterTypeRow;
                }

                if (parameterTypeRow == null)
                {
                    parameterTypeRow = dashboardDS.ParameterType.FindByID(0);
                }

                projectFamilyParameterDefinitionRow = dashboardDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((long)projectVirtualParameter,
                    projectFileSnapshotRow.ID,
                    projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,
                    projectVirtualParameterName,
                    parameterGroupRow,
                    parameterTypeRow,
                    storageTypeRow,
                    userModifiable,
                    isShared,
                    isTypeParameter,
                    isParameterTypeIdPm,
                    isTypeParameterTypeIdPm,
                    visible,
                    visibilityInProject,
                    instanceTypeDefaultValue,
                    parameterTypeIdID,
                    (int)projectVirtualParameter,
                    familyTypeParameterCategory,
                    sharedParameterGUIDString,
                    isVariableWidth,
                    specTypeIdRow, 
                    groupTypeIdRow,
                    null);

                // These four columns are nulled right after the add, whatever was passed for them,
                // including the non-null family type parameter category row.
                projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
                projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
                projectFamilyParameterDefinitionRow.SetFamilyTypeParameterCategoryIDNull();
                projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
            }

            // The value row links the definition, snapshot, instance and family element IDs. When
            // no symbol row is found, the symbol is null and the prefix flag is passed as false,
            // then nulled just below.
            DashboardDS.ProjectFamilyInstanceParameterValueRow projectFamilyInstanceParameterValueRow = dashboardDS.ProjectFamilyInstanceParameterValue
                .AddProjectFamilyInstanceParameterValueRow(projectFamilyParameterDefinitionRow.ElementID, projectFileSnapshotRow.ID, projectFamilyInstanceRow.ElementID,
                projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, expressionHasFunctionCall, visibilityInProject,
                valueAsElementID, valueAsString, valueAsDouble, displayUnitsDouble,
                null, symbolTypeIdRow == null ? null : symbolTypeIdRow.Symbol, symbolTypeIdRow == null ? false : symbolTypeIdRow.IsPrefixed);

            if (symbolTypeIdRow == null)
            {
                projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
            }

            // The MinValue markers set at the top become real nulls here, so only Field_Count
            // keeps numeric values.
            if (valueAsDouble == double.MinValue)
            {
                projectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
            }

            if (displayUnitsDouble == double.MinValue)
            {
                projectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
            }

            if (valueAsElementID == int.MinValue)
            {
                projectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
            }

            // The display unit symbol ID is set to null on every value row written by this method.
            projectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
            return projectFamilyInstanceParameterValueRow;
        }

        /// <summary>
        /// Finds the definition row keyed by the schedule's element ID and the snapshot ID, or adds
        /// it from the schedule's definition. An existing row is returned unchanged, so repeated
        /// calls never add a duplicate or refresh its values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectScheduleDefinitionRow GetProjectScheduleDefinitionRow(ViewSchedule viewSchedule, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
        {
            if (viewSchedule == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5516));
            }

            if (projectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1102));
            }

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow =
                dashboardDS.ProjectScheduleDefinition.FindByElementIDProjectFileSnapshotID(viewSchedule.Id.GetIdValue(), projectFileSnapshotRow.ID);

            if (projectScheduleDefinitionRow == null)
            {
                ScheduleDefinition scheduleDefinition = viewSchedule.Definition;

                // The key schedule parameter name starts as an empty string and is set just below;
                // this call reads scheduleDefinition without a null check, so callers must pass
                // schedules that have a definition.
                projectScheduleDefinitionRow = dashboardDS.ProjectScheduleDefinition.AddProjectScheduleDefinitionRow(viewSchedule.Id.GetIdValue(), projectFileSnapshotRow, viewSchedule.Name,
                    scheduleDefinition.CategoryId.GetIdValue(), scheduleDefinition.HasEmbeddedSchedule, scheduleDefinition.IncludeLinkedFiles,
                    scheduleDefinition.IsEmbedded, scheduleDefinition.IsKeySchedule, scheduleDefinition.IsItemized, scheduleDefinition.IsMaterialTakeoff, viewSchedule.IsInternalKeynoteSchedule, viewSchedule.IsTitleblockRevisionSchedule,
                    string.Empty);


                // The name is kept only for key schedules with a non-blank name. Every other
                // schedule gets a null, which CreateProjectFamilyInstanceParameterValueRow checks.
                if ((scheduleDefinition.IsKeySchedule) && (!string.IsNullOrWhiteSpace(viewSchedule.KeyScheduleParameterName)))
                {
                    projectScheduleDefinitionRow.KeyScheduleParameterName = viewSchedule.KeyScheduleParameterName;
                }
                else
                {
                    projectScheduleDefinitionRow.SetKeyScheduleParameterNameNull();
                }

            }

            return projectScheduleDefinitionRow;
        }

    }
}

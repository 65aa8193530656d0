using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace TELBEZO.Revit.DashboardDAL
{ // top level namespace

    /// <summary>
    /// All members are static and the class holds no fields, so nothing carries over between calls
    /// except what has been added to the DataSet. The two region blocks for UI and private
    /// functions are empty; everything callable is in the internal region.
    /// </summary>
    internal static class ProjectFamilyInstanceTableFunctions
    { // Class Wrapper

        #region UI Functions
        #endregion

        #region Internal Functions

        /// <summary>
        /// Collects the elements the Revit tools return for LogicalOwner under the given filters
        /// and fills one instance row per element beneath the snapshot row. The out list is
        /// assigned on every path that returns normally: an empty list when
        /// IncludeProjectFamilyInstances is off, otherwise the tool's list. The snapshot row is not
        /// checked here; a null row is only caught by the first Fill_ProjectFamilyInstanceTable
        /// call, so with zero elements a null row passes without error.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void GetFamilyInstances(
            Autodesk.Revit.DB.Element LogicalOwner
            , DashboardDS.ProjectFileSnapshotRow parentProjectFileSnapshotRow
            , GetProjectDataFilters filters
            , out List<Autodesk.Revit.DB.Element> elements
            )
        {
            // filters is tested before anything else, so a null filter fails at once with
            // ArgumentNullException rather than as a NullReferenceException from the flag read
            // below.
            if (filters == null)
            {
                throw new ArgumentNullException(Strings.filtersEquals0);
            }
			// The empty list is assigned before the flag test so that the out parameter is set on
			// the path where instances are excluded; callers then see zero elements instead of
			// null.
			elements = new List<Element>();
			if (filters.IncludeProjectFamilyInstances)
            {
				// The tool's list replaces the empty one and is handed back as it is. Elements for
				// which no family type row can be resolved stay in this list, even though the fill
				// below adds no instance row for them and returns null.
				elements = Common.GetRevitTools().GetFamilyInstances(LogicalOwner, filters);
                // Each element is filled independently and the returned instance row is not kept;
                // this method only needs the rows to be added to the DataSet. An exception from
                // any single fill, for example a null element in the list, ends the loop and
                // leaves later elements without rows.
                foreach (var family_instance in elements)
                {
                    Fill_ProjectFamilyInstanceTable(family_instance, parentProjectFileSnapshotRow, filters);
                }
            }
        }

        /// <summary>
        /// Same flow as the snapshot overload, but the elements come from
        /// GetFamilyInstancesByFamilyType and each one is filled directly under the given family
        /// type row, so no family or type resolution happens per element. The type row is not
        /// tested here; a null row surfaces as ArgumentNullException from the type-level fill, and
        /// only once there is at least one element.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void GetFamilyInstances(
            Autodesk.Revit.DB.Element LogicalOwner
            , DashboardDS.ProjectFamilyTypeRow parentProjectFamilyTypeRow
            , GetProjectDataFilters filters
            , out List<Autodesk.Revit.DB.Element> elements
            )
        {
            if (filters == null)
            {
                throw new ArgumentNullException(Strings.filtersEquals0);
            }
            // As in the other overload, the out list starts empty so that turning instances off in
            // the filters yields an empty list rather than null.
            elements = new List<Element>();
            if (filters.IncludeProjectFamilyInstances)
            {
                elements = Common.GetRevitTools().GetFamilyInstancesByFamilyType(LogicalOwner, filters);
                foreach (var family_instance in elements)
                {
                    Fill_ProjectFamilyInstanceTable(family_instance, parentProjectFamilyTypeRow, filters);
                }
            }
        }

        /// <summary>
        /// Resolves the family type row an element belongs to in this snapshot, creating family and
        /// type rows when none exists, then delegates to the type-level overload to add or fetch
        /// the instance row. It returns null when no type row can be resolved, which happens when
        /// neither the family path nor the system family path yields a family row, or when
        /// AddFamilyTypesForPhases returns null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyInstanceRow Fill_ProjectFamilyInstanceTable(
            Autodesk.Revit.DB.Element o
            , DashboardDS.ProjectFileSnapshotRow parentProjectFileSnapshotRow
            , GetProjectDataFilters filters
            )
        {
            // The element is checked first because its Id, Document and family are read below; a
            // null element would otherwise fail inside the Revit tool calls.
            if(o == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(o)));
            }
            if (parentProjectFileSnapshotRow == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(parentProjectFileSnapshotRow)));
            }
            // Every lookup and insert below goes into the DashboardDS that owns the snapshot row's
            // table, so the snapshot row has to be attached to a table inside one.
            DashboardDS ds = parentProjectFileSnapshotRow.Table.DataSet as DashboardDS;
            // A null symbol means the tools report no family type for this element, which sends it
            // straight to the fallback below without a type lookup.
            Autodesk.Revit.DB.Element family_symbol = Common.GetRevitTools().GetFamilySymbol(o);
            DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = null;
            bool isTypeNew = false;

            if (family_symbol != null)
            {
                // Type rows are keyed by the symbol's element ID together with the snapshot ID, so
                // the same symbol in two snapshots gives two separate rows. A symbol whose type
                // row has not yet been added for this snapshot yields null here and also goes to
                // the fallback.
                projectFamilyTypeRow = ds.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(Common.ToDBentityID(family_symbol.Id), parentProjectFileSnapshotRow.ID);
            }
            // Both a missing symbol and a missing type row take the same path: resolve a family
            // row first, then let AddFamilyTypesForPhases build a type row from the element
            // itself. For example, an element whose symbol exists but whose type row is absent
            // gets a new type row here rather than being skipped.
            if (family_symbol == null || projectFamilyTypeRow == null)
            {
                //  this element must not be a FamilyInstance so lets try to get the properties of its family and type
                //  CT-5071
                var family = Common.GetRevitTools().GetFamily(o);
                // Stays null if neither branch produces a family row; then no type row is built
                // and the method returns null without adding an instance row.
                DashboardDS.ProjectFamilyRow projectFamilyRow = null;
                if (family != null)
                {
                    // isTypeNew is false in every path of this method and is passed to
                    // GetOrAddProjectFamilyRow unchanged.
                    isTypeNew = false;
                    projectFamilyRow = ProjectFamilyTableFunctions.GetOrAddProjectFamilyRow(
                        parentProjectFileSnapshotRow
                        , family
                        , isTypeNew
                        , filters);
                }
                else
                {
                    //  assume that this element can be used as if it were a type for a FamilyInstance that doesn't
                    //  really exist now because it was deleted from the model - example Ceiling
                    //  CT-5071
                    projectFamilyRow = ProjectFamilyTableFunctions.GetOrAddSystemProjectFamilyRow(o, parentProjectFileSnapshotRow);
                }
                // Both family-row helpers can return null, and the guard keeps
                // AddFamilyTypesForPhases from being called without a family row to attach the
                // types to.
                if (projectFamilyRow != null)
                {
                    // The element itself serves as the type source, together with its document and
                    // the filters, and the returned row becomes the parent for the instance row
                    // below.
                    projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.AddFamilyTypesForPhases(o, projectFamilyRow, o.Document, filters);
                }
            }

            // Returned as null when no type row was found, which callers in this class ignore.
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = null;
            // Delegation happens only with a resolved type row, since the type-level overload
            // throws ArgumentNullException on a null parent.
            if (projectFamilyTypeRow != null)
            {
                projectFamilyInstanceRow = Fill_ProjectFamilyInstanceTable(o, projectFamilyTypeRow, filters);
            }
            return projectFamilyInstanceRow;
        }

        /// <summary>
        /// Adds the instance row for an element under a known family type row, or returns the
        /// existing row when the element is already recorded for that snapshot. A new row gets
        /// phases, design option flag, worksharing status and author names, level, owner view and
        /// workset, then optional virtual parameter rows and, for dimensions, segment rows. Only
        /// the parent row is checked; a null element fails with a NullReferenceException when its
        /// Id is read.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyInstanceRow Fill_ProjectFamilyInstanceTable(
            Autodesk.Revit.DB.Element o
            , DashboardDS.ProjectFamilyTypeRow parentProjectFamilyTypeRow
            , GetProjectDataFilters filters
            )
        {
            // The parent row is required because its DataSet, snapshot ID and element ID are all
            // read before anything else.
            if(parentProjectFamilyTypeRow == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(parentProjectFamilyTypeRow)));
            }

            // Shares the DataSet with the parent type row; all phase, status and instance tables
            // used below belong to it.
            DashboardDS ds = parentProjectFamilyTypeRow.Table.DataSet as DashboardDS;
            // The lookup key is the element ID plus the parent's snapshot ID. Because all
            // remaining work sits inside the null branch, a second call for the same element
            // returns the first row untouched, skipping virtual parameters too, even if it was
            // first added under another type row or with other filters.
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = ds.ProjectFamilyInstance
                .FindByElementIDProjectFileSnapshotID(
                    Common.ToDBentityID(o.Id)
                    , parentProjectFamilyTypeRow.ProjectFileSnapshotID);

            // Everything from here to the end of the block runs once per element and snapshot; the
            // existing-row path returns immediately.
            if (projectFamilyInstanceRow == null)
            {
                // Both phase rows stay null unless the element reports phases and the matching
                // phase row already exists in this snapshot; phase rows are only looked up here
                // and are never created.
                DashboardDS.ProjectPhaseRow createdProjectPhaseRow = null;
                DashboardDS.ProjectPhaseRow demolishedProjectPhaseRow = null;
                // Element.HasPhases tells whether phase data applies to the element; elements
                // without it keep both phase columns null.
                if (o.HasPhases())
                {
                    // Validity is checked before each ID is read, so an element with phases but no
                    // valid created or demolished phase skips that lookup and ends with a null
                    // column.
                    if (ProjectPhaseFunctions.IsPhaseCreatedValid(o))
                    {
                        var element_id_created = ProjectPhaseFunctions.GetPhaseCreatedId(o);
                        createdProjectPhaseRow = ds.ProjectPhase
                            .FindByElementIDProjectFileSnapshotID(
                                Common.ToDBentityID(element_id_created)
                                , parentProjectFamilyTypeRow.ProjectFileSnapshotID);
                    }
                    if (ProjectPhaseFunctions.IsPhaseDemolishedValid(o))
                    {
                        var element_id_demolished = ProjectPhaseFunctions.GetPhaseDemolishedId(o);
                        demolishedProjectPhaseRow = ds.ProjectPhase
                            .FindByElementIDProjectFileSnapshotID(
                                Common.ToDBentityID(element_id_demolished)
                                , parentProjectFamilyTypeRow.ProjectFileSnapshotID);
                    }
                }

                // Elements outside any design option get false, the same value a secondary option
                // gets, so this column alone cannot tell the two apart.
                var design_option_is_primary = false;
                if (o.DesignOption != null)
                    design_option_is_primary = o.DesignOption.IsPrimary;

                // These stay empty strings when the tooltip call throws, so the new row always
                // receives non-null author text.
                string creator = string.Empty;
                string owner = string.Empty;
                string last_changed_by = string.Empty;
                // The status row with ID 1 is the fallback used whenever the worksharing call
                // below throws; it is null if that row is absent from the table.
                var model_status = ds.ModelUpdatesStatus.FindByID(1);
                try
                {
                    // The ModelUpdatesStatus enum value is cast to int and used as the status
                    // row's ID. If the call succeeds but the table has no row for that value,
                    // FindByID returns null and replaces the fallback, so the row gets a null
                    // status.
                    var ms = WorksharingUtils.GetModelUpdatesStatus(o.Document, o.Id);
                    model_status = ds.ModelUpdatesStatus.FindByID((int)ms);
                }
                catch { }
                // The two worksharing calls are wrapped separately, so a failure reading the
                // update status does not prevent the author names from being read, and the
                // reverse.
                try
                {
                    // Creator, owner and last-changed-by are copied only if the whole call
                    // succeeds; any exception from GetWorksharingTooltipInfo leaves all three
                    // empty.
                    WorksharingTooltipInfo tooltip_info = WorksharingUtils.GetWorksharingTooltipInfo(o.Document, o.Id);
                    creator = tooltip_info.Creator;
                    owner = tooltip_info.Owner;
                    last_changed_by = tooltip_info.LastChangedBy;
                }
                catch { }
                // The row receives the element ID, the parent's snapshot ID and type element ID,
                // the design option flag, the element's unique ID and the worksharing values. The
                // int.MinValue and 0 arguments fill columns not known yet; the steps right below
                // overwrite or null the phase, level, owner view and workset columns whatever this
                // call stored.
                projectFamilyInstanceRow = ds.ProjectFamilyInstance
                    .AddProjectFamilyInstanceRow(
                        Common.ToDBentityID(o.Id)
                        , parentProjectFamilyTypeRow.ProjectFileSnapshotID
                        , parentProjectFamilyTypeRow.ElementID
                        , int.MinValue
                        , int.MinValue
                        , design_option_is_primary
                        , int.MinValue
                        , int.MinValue
                        , 0
                        , Common.GetRevitTools().GetUniqueID(o)
						, model_status
                        , creator
                        , owner
                        , last_changed_by
                        );

                // Created and demolished phase columns hold the phase row's ElementID, or DBNull
                // when no phase row was found, so readers use the generated null tests instead of
                // a sentinel.
                if (createdProjectPhaseRow == null)
                {
                    projectFamilyInstanceRow.SetCreatedPhaseIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.CreatedPhaseID = createdProjectPhaseRow.ElementID;
                }
                if (demolishedProjectPhaseRow == null)
                {
                    projectFamilyInstanceRow.SetDemolishedPhaseIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.DemolishedPhaseID = demolishedProjectPhaseRow.ElementID;
                }

                // A null LevelId or the invalid ID -1 both become a null level column; any other
                // ID is stored as converted by ToDBentityID.
                if (o.LevelId == null || Common.ToDBentityID(o.LevelId) == -1)
                {
                    projectFamilyInstanceRow.SetLevelElementIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.LevelElementID = Common.ToDBentityID(o.LevelId);
                }

                // Same rule as the level, written with the branches swapped: only a non-null ID
                // that does not convert to -1 is stored.
                if (o.OwnerViewId != null && Common.ToDBentityID(o.OwnerViewId) != -1)
                {
                    projectFamilyInstanceRow.OwnerViewElementID = Common.ToDBentityID(o.OwnerViewId);
                }
                else
                {
                    projectFamilyInstanceRow.SetOwnerViewElementIDNull();
                }

                // Workset 0 is stored in three cases: reading WorksetId throws, it returns null,
                // or IncludeProjectWorksets is off. Otherwise the raw IntegerValue is stored
                // rather than a value passed through ToDBentityID.
                try
                {
                    WorksetId o_work_set_id = o.WorksetId;
                    if (o_work_set_id == null || !filters.IncludeProjectWorksets)
                    {
                        projectFamilyInstanceRow.ProjectWorksetID = 0;
                    }
                    else
                    {
                        projectFamilyInstanceRow.ProjectWorksetID = o_work_set_id.IntegerValue;
                    }
                }
                catch
                {
                    // The catch writes 0 too, so every new row leaves this block with a workset
                    // value set.
                    projectFamilyInstanceRow.ProjectWorksetID = 0;
                }

                // The built-in category decides both the virtual parameter exclusion and the
                // dimension step below, so it is read once for both.
                Autodesk.Revit.DB.BuiltInCategory bic = Common.GetBuiltInCategory(o);

                // Virtual parameters and the type-specific imports below run only when all virtual
                // values are requested and the element's category is not in the exclusion list.
                // For example, with Dimensions in that list a dimension gets no virtual parameters
                // here but still gets its segment rows below.
                if (filters.IncludeAllVirtualParameterValues && !filters.ExcludeVirtualParametersByBuiltInCategories.Contains(bic))
                {
                    // The generic virtual parameters are written first; the view, material, level
                    // and text note blocks then add to the same instance row.
                    FillProjectFamilyInstanceProjectValuesVirtualParameterValue(o, projectFamilyInstanceRow, filters);
                    {
                        // Each brace block scopes one cast so the variable names stay local. View,
                        // Material and Level are separate Revit element classes, so at most one of
                        // these imports applies, although all three tests run.
                        var view = o as Autodesk.Revit.DB.View;
                        if (view != null)
                        {
                            ProjectViewTableFunctions.ImportProjectViewParameters(view, projectFamilyInstanceRow);
                        }
                    }
                    {
                        var material = o as Autodesk.Revit.DB.Material;
                        if (material != null)
                        {
                            ProjectMaterialFunctions.Repeat(material, projectFamilyInstanceRow);
                        }
                    }
                    {
                        var level = o as Autodesk.Revit.DB.Level;
                        if (level != null)
                        {
                            ProjectLevelTableFunctions.LoadFamilyInstanceLevel(level, projectFamilyInstanceRow);
                        }
                    }
                    // Text notes must be both in the TextNotes category and a TextNote object, so
                    // an element whose category matches but whose class does not is skipped
                    // instead of passing null on.
                    if ((bic == Autodesk.Revit.DB.BuiltInCategory.OST_TextNotes) && (o is Autodesk.Revit.DB.TextNote))
                    {
                        ProjectTextNoteFunctions.AddTextNoteParameters(o as Autodesk.Revit.DB.TextNote, projectFamilyInstanceRow);
                    }
                }

                // a specific special category of virtual parameter values
                if (bic == BuiltInCategory.OST_Dimensions)
                {
                    // Dimension segments are added whenever the category is Dimensions, even with
                    // virtual parameters off or the category excluded above, but only when the
                    // instance row is new.
                    ProjectFamilyInstanceDimensionSegmentTableFunctions.AddDimensionSegmentRows(o, parentProjectFamilyTypeRow.ProjectFileSnapshotID, projectFamilyInstanceRow);
                }

            }
            // Returns the newly added row or the existing one found by the lookup; the only
            // null-free guarantee ends at whatever exception the add calls may throw.
            return projectFamilyInstanceRow;
        }


        #region VirtualParameter Support

        /// <summary>
        /// Writes one parameter value row for each virtual property the filters include, reading
        /// the values from the Revit element through the API. The same locals are reused for every
        /// property and fully reassigned before each write, so a value from one block never reaches
        /// the next. Each property has its own try block whose catch hands the exception to
        /// CommonExceptionProcessingRoutine, whose body is empty, so a failing property is skipped
        /// and the rest still run.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void FillProjectFamilyInstanceProjectValuesVirtualParameterValue(Autodesk.Revit.DB.Element o, DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow, GetProjectDataFilters filters)
        {
            // Both checks run before any locals are built, because the DataSet below is read from
            // the instance row and the category from the element.
            if (o == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(o)));
            }
            if (projectFamilyInstanceRow == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(projectFamilyInstanceRow)));
            }

            // These locals hold the arguments of the next row write. double.MinValue and
            // int.MinValue serve as not-set markers that
            // FillProjectFamilyInstanceParameterValueRow turns into null columns.
            bool userModifiable = false;
            bool isInstance = true;
            // Holds the parameter whose block is running so the catch can report it; it is
            // assigned before the name lookup, so a failure in the lookup still carries the right
            // parameter.
            ProjectVirtualParameter parameter = ProjectVirtualParameter.Invalid;
            string parameterName = string.Empty;
            double valueAsDouble = double.MinValue;
            string valueAsString = string.Empty;
            // Declared as Int64 but seeded with int.MinValue, -2147483648, which is the exact
            // value the row writer compares against; seeding it with long.MinValue would leave the
            // element ID column filled instead of null.
            Int64 valueAsElementID = int.MinValue;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            StorageType storageType = StorageType.None;
            ForgeTypeId unitTypeId = null;
            BuiltInCategory bic = Common.GetBuiltInCategory(o);
            // Stays null when geometry cannot be read or has no box; a null box sends grids to the
            // curve branch and skips all six bounding box values.
            BoundingBoxXYZ o_boundingbox = null;
            DashboardDS ds = projectFamilyInstanceRow.Table.DataSet as DashboardDS;
            // Null for anything that is not a FamilyInstance, which skips the large FamilyInstance
            // block further down; the room and space writers receive this cast element directly.
            Autodesk.Revit.DB.FamilyInstance element_as_family_instance = o as Autodesk.Revit.DB.FamilyInstance;

            try
            {
                parameter = ProjectVirtualParameter.FamInstProp_Family_Instance_Unique_ID;
                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                // The unique ID is written only when the parameter is included and the ID is
                // neither null, empty nor all spaces; the trimmed test catches an ID made only of
                // whitespace.
                if (filters.IsIncludedParameterInResults(parameterName) && (!string.IsNullOrEmpty(o.UniqueId)) && (!string.IsNullOrEmpty(o.UniqueId.Trim())))
                {
                    unitTypeId = null;
                    valueAsString = o.UniqueId;
                    valueAsDouble = double.MinValue;
                    valueAsElementID = int.MinValue;
                    // Spec and group rows are looked up by ForgeTypeId in the DataSet. When the
                    // table has no row for that ID the lookup yields null, and the writer falls
                    // back to its default group and parameter type if it has to create a
                    // definition.
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                    storageType = StorageType.String;
                    userModifiable = false;
                    isInstance = true;
                    // This call shape, with userModifiable false and isInstance true, is used by
                    // almost every property here; only the room and space writers later set
                    // userModifiable true.
                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
            }
            catch (Exception ex)
            {
                // Passing the current parameter lets the handler know which property failed,
                // though its body does nothing with it.
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }

            // Geometry is read with default Options; an exception is reported against
            // Bounding_Box_Min_X and simply leaves the box null.
            try
            {
                Autodesk.Revit.DB.Options options = new Autodesk.Revit.DB.Options();
                // get_Geometry can return null, which is tested before asking for the bounding
                // box.
                Autodesk.Revit.DB.GeometryElement geometry_element = o.get_Geometry(options);
                if (geometry_element != null)
                {
                    o_boundingbox = geometry_element.GetBoundingBox();
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, ProjectVirtualParameter.FamInstProp_Bounding_Box_Min_X, ex);
            }
            // All six corner values are written only when a box exists; otherwise the else branch
            // tries a grid line instead.
            if (o_boundingbox != null)
            {
                try
                {
                    // Bounding box coordinates are Revit internal lengths in feet, tagged with
                    // UnitTypeId.Feet and the Length spec under the Geometry group.
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Min_X;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        // Min is the lower corner. The following five blocks repeat this write for
                        // Min.Y, Min.Z, Max.X, Max.Y and Max.Z, changing only the parameter and
                        // the coordinate read.
                        valueAsDouble = o_boundingbox.Min.X;
                        // The balloon text is built from the raw double and the feet symbol by
                        // UnitsOfMeasureFunctions; the stored double itself stays in feet.
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Min_Y;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        valueAsDouble = o_boundingbox.Min.Y;
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Min_Z;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        valueAsDouble = o_boundingbox.Min.Z;
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Max_X;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        valueAsDouble = o_boundingbox.Max.X;
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Max_Y;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        valueAsDouble = o_boundingbox.Max.Y;
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Bounding_Box_Max_Z;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = UnitTypeId.Feet;
                        valueAsDouble = o_boundingbox.Max.Z;
                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                        storageType = StorageType.Double;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
            }
            else
            {
                // Reached only when no bounding box was found. Grids are the only element handled
                // here, and only when their curve is a straight Line, so a grid drawn as an arc
                // produces no start, end or direction values.
                var element_as_grid = o as Autodesk.Revit.DB.Grid;
                if (element_as_grid != null)
                {
                    var element_as_grid_curve_as_line = element_as_grid.Curve as Autodesk.Revit.DB.Line;
                    if (element_as_grid_curve_as_line != null)
                    {
                        XYZ start_point = null;
                        // The start point, end point and direction are each read in their own try
                        // with an empty catch, so one failing read skips only its three values.
                        try
                        {
                            // Index 0 is the line's start point; index 1 is read further down for
                            // the end point.
                            start_point = element_as_grid_curve_as_line.GetEndPoint(0);
                        }
                        catch { }
                        // All three start coordinates share the feet unit, Length spec and
                        // Geometry group used for the bounding box.
                        if (start_point != null)
                        {
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Start_Point_X;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = start_point.X;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Start_Point_Y;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = start_point.Y;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Start_Point_Z;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = start_point.Z;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                        }
                        XYZ end_point = null;
                        try
                        {
                            // End point reads mirror the start point block exactly, with
                            // GetEndPoint(1) and the End_Point parameters.
                            end_point = element_as_grid_curve_as_line.GetEndPoint(1);
                        }
                        catch { }
                        if (end_point != null)
                        {
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_End_Point_X;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = end_point.X;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_End_Point_Y;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = end_point.Y;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_End_Point_Z;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = end_point.Z;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, Common.FeetSymbol);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                        }
                        XYZ direction = null;
                        try
                        {
                            // The line's Direction property gives the vector whose components are
                            // written below and whose horizontal angle may follow.
                            direction = element_as_grid_curve_as_line.Direction;
                        }
                        catch { }
                        if (direction != null)
                        {
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Direction_X;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = direction.X;
                                    // Direction components are formatted with a null symbol, so
                                    // the balloon text has no unit suffix, while the unit and spec
                                    // rows passed are the same as for the points.
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, null);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Direction_Y;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = direction.Y;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, null);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            try
                            {
                                parameter = ProjectVirtualParameter.FamInstProp_Direction_Z;
                                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                if (filters.IsIncludedParameterInResults(parameterName))
                                {
                                    unitTypeId = UnitTypeId.Feet;
                                    valueAsDouble = direction.Z;
                                    valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, null);
                                    valueAsElementID = int.MinValue;
                                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                    storageType = StorageType.Double;
                                    userModifiable = false;
                                    isInstance = true;
                                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                CommonExceptionProcessingRoutine(o, parameter, ex);
                            }
                            // The angle is written only for horizontal grid lines, where Z is
                            // exactly 0; a sloped line skips it. The comparison is exact, so even
                            // a tiny floating-point residue in Z skips the angle.
                            if (direction.Z == 0)
                            {
                                try
                                {
                                    parameter = ProjectVirtualParameter.FamInstProp_Direction_Angle;
                                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                                    if (filters.IsIncludedParameterInResults(parameterName))
                                    {
                                        unitTypeId = UnitTypeId.Degrees;
                                        // The angle is what Common.GetAngleInDegrees returns for
                                        // the origin and the direction vector, cast to double and
                                        // labelled with the degree unit and the Angle spec.
                                        valueAsDouble = (double)Common.GetAngleInDegrees(new XYZ(0, 0, 0), direction);
                                        valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, UnitDefinitions.Degrees);
                                        valueAsElementID = int.MinValue;
                                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Angle);
                                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                        storageType = StorageType.Double;
                                        userModifiable = false;
                                        isInstance = true;
                                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    CommonExceptionProcessingRoutine(o, parameter, ex);
                                }
                            }
                        }
                    }
                }
            }

            // Design option name and ID are written only for elements inside a design option; the
            // element ID column gets the option's ID, and spec and group use the virtual invalid
            // rows from the DataSet.
            try
            {
                if (o.DesignOption != null)
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Design_Option;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        valueAsDouble = double.MinValue;
                        valueAsString = o.DesignOption.Name;
                        // Storage is ElementId, so the row writer keeps this ID and, since the
                        // definition is not numeric, looks up no unit symbol.
                        valueAsElementID = Common.ToDBentityID(o.DesignOption.Id);
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.ElementId;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }
            try
            {
                if (o.DesignOption != null)
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Is_Design_Option_Primary;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        // Yes/no values are stored as 1.0 or 0.0 with Integer storage and the
                        // localized Yes or No text. When the definition is Integer, the row writer
                        // converts 1.0 to the integer 1 before looking up display units. The same
                        // pattern is used for every boolean below.
                        if (o.DesignOption.IsPrimary) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }
            // Name and family-type properties are written for every element, not only family
            // instances, provided the filters include them.
            try
            {
                parameter = ProjectVirtualParameter.FamInstProp_Instance_Name;
                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                if (filters.IsIncludedParameterInResults(parameterName))
                {
                    unitTypeId = null;
                    // The element name is stored as it is; unlike the unique ID there is no
                    // emptiness test, so an empty name gives an empty value row.
                    valueAsString = o.Name;
                    valueAsDouble = double.MinValue;
                    valueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                    storageType = StorageType.String;
                    userModifiable = false;
                    isInstance = true;
                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }
            try
            {
                parameter = ProjectVirtualParameter.FamInstProp_Family_Name_Type_Name;
                parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                if (filters.IsIncludedParameterInResults(parameterName))
                {
                    unitTypeId = null;
                    // The text combines the family row's name and the parent type row's name
                    // through the format string, so it reflects what is stored in the DataSet
                    // rather than rereading names from Revit. A missing parent row throws here and
                    // the block is skipped.
                    valueAsString = String.Format(Strings.zz0Period1ParameterValue, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.Name, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.Name);
                    valueAsDouble = double.MinValue;
                    valueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                    storageType = StorageType.String;
                    userModifiable = false;
                    isInstance = true;
                    FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }

            try
            {
                if (o.OwnerViewId != null)
                {
                    // The owner view ID is resolved to an element so its name can be stored; an ID
                    // that resolves to nothing writes no value.
                    Autodesk.Revit.DB.Element owner_view = Common.GetRevitTools().GetElementByID(o.Document, o.OwnerViewId);
                    if (owner_view != null)
                    {
                        parameter = ProjectVirtualParameter.FamInstProp_Owner_View;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsDouble = double.MinValue;
                            valueAsString = owner_view.Name;
                            // The stored element ID is the owner view ID, not the resolved
                            // element's ID, though the two are the same whenever the lookup
                            // succeeds.
                            valueAsElementID = Common.ToDBentityID(o.OwnerViewId);
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonExceptionProcessingRoutine(o, parameter, ex);
            }
            // Point-located elements get their internal position, their project coordinates and
            // their rotation. The outer catch reports against Position_X for failures outside the
            // inner blocks, for example reading Location itself.
            try
            {
                Autodesk.Revit.DB.LocationPoint o_location_point = o.Location as Autodesk.Revit.DB.LocationPoint;
                if (o_location_point != null)
                {
                    if (o_location_point.Point != null)
                    {
                        // Declared without a value and assigned only after the three position
                        // writes, from the document's active project location.
                        ProjectPosition projectPosition;

                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Position_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = o_location_point.Point.X;
                                // Position text uses double.ToString, in the current culture, plus
                                // the feet symbol rather than the balloon formatter, so it shows
                                // the full unrounded number, for example 12.5 followed by the
                                // symbol.
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Position_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = o_location_point.Point.Y;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Position_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = o_location_point.Point.Z;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }

                        // GetProjectPosition converts the internal point to the shared coordinates
                        // of the active project location; EastWest, NorthSouth and Elevation
                        // become project X, Y and Z. This call has no inner try, so if it throws
                        // the project coordinates and the rotation are all skipped through the
                        // outer catch.
                        projectPosition = o.Document.ActiveProjectLocation.GetProjectPosition(o_location_point.Point);
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            // projectPosition is tested together with the filter so that a null
                            // result quietly skips the value instead of throwing into the catch.
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.EastWest;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.NorthSouth;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.Elevation;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                    }
                    // Rotation runs whenever the location is a point, even when Point was null,
                    // because this block sits outside the Point test.
                    try
                    {
                        // Pipe fittings, the sun, generic annotations and rooms are left out of
                        // rotation; every other point-located category gets it.
                        if ((bic != BuiltInCategory.OST_PipeFitting) &&
                            (bic != BuiltInCategory.OST_Sun) &&
                            (bic != BuiltInCategory.OST_GenericAnnotation) &&
                            (bic != BuiltInCategory.OST_Rooms))
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Rotation;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                // LocationPoint.Rotation is an angle in radians and is stored with
                                // UnitTypeId.Radians; the balloon text is built with
                                // UnitDefinitions.AngleDegrees.
                                valueAsDouble = o_location_point.Rotation;
                                unitTypeId = UnitTypeId.Radians;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, UnitDefinitions.AngleDegrees);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonExceptionProcessingRoutine(o, parameter, ex);
                    }
                }
            // end LocationPoint
            }
            catch (Exception ex)
            {
                // Any failure outside the inner blocks is reported against Position_X, whichever
                // point value was being built.
                CommonExceptionProcessingRoutine(o, ProjectVirtualParameter.FamInstProp_Position_X, ex);
            }
            // Curve-located elements, such as walls, get project coordinates for both ends instead
            // of a position. An element's Location is either a point or a curve, so the plain
            // Coordinates_Project values are written by only one of the two blocks.
            try
            {
                if (o.Location != null)
                {
                    Autodesk.Revit.DB.LocationCurve o_location_curve = o.Location as Autodesk.Revit.DB.LocationCurve;
                    // Both the curve location and its Curve must exist; an element with a curve
                    // location but no curve gets none of these values.
                    if ((o_location_curve != null) && (o_location_curve.Curve != null))
                    {
                        // The start point is converted first. This call has no inner try, so if it
                        // throws every curve value is skipped through the outer catch.
                        var projectPosition = o.Document.ActiveProjectLocation.GetProjectPosition(o_location_curve.Curve.GetEndPoint(0));
                        try
                        {
                            // For curves the plain Coordinates_Project values and the Start values
                            // below both come from end point 0, so they hold the same numbers.
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.EastWest;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.NorthSouth;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.Elevation;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Start_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.EastWest;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Start_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.NorthSouth;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_Start_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.Elevation;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        // The same local is reused for end point 1, so the three End values below
                        // describe the far end of the curve, converted the same way.
                        projectPosition = o.Document.ActiveProjectLocation.GetProjectPosition(o_location_curve.Curve.GetEndPoint(1));
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_End_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.EastWest;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_End_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.NorthSouth;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Coordinates_Project_End_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName) && (projectPosition != null))
                            {
                                unitTypeId = UnitTypeId.Feet;
                                valueAsDouble = projectPosition.Elevation;
                                valueAsString = valueAsDouble.ToString() + Common.FeetSymbol;
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported against Coordinates_Project_Start_X regardless of which curve step
                // failed.
                CommonExceptionProcessingRoutine(o, ProjectVirtualParameter.FamInstProp_Coordinates_Project_Start_X, ex);
            }

            // Everything up to the end of this block needs a FamilyInstance; other elements, such
            // as walls or views, skip it entirely.
            if (element_as_family_instance != null)
            {
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Can_Flip_Facing;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        // CanFlipFacing is a capability, not a state; FacingFlipped further down
                        // records whether the flip has actually been applied.
                        if (element_as_family_instance.CanFlipFacing) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Can_Flip_Hand;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.CanFlipHand) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // CanFlipWorkPlane is read again below to decide whether IsWorkPlaneFlipped is
                    // written at all.
                    parameter = ProjectVirtualParameter.FamInstProp_Can_Flip_WorkPlane;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.CanFlipWorkPlane) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Can_Rotate;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.CanRotate) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Facing_Flipped;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.FacingFlipped) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // A null facing vector skips all three components; the outer catch covers
                    // failures reading the property itself.
                    if (element_as_family_instance.FacingOrientation != null)
                    {
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Facing_Orientation_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                // Orientation components are written as plain numbers with an
                                // empty symbol and the Number spec, and no unit type, since they
                                // are direction components rather than lengths.
                                valueAsDouble = element_as_family_instance.FacingOrientation.X;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Facing_Orientation_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = element_as_family_instance.FacingOrientation.Y;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Facing_Orientation_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = element_as_family_instance.FacingOrientation.Z;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                // Rooms beside a door or window depend on the phase, so this value goes through
                // the phase writer, which adds one row per phase. The string and element ID set
                // here are overwritten per phase, while the double passes through unchanged.
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_From_Room;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        valueAsDouble = double.MinValue;
                        valueAsString = null;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.ElementId;
                        // userModifiable is set but not passed on; the phase writer has no such
                        // argument and always creates its definition as user-modifiable.
                        userModifiable = true;
                        isInstance = true;
                        FillProjectFamilyInstancePhaseParameterValueRow
                            (
                            parameter
                            , projectFamilyInstanceRow
                            , isInstance
                            , valueAsDouble
                            , valueAsString
                            , valueAsElementID
                            , groupTypeIdRow
                            , specTypeIdRow
                            , storageType
                            , element_as_family_instance
                            , filters);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Hand_Flipped;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.HandFlipped) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // The hand vector follows the same rules as the facing vector: null skips all
                    // three components, and each component has its own try.
                    if (element_as_family_instance.HandOrientation != null)
                    {
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Hand_Orientation_X;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = element_as_family_instance.HandOrientation.X;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Hand_Orientation_Y;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = element_as_family_instance.HandOrientation.Y;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                        try
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Hand_Orientation_Z;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = element_as_family_instance.HandOrientation.Z;
                                valueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(valueAsDouble, string.Empty);
                                valueAsElementID = int.MinValue;
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Number);
                                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                                storageType = StorageType.Double;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            CommonExceptionProcessingRoutine(o, parameter, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside the three component blocks are reported against
                    // Hand_Orientation_X.
                    CommonExceptionProcessingRoutine(o, ProjectVirtualParameter.FamInstProp_Hand_Orientation_X, ex);
                }
                try
                {
                    // Host is null for unhosted instances, which then get no host value; when
                    // present the host's name and ID are stored together.
                    if (element_as_family_instance.Host != null)
                    {
                        parameter = ProjectVirtualParameter.FamInstProp_Host;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsDouble = double.MinValue;
                            valueAsString = element_as_family_instance.Host.Name;
                            valueAsElementID = Common.ToDBentityID(element_as_family_instance.Host.Id);
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Invisible;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.Invisible) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // IsSlantedColumn is read for every family instance, not only structural
                    // columns.
                    parameter = ProjectVirtualParameter.FamInstProp_Is_Slanted_Column;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.IsSlantedColumn) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // IsWorkPlaneFlipped is read only when CanFlipWorkPlane is true, so an
                    // instance that cannot flip its work plane has no value for this parameter
                    // rather than a No.
                    if (element_as_family_instance.CanFlipWorkPlane)
                    {
                        parameter = ProjectVirtualParameter.FamInstProp_Is_WorkPlane_Flipped;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            if (element_as_family_instance.IsWorkPlaneFlipped) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                            valueAsElementID = int.MinValue;
                            specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.Integer;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // Mirrored is stored separately from the hand and facing flip flags above.
                    parameter = ProjectVirtualParameter.FamInstProp_Mirrored;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.Mirrored) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // Pinned and ViewSpecific further down are Element properties, but here they
                    // are recorded only for family instances because they sit in this block.
                    parameter = ProjectVirtualParameter.FamInstProp_Pinned;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.Pinned) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // Unlike To_Room and Space, Room has no null guard before the phase writer, so
                    // every document phase is queried for every family instance.
                    parameter = ProjectVirtualParameter.FamInstProp_Room;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        valueAsDouble = double.MinValue;
                        valueAsString = null;
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.ElementId;
                        userModifiable = true;
                        isInstance = true;
                        FillProjectFamilyInstancePhaseParameterValueRow
                            (
                                parameter
                                , projectFamilyInstanceRow
                                , isInstance
                                , valueAsDouble
                                , valueAsString
                                , valueAsElementID
                                , groupTypeIdRow
                                , specTypeIdRow
                                , storageType
                                , element_as_family_instance
                                , filters
                            );
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // Runs only when the Space property is non-null; the phase writer then queries
                    // get_Space for every phase.
                    if (element_as_family_instance.Space != null)
                    {
                        parameter = ProjectVirtualParameter.FamInstProp_Space;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsDouble = double.MinValue;
                            valueAsString = null;
                            valueAsElementID = int.MinValue;
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = true;
                            isInstance = true;
                            FillProjectFamilyInstancePhaseParameterValueRow
                                (
                                    parameter
                                    , projectFamilyInstanceRow
                                    , isInstance
                                    , valueAsDouble
                                    , valueAsString
                                    , valueAsElementID
                                    , groupTypeIdRow
                                    , specTypeIdRow
                                    , storageType
                                    , element_as_family_instance
                                    , filters
                                );
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // The structural material ID is resolved to an element so the material's name
                    // can be stored with it; an ID that resolves to nothing writes no value.
                    if (element_as_family_instance.StructuralMaterialId != null)
                    {
                        var material_element = Common.GetRevitTools().GetElementByID(o.Document, element_as_family_instance.StructuralMaterialId);
                        if (material_element != null)
                        {
                            parameter = ProjectVirtualParameter.FamInstProp_Structural_Material;
                            parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                            if (filters.IsIncludedParameterInResults(parameterName))
                            {
                                unitTypeId = null;
                                valueAsDouble = double.MinValue;
                                valueAsString = material_element.Name;
                                valueAsElementID = Common.ToDBentityID(element_as_family_instance.StructuralMaterialId);
                                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Reference.Material);
                                groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Materials);
                                storageType = StorageType.ElementId;
                                userModifiable = false;
                                isInstance = true;
                                FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are reported against Structural_Material even when they occur while
                    // resolving the material element.
                    CommonExceptionProcessingRoutine(o, ProjectVirtualParameter.FamInstProp_Structural_Material, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Structural_Material_Type;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        // Enum values are stored as their integer in valueAsDouble with Integer
                        // storage and their member name as text, so the row keeps both the number
                        // and the name.
                        valueAsDouble = (int)element_as_family_instance.StructuralMaterialType;
                        valueAsString = element_as_family_instance.StructuralMaterialType.ToString();
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Materials);
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // StructuralType and StructuralUsage are stored the same way as the material
                    // type, but under the Structural group rather than Materials.
                    parameter = ProjectVirtualParameter.FamInstProp_Structural_Type;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        valueAsDouble = (int)element_as_family_instance.StructuralType;
                        valueAsString = element_as_family_instance.StructuralType.ToString();
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Structural);
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    parameter = ProjectVirtualParameter.FamInstProp_Structural_Usage;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        valueAsDouble = (int)element_as_family_instance.StructuralUsage;
                        valueAsString = element_as_family_instance.StructuralUsage.ToString();
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                        groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId(GroupTypeId.Structural);
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // ToRoom is the room in the project's last phase. The guard means a door whose
                    // last-phase ToRoom is null gets no per-phase rows at all, even if other
                    // phases have one.
                    if (element_as_family_instance.ToRoom != null)
                    {
                        parameter = ProjectVirtualParameter.FamInstProp_To_Room;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsDouble = double.MinValue;
                            valueAsString = null;
                            valueAsElementID = int.MinValue;
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = true;
                            isInstance = true;
                            FillProjectFamilyInstancePhaseParameterValueRow
                                (
                                    parameter
                                    , projectFamilyInstanceRow
                                    , isInstance
                                    , valueAsDouble
                                    , valueAsString
                                    , valueAsElementID
                                    , groupTypeIdRow
                                    , specTypeIdRow
                                    , storageType
                                    , element_as_family_instance
                                    , filters
                                );
                        }
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
                try
                {
                    // An instance owned by a single view, such as a detail item, gets Yes here.
                    parameter = ProjectVirtualParameter.FamInstProp_View_Specific;
                    parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                    if (filters.IsIncludedParameterInResults(parameterName))
                    {
                        unitTypeId = null;
                        if (element_as_family_instance.ViewSpecific) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                        valueAsElementID = int.MinValue;
                        specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                        groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                        storageType = StorageType.Integer;
                        userModifiable = false;
                        isInstance = true;
                        FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception ex)
                {
                    CommonExceptionProcessingRoutine(o, parameter, ex);
                }
            } // end of if  FamilyInstance

            // Only ImportInstance elements get the Is_Linked flag, which is Yes for a linked CAD
            // file and No for an imported one.
            if (o is ImportInstance)
            {
                ImportInstance element_as_link_instance = o as ImportInstance;
                if (element_as_link_instance != null)
                {
                    try
                    {
                        parameter = ProjectVirtualParameter.CADImportLink_Is_Linked;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            if (element_as_link_instance.IsLinked) { valueAsDouble = 1.0f; valueAsString = Strings.Yes; } else { valueAsDouble = 0.0f; valueAsString = Strings.No; }
                            valueAsElementID = int.MinValue;
                            specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId(SpecTypeId.Boolean.YesNo);
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.Integer;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonExceptionProcessingRoutine(o, parameter, ex);
                    }
                }
            }
            if (o is Viewport)
            {
                Viewport element_as_viewport = o as Autodesk.Revit.DB.Viewport;
                if (element_as_viewport != null)
                {
                    try
                    {
                        // Viewport_View_Id stores the placed view's ID and, when that ID is valid
                        // and resolves to a View, the view's name; otherwise the text stays empty
                        // while the ID is still written.
                        parameter = ProjectVirtualParameter.Viewport_View_Id;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsString = string.Empty;
                            Autodesk.Revit.DB.ElementId view_element_id = element_as_viewport.ViewId;
                            // IntegerValue is compared with InvalidElementId's value, -1, so an
                            // unset view ID skips the element lookup.
                            if ((view_element_id != null) && (view_element_id.IntegerValue != Autodesk.Revit.DB.ElementId.InvalidElementId.IntegerValue))
                            {
                                Autodesk.Revit.DB.Element o_view_element = Common.GetRevitTools().GetElementByID(o.Document, view_element_id);
                                if (o_view_element is Autodesk.Revit.DB.View)
                                {
                                    valueAsString = (o_view_element as Autodesk.Revit.DB.View).Name;
                                }
                            }
                            valueAsDouble = double.MinValue;
                            valueAsElementID = Common.ToDBentityID(view_element_id);
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonExceptionProcessingRoutine(o, parameter, ex);
                    }
                }
            }
            if (o is Area)
            {
                Area element_as_area = o as Autodesk.Revit.DB.Area;
                // Areas without an area scheme write nothing; otherwise the scheme's name and ID
                // are stored together.
                if ((element_as_area != null) && element_as_area.AreaScheme != null)
                {
                    try
                    {
                        parameter = ProjectVirtualParameter.Area_Area_Scheme_Name;
                        parameterName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(parameter);
                        if (filters.IsIncludedParameterInResults(parameterName))
                        {
                            unitTypeId = null;
                            valueAsString = element_as_area.AreaScheme.Name;
                            valueAsDouble = double.MinValue;
                            valueAsElementID = Common.ToDBentityID(element_as_area.AreaScheme.Id);
                            specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                            groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                            storageType = StorageType.ElementId;
                            userModifiable = false;
                            isInstance = true;
                            FillProjectFamilyInstanceParameterValueRow(parameter, projectFamilyInstanceRow, userModifiable, isInstance, valueAsDouble, valueAsString, valueAsElementID, unitTypeId, groupTypeIdRow, specTypeIdRow, storageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonExceptionProcessingRoutine(o, parameter, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one virtual parameter value row for an instance, first creating the parameter
        /// definition for the instance's family when this snapshot lacks it. The value is stored
        /// raw, as text and as an element ID and, for numeric definitions, converted to display
        /// units by UnitsOfMeasureFunctions. Marker inputs of double.MinValue and int.MinValue
        /// become null columns. Each call adds a new row without checking for an existing value of
        /// the same parameter, and the new row is returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyInstanceParameterValueRow FillProjectFamilyInstanceParameterValueRow(
            ProjectVirtualParameter projectVirtualParameter
            , DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow
            , bool userModifiable
            , bool isInstance
            , double valueAsDouble
            , string valueAsString
            , Int64 valueAsElementID
            , Autodesk.Revit.DB.ForgeTypeId unitTypeId
            , DashboardDS.GroupTypeIdRow groupTypeIdRow
            , DashboardDS.SpecTypeIdRow specTypeIdRow
            , StorageType storageType
            )
        {
            // The instance row is required because its DataSet, snapshot ID and parent type row
            // are all read below.
            if (projectFamilyInstanceRow == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(projectFamilyInstanceRow)));
            }
            DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = null;
            DashboardDS.ProjectFamilyInstanceParameterValueRow row = null;
            DashboardDS ds = projectFamilyInstanceRow.Table.DataSet as DashboardDS;
            // Definitions are keyed by the virtual parameter's enum value used as an element ID,
            // the snapshot and the family element ID, so all instances of a family share one
            // definition per virtual parameter. The enum is cast to a 32-bit int first and then
            // widened.
            projectFamilyParameterDefinitionRow = ds.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID
                (
                (Int64)(Int32)projectVirtualParameter
                , projectFamilyInstanceRow.ProjectFileSnapshotID
                , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID
                );
            // The first call for a given parameter and family fixes the definition's storage,
            // group, spec and userModifiable values; later calls reuse the row as it stands,
            // whatever they pass.
            if (projectFamilyParameterDefinitionRow == null)
            {
                // need to create this projectFamilyParameterDefinitionRow because it does not exist

                String loc_strGUID = String.Empty;
                bool loc_blnVisible = true;
                bool loc_isShared = false;
                bool loc_blnGlobalParameter = false;
                // Virtual parameter definitions are always created read-only, and the value row
                // copies IsReadOnly from the definition.
                bool loc_blnReadOnly = true;
                bool loc_blnJoinedBuiltInCategories = false;
                DashboardDS.ParameterGroupRow parameterGroupRow = null;
                DashboardDS.ParameterTypeRow parameterTypeRow = null;
                DashboardDS.StorageTypeRow storage_type_row = ds.StorageType.FindByID((int)storageType, false);
                // The group comes from the legacy built-in parameter group value recorded on the
                // GroupTypeId row. A null GroupTypeId row, a null legacy value or no matching
                // group all fall back to the group with ID -1.
                if ((groupTypeIdRow != null) && !groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull())
                {
                    parameterGroupRow = ds.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
                }
                if (parameterGroupRow == null)
                {
                    parameterGroupRow = ds.ParameterGroup.FindByID(-1);
                }
                String loc_strDefinitionName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(projectVirtualParameter);
                String loc_strGroupTypeId = string.Empty;
                bool blnInstanceParameterSetForExport = true;
                // The parameter type follows the spec row's related ParameterTypeRow; without a
                // spec row, or without a related type, it falls back to the type with ID 0.
                if (specTypeIdRow != null)
                {
                    parameterTypeRow = specTypeIdRow.ParameterTypeRow;
                }
                if (parameterTypeRow == null)
                {
                    parameterTypeRow = ds.ParameterType.FindByID(0);
                }

                // elementId and builtInParameterID both receive the enum value, groupTypeId is
                // empty, and the value semantic gets int.MinValue while category and alias are
                // null.
                projectFamilyParameterDefinitionRow = ds.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow
                    (
                    (Int64)(Int32)projectVirtualParameter                       // long elementId
                    , projectFamilyInstanceRow.ProjectFileSnapshotID            // long projectFileSnapshotId
                    , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID    // long projectFamilyElementId
                    , loc_strDefinitionName                                     // String name
                    , parameterGroupRow                                         // DashboardDS.ParameterGroupRow parameterGroupRow
                    , parameterTypeRow                                          // DashboardDS.ParameterTypeRow parameterTypeRow
                    , storage_type_row                                          // DashboardDS.StorageTypeRow storageTypeRow
                    , loc_blnVisible                                            // bool visible
                    , userModifiable                                            // bool userModifiable
                    , isInstance                                                // bool isInstance
                    , loc_isShared                                              // bool isShared
                    , loc_blnGlobalParameter                                    // bool globalParameter
                    , loc_blnReadOnly                                           // bool readOnly
                    , loc_blnJoinedBuiltInCategories                            // bool joinedBuiltInCategories
                    , loc_strGUID                                               // string sharedParameterGUID
                    , int.MinValue                                              // int valueSemanticID
                    , (int)projectVirtualParameter                              // int builtInParameterID
                    , (DashboardDS.CategoryRow)null                             // DashboardDS.CategoryRow categoryRow
                    , loc_strGroupTypeId                                        // string groupTypeId
                    , blnInstanceParameterSetForExport                          // bool instanceParameterSetForExport
                    , specTypeIdRow                                             // DashboardDS.SpecTypeIdRow specTypeIdRow
                    , groupTypeIdRow                                            // DashboardDS.GroupTypeIdRow groupTypeIdRow
                    , (string)null                                              // string parameterDefinitionAliasInternalName
                );

                {   //  scoping wrappers
                    // These columns are cleared right after creation, so the built-in parameter ID
                    // passed above does not stay in the row and the shared GUID becomes null
                    // rather than the empty string.
                    projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
                    projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
                    projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
                }

            }
            // Value rows written here always count as instance values, whatever isInstance said
            // for the definition.
            bool newblnIsInstance = true;
            DashboardDS.SymbolTypeIdRow symbolTypeIdRow = null;
            // These receive the display-unit results of GetSymbolTypeIdRowForParameter and stay
            // null for String and ElementId definitions, which skip that call.
            Nullable<double> projectValueAsDouble = default(Nullable<double>);
            Nullable<int> projectValueAsInt = default(Nullable<int>);
            {   //  scoping wrappers
                Nullable<double> loc_currentValueAsDouble = default(Nullable<double>);
                Nullable<int> loc_currentValueAsInt = default(Nullable<int>);
                // The raw value is sorted by the definition's storage, not by the storageType
                // argument. For example, a Yes of 1.0 under an Integer definition becomes
                // loc_currentValueAsInt 1, while under a Double definition it stays 1.0.
                // Convert.ToInt32 rounds to the nearest integer, halves to even, so 2.5 would
                // become 2.
                if (valueAsDouble != double.MinValue)
                {
                    switch (projectFamilyParameterDefinitionRow.StorageTypeID)
                    {
                        case (Int32)StorageType.Integer:
                            {
                                loc_currentValueAsInt = Convert.ToInt32(valueAsDouble);
                                break;
                            }
                        case (Int32)StorageType.Double:
                            {
                                loc_currentValueAsDouble = valueAsDouble;
                                break;
                            }
                    }
                }
                // Only numeric definitions get a unit symbol and a display value; at most one of
                // the two current values is non-null when passed, along with the text and the unit
                // type.
                if ((projectFamilyParameterDefinitionRow.StorageTypeID == (int)StorageType.Double) || (projectFamilyParameterDefinitionRow.StorageTypeID == (int)StorageType.Integer))
                {
                    symbolTypeIdRow =
                        UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter
                        (
                        projectFamilyParameterDefinitionRow.Name
                        , (Autodesk.Revit.DB.StorageType)projectFamilyParameterDefinitionRow.StorageTypeID
                        , unitTypeId
                        , specTypeIdRow
                        , newblnIsInstance
                        , loc_currentValueAsDouble
                        , loc_currentValueAsInt
                        , valueAsString
                        , ds
                        , out projectValueAsDouble
                        , out projectValueAsInt
                        );
                    // Values given with Integer storage take their display value from the integer
                    // result, for example 1 becomes 1.0; a null integer result clears it even if a
                    // double came back.
                    if (storageType == Autodesk.Revit.DB.StorageType.Integer)
                    {
                        if (projectValueAsInt.HasValue)
                        {
                            projectValueAsDouble = Convert.ToDouble(projectValueAsInt.Value);
                        }
                        else
                        {
                            projectValueAsDouble = null;
                        }
                    }
                }
            }

            // The row is added with the raw double and text, a null unit symbol row, an empty
            // virtual value text and isVirtualParameterValue false; the display columns are
            // settled just after.
            row = ds.ProjectFamilyInstanceParameterValue
                .AddProjectFamilyInstanceParameterValueRow
                (
                projectFamilyParameterDefinitionRow.ElementID                   // long projectParameterDefinitionElementID
                , projectFamilyInstanceRow.ProjectFileSnapshotID                // long projectFileSnapshotID
                , projectFamilyInstanceRow.ElementID                            // long projectFamilyInstanceElementID
                , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID //  long projectFamilyElementID
                , newblnIsInstance                                              // bool isInstance
                , projectFamilyParameterDefinitionRow.IsReadOnly                // bool isReadOnly
                , valueAsElementID                                              // Int64 valueAsElementID
                , valueAsString                                                 // String valueAsString
                , valueAsDouble                                                 // double valueAsDouble
                , double.MinValue                                               // double valueInSystemUnits
                , (DashboardDS.UnitSymbolRow)null                               // DashboardDS.UnitSymbolRow unitSymbolRow
                , string.Empty                                                  // string virtualParameterValue
                , false                                                         // bool isVirtualParameterValue
                );
            // The display symbol and its prefix flag come from the symbol row found above, or
            // become null together when none was found, as for every non-numeric definition.
            if (symbolTypeIdRow == null)
            {
                row.SetDisplayUnitsSymbolNull();
                row.SetDisplayUnitsSymbolIsPrefixedNull();
            }
            else
            {
                row.DisplayUnitsSymbol = symbolTypeIdRow.Symbol;
                row.DisplayUnitsSymbolIsPrefixed = symbolTypeIdRow.IsPrefixed;
            }
            // int.MinValue, the marker callers seed, turns the element ID column into DBNull, so
            // -2147483648 is never stored as an ID.
            if (valueAsElementID == int.MinValue)
            {   // then it wasn't set earlier .. and it needs to be null
                row.SetValueAsElementIDNull();
            }
            // A double.MinValue input means no number was given, and the system-units column is
            // then nulled.
            if (valueAsDouble == double.MinValue)
            { // then it wasn't set earlier .. and it needs to be null
                row.SetValueInSystemUnitsNull();
            }
            // The display-unit column holds the converted value when one was produced, else
            // DBNull.
            if (projectValueAsDouble.HasValue)
            {
                row.ValueInDisplayUnits = projectValueAsDouble.Value;
            }
            else
            {
                row.SetValueInDisplayUnitsNull();
            }

            return row;
        }

        /// <summary>
        /// Writes phase-dependent room or space values for a family instance: one phase value row
        /// for each document phase that has a named room or space, plus, when the filters ask, an
        /// ordinary instance value row for the phase matching the last ProjectPhase row. The
        /// definition is created on first use as in FillProjectFamilyInstanceParameterValueRow, but
        /// always user-modifiable. Returns the last phase row added, or null when no phase produced
        /// a value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyInstancePhaseParameterValueRow FillProjectFamilyInstancePhaseParameterValueRow(
            ProjectVirtualParameter projectVirtualParameter
            , DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow
            , bool isInstance
            , double valueAsDouble
            , string valueAsString
            , long valueAsElementID
            , DashboardDS.GroupTypeIdRow groupTypeIdRow
            , DashboardDS.SpecTypeIdRow specTypeIdRow
            , StorageType storageType
            , Autodesk.Revit.DB.FamilyInstance familyInstance
            , GetProjectDataFilters filters
            )
        {
            if (projectFamilyInstanceRow == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(projectFamilyInstanceRow)));
            }
            // The category is read before familyInstance is checked for null; it decides whether
            // from and to rooms apply.
            BuiltInCategory bic = Common.GetBuiltInCategory(familyInstance);

            DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow = null;
            DashboardDS.ProjectFamilyInstancePhaseParameterValueRow projectFamilyInstancePhaseParameterValueRow = null;
            DashboardDS ds = projectFamilyInstanceRow.Table.DataSet as DashboardDS;
            projectFamilyParameterDefinitionRow = ds.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID
                (
                (Int64)(Int32)projectVirtualParameter
                , projectFamilyInstanceRow.ProjectFileSnapshotID
                , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID
                );

            // Definition creation repeats the non-phase writer's rules: group from the legacy
            // value or -1, parameter type from the spec row or 0, read-only, and keyed by the enum
            // value.
            if (projectFamilyParameterDefinitionRow == null)
            {
                // need to create this projectFamilyParameterDefinitionRow because it does not exist

                String loc_strGUID = String.Empty;
                bool loc_blnVisible = true;
                bool loc_isShared = false;
                bool loc_blnGlobalParameter = false;
                bool loc_blnReadOnly = true;
                // Always true for these definitions; unlike the non-phase writer there is no
                // userModifiable argument.
                bool loc_blnUserModifiable = true;
                bool loc_blnJoinedBuiltInCategories = false;
                DashboardDS.ParameterGroupRow parameterGroupRow = null;
                DashboardDS.ParameterTypeRow parameterTypeRow = null;
                DashboardDS.StorageTypeRow storage_type_row = ds.StorageType.FindByID((int)storageType, false);

                if ((groupTypeIdRow != null) && (!groupTypeIdRow.IsLegacyBuiltInParameterGroupEnumValueNull()))
                {
                    parameterGroupRow = ds.ParameterGroup.FindByID(groupTypeIdRow.LegacyBuiltInParameterGroupEnumValue);
                }
                if (parameterGroupRow == null)
                {
                    parameterGroupRow = ds.ParameterGroup.FindByID(-1);
                }

                if (specTypeIdRow != null)
                {
                    parameterTypeRow = specTypeIdRow.ParameterTypeRow;
                }

                if (parameterTypeRow == null)
                {
                    parameterTypeRow = ds.ParameterType.FindByID(0);
                }

                String loc_strDefinitionName = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(projectVirtualParameter);
                String loc_strGroupTypeId = string.Empty;
                bool blnInstanceParameterSetForExport = true;
                projectFamilyParameterDefinitionRow = ds.ProjectFamilyParameterDefinition
                    .AddProjectFamilyParameterDefinitionRow
                    (
                    ((Int64)(Int32)projectVirtualParameter),                            // long elementId
                    projectFamilyInstanceRow.ProjectFileSnapshotID,                     // long projectFileSnapshotId
                    projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID,    // long projectFamilyElementId
                    loc_strDefinitionName,                                              // String name
                    parameterGroupRow,                                                  // DashboardDS.ParameterGroupRow parameterGroupRow
                    parameterTypeRow,                                                   // DashboardDS.ParameterTypeRow parameterTypeRow
                    storage_type_row,                                                   // DashboardDS.StorageTypeRow storageTypeRow
                    loc_blnVisible,                                                     // bool visible
                    loc_blnUserModifiable,                                              // bool userModifiable
                    isInstance,                                                         // bool isInstance
                    loc_isShared,                                                       // bool isShared
                    loc_blnGlobalParameter,                                             // bool globalParameter
                    loc_blnReadOnly,                                                    // bool readOnly
                    loc_blnJoinedBuiltInCategories,                                     // bool joinedBuiltInCategories
                    loc_strGUID,                                                        // string sharedParameterGUID
                    int.MinValue,                                                       // int valueSemanticID
                    (int)projectVirtualParameter,                                       // int builtInParameterID
                    (DashboardDS.CategoryRow)null,                                      // DashboardDS.CategoryRow categoryRow
                    loc_strGroupTypeId,                                                 // string groupTypeId
                    blnInstanceParameterSetForExport,                                   // bool instanceParameterSetForExport
                    specTypeIdRow,                                                      // DashboardDS.SpecTypeIdRow specTypeIdRow
                    groupTypeIdRow,                                                     // DashboardDS.GroupTypeIdRow groupTypeIdRow
                    (string)null                                                        // string parameterDefinitionAliasInternalName
                    );

                {   // scoping braces
                    // As in the non-phase writer, the built-in parameter ID, parameter type ID and
                    // shared GUID are cleared right after creation.
                    projectFamilyParameterDefinitionRow.SetBuiltInParameterIDNull();
                    projectFamilyParameterDefinitionRow.SetParameterTypeIdTypeIDNull();
                    projectFamilyParameterDefinitionRow.SetSharedParameterGUIDNull();
                }

            }
            bool newblnIsInstance = true;
            // Never assigned in this method, so every symbol-related argument below takes its null
            // or false branch.
            DashboardDS.UnitSymbolRow unit_symbol_row = null;

            // This check follows the definition step, so a null instance can leave a newly added
            // definition row behind before the exception is thrown.
            if (familyInstance == null)
            {
                throw new ArgumentNullException(Strings.ParameterEquals0(nameof(familyInstance)));
            }
            // The loop keeps whichever row the ProjectPhase table enumerates last, across the
            // whole table, or null when it is empty; that row's ElementID picks the phase whose
            // value is also copied into an ordinary instance value.
            DashboardDS.ProjectPhaseRow projectPhaseRow = null;
            foreach (DashboardDS.ProjectPhaseRow good_projectphaserow in ds.ProjectPhase)
            {
                projectPhaseRow = good_projectphaserow;
            }
            // Per phase the string and ID are reset, so a phase with no room cannot reuse the
            // previous phase's room.
            foreach (Phase phase in familyInstance.Document.Phases)
            {
                valueAsString = null;
                valueAsElementID = int.MinValue;
                // Only the four room and space parameters are handled; any other parameter keeps
                // the reset values, so no row is written for it.
                switch (projectVirtualParameter)
                {
                    case ProjectVirtualParameter.FamInstProp_From_Room:
                        {
                            try
                            {
                                // From and to rooms are only asked of doors and windows; other
                                // categories keep the reset values and produce no row for any
                                // phase.
                                if ((bic == BuiltInCategory.OST_Doors) || (bic == BuiltInCategory.OST_Windows))
                                {
                                    Room room = familyInstance.get_FromRoom(phase);

                                    if (room != null)
                                    {
                                        valueAsString = room.Name;
                                        valueAsElementID = Common.ToDBentityID(room.Id);
                                    }
                                }
                            }
                            catch
                            {
                                // continue moves on to the next phase, so a phase where the room
                                // query throws simply has no row.
                                continue;
                            }
                            break;
                        }
                    // To rooms follow the same rules as from rooms, with get_ToRoom queried
                    // instead.
                    case ProjectVirtualParameter.FamInstProp_To_Room:
                        {
                            try
                            {
                                if ((bic == BuiltInCategory.OST_Doors) || (bic == BuiltInCategory.OST_Windows))
                                {
                                    Room room = familyInstance.get_ToRoom(phase);
                                    if (room != null)
                                    {
                                        valueAsString = room.Name;
                                        valueAsElementID = Common.ToDBentityID(room.Id);
                                    }
                                }
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        }
                    // Room applies to any family instance category, unlike from and to rooms.
                    case ProjectVirtualParameter.FamInstProp_Room:
                        {
                            try
                            {
                                Room room = familyInstance.get_Room(phase);
                                if (room != null)
                                {
                                    valueAsString = room.Name;
                                    valueAsElementID = Common.ToDBentityID(room.Id);
                                }
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        }
                    // Spaces use get_Space per phase and store the space's name and ID like the
                    // room cases.
                    case ProjectVirtualParameter.FamInstProp_Space:
                        {
                            try
                            {
                                Space space = familyInstance.get_Space(phase);
                                if (space != null)
                                {
                                    valueAsString = space.Name;
                                    valueAsElementID = Common.ToDBentityID(space.Id);
                                }
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        }
                }

                // A row needs both a non-empty name and a real ID, so a room found with an empty
                // name produces no row.
                if ((!string.IsNullOrEmpty(valueAsString)) && (valueAsElementID != int.MinValue))
                {
                    // Phase value rows carry the phase's element ID; the double passes through
                    // from the caller, which sends double.MinValue, and every unit column stays
                    // empty.
                    projectFamilyInstancePhaseParameterValueRow = ds.ProjectFamilyInstancePhaseParameterValue
                        .AddProjectFamilyInstancePhaseParameterValueRow
                        (
                        projectFamilyParameterDefinitionRow.ElementID                               // long projectParameterDefinitionElementID
                        , projectFamilyInstanceRow.ProjectFileSnapshotID                            // long projectFileSnapshotID
                        , projectFamilyInstanceRow.ElementID                                        // long projectFamilyInstanceElementID
                        , Common.ToDBentityID(phase.Id)                                             // long projectPhaseElementID
                        , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID                       //  long projectFamilyElementID
                        , newblnIsInstance                                                          // bool isInstance
                        , projectFamilyParameterDefinitionRow.IsReadOnly                            // bool isReadOnly
                        , valueAsElementID                                                          // long valueAsElementID
                        , valueAsString                                                             // String valueAsString
                        , valueAsDouble                                                             // double valueAsDouble
                        , double.MinValue                                                           // double valueInSystemUnits
                        , unit_symbol_row                                                           // DashboardDS.UnitSymbolRow unitSymbolRow
                        , (unit_symbol_row == null) ? null : unit_symbol_row.Symbol                 // string displayUnitsSymbol
                        , (unit_symbol_row == null) ? false : unit_symbol_row.IsPrefixed            // bool displayUnitsSymbolIsPrefixed
                        );
                    // With no symbol row the prefix flag passed above was false, and it is turned
                    // into null here.
                    if (unit_symbol_row == null)
                    {
                        projectFamilyInstancePhaseParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                    }
                    // System and display values and the symbol ID are cleared because room and
                    // space values are names and IDs, not measurements.
                    projectFamilyInstancePhaseParameterValueRow.SetValueInSystemUnitsNull();
                    projectFamilyInstancePhaseParameterValueRow.SetValueInDisplayUnitsNull();
                    projectFamilyInstancePhaseParameterValueRow.SetDisplayUnitsSymbolIDNull();

                    // on export project values we only want the last phase parameter value equal to ours
                    if ((filters != null) && (filters.IncludeLastPhaseParameterValueAsInstanceValue) && (projectPhaseRow != null) && (projectPhaseRow.ElementID == Common.ToDBentityID(phase.Id)))
                    {
                        // A second, ordinary instance value row repeats the value for the phase
                        // matching the last ProjectPhase row, when filters is non-null and asks
                        // for it. For example, with phases A, B and C where C's row is last, only
                        // C's room also appears as a plain instance value.
                        DashboardDS.ProjectFamilyInstanceParameterValueRow projectParameterValueRow = ds.ProjectFamilyInstanceParameterValue
                            .AddProjectFamilyInstanceParameterValueRow
                            (
                            projectFamilyParameterDefinitionRow.ElementID                                // long projectParameterDefinitionElementID
                            , projectFamilyInstanceRow.ProjectFileSnapshotID                             // long projectFileSnapshotID
                            , projectFamilyInstanceRow.ElementID                                         // long projectFamilyInstanceElementID
                            , projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID                        //  long projectFamilyElementID
                            , newblnIsInstance                                                           // bool isInstance
                            , projectFamilyParameterDefinitionRow.IsReadOnly                             // bool isReadOnly
                            , valueAsElementID                                                           // long valueAsElementID
                            , valueAsString                                                              // String valueAsString
                            , valueAsDouble                                                              // double valueAsDouble
                            , double.MinValue                                                            // double valueInSystemUnits
                            , unit_symbol_row                                                            // DashboardDS.UnitSymbolRow unitSymbolRow
                            , (unit_symbol_row == null) ? null : unit_symbol_row.Symbol                  // string displayUnitsSymbol
                            , (unit_symbol_row == null) ? false : unit_symbol_row.IsPrefixed              // bool displayUnitsSymbolIsPrefixed
                            );
                        if (unit_symbol_row == null)
                        {
                            projectParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                        }
                        projectParameterValueRow.SetValueInSystemUnitsNull();
                        projectParameterValueRow.SetValueInDisplayUnitsNull();
                        projectParameterValueRow.SetDisplayUnitsSymbolIDNull();
                    }
                }
            }
            // Only the most recent phase row is returned; earlier rows stay in the DataSet.
            return projectFamilyInstancePhaseParameterValueRow;
        }
        #endregion

        /// <summary>
        /// Every catch in this class passes the element, the virtual parameter being built and the
        /// exception here, and the body is empty, so these exceptions are discarded and processing
        /// carries on with the next property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void CommonExceptionProcessingRoutine(Autodesk.Revit.DB.Element o, ProjectVirtualParameter virtualParameter, Exception ex)
        {

        }

        #endregion
        #region Private Functions
        #endregion

    } // end of Class Wrapper

} // end of top level namespace

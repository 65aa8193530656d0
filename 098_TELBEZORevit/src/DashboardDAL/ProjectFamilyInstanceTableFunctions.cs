/*
 * Turns Revit elements into rows of the DashboardDS data set: one ProjectFamilyInstance row per
 * element and snapshot, plus parameter value rows for computed properties. The two list-producing
 * Fill overloads get the instances from Common.DataExportUtility and pass each one to a
 * per-element Fill. That Fill finds or builds the family and family type rows an instance row
 * needs as its parent, then adds the instance row. When the filters allow,
 * FillVirtualParametersTable reads geometry, location, design option, grid and family-instance
 * properties and writes each one through the value-row methods. All state lives in the data set
 * reached through a row's Table.DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// The class is stateless. Every method reaches the shared DashboardDS through the
    /// Table.DataSet of the row it is given, so the caller decides which data set is filled. Rows
    /// created here go beside the snapshot, phase and family rows already in that data set.
    /// </summary>
    internal static class ProjectFamilyInstanceTableFunctions
    {
        #region Methods
        /// <summary>
        /// Fills the project family instance data of the family instances of the given <paramref name="element">element</paramref> into the given <paramref name="projectFileSnapshotRow">project file snapshot row</paramref>.
        /// </summary>
        /// <param name="element">The element used to retrieve family instances.</param>
        /// <param name="projectFileSnapshotRow">The project file snapshot row to populate with family instance data.</param>
        /// <param name="filters">The export filters.</param>
        /// <param name="familyInstances">The family instances that were found.</param>
        internal static void Fill(Element element, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters filters, out List<Element> familyInstances)
        {
            // Validate incoming parameters
            if (filters == null) { throw new ArgumentNullException("filters"); }

            // Set the out parameter to a default value
            familyInstances = new List<Element>();

            // See if we need to export project family instances
            if (filters.IncludeProjectFamilyInstances)
            {
                // Loop through the family instances
                familyInstances = Common.DataExportUtility().GetFamilyInstances(element, filters);

                // The per-element Fill returns the instance row, or null when no family type row
                // could be found or made, and that value is dropped here. Lookups by element id
                // and snapshot id inside that Fill keep a second pass over the same element from
                // adding a duplicate row. The out list still holds every element the utility
                // returned, including any for which no row was written.
                foreach (Element familyInstance in familyInstances)
                {
                    // Create the corresponding row in the project family instance table
                    ProjectFamilyInstanceTableFunctions.Fill(familyInstance, projectFileSnapshotRow, filters);
                }
            }
        }

        /// <summary>
        /// This follows the same flow as the overload above, but starts from an existing family
        /// type row. GetFamilyTypeInstances supplies the instances, and each one is attached
        /// straight to projectFamilyTypeRow, so no family or type lookup or creation happens. It
        /// returns an empty list, not null, when IncludeProjectFamilyInstances is off. The
        /// per-element Fill checks projectFamilyTypeRow for null.
        /// </summary>
        internal static void Fill(Element element, DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow, GetProjectDataFilters filters, out List<Element> familyInstances)
        {
            // Validate incoming parameters
            if (filters == null) { throw new ArgumentNullException("filters"); }

            // Set the out parameter to a default value
            familyInstances = new List<Element>();

            // See if we need to export project family instances
            if (filters.IncludeProjectFamilyInstances)
            {
                // Loop through the family instances
                familyInstances = Common.DataExportUtility().GetFamilyTypeInstances(element, filters);
                // Each instance is written under the given type row. The type-row Fill takes
                // ProjectFileSnapshotID from that row, so all these instances go into the snapshot
                // the type belongs to.
                foreach (Element familyInstance in familyInstances)
                {
                    // Create the corresponding row in the project family instance table
                    ProjectFamilyInstanceTableFunctions.Fill(familyInstance, projectFamilyTypeRow, filters);
                }
            }
        }

        /// <summary>
        /// Fills the project family instance data.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="projectFileSnapshotRow">The project file snapshot row.</param>
        /// <param name="filters">The export filters.</param>
        internal static DashboardDS.ProjectFamilyInstanceRow Fill(Element element, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters filters)
        {
            // Validate incoming parameters
            if (element == null) { throw new ArgumentNullException("e"); }
            // Both checks run before the cast below, which dereferences
            // projectFileSnapshotRow.Table to reach the data set that every later lookup and
            // insert uses.
            if (projectFileSnapshotRow == null) { throw new ArgumentNullException("projectFileSnapshotRow"); }

            // Local variables
            DashboardDS ds = (DashboardDS)projectFileSnapshotRow.Table.DataSet;								// Project data set
            // The id of the element returned by GetFamilySymbol keys the family type row. A null
            // result sends control straight to the creation branch below, since there is no id to
            // look up.
            Element familySymbol = Common.DataExportUtility().GetFamilySymbol(element);
            DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow = null;								// Project family type row
            Boolean familyFlag = false;
            if (familySymbol != null)
            {
                // This is a composite-key lookup: the symbol id, widened to Int64 through
                // Common.ToInt64UsingInt32Conversion, plus the snapshot ID. A type row already
                // written for this snapshot is reused, so instances of one symbol share a single
                // ProjectFamilyType row.
                projectFamilyTypeRow = ds.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(Common.ToInt64UsingInt32Conversion(familySymbol.Id), projectFileSnapshotRow.ID);
            }
            // If no corresponding row exists then create one
            if ((familySymbol == null) || (projectFamilyTypeRow == null))
            {
                // Control reaches this block when the symbol is missing or its type row has not
                // been written yet. The family row has to exist first, because the family type row
                // is created as its child at the end of this block.
                Element family = Common.DataExportUtility().GetFamily(element);
                DashboardDS.ProjectFamilyRow projectFamilyRow = null;
                if (family != null)
                {
                    familyFlag = false;
                    // With a family element available, the family row is filled from it together
                    // with familyFlag (false) and the filters. A null result is handled by the
                    // check further down, which then skips creating the type row.
                    projectFamilyRow = ProjectFamilyTableFunctions.Fill(projectFileSnapshotRow, family, familyFlag, filters);
                }
                else
                {
                    // No family element could be resolved, so the other
                    // ProjectFamilyTableFunctions.Fill overload receives the element itself and
                    // the snapshot row. The filters are not passed on this path.
                    projectFamilyRow = ProjectFamilyTableFunctions.Fill(element, projectFileSnapshotRow);
                }
                if (projectFamilyRow != null)
                {
                    // The type row is created from the instance element itself and its own
                    // Document. The symbol fetched above served only as the lookup key.
                    projectFamilyTypeRow = ProjectFamilyTypeTableFunctions.Fill(element, projectFamilyRow, element.Document, filters);
                }
            }

            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = null;	// Project familyInstance row

            // A null type row means neither the lookup nor the creation succeeded. The method then
            // returns null without adding an instance row, so callers must allow for a null
            // result.
            if (projectFamilyTypeRow != null)
            {
                projectFamilyInstanceRow = ProjectFamilyInstanceTableFunctions.Fill(element, projectFamilyTypeRow, filters);
            }
            return projectFamilyInstanceRow;
        }

        /// <summary>
        /// This method finds or creates the ProjectFamilyInstance row for an element under
        /// projectFamilyTypeRow. The snapshot comes from the type row, so the instance and its type
        /// always share a snapshot. When a row for this element id and snapshot already exists, it
        /// is returned as is, and none of its columns, virtual parameters or dimension segments are
        /// refreshed.
        /// </summary>
        internal static DashboardDS.ProjectFamilyInstanceRow Fill(Element element, DashboardDS.ProjectFamilyTypeRow projectFamilyTypeRow, GetProjectDataFilters filters)
        {
            if (projectFamilyTypeRow == null)
            {
                throw new ArgumentNullException("projectFamilyTypeRow");
            }
            DashboardDS ds = (DashboardDS)projectFamilyTypeRow.Table.DataSet;
            // The key pairs the element id, widened through Common.ToInt64UsingInt32Conversion,
            // with the type row's snapshot ID. The same conversion is used when the row is added
            // below, so the lookup and the insert agree on the key.
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow = ds.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(Common.ToInt64UsingInt32Conversion(element.Id), projectFamilyTypeRow.ProjectFileSnapshotID);
            // Everything below runs only for an element seen for the first time in this snapshot.
            // Reading phases, worksharing data and virtual parameters therefore happens once per
            // element and snapshot.
            if (projectFamilyInstanceRow == null)
            {
                DashboardDS.ProjectPhaseRow createdPhaseRow = null;
                DashboardDS.ProjectPhaseRow demolishedPhaseRow = null;
                // Phase values are read only when Element.HasPhases reports phase properties.
                // Otherwise both phase rows stay null, and both phase columns are set to null
                // after the row is added.
                if (element.HasPhases())
                {
                    if (ProjectPhaseFunctions.HasCreatedPhaseParameter(element))
                    {
                        ElementId createdPhaseId = ProjectPhaseFunctions.GetCreatedPhase(element);
                        // The phase id is matched against ProjectPhase rows of the same snapshot,
                        // so phases must already be exported before instances. If no row matches,
                        // createdPhaseRow stays null and CreatedPhaseID is set to null below.
                        createdPhaseRow = ds.ProjectPhase.FindByElementIDProjectFileSnapshotID(Common.ToInt64UsingInt32Conversion(createdPhaseId), projectFamilyTypeRow.ProjectFileSnapshotID);
                    }
                    if (ProjectPhaseFunctions.HasDemolishedPhaseParameter(element))
                    {
                        ElementId demolishedPhaseId = ProjectPhaseFunctions.GetDemolishedPhase(element);
                        // The demolished phase uses the same lookup. If the id matches no
                        // ProjectPhase row of this snapshot, DemolishedPhaseID is set to null
                        // below.
                        demolishedPhaseRow = ds.ProjectPhase.FindByElementIDProjectFileSnapshotID(Common.ToInt64UsingInt32Conversion(demolishedPhaseId), projectFamilyTypeRow.ProjectFileSnapshotID);
                    }
                }
                // The flag defaults to false for elements outside any design option, so the value
                // passed to the new row is never left unset.
                Boolean isPrimaryDesignOption = false;
                if (element.DesignOption != null)
                {
                    isPrimaryDesignOption = element.DesignOption.IsPrimary;
                }
                String creatorName = String.Empty;
                String ownershipStatus = String.Empty;
                String lastModifiedUserName = String.Empty;
                // The row with ID 1 is kept if the worksharing query below throws. When the query
                // succeeds, its result replaces this row.
                DashboardDS.ModelUpdatesStatusRow modelUpdatesStatusRow = ds.ModelUpdatesStatus.FindByID(1);
                try
                {
                    ModelUpdatesStatus modelUpdatesStatus = WorksharingUtils.GetModelUpdatesStatus(element.Document, element.Id);
                    // The ModelUpdatesStatus enum value, cast to Int32, is used as the row ID. The
                    // ModelUpdatesStatus table therefore needs a row for each enum value that can
                    // occur.
                    modelUpdatesStatusRow = ds.ModelUpdatesStatus.FindByID((Int32)modelUpdatesStatus);
                }
                catch { }
                // If the tooltip query fails, the creator, owner and last-changed names stay empty
                // strings and the row is still added.
                try
                {
                    // Get the worksharing tooltip information
                    WorksharingTooltipInfo tooltipInfo = WorksharingUtils.GetWorksharingTooltipInfo(element.Document, element.Id);
                    creatorName = tooltipInfo.Creator;
                    ownershipStatus = tooltipInfo.Owner;
                    lastModifiedUserName = tooltipInfo.LastChangedBy;
                }
                catch { }
                // The row is added with the element id, the snapshot id, the type's ElementID
                // linking it to its parent type, the design-option flag, the worksharing values
                // and an id from Common.UniqueIDManager. Other positions get the fixed values
                // Int32.MinValue or 0. The phase, level, owner-view and workset columns are then
                // written by the steps below.
                projectFamilyInstanceRow = ds.ProjectFamilyInstance.AddProjectFamilyInstanceRow(Common.ToInt64UsingInt32Conversion(element.Id), projectFamilyTypeRow.ProjectFileSnapshotID, projectFamilyTypeRow.ElementID, Int32.MinValue, Int32.MinValue, isPrimaryDesignOption, Int32.MinValue, Int32.MinValue, 0, Common.UniqueIDManager().GetUniqueID(element), modelUpdatesStatusRow, creatorName, ownershipStatus, lastModifiedUserName);
                // A null phase row is stored as a database null rather than an id. It comes from
                // no phases, no created-phase parameter, or no matching ProjectPhase row.
                if (createdPhaseRow == null)
                {
                    projectFamilyInstanceRow.SetCreatedPhaseIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.CreatedPhaseID = createdPhaseRow.ElementID;
                }
                if (demolishedPhaseRow == null)
                {
                    projectFamilyInstanceRow.SetDemolishedPhaseIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.DemolishedPhaseID = demolishedPhaseRow.ElementID;
                }
                // A null level id and the invalid id, whose integer value is -1, are both stored
                // as null. Any other id is written widened to Int64; for example, an element on a
                // level with id 311 gets LevelElementID 311.
                if ((element.LevelId == (ElementId)null) || (Common.ToInt64UsingInt32Conversion(element.LevelId) == -1))
                {
                    projectFamilyInstanceRow.SetLevelElementIDNull();
                }
                else
                {
                    projectFamilyInstanceRow.LevelElementID = Common.ToInt64UsingInt32Conversion(element.LevelId);
                }
                // The owner view follows the same rule as the level: only an id other than null
                // and -1 is stored, and every other case leaves OwnerViewElementID null.
                if ((element.OwnerViewId != (ElementId)null) && (Common.ToInt64UsingInt32Conversion(element.OwnerViewId) != -1))
                {
                    projectFamilyInstanceRow.OwnerViewElementID = Common.ToInt64UsingInt32Conversion(element.OwnerViewId);
                }
                else
                {
                    projectFamilyInstanceRow.SetOwnerViewElementIDNull();
                }
                // ProjectWorksetID gets a value on every path. It holds the element's workset id
                // when worksets are exported, otherwise 0, and 0 again if reading WorksetId
                // throws.
                try
                {
                    WorksetId worksetId = element.WorksetId;
                    // Both conditions must hold. With IncludeProjectWorksets off, the id is
                    // dropped even when the element has one, so a 0 can mean either no workset or
                    // worksets not exported.
                    if ((worksetId != (WorksetId)null) && (filters.IncludeProjectWorksets))
                    {
                        projectFamilyInstanceRow.ProjectWorksetID = worksetId.IntegerValue;
                    }
                    else
                    {
                        projectFamilyInstanceRow.ProjectWorksetID = 0;
                    }
                }
                catch
                {
                    projectFamilyInstanceRow.ProjectWorksetID = 0;
                }

                // The category is read once and reused for the exclusion check, the text-note
                // check and the dimension check.
                BuiltInCategory builtInCategory = Common.GetElementBuiltInCategory(element);
                // Virtual parameters and the view, material, level and text-note extras are
                // written only when all virtual parameter values are requested and the category is
                // not excluded. For example, an element whose category is listed in
                // ExcludeVirtualParametersByBuiltInCategories still gets its instance row, but no
                // virtual parameter rows.
                if (filters.IncludeAllVirtualParameterValues && !filters.ExcludeVirtualParametersByBuiltInCategories.Contains(builtInCategory))
                {
                    // Compute the virtual parameters
                    FillVirtualParametersTable(element, projectFamilyInstanceRow, filters);

                    // View
                    View view = element as View;
                    // The View, Material and Level casts are independent checks. Each matching
                    // table function receives the instance row, so the rows it writes can link to
                    // it.
                    if (view != null)
                    {
                        ProjectViewTableFunctions.Fill(view, projectFamilyInstanceRow);
                    }

                    // Material
                    Autodesk.Revit.DB.Material material = element as Autodesk.Revit.DB.Material;
                    if (material != null)
                    {
                        ProjectMaterialFunctions.Fill(material, projectFamilyInstanceRow);
                    }

                    // Level
                    Autodesk.Revit.DB.Level level = element as Autodesk.Revit.DB.Level;
                    if (level != null)
                    {
                        ProjectLevelTableFunctions.Fill(level, projectFamilyInstanceRow);
                    }

                    // Both the text-note category and the TextNote type are required before the
                    // cast, so the formatting call receives a TextNote and not null.
                    if (builtInCategory == BuiltInCategory.OST_TextNotes && element is TextNote)
                    {
                        ProjectTextNoteFunctions.AddTextNoteFormattingToRow(element as TextNote, projectFamilyInstanceRow);
                    }
                }
                // Dimension segment rows are outside the virtual-parameter gate. Dimensions get
                // them even when virtual parameters are switched off or their category is
                // excluded.
                if (builtInCategory == BuiltInCategory.OST_Dimensions)
                {
                    ProjectFamilyInstanceDimensionSegmentTableFunctions.FillDimensionSegmentInformation(element, projectFamilyTypeRow.ProjectFileSnapshotID, projectFamilyInstanceRow);
                }
            }
            // The method returns either the row just added or the row found at the start, which
            // the caller may use for further rows.
            return projectFamilyInstanceRow;
        }

        /// <summary>
        /// Computes the virtual parameters.
        /// </summary>
        /// <param name="element">Revit Element.</param>
        /// <param name="projectFamilyInstanceRow">Project Family Instance Row.</param>
        /// <param name="filters">The export filters.</param>
        private static void FillVirtualParametersTable(Element element, DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow, GetProjectDataFilters filters)
        {
            // Validate incoming parameters
            if (element == null) { throw new ArgumentNullException("e"); }
            // Each property below is read and written inside its own try block. Each catch passes
            // the element, the parameter being processed and the exception to
            // ShowVirtualParameterError, so a failure in one property does not stop the others.
            if (projectFamilyInstanceRow == null) { throw new ArgumentNullException("projectFamilyInstanceRow"); }

            // Local variables
            Boolean isBooleanParameter = false;
            // These locals are shared by all blocks. The blocks reassign them before calling the
            // add method, so a value set for the previous property, such as its unit type or
            // group, is not carried into the next one.
            Boolean isInstanceParameter = true;
            // This variable holds the parameter currently being processed. Catch blocks report it,
            // so an error is attributed to the last parameter assigned before the exception, or to
            // Undefined if none was assigned yet.
            ProjectVirtualParameter vpParameter = ProjectVirtualParameter.Undefined;
            String vpGuidName = String.Empty;
            // Double.MinValue means that there is no numeric value. When the add method sees it,
            // it skips the storage-type conversion and sets ValueInSystemUnits to null.
            Double vpValue = Double.MinValue;
            String vpValueString = String.Empty;
            // Int32.MinValue marks that there is no element id. The add method sets
            // ValueAsElementID to null when the value equals it, even though this variable is
            // Int64.
            Int64 vpValueAsInt = Int32.MinValue;
            BuiltInParameterGroup vpParameterGroup = BuiltInParameterGroup.INVALID;
            ParameterType vpParameterType = ParameterType.Invalid;
            StorageType vpStorageType = StorageType.None;
            DisplayUnitType? vpDisplayUnitType = null;
            // The category is used only to leave some categories out of LocationPointRotation.
            BuiltInCategory bic = Common.GetElementBuiltInCategory(element);

            // The box stays null for elements without geometry. Whether it is null decides between
            // the bounding-box values and the grid-line values below.
            BoundingBoxXYZ boundingBox = null;
            // fi is null unless the element is a FamilyInstance. When it is one, the block of
            // family-instance flags, orientations, rooms and structural values near the end runs.
            FamilyInstance fi = element as FamilyInstance;
            // ==============================

            try
            {
                // UniqueId
                vpParameter = ProjectVirtualParameter.UniqueId;
                // The filters match on the GUID name. A parameter that does not pass
                // PassesVirtualParameterFilters gets neither a definition row nor a value row.
                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                // UniqueId values that are null, empty or only whitespace are skipped, so no blank
                // text value is stored.
                if (filters.PassesVirtualParameterFilters(vpGuidName)
                    && !String.IsNullOrEmpty(element.UniqueId) && !String.IsNullOrEmpty(element.UniqueId.Trim()))
                {
                    vpDisplayUnitType = null;
                    vpValueString = element.UniqueId;
                    vpValue = Double.MinValue;
                    vpValueAsInt = Int32.MinValue;
                    // Text parameters use the identity data group with String storage, so the add
                    // method looks up no unit symbol for them.
                    vpParameterType = ParameterType.Text;
                    vpParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                    vpStorageType = StorageType.String;
                    isBooleanParameter = false;
                    isInstanceParameter = true;

                    // For this text value, vpValue stays Double.MinValue and vpValueAsInt stays
                    // Int32.MinValue. Only the string column is filled, and the numeric and
                    // element-id columns are set to null.
                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                }
            }
            catch (Exception ex)
            {
                // The failure is reported, and processing moves on to the geometry and location
                // values.
                ShowVirtualParameterError(element, vpParameter, ex);
            }

            try
            {
                // ElementLocationX
                Options opt = new Options();
                // Default Options are used to fetch the geometry. An element with no geometry
                // returns null and keeps boundingBox null.
                GeometryElement geomElem = element.get_Geometry(opt);
                if (geomElem != null)
                {
                    // This is the box of the whole geometry element; its Min and Max corners feed
                    // the six values below.
                    boundingBox = geomElem.GetBoundingBox();
                }
            }
            catch (Exception ex)
            {
                // A failure while reading geometry is reported under ElementLocationX, the first
                // value that depends on it.
                ShowVirtualParameterError(element, ProjectVirtualParameter.ElementLocationX, ex);
            }
            // With a box, six values are exported and the grid branch is skipped, even for grids;
            // only elements without a box reach the grid branch. For example, a box from (2, 3, 0)
            // to (5, 7, 10) feet gives ElementLocationX 2, Y 3 and Z 0, and BoundingBoxMax X 5, Y
            // 7 and Z 10.
            if (boundingBox != null)
            {
                try
                {
                    // ElementLocation X, Y and Z come from the Min corner of the box. The point
                    // location gets separate LocationX, LocationY and LocationZ values further
                    // down.
                    vpParameter = ProjectVirtualParameter.ElementLocationX;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Min.X;
                        // vpValue keeps the internal value in feet, matching DUT_DECIMAL_FEET. The
                        // text comes from GetValueInDefaultDisplayUnits with
                        // Common.SpecialCharacterDegree as its second argument.
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        // Double storage makes the add method keep vpValue as voDoubleValue and
                        // look up a unit symbol for it.
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        // The first instance of a family creates the definition for
                        // ElementLocationX, and later instances of that family reuse it.
                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    // An error in one coordinate is reported under that coordinate's parameter,
                    // and the next coordinate is still tried.
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // This is the Y of the Min corner. A failure here is reported under
                    // ElementLocationY and does not prevent Z.
                    vpParameter = ProjectVirtualParameter.ElementLocationY;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Min.Y;
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // This is the Z of the Min corner, the lowest point of the box.
                    vpParameter = ProjectVirtualParameter.ElementLocationZ;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Min.Z;
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // BoundingBoxMax
                try
                {
                    // The Max corner gives the opposite end of the box. Together with the Min
                    // values it gives the extent along each axis, for example 5 - 2 = 3 feet in X
                    // for the box above.
                    vpParameter = ProjectVirtualParameter.BoundingBoxMaxX;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Max.X;
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // This is the Y of the Max corner, exported the same way as the Min values.
                    vpParameter = ProjectVirtualParameter.BoundingBoxMaxY;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Max.Y;
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // This is the Z of the Max corner, the highest point of the box.
                    vpParameter = ProjectVirtualParameter.BoundingBoxMaxZ;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                        vpValue = boundingBox.Max.Z;
                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Length;
                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                        vpStorageType = StorageType.Double;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
            }
            else
            {
                // This is the grid fallback, reached only when no bounding box was obtained. Any
                // element without a box that is not a Grid writes none of these coordinate values.
                Grid gridNode = element as Grid;
                if (gridNode != null)
                {
                    // Only straight grids are handled. A grid whose Curve is not a Line, such as
                    // an arc grid, gets no endpoint, direction or origin values.
                    Line line = gridNode.Curve as Line;
                    if (line != null)
                    {
                        XYZ xyzStart = null;
                        try
                        {
                            // End point 0 is the start of the line. If GetEndPoint throws,
                            // xyzStart stays null and its three values are skipped, but the end
                            // point is still tried.
                            xyzStart = line.GetEndPoint(0);
                        }
                        catch { }
                        if (xyzStart != null)
                        {
                            try
                            {
                                // Start point coordinates are exported as lengths in feet, the
                                // same way as the box values.
                                vpParameter = ProjectVirtualParameter.GridEndpoint0X;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzStart.X;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridEndpoint0Y;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzStart.Y;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridEndpoint0Z;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzStart.Z;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                        }
                        // The end point is read in its own try block, so a failure on the start
                        // point does not prevent it.
                        XYZ xyzEnd = null;
                        try
                        {
                            xyzEnd = line.GetEndPoint(1);
                        }
                        catch { }
                        if (xyzEnd != null)
                        {
                            try
                            {
                                // For example, a grid from (0, 0, 0) to (30, 0, 0) feet gets
                                // GridEndpoint1X 30, and both other end values are 0.
                                vpParameter = ProjectVirtualParameter.GridEndpoint1X;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzEnd.X;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridEndpoint1Y;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzEnd.Y;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridEndpoint1Z;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzEnd.Z;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                        }
                        // The direction is read after both end points. If reading it fails, the
                        // three components and the origin angle are not exported.
                        XYZ xyzDirection = null;
                        try
                        {
                            // Line.Direction is a unit vector; for the grid in the example above
                            // it is (1, 0, 0).
                            xyzDirection = line.Direction;
                        }
                        catch { }
                        if (xyzDirection != null)
                        {
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridDirectionX;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzDirection.X;
                                    // The direction components pass null as the second argument of
                                    // GetValueInDefaultDisplayUnits. The point coordinates pass
                                    // Common.SpecialCharacterDegree instead.
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, null);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridDirectionY;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzDirection.Y;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, null);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.GridDirectionZ;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName))
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = xyzDirection.Z;
                                    vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, null);
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            // GridOrigin is exported only when the direction's Z is exactly 0,
                            // that is, for a grid lying flat. A direction with any nonzero Z
                            // component, however small, skips it.
                            if (xyzDirection.Z == 0)
                            {
                                try
                                {
                                    vpParameter = ProjectVirtualParameter.GridOrigin;
                                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                                    {
                                        vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_DEGREES; // angular
                                        // The angle comes from Common.GetAngleInRadians with a
                                        // zero vector and the direction. It is stored with
                                        // DUT_DECIMAL_DEGREES and a '°' suffix in the text.
                                        vpValue = (Double)Common.GetAngleInRadians(new XYZ(0, 0, 0), xyzDirection);
                                        vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, "°");
                                        vpValueAsInt = Int32.MinValue;
                                        vpParameterType = ParameterType.Angle;
                                        vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                        vpStorageType = StorageType.Double;
                                        isBooleanParameter = false;
                                        isInstanceParameter = true;
                                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ShowVirtualParameterError(element, vpParameter, ex);
                                }
                            }
                        }
                    }
                }
            }

            // DesignOption
            try
            {
                // Both design option values are skipped for elements outside any design option,
                // whose DesignOption is null.
                if (element.DesignOption != null)
                {
                    vpParameter = ProjectVirtualParameter.OriginalDesignOption;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        // Element-id parameters such as this one pass no display unit type and the
                        // INVALID group, so the add method looks up no unit symbol.
                        vpDisplayUnitType = null;
                        vpValue = Double.MinValue;
                        vpValueString = element.DesignOption.Name;
                        // The option id is parsed from its string form into Int64 and stored as
                        // the element id, and the option name goes into the text. vpValue stays
                        // Double.MinValue, so no numeric value is written.
                        vpValueAsInt = Int64.Parse(element.DesignOption.Id.ToString());
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.ElementId;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);

                    }
                }
            }
            catch (Exception ex)
            {
                ShowVirtualParameterError(element, vpParameter, ex);
            }
            // IsDesignOptionPrimary
            try
            {
                if (element.DesignOption != null)
                {
                    // This repeats the IsPrimary flag already stored on the instance row, here as
                    // a 1 or 0 parameter value.
                    vpParameter = ProjectVirtualParameter.IsDesignOptionPrimary;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        // Yes/no values are written as 1 or 0, both as a number and as text. With
                        // Integer storage the add method converts vpValue through Convert.ToInt32,
                        // so a primary option ends up as voIntValue 1.
                        if (element.DesignOption.IsPrimary)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);

                    }
                }
            }
            catch (Exception ex)
            {
                ShowVirtualParameterError(element, vpParameter, ex);
            }
            try
            {
                // The element's Name is stored as plain text in the identity data group.
                vpParameter = ProjectVirtualParameter.Name;
                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                if (filters.PassesVirtualParameterFilters(vpGuidName))
                {
                    vpDisplayUnitType = null;
                    vpValueString = element.Name;
                    vpValue = Double.MinValue;
                    vpValueAsInt = Int32.MinValue;
                    vpParameterType = ParameterType.Text;
                    vpParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                    vpStorageType = StorageType.String;
                    isBooleanParameter = false;
                    isInstanceParameter = true;

                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);

                }
            }
            catch (Exception ex)
            {
                ShowVirtualParameterError(element, vpParameter, ex);
            }
            try
            {
                // FamilyName reads the instance row's parent type row and that row's parent family
                // row, so it depends on the relations set when the instance row was added.
                vpParameter = ProjectVirtualParameter.FamilyName;
                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                if (filters.PassesVirtualParameterFilters(vpGuidName))
                {
                    vpDisplayUnitType = null;
                    // The value is built from the data set, not from Revit: the family row's Name,
                    // a colon and a space, then the type row's Name. For example, family 'Desk'
                    // and type '1500x750' give 'Desk: 1500x750'.
                    vpValueString = string.Format("{0}: {1}", projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.Name, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.Name);
                    vpValue = Double.MinValue;
                    vpValueAsInt = Int32.MinValue;
                    vpParameterType = ParameterType.Text;
                    vpParameterGroup = BuiltInParameterGroup.PG_IDENTITY_DATA;
                    vpStorageType = StorageType.String;
                    isBooleanParameter = false;
                    isInstanceParameter = true;

                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);

                }
            }
            catch (Exception ex)
            {
                ShowVirtualParameterError(element, vpParameter, ex);
            }
            try
            {
                // The owner view is resolved through Common.UniqueIDManager().GetElementByID. An
                // element whose owner view does not resolve gets no OwnerViewName row.
                if (element.OwnerViewId != (ElementId)null)
                {
                    Element ownerView = Common.UniqueIDManager().GetElementByID(element.Document, element.OwnerViewId);
                    if (ownerView != null)
                    {
                        vpParameter = ProjectVirtualParameter.OwnerViewName;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValue = Double.MinValue;
                            vpValueString = ownerView.Name;
                            // The view id is parsed from its string form with Int32.Parse and kept
                            // as the element id next to the view name.
                            vpValueAsInt = Int32.Parse(element.OwnerViewId.ToString());
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = false;
                            isInstanceParameter = true;

                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowVirtualParameterError(element, vpParameter, ex);
            }
            try
            {
                // This block is for point-based elements only. For curve-based or unlocated
                // elements, Location is not a LocationPoint, so the coordinates, project positions
                // and rotation are all skipped.
                LocationPoint locationPoint = element.Location as LocationPoint;
                if (locationPoint != null)
                {
                    // A LocationPoint whose Point is null exports none of the coordinate or
                    // position values, but the rotation is still tried.
                    if (locationPoint.Point != null)
                    {
                        try
                        {
                            // LocationX, LocationY and LocationZ are the model coordinates of the
                            // point in feet. The project position values below express the same
                            // point relative to the active project location.
                            vpParameter = ProjectVirtualParameter.LocationX;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                vpValue = locationPoint.Point.X;
                                // Here the text is built with Double.ToString, which follows the
                                // current culture, plus Common.SpecialCharacterDegree. The box
                                // values go through GetValueInDefaultDisplayUnits instead.
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.LocationY;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                vpValue = locationPoint.Point.Y;
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.LocationZ;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                vpValue = locationPoint.Point.Z;
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        // The model point is converted to a position relative to the active
                        // project location. This call runs outside the inner try blocks, so if it
                        // throws, the outer catch reports LocationX and the rotation is skipped as
                        // well.
                        ProjectPosition projectPosition = element.Document.ActiveProjectLocation.GetProjectPosition(locationPoint.Point);
                        try
                        {
                            vpParameter = ProjectVirtualParameter.LocationProjectPositionEW;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            // A null ProjectPosition skips all three position values without
                            // reporting an error.
                            if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                // This is the EastWest part of the project position; the
                                // NorthSouth and Elevation values below use the same pattern.
                                vpValue = projectPosition.EastWest;
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.LocationProjectPositionNS;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                vpValue = projectPosition.NorthSouth;
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.LocationProjectPositionElevation;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                vpValue = projectPosition.Elevation;
                                vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                    }
                    // LocationPointRotation
                    try
                    {
                        // Rotation is left out for four built-in categories, compared by their
                        // integer values. Every other point-based element gets it.
                        if ((Int32)bic != -2008049 && (Int32)bic != -2005100 && (Int32)bic != -2000150 && (Int32)bic != -2000160)
                        {
                            vpParameter = ProjectVirtualParameter.LocationPointRotation;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                // This is the rotation of the point location in radians, as Revit
                                // stores it. The text suffix labels positive values as
                                // counter-clockwise and negative ones as clockwise.
                                vpValue = locationPoint.Rotation;
                                vpDisplayUnitType = (DisplayUnitType)214; // angular
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, Common.SpecialCharacterDegree + " (+Ccw/-Cw)");
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Length;
                                vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowVirtualParameterError(element, vpParameter, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers the cast and the ProjectPosition lookup, and reports such
                // failures under LocationX.
                ShowVirtualParameterError(element, ProjectVirtualParameter.LocationX, ex);
            }
            try
            {
                // This block is for curve-based elements. Location is either a point or a curve,
                // so an element gets the LocationProjectPosition values from at most one of the
                // two blocks.
                if (element.Location != null)
                {
                    // LocationCurveEndpoints
                    LocationCurve locationCurve = element.Location as LocationCurve;
                    if (locationCurve != null)
                    {
                        // A LocationCurve with no Curve exports nothing here.
                        if (locationCurve.Curve != null)
                        {
                            // This is the position of the curve's start point (end point index 0).
                            // It feeds both the generic LocationProjectPosition values and the
                            // LocationCurveStart values.
                            ProjectPosition projectPosition = element.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(0));
                            try
                            {
                                // For curve elements, the generic LocationProjectPosition EW, NS
                                // and Elevation values describe the start point. They use the same
                                // ids that point-based elements use for their point.
                                vpParameter = ProjectVirtualParameter.LocationProjectPositionEW;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.EastWest;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationProjectPositionNS;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.NorthSouth;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;
                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationProjectPositionElevation;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.Elevation;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }

                            // Curve start point
                            try
                            {
                                // The same start-point values are written again under the
                                // LocationCurveStart ids. A curve element therefore gets six
                                // start-point rows when all filters pass.
                                vpParameter = ProjectVirtualParameter.LocationCurveStartProjectPositionEW;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.EastWest;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationCurveStartProjectPositionNS;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.NorthSouth;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationCurveStartProjectPositionElevation;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.Elevation;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }

                            // Curve end point
                            projectPosition = element.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(1));
                            try
                            {
                                // projectPosition was reassigned just above to the position of end
                                // point 1, so the three LocationCurveEnd values describe the other
                                // end. For example, a wall whose end has project position EW 20
                                // and NS 5 gets LocationCurveEndProjectPositionEW 20 and NS 5.
                                vpParameter = ProjectVirtualParameter.LocationCurveEndProjectPositionEW;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.EastWest;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationCurveEndProjectPositionNS;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.NorthSouth;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                            try
                            {
                                vpParameter = ProjectVirtualParameter.LocationCurveEndProjectPositionElevation;
                                vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                                if (filters.PassesVirtualParameterFilters(vpGuidName) && projectPosition != null)
                                {
                                    vpDisplayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
                                    vpValue = projectPosition.Elevation;
                                    vpValueString = vpValue.ToString() + Common.SpecialCharacterDegree;
                                    vpValueAsInt = Int32.MinValue;
                                    vpParameterType = ParameterType.Length;
                                    vpParameterGroup = BuiltInParameterGroup.PG_CONSTRAINTS;
                                    vpStorageType = StorageType.Double;
                                    isBooleanParameter = false;
                                    isInstanceParameter = true;

                                    AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                                }
                            }
                            catch (Exception ex)
                            {
                                ShowVirtualParameterError(element, vpParameter, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the curve block outside the inner try blocks are reported under
                // LocationCurveStartProjectPositionEW. This includes a GetProjectPosition call
                // that throws for either end point.
                ShowVirtualParameterError(element, ProjectVirtualParameter.LocationCurveStartProjectPositionEW, ex);
            }
            // These properties apply to family instances only. Each flag, orientation and name
            // below is read from fi, the FamilyInstance cast made at the top.
            if (fi != null)
            {
                // VP_CanFlipFacing
                try
                {
                    // The CanFlip and Flipped flags below each follow the same pattern: 1 or 0,
                    // Integer storage, YesNo type and the INVALID group.
                    vpParameter = ProjectVirtualParameter.CanFlipFacing;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.CanFlipFacing)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_CanFlipHand
                try
                {
                    // For example, an instance whose CanFlipHand is true gets vpValue 1 and text
                    // '1'. After the add method, its row holds 1 in ValueInSystemUnits.
                    vpParameter = ProjectVirtualParameter.CanFlipHand;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.CanFlipHand)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_CanFlipWorkPlane
                try
                {
                    vpParameter = ProjectVirtualParameter.CanFlipWorkPlane;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.CanFlipWorkPlane)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_CanRotate
                try
                {
                    vpParameter = ProjectVirtualParameter.CanRotate;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.CanRotate)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_FacingFlipped
                try
                {
                    vpParameter = ProjectVirtualParameter.FacingFlipped;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.FacingFlipped)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                try
                {
                    // Orientation vectors are exported as unitless numbers, using DUT_UNDEFINED,
                    // ParameterType.Number and an empty suffix. A facing of (0, -1, 0) gives
                    // FacingOrientationX 0, Y -1 and Z 0.
                    if (fi.FacingOrientation != null)
                    {
                        try
                        {
                            vpParameter = ProjectVirtualParameter.FacingOrientationX;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.FacingOrientation.X;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.FacingOrientationY;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.FacingOrientation.Y;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.FacingOrientationZ;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.FacingOrientation.Z;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch reports whatever vpParameter holds at the time. If reading
                    // FacingOrientation itself threw, that is the FacingFlipped value assigned
                    // just before.
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_FromRoomName (per phase)
                try
                {
                    // FromRoomName is not gated on a room here. The phase method itself restricts
                    // it to doors and windows.
                    vpParameter = ProjectVirtualParameter.FromRoomName;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        vpValue = Double.MinValue;
                        vpValueString = null;
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.ElementId;
                        isBooleanParameter = true;
                        isInstanceParameter = true;

                        // Room names depend on the phase, so this goes through the phase method,
                        // which writes one row for each phase in which a room is found. That
                        // method resets the value string and id for each phase, so the values set
                        // here do not reach its rows.
                        AddRowToProjectFamilyInstancePhaseParameterValueTable(vpParameter, projectFamilyInstanceRow, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpParameterGroup, vpParameterType, vpStorageType, fi, filters);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_HandFlipped
                try
                {
                    vpParameter = ProjectVirtualParameter.HandFlipped;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.HandFlipped)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                try
                {
                    // Hand orientation uses the same unitless Number pattern as facing
                    // orientation.
                    if (fi.HandOrientation != null)
                    {
                        try
                        {
                            vpParameter = ProjectVirtualParameter.HandOrientationX;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.HandOrientation.X;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.HandOrientationY;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.HandOrientation.Y;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;

                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                        try
                        {
                            vpParameter = ProjectVirtualParameter.HandOrientationZ;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = DisplayUnitType.DUT_UNDEFINED;
                                vpValue = fi.HandOrientation.Z;
                                vpValueString = UnitsOfMeasureFunctions.GetValueInDefaultDisplayUnits(vpValue, String.Empty);
                                vpValueAsInt = Int32.MinValue;
                                vpParameterType = ParameterType.Number;
                                vpParameterGroup = BuiltInParameterGroup.INVALID;
                                vpStorageType = StorageType.Double;
                                isBooleanParameter = false;
                                isInstanceParameter = true;
                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowVirtualParameterError(element, vpParameter, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside the three inner blocks are reported under HandOrientationX.
                    // The facing block reports vpParameter instead.
                    ShowVirtualParameterError(element, ProjectVirtualParameter.HandOrientationX, ex);
                }
                try
                {
                    // Host values are written only for hosted instances. The host's name goes into
                    // the text, and its id, parsed from its string form, goes into the element id.
                    if (fi.Host != null)
                    {
                        vpParameter = ProjectVirtualParameter.HostUniqueId;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValue = Double.MinValue;
                            vpValueString = fi.Host.Name;
                            vpValueAsInt = Int32.Parse(fi.Host.Id.ToString());
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = false;
                            isInstanceParameter = true;

                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);

                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                // VP_Invisible
                try
                {
                    vpParameter = ProjectVirtualParameter.Invisible;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.Invisible)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_IsSlantedColumn
                try
                {
                    vpParameter = ProjectVirtualParameter.IsSlantedColumn;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.IsSlantedColumn)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // IsWorkPlaneFlipped is read and exported only when CanFlipWorkPlane is true.
                    // Other instances get no row for it at all, not a 0.
                    if (fi.CanFlipWorkPlane)
                    {
                        vpParameter = ProjectVirtualParameter.IsWorkPlaneFlipped;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            if (fi.IsWorkPlaneFlipped)
                            {
                                vpValue = 1;
                                vpValueString = "1";
                            }
                            else
                            {
                                vpValue = 0;
                                vpValueString = "0";
                            }
                            vpValueAsInt = Int32.MinValue;
                            vpParameterType = ParameterType.YesNo;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.Integer;
                            isBooleanParameter = false;
                            isInstanceParameter = true;

                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_Mirrored
                try
                {
                    vpParameter = ProjectVirtualParameter.Mirrored;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.Mirrored)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                try
                {
                    vpParameter = ProjectVirtualParameter.Pinned;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.Pinned)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }

                // VP_RoomName (per phase)
                try
                {
                    // RoomName has no gate on a room, unlike SpaceName and ToRoomName. The phase
                    // method is therefore called for every family instance whose filter passes.
                    vpParameter = ProjectVirtualParameter.RoomName;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        vpValue = Double.MinValue;
                        vpValueString = null;
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.ElementId;
                        isBooleanParameter = true;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstancePhaseParameterValueTable(vpParameter, projectFamilyInstanceRow, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpParameterGroup, vpParameterType, vpStorageType, fi, filters);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                // VP_SpaceName (per phase)
                try
                {
                    // fi.Space is checked before SpaceName is exported. The values for each phase
                    // then come from get_Space in the phase method.
                    if (fi.Space != null)
                    {
                        vpParameter = ProjectVirtualParameter.SpaceName;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValue = Double.MinValue;
                            vpValueString = null;
                            vpValueAsInt = Int32.MinValue;
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = true;
                            isInstanceParameter = true;
                            AddRowToProjectFamilyInstancePhaseParameterValueTable(vpParameter, projectFamilyInstanceRow, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpParameterGroup, vpParameterType, vpStorageType, fi, filters);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                try
                {
                    // The structural material is resolved through Common.UniqueIDManager. A
                    // material id that resolves to no element adds nothing.
                    if (fi.StructuralMaterialId != (ElementId)null)
                    {
                        Element structuralMaterial = Common.UniqueIDManager().GetElementByID(element.Document, fi.StructuralMaterialId);
                        if (structuralMaterial != null)
                        {
                            vpParameter = ProjectVirtualParameter.StructuralMaterialName;
                            vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                            if (filters.PassesVirtualParameterFilters(vpGuidName))
                            {
                                vpDisplayUnitType = null;
                                vpValueString = structuralMaterial.Name;
                                vpValue = Double.MinValue;
                                vpValueAsInt = Int32.Parse(fi.StructuralMaterialId.ToString());
                                vpParameterType = ParameterType.Material;
                                vpParameterGroup = BuiltInParameterGroup.PG_MATERIALS;
                                vpStorageType = StorageType.ElementId;
                                isBooleanParameter = false;
                                isInstanceParameter = true;
                                AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch names StructuralMaterialName explicitly, so a failure before
                    // vpParameter is assigned is still reported under it.
                    ShowVirtualParameterError(element, ProjectVirtualParameter.StructuralMaterialName, ex);
                }
                try
                {
                    vpParameter = ProjectVirtualParameter.StructuralMaterialType;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        // Enum values are stored twice: the member name as text and the integer
                        // value as a number. The add method converts the number back to Int32
                        // because the storage is Integer.
                        vpValueString = fi.StructuralMaterialType.ToString();
                        vpValue = (Int32)fi.StructuralMaterialType;
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.PG_MATERIALS;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, ProjectVirtualParameter.StructuralMaterialType, ex);
                }
                try
                {
                    // StructuralType is stored the same way as the material type, but in the
                    // structural group.
                    vpParameter = ProjectVirtualParameter.StructuralType;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        vpValueString = fi.StructuralType.ToString();
                        vpValue = (Int32)fi.StructuralType;
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.PG_STRUCTURAL;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, ProjectVirtualParameter.StructuralType, ex);
                }
                try
                {
                    vpParameter = ProjectVirtualParameter.StructuralUsage;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        vpValueString = fi.StructuralUsage.ToString();
                        vpValue = (Int32)fi.StructuralUsage;
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.Invalid;
                        vpParameterGroup = BuiltInParameterGroup.PG_STRUCTURAL;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, ProjectVirtualParameter.StructuralUsage, ex);
                }
                // VP_ToRoomName (per phase)
                try
                {
                    // ToRoomName requires fi.ToRoom to be non-null, while FromRoomName above has
                    // no such check.
                    if (fi.ToRoom != null)
                    {
                        vpParameter = ProjectVirtualParameter.ToRoomName;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValue = Double.MinValue;
                            vpValueString = null;
                            vpValueAsInt = Int32.MinValue;
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = true;
                            isInstanceParameter = true;

                            AddRowToProjectFamilyInstancePhaseParameterValueTable(vpParameter, projectFamilyInstanceRow, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpParameterGroup, vpParameterType, vpStorageType, fi, filters);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
                // VP_ViewSpecific
                try
                {
                    vpParameter = ProjectVirtualParameter.ViewSpecific;
                    vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                    if (filters.PassesVirtualParameterFilters(vpGuidName))
                    {
                        vpDisplayUnitType = null;
                        if (fi.ViewSpecific)
                        {
                            vpValue = 1;
                            vpValueString = "1";
                        }
                        else
                        {
                            vpValue = 0;
                            vpValueString = "0";
                        }
                        vpValueAsInt = Int32.MinValue;
                        vpParameterType = ParameterType.YesNo;
                        vpParameterGroup = BuiltInParameterGroup.INVALID;
                        vpStorageType = StorageType.Integer;
                        isBooleanParameter = false;
                        isInstanceParameter = true;

                        AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                    }
                }
                catch (Exception ex)
                {
                    ShowVirtualParameterError(element, vpParameter, ex);
                }
            }
            // The remaining checks apply to any element, not only family instances. Import
            // instances, viewports and areas each add one more value.
            if (element is ImportInstance)
            {
                ImportInstance ImportInstanceNode = element as ImportInstance;
                if (ImportInstanceNode != null)
                {
                    try
                    {
                        vpParameter = ProjectVirtualParameter.ImportIsLinked;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            // ImportInstance.IsLinked gives 1 for a linked import and 0 otherwise.
                            if (ImportInstanceNode.IsLinked)
                            {
                                vpValue = 1;
                                vpValueString = "1";
                            }
                            else
                            {
                                vpValue = 0;
                                vpValueString = "0";
                            }
                            vpValueAsInt = Int32.MinValue;
                            vpParameterType = ParameterType.YesNo;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.Integer;
                            isBooleanParameter = false;
                            isInstanceParameter = true;

                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowVirtualParameterError(element, vpParameter, ex);
                    }
                }
            }
            if (element is Viewport)
            {
                Viewport ViewportNode = element as Viewport;
                if (ViewportNode != null)
                {
                    try
                    {
                        vpParameter = ProjectVirtualParameter.ViewportViewTypeAndViewName;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValueString = string.Empty;
                            ElementId theViewport = ViewportNode.ViewId;
                            // The view name is read only for a valid view id that resolves to a
                            // View; otherwise the text stays empty. The id is still stored, so an
                            // invalid id is written as -1.
                            if ((theViewport != (ElementId)null) && (theViewport.IntegerValue != ElementId.InvalidElementId.IntegerValue))
                            {
                                Element theV = Common.UniqueIDManager().GetElementByID(element.Document, theViewport);
                                if (theV is View)
                                {
                                    vpValueString = (theV as View).Name;
                                }
                            }
                            vpValue = Double.MinValue;
                            vpValueAsInt = theViewport.IntegerValue;
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = false;
                            isInstanceParameter = true;
                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowVirtualParameterError(element, vpParameter, ex);
                    }
                }
            }
            if (element is Area)
            {
                Area AreaNode = element as Area;
                // Areas without an area scheme are skipped. Otherwise the scheme name is stored as
                // text and the scheme id as the element id.
                if ((AreaNode != null) && (AreaNode.AreaScheme != null))
                {
                    try
                    {
                        vpParameter = ProjectVirtualParameter.Area_AreaSchemeIdAndName;
                        vpGuidName = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(vpParameter);
                        if (filters.PassesVirtualParameterFilters(vpGuidName))
                        {
                            vpDisplayUnitType = null;
                            vpValueString = AreaNode.AreaScheme.Name;
                            vpValue = Double.MinValue;
                            vpValueAsInt = AreaNode.AreaScheme.Id.IntegerValue;
                            vpParameterType = ParameterType.Invalid;
                            vpParameterGroup = BuiltInParameterGroup.INVALID;
                            vpStorageType = StorageType.ElementId;
                            isBooleanParameter = false;
                            isInstanceParameter = true;
                            AddRowToProjectFamilyInstanceParameterValueTable(vpParameter, projectFamilyInstanceRow, isBooleanParameter, isInstanceParameter, vpValue, vpValueString, vpValueAsInt, vpDisplayUnitType, vpParameterGroup, vpParameterType, vpStorageType);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowVirtualParameterError(element, vpParameter, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the row to project family instance parameter value table.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter.</param>
        /// <param name="projectFamilyInstanceRow">The project family instance row.</param>
        /// <param name="isBoolean">if set to <c>true</c> [is boolean].</param>
        /// <param name="isInstance">if set to <c>true</c> [is instance].</param>
        /// <param name="valueInUnitsXDisplayY">The value in system units.</param>
        /// <param name="valueInUnitsXDisplayYInString">The value as string.</param>
        /// <param name="valueInUnitsXDisplayYAsInt">The value as element id.</param>
        /// <param name="displayUnitType">Type of the display unit.</param>
        /// <param name="virtualParameterGroup">The virtual parameter group.</param>
        /// <param name="virtualParameterType">Type of the virtual parameter.</param>
        /// <param name="virtualParameterStorageType">Type of the virtual parameter storage.</param>
        /// <returns>The created parameter value row.</returns>
        internal static DashboardDS.ProjectFamilyInstanceParameterValueRow AddRowToProjectFamilyInstanceParameterValueTable(
            ProjectVirtualParameter virtualParameter,
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow,
            Boolean isBoolean, Boolean isInstance, Double valueInUnitsXDisplayY, String valueInUnitsXDisplayYInString, Int64 valueInUnitsXDisplayYAsInt, DisplayUnitType? displayUnitType,
            BuiltInParameterGroup virtualParameterGroup, ParameterType virtualParameterType, StorageType virtualParameterStorageType)
        {
            // Validate incoming parameters
            if (projectFamilyInstanceRow == null) { throw new ArgumentNullException("projectFamilyInstanceRow"); }

            // Local variables
            DashboardDS.ProjectFamilyParameterDefinitionRow definitionRow = null;									// Project family parameter definition row
            // Writes one ProjectFamilyInstanceParameterValue row for a virtual parameter. It first
            // finds or creates the definition row shared by the instance's family in this
            // snapshot, then converts the value according to the definition's storage type. It
            // looks up a unit symbol for numeric values, and finally sets to null each column
            // whose no-value marker was passed in.
            DashboardDS.ProjectFamilyInstanceParameterValueRow parameterValueRow = null;								// ProjectFamilyInstanceParameterValueRow

            // Get the data set and project family instance data table for conviencence
            DashboardDS ds = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;

            // Check to see if a corresponding row exists in the definition table
            definitionRow = ds.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((Int64)virtualParameter, projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID);

            // Definitions are keyed by virtual parameter, snapshot and family, so two instances of
            // one family exporting Name share one definition row and get two value rows. The first
            // call for a key fixes the group, type, storage type and flags, and later calls reuse
            // that row unchanged.
            if (definitionRow == null)
            {
                String virtualParameterUniqueName = String.Empty;
                // Every definition created here gets these fixed values: no average or min/max
                // aggregation, a constant parameter, and a valid parameter.
                Boolean isNoneAggregationAvailable = true;
                Boolean isAverageAggregationAvailable = false;
                Boolean isMinMaxAggregationAvailable = false;
                Boolean isConstant = true;
                Boolean isInvalidParameter = false;

                // Get the View data table
                DashboardDS.ParameterGroupRow groupRow = ds.ParameterGroup.FindByID((Int32)virtualParameterGroup, false);
                // Rows for the group, parameter type and storage type are found by the enum values
                // cast to Int32. The spec and group type ids are found through their legacy enum
                // values.
                DashboardDS.ParameterTypeRow typeRow = ds.ParameterType.FindByID((Int32)virtualParameterType, false);
                DashboardDS.StorageTypeRow storageTypeRow = ds.StorageType.FindByID((Int32)virtualParameterStorageType, false);
                DashboardDS.SpecTypeIdRow specTypeId = ds.SpecTypeId.FindByLegacyParameterTypeEnumValue((Int32)virtualParameterType);
                DashboardDS.GroupTypeIdRow groupTypeId = ds.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((Int32)virtualParameterGroup);
                String categoryName = null;

                // Create the definition row
                String sPG = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(virtualParameter);
                String pVpName = String.Empty;
                Boolean vPSsisNotNull = true;
                // The enum value serves both as the definition ElementID (as Int64) and as an
                // Int32 column. The family id written here comes from
                // ProjectFamilyRowParent.ElementID, while the lookup above uses
                // ProjectFamilyElementID. Both must name the same family for the row to be found
                // again.
                definitionRow = ds.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((Int64)virtualParameter, projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, sPG, groupRow, typeRow, storageTypeRow, isNoneAggregationAvailable, isBoolean, isInstance, isAverageAggregationAvailable, isMinMaxAggregationAvailable, isConstant, isInvalidParameter, virtualParameterUniqueName, Int32.MinValue, (Int32)virtualParameter, (DashboardDS.CategoryRow)null, pVpName, vPSsisNotNull, specTypeId, groupTypeId, categoryName);

                // NULLs
                definitionRow.SetBuiltInParameterIDNull();
                // The built-in parameter id, the type id and the shared parameter GUID do not
                // apply to a definition created here, so they are set to null.
                definitionRow.SetParameterTypeIdTypeIDNull();
                definitionRow.SetSharedParameterGUIDNull();
            }
            // This flag is passed to GetUnitSymbol and stored on the value row; it is true for
            // every row this method writes.
            Boolean isDisplayUnitsRequired = true;
            Double? parameterValueInDisplayUnits = null;
            Int32? view3DValueAsInt = null;
            DashboardDS.UnitSymbolRow units = null;

            Double? voDoubleValue = null;
            // voDoubleValue and voIntValue stay null unless a numeric value is present and the
            // definition's storage is numeric.
            Int32? voIntValue = null;

            // The switch uses the storage type on the definition row, not the argument, so a
            // reused definition decides the conversion. For example, Integer storage turns 1.0
            // into voIntValue 1, and Double storage keeps 12.5 as voDoubleValue 12.5. String and
            // ElementId storage leave both null.
            if (valueInUnitsXDisplayY != Double.MinValue)
            {
                // Setup values
                switch ((Autodesk.Revit.DB.StorageType)definitionRow.StorageTypeID)
                {
                    case StorageType.Integer:
                        // Convert.ToInt32 rounds to the nearest integer and sends ties to the even
                        // one, so 2.5 would become 2.
                        voIntValue = Convert.ToInt32(valueInUnitsXDisplayY);
                        break;

                    case StorageType.Double:
                        voDoubleValue = valueInUnitsXDisplayY;
                        break;

                    default:
                        break;
                }
            }

            // Setup Units
            if ((definitionRow.StorageTypeID == (Int32)StorageType.Double) ||
                (definitionRow.StorageTypeID == (Int32)StorageType.Integer))
            {
                // Only numeric definitions get a unit symbol. GetUnitSymbol also returns the value
                // in display units and an integer result through its out parameters.
                units = UnitsOfMeasureFunctions.GetUnitSymbol(definitionRow.Name,
                                                                (StorageType)definitionRow.StorageTypeID,
                                                                displayUnitType,
                                                                (ParameterType)definitionRow.ParameterTypeID,
                                                                isDisplayUnitsRequired,
                                                                voDoubleValue,
                                                                voIntValue,
                                                                valueInUnitsXDisplayYInString,
                                                                ds,
                                                                out parameterValueInDisplayUnits,
                                                                out view3DValueAsInt);

                // For Integer values, the display value is replaced by the integer out value
                // converted to Double, or null when there is none. For example, an out value of 1
                // becomes 1.0. This check uses the argument's storage type, while the switch above
                // uses the definition's.
                if (virtualParameterStorageType == StorageType.Integer)
                {
                    if (view3DValueAsInt != null)
                    {
                        parameterValueInDisplayUnits = Convert.ToDouble(view3DValueAsInt.Value);
                    }
                    else
                    {
                        parameterValueInDisplayUnits = null;
                    }
                }
            }

            // Create the project definition instance row
            parameterValueRow = ds.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(definitionRow.ElementID,
                          projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ElementID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID,
                isDisplayUnitsRequired, definitionRow.IsReadOnly, valueInUnitsXDisplayYAsInt,
                valueInUnitsXDisplayYInString, valueInUnitsXDisplayY, Double.MinValue,
                units, (units != null) ? units.Symbol : null, (units != null) ? units.IsPrefixed : false);

            // Without a unit row, the symbol is null and the prefixed flag is set to null rather
            // than left false.
            if (units == null)
            {
                parameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
            }

            // Int32.MinValue, passed when no element id applies, becomes a null ValueAsElementID.
            if (valueInUnitsXDisplayYAsInt == Int32.MinValue)
            {
                parameterValueRow.SetValueAsElementIDNull();
            }

            // Double.MinValue, passed when there is no number, becomes a null ValueInSystemUnits.
            // Text-only parameters therefore end up with only their string filled.
            if (valueInUnitsXDisplayY == Double.MinValue)
            {
                parameterValueRow.SetValueInSystemUnitsNull();
            }

            // A display value is stored when GetUnitSymbol or the Integer rule produced one. In
            // every other case, including String and ElementId storage, the column is null.
            if (parameterValueInDisplayUnits != null)
            {
                parameterValueRow.ValueInDisplayUnits = (Double)parameterValueInDisplayUnits;
            }
            else
            {
                parameterValueRow.SetValueInDisplayUnitsNull();
            }
            return parameterValueRow;
        }

        /// <summary>
        /// Adds the rows to project family instance phase parameter value table.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter.</param>
        /// <param name="projectFamilyInstanceRow">The project family instance row.</param>
        /// <param name="instance">if set to <c>true</c> [instance].</param>
        /// <param name="valueInUnitsXDisplayY">The value in units X display Y.</param>
        /// <param name="valueAsString">The value as string.</param>
        /// <param name="valueAsInt64">The value as int64.</param>
        /// <param name="virtualParameterGroup">The virtual parameter group.</param>
        /// <param name="virtualParameterType">Type of the virtual parameter.</param>
        /// <param name="virtualParameterStorageType">Type of the virtual parameter storage.</param>
        /// <param name="fi">The family instance.</param>
        /// <param name="filters">The export filters.</param>
        /// <returns>The last created phase parameter value row.</returns>
        internal static DashboardDS.ProjectFamilyInstancePhaseParameterValueRow
            AddRowToProjectFamilyInstancePhaseParameterValueTable(
                ProjectVirtualParameter virtualParameter,
                DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow,
                Boolean instance, Double valueInUnitsXDisplayY, string valueAsString, Int64 valueAsInt64,
                BuiltInParameterGroup virtualParameterGroup, ParameterType virtualParameterType, StorageType virtualParameterStorageType, FamilyInstance fi, GetProjectDataFilters filters)
        {
            // Validate incoming parameters
            if (projectFamilyInstanceRow == null) { throw new ArgumentNullException("projectFamilyInstanceRow"); }

            // Local Variables
            BuiltInCategory bic = Common.GetElementBuiltInCategory(fi);					// Revit built in category for given element

            // Writes the per-phase room and space names of a family instance. It finds or creates
            // a definition row the same way as the non-phase method, then walks every phase of the
            // document. For each phase it reads the room or space and adds a
            // ProjectFamilyInstancePhaseParameterValue row when one is found. The value of the
            // last phase can also be copied into the plain value table.
            DashboardDS.ProjectFamilyParameterDefinitionRow definitionRow = null;		// Project family parameter definition row
            DashboardDS.ProjectFamilyInstancePhaseParameterValueRow parameterValueRow = null;

            // Get the data set and project family instance data table for conviencence
            DashboardDS ds = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;

            // Check to see if a corresponding row exists in the definition table
            definitionRow = ds.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((Int64)virtualParameter, projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID);

            // Definition rows created here always have isBoolean set to true, take their spec type
            // from the type row, and have no category name.
            if (definitionRow == null)
            {
                String virtualParameterUniqueName = String.Empty;
                Boolean isNoneAggregationAvailable = true;
                Boolean isAverageAggregationAvailable = false;
                Boolean isMinMaxAggregationAvailable = false;
                Boolean isConstant = true;
                Boolean isBoolean = true;
                Boolean isInvalidParameter = false;

                // Get the View data table
                DashboardDS.ParameterGroupRow groupRow = ds.ParameterGroup.FindByID((Int32)virtualParameterGroup, false);
                DashboardDS.ParameterTypeRow typeRow = ds.ParameterType.FindByID((Int32)virtualParameterType, false);
                DashboardDS.StorageTypeRow storageTypeRow = ds.StorageType.FindByID((Int32)virtualParameterStorageType, false);
                DashboardDS.GroupTypeIdRow groupTypeId = null;
                groupTypeId = ds.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue((Int32)virtualParameterGroup);

                DashboardDS.SpecTypeIdRow specTypeId = null;
                // If no ParameterType row matches, specTypeId stays null and the definition is
                // created without one.
                if (typeRow != null)
                {
                    specTypeId = typeRow.GetSpecTypeIdRow();
                }

                // Create the definition row
                String sPG = ProjectVirtualParameterFunctions.GetVirtualParameterGuidName(virtualParameter);
                String pVpName = String.Empty;
                Boolean vPSsisNotNull = true;
                definitionRow = ds.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((Int64)virtualParameter, projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, sPG, groupRow, typeRow, storageTypeRow, isNoneAggregationAvailable, isBoolean, instance, isAverageAggregationAvailable, isMinMaxAggregationAvailable, isConstant, isInvalidParameter, virtualParameterUniqueName, Int32.MinValue, (Int32)virtualParameter, (DashboardDS.CategoryRow)null, pVpName, vPSsisNotNull, specTypeId, groupTypeId, null);

                // NULLs
                definitionRow.SetBuiltInParameterIDNull();
                definitionRow.SetParameterTypeIdTypeIDNull();
                definitionRow.SetSharedParameterGUIDNull();
            }
            // isInstanceValue is true for every row written here. units stays null throughout this
            // method, so every row below has no unit symbol and its prefixed flag is set to null.
            Boolean isInstanceValue = true;
            DashboardDS.UnitSymbolRow units = null;

            // A null fi throws here, after the definition row step above has already run.
            if (fi == null)
            {
                throw new ArgumentNullException("element");
            }
            // After this loop, lastProjectPhaseRow is the final row of the whole ProjectPhase
            // table in table order, across every snapshot in the data set, or null when the table
            // is empty. Its ElementID picks the phase whose value is copied below.
            DashboardDS.ProjectPhaseRow lastProjectPhaseRow = null;
            foreach (DashboardDS.ProjectPhaseRow ppRow in ds.ProjectPhase)
            {
                lastProjectPhaseRow = ppRow;
            }
            // Each phase of the document is handled independently. A phase with no room or space
            // adds nothing.
            foreach (Phase phase in fi.Document.Phases)
            {
                // The values are reset for each phase, so a room found in one phase is not written
                // again for a later phase that has none. This also discards the values the caller
                // passed in.
                valueAsString = null;
                valueAsInt64 = Int32.MinValue;
                switch ((Int32)virtualParameter)
                {
                    case (Int32)ProjectVirtualParameter.FromRoomName:
                        try
                        {
                            // From and to rooms are read only for doors and windows. For any other
                            // category the value stays empty and no row is written.
                            if (bic == BuiltInCategory.OST_Doors || bic == BuiltInCategory.OST_Windows)
                            {
                                Autodesk.Revit.DB.Architecture.Room fr = fi.get_FromRoom(phase);
                                if (fr != null)
                                {
                                    valueAsString = fr.Name;
                                    valueAsInt64 = fr.Id.IntegerValue;
                                }
                            }
                        }
                        catch { continue; }
                        // An exception in get_FromRoom jumps to the next phase through continue.
                        // Otherwise break ends only the switch, and control goes on to the row
                        // check.
                        break;

                    case (Int32)ProjectVirtualParameter.ToRoomName:
                        try
                        {
                            if (bic == BuiltInCategory.OST_Doors || bic == BuiltInCategory.OST_Windows)
                            {
                                Autodesk.Revit.DB.Architecture.Room tr = fi.get_ToRoom(phase);
                                if (tr != null)
                                {
                                    valueAsString = tr.Name;
                                    valueAsInt64 = tr.Id.IntegerValue;
                                }
                            }
                        }
                        catch { continue; }
                        break;

                    // The room lookup has no category restriction, so any family instance can get
                    // a RoomName for each phase.
                    case (Int32)ProjectVirtualParameter.RoomName:
                        try
                        {
                            Autodesk.Revit.DB.Architecture.Room r = fi.get_Room(phase);
                            if (r != null)
                            {
                                valueAsString = r.Name;
                                valueAsInt64 = r.Id.IntegerValue;
                            }
                        }
                        catch { continue; }
                        break;

                    // The space lookup has no category restriction either; an exception skips to
                    // the next phase.
                    case (Int32)ProjectVirtualParameter.SpaceName:
                        try
                        {
                            Autodesk.Revit.DB.Mechanical.Space s = fi.get_Space(phase);
                            if (s != null)
                            {
                                valueAsString = s.Name;
                                valueAsInt64 = s.Id.IntegerValue;
                            }
                        }
                        catch { continue; }
                        break;

                    default:
                        break;
                }

                // A row is written only when there is both a non-empty name and an id. For
                // example, a door with room 'Office' (id 5012) in phase New Construction and no
                // room in Existing gets a single row, for New Construction.
                if ((!String.IsNullOrEmpty(valueAsString)) && (valueAsInt64 != Int32.MinValue))
                {
                    // Create the project definition instance phase row
                    parameterValueRow = ds.ProjectFamilyInstancePhaseParameterValue.AddProjectFamilyInstancePhaseParameterValueRow(definitionRow.ElementID,
                                                    projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ElementID, phase.Id.IntegerValue, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID,
                                        isInstanceValue, definitionRow.IsReadOnly, valueAsInt64,
                                        valueAsString, valueInUnitsXDisplayY, Double.MinValue,
                                        units, (units != null) ? units.Symbol : null, (units != null) ? units.IsPrefixed : false);

                    if (units == null)
                    {
                        parameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                    }

                    // The phase rows store names and ids only, so the system value, the display
                    // value and the symbol id are set to null.
                    parameterValueRow.SetValueInSystemUnitsNull();
                    parameterValueRow.SetValueInDisplayUnitsNull();
                    parameterValueRow.SetDisplayUnitsSymbolIDNull();

                    // Use the LastPhaseParameterValueAsInstanceValue if specified in the project settings
                    if (filters != null &&
                        filters.IncludeLastPhaseParameterValueAsInstanceValue &&
                        lastProjectPhaseRow != null &&
                        lastProjectPhaseRow.ElementID == phase.Id.IntegerValue)
                    {
                        // When IncludeLastPhaseParameterValueAsInstanceValue is set and this phase
                        // matches the last ProjectPhase row found above, the same value is also
                        // added to ProjectFamilyInstanceParameterValue. It uses the same
                        // definition, which gives the instance one phase-independent value.
                        var lastParameterValueRow = ds.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(definitionRow.ElementID,
                                                        projectFamilyInstanceRow.ProjectFileSnapshotID, projectFamilyInstanceRow.ElementID, projectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID,
                                        isInstanceValue, definitionRow.IsReadOnly, valueAsInt64,
                                        valueAsString, valueInUnitsXDisplayY, Double.MinValue,
                                        units, (units != null) ? units.Symbol : null, (units != null) ? units.IsPrefixed : false);

                        if (units == null)
                        {
                            lastParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                        }

                        lastParameterValueRow.SetValueInSystemUnitsNull();
                        lastParameterValueRow.SetValueInDisplayUnitsNull();
                        lastParameterValueRow.SetDisplayUnitsSymbolIDNull();
                    }
                }
            }
            // Returns the row from the last phase that produced one, or null if no phase did.
            return parameterValueRow;
        }

        /// <summary>
        /// Handles an error that occurred while getting a virtual parameter.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="virtualParameter">The virtual parameter.</param>
        /// <param name="exception">The exception.</param>
        internal static void ShowVirtualParameterError(Element element, ProjectVirtualParameter virtualParameter, Exception exception)
        {
        }
        #endregion
    }
}

/*
 * Collects the views of a Revit project document into a typed DashboardDS dataset: one ProjectView
 * row per view, a set of summary counts on the snapshot row, and ProjectUnusedItem rows for view
 * templates and view filters that no view refers to. ImportProjectViews walks every View element
 * once. During that walk it adds each view's row and gathers, in local collections, the filters
 * and templates that views use and the views placed on sheets. A second phase then marks the rows
 * of placed views as on-sheet and derives the unused figures from those collections, so it must
 * run after every row exists. IsStandardView is the shared test for which non-template view types
 * count as standard. ImportProjectViewParameters writes a fixed series of virtual view properties
 * into a family-instance row through
 * ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow, each property in
 * its own try block, with failures passed to HandleVirtualParameterError.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.DataSetTools;

#endregion

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Provides table-specific functions for the project dashboard application
    /// for the ProjectView table.
    /// </summary>
    internal static class ProjectViewTableFunctions
    {
        /// <summary>
        /// Gathers data for project views in a Revit document into a DataSet ProjectView table.
        /// </summary>
        /// <param name="revitDoc">the Revit document</param>
        /// <param name="dsRow">the dataset root row</param>
        /// <param name="projectDataFilters">project filter options</param>
        /// <param name="clearProjectViews">true to clear ProjectView table in dataset first</param>
        internal static void ImportProjectViews(Document revitDoc, DashboardDS.ProjectFileSnapshotRow dsRow,
            GetProjectDataFilters projectDataFilters, bool clearProjectViews)
        {
            // The document check and the two null checks run before anything touches the dataset.
            // If any of them throws, the ProjectView table has not yet been cleared and no rows
            // have been added, so a rejected call leaves the dataset as it was.
            Common.RevitAPI.ValidateProjectDocument( revitDoc );

            if (dsRow == null)
            {
                throw new ArgumentNullException( "dsRow" );
            }

            if (projectDataFilters == null)
            {
                throw new ArgumentNullException( "projectDataFilters" );
            }

            // The dataset is reached through the snapshot row's own table rather than passed in,
            // so every row added below lands in the same DashboardDS that owns dsRow. A row whose
            // table belongs to some other DataSet type would fail this cast with
            // InvalidCastException.
            DashboardDS ds = (DashboardDS)dsRow.Table.DataSet;

            // Clearing happens before the IncludeProjectViews test. Calling with clearProjectViews
            // true while the filter excludes views therefore empties the ProjectView table and its
            // child rows without adding anything back.
            if (clearProjectViews)
            {
                Common.DataSetFunctions.DeleteAllRowsAndChildTableRows( ds.ProjectView, true );
            }

            // Holds the distinct standard views found on any sheet. After the loop its size
            // replaces the per-sheet tally as StandardViewsOnSheetsCount.
            List<View> sheetPlacedViews = new List<View>();
            // Holds every placed-view id from every sheet, repeats included. It is used after the
            // loop, once every row exists, to flag the matching ProjectView rows as on-sheet.
            List<ElementId> placedViewIds = new List<ElementId>();

            // When this flag is false the whole gather is skipped. No rows are added, no unused
            // items are written, and the six count columns on dsRow keep whatever values they
            // already held.
            if (projectDataFilters.IncludeProjectViews)
            {
                // OfClass(typeof(View)) matches View and all of its subclasses. The list therefore
                // holds templates, sheets and schedules as well as plans, sections and 3D views,
                // and each of them gets a ProjectView row below.
                FilteredElementCollector views = new FilteredElementCollector( revitDoc );

                List<View> projectViews = views
                    .OfClass( typeof(View) )
                    .ToElements()
                    .Cast<View>()
                    .ToList<View>();

                // Collects every filter element in the document, used or not. Its count is the
                // total from which the not-used figure is derived, and the list is walked at the
                // end to emit one unused-item row per filter that no view applies.
                FilteredElementCollector viewFilters = new FilteredElementCollector( revitDoc );

                List<ParameterFilterElement> allParameterFilters = viewFilters
                    .OfClass( typeof(ParameterFilterElement) )
                    .ToElements()
                    .Cast<ParameterFilterElement>()
                    .ToList<ParameterFilterElement>();

                // Counts views that are not sheets and that pass IsStandardView.
                int standardViewsCount = 0;
                // Incremented once per sheet inside the loop, then overwritten after the loop by
                // the number of distinct placed standard views. Only that later value is written
                // to dsRow.
                int standardViewsOnSheetsCount = 0;
                int viewFiltersCount = allParameterFilters.Count;
                // The two not-used counts are derived after the loop: each is the total minus the
                // size of the matching "used" dictionary.
                int viewFiltersNotUsedCount = 0;
                int viewTemplatesNotUsedCount = 0;
                // Reused for each view and set back to null at the top of every iteration.
                ICollection<ElementId> viewFilterIDs = null;

                // Keyed by the numeric value of the filter's element id, so a filter applied to
                // many views is stored once. The dictionary's size is the number of distinct
                // filters in use.
                Dictionary<long, ParameterFilterElement> usedViewFilters =
                    new Dictionary<long, ParameterFilterElement>();

                List<View> allViewTemplates = new List<View>();
                // Uses the same keying for templates that any view references through either of
                // its two template parameters. A template referenced by many views is stored once.
                Dictionary<long, View> usedViewTemplates = new Dictionary<long, View>();

                // A single pass does three jobs for each view: it notes templates, it records the
                // filters and templates the view uses, and it adds the view's ProjectView row.
                foreach (View viewObj in projectViews)
                {
                    // Templates still get a ProjectView row further down. This list only feeds the
                    // template count and the unused-template check.
                    if (viewObj.IsTemplate)
                    {
                        allViewTemplates.Add( viewObj );
                    }

                    // Reset so that, if GetFilters throws for this view, the previous view's
                    // filter ids are not left in the variable.
                    viewFilterIDs = null;

                    // GetFilters can throw for a view that does not take filters. The empty catch
                    // lets that view contribute no filters while the rest of the loop body still
                    // runs for it.
                    try
                    {
                        viewFilterIDs = viewObj.GetFilters();

                        if (viewFilterIDs != null)
                        {
                            foreach (ElementId viewFilterId in viewFilterIDs)
                            {
                                ParameterFilterElement viewFilter =
                                    revitDoc.GetElement( viewFilterId ) as ParameterFilterElement;

                                // Ids that no longer resolve to a ParameterFilterElement are
                                // skipped. The ContainsKey test keeps Dictionary.Add from throwing
                                // on a duplicate key when a second view uses the same filter.
                                if (viewFilter != null && !usedViewFilters.ContainsKey(
                                        viewFilter.Id.GetElementIdValueFromElementId() ))
                                {
                                    usedViewFilters.Add(
                                        viewFilter.Id.GetElementIdValueFromElementId(), viewFilter );
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // The schedule-template parameter is read first and the ordinary view-template
                    // parameter second. Both feed the same dictionary, so a template counts as
                    // used if any view points at it through either parameter.
                    Parameter viewTemplateForScheduleParameter = null;

                    viewTemplateForScheduleParameter = viewObj.GetParameter(
                        ParameterTypeId.ViewTemplateForSchedule );

                    // A missing parameter, or one with HasValue false, skips the lookup, so that
                    // view adds nothing to the used templates.
                    if (viewTemplateForScheduleParameter != null && viewTemplateForScheduleParameter.HasValue)
                    {
                        ElementId viewTemplateId = viewTemplateForScheduleParameter.AsElementId();

                        if (viewTemplateId != null)
                        {
                            // GetElement returns null for an id with no element, and the as-cast
                            // gives null for an element that is not a View. Either case is skipped
                            // rather than counted.
                            Element viewTemplate = revitDoc.GetElement( viewTemplateId );

                            if (viewTemplate != null)
                            {
                                View viewTemplateObj = viewTemplate as View;

                                // Guards against a duplicate dictionary key when several views
                                // share one template.
                                if (viewTemplateObj != null && !usedViewTemplates.ContainsKey(
                                        viewTemplateObj.Id.GetElementIdValueFromElementId() ))
                                {
                                    usedViewTemplates.Add(
                                        viewTemplateObj.Id.GetElementIdValueFromElementId(),
                                        viewTemplateObj );
                                }
                            }
                        }
                    }

                    Parameter viewTemplateParameter = null;
                    viewTemplateParameter = viewObj.GetParameter( ParameterTypeId.ViewTemplate );

                    // Same resolution and de-duplication as the schedule-template block above,
                    // applied to the ordinary ViewTemplate parameter.
                    if (viewTemplateParameter != null && viewTemplateParameter.HasValue)
                    {
                        ElementId viewTemplateId = viewTemplateParameter.AsElementId();

                        if (viewTemplateId != null)
                        {
                            Element viewTemplate = revitDoc.GetElement( viewTemplateId );

                            if (viewTemplate != null)
                            {
                                View viewTemplateObj = viewTemplate as View;

                                if (viewTemplateObj != null && !usedViewTemplates.ContainsKey(
                                        viewTemplateObj.Id.GetElementIdValueFromElementId() ))
                                {
                                    usedViewTemplates.Add(
                                        viewTemplateObj.Id.GetElementIdValueFromElementId(),
                                        viewTemplateObj );
                                }
                            }
                        }
                    }

                    // Sheets take their own branch: a sheet bumps the sheet tally and records its
                    // placed views, while any other view is tested for the standard count.
                    // IsStandardView returns false for sheets in any case.
                    ViewSheet sheetView = viewObj as ViewSheet;

                    if (sheetView != null)
                    {
                        standardViewsOnSheetsCount++;

                        // Collect all viewport view IDs
                        foreach (ElementId viewId in sheetView.GetAllPlacedViews())
                        {
                            // The id is kept before it is resolved. Every placed id is therefore
                            // looked up in the ProjectView table later, and ids with no matching
                            // row simply find nothing.
                            placedViewIds.Add( viewId );

                            Element vpView = revitDoc.GetElement( viewId );

                            if (vpView != null)
                            {
                                View vpViewObj = vpView as View;

                                // Only standard, non-template views enter the list, and Contains
                                // keeps repeats out. For example, one floor plan placed on two
                                // sheets plus one schedule on a third sheet leaves one entry,
                                // because the schedule fails IsStandardView.
                                if (vpViewObj != null &&
                                    ProjectViewTableFunctions.IsStandardView( vpViewObj ) &&
                                    !sheetPlacedViews.Contains( vpViewObj ))
                                {
                                    sheetPlacedViews.Add( vpViewObj );
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch is reached only by views that are not sheets. Templates fail
                        // IsStandardView, so they are never counted here.
                        if (ProjectViewTableFunctions.IsStandardView( viewObj ))
                        {
                            standardViewsCount++;
                        }
                    }

                    // The active view is matched by numeric element id. A document whose
                    // ActiveView is null leaves this flag false on every row.
                    bool isActiveView = false;

                    if (revitDoc.ActiveView != null && revitDoc.ActiveView.Id.GetElementIdValueFromElementId()
                        == viewObj.Id.GetElementIdValueFromElementId())
                    {
                        isActiveView = true;
                    }

                    // This placeholder survives if reading Name throws, so the row is still
                    // written with a recognisable name.
                    string viewName = "*unknown*";

                    // From here on each property is read in its own try block. A property that
                    // throws for a particular view type falls back to its default value instead of
                    // dropping the whole row.
                    try
                    {
                        viewName = viewObj.Name;
                    }
                    catch
                    {
                    }

                    bool isAssemblyView = false;

                    try
                    {
                        // Stays false when the property cannot be read, and is stored as-is with
                        // no null marking.
                        isAssemblyView = viewObj.IsAssemblyView;
                    }
                    catch
                    {
                    }

                    bool isTemplate = false;

                    try
                    {
                        // The same flag was already read without a try at the top of the loop.
                        // This guarded read feeds the row column.
                        isTemplate = viewObj.IsTemplate;
                    }
                    catch
                    {
                    }

                    DashboardDS.ViewDetailLevelRow viewDetailLevelRow = null;

                    try
                    {
                        // The enum's integer value is the key into the ViewDetailLevel lookup
                        // table. A key with no matching row gives null, as typed-DataSet FindBy
                        // methods do, and the fallback runs only when reading or casting throws.
                        viewDetailLevelRow = ds.ViewDetailLevel.FindByID( (int)viewObj.DetailLevel );
                    }
                    catch
                    {
                        // Falls back to the lookup row with ID 0. If no such row exists, the value
                        // is null.
                        viewDetailLevelRow = ds.ViewDetailLevel.FindByID( 0 );
                    }

                    // Unlike detail level, display style and view type, a failure here leaves the
                    // discipline row null, with no ID 0 fallback.
                    DashboardDS.ViewDisciplineRow viewDisciplineRow = null;

                    try
                    {
                        viewDisciplineRow = ds.ViewDiscipline.FindByID( (int)viewObj.Discipline );
                    }
                    catch
                    {
                    }

                    DashboardDS.DisplayStyleRow displayStyleRow = null;

                    try
                    {
                        // Same scheme as detail level: the enum's integer is the key, and a throw
                        // falls back to the row with ID 0.
                        displayStyleRow = ds.DisplayStyle.FindByID( (int)viewObj.DisplayStyle );
                    }
                    catch
                    {
                        displayStyleRow = ds.DisplayStyle.FindByID( 0 );
                    }

                    DashboardDS.ViewTypeRow viewTypeRow = null;

                    try
                    {
                        // The enum's integer is the key into the ViewType lookup table. The same
                        // table supplies the display names for unused templates further down.
                        viewTypeRow = ds.ViewType.FindByID( (int)viewObj.ViewType );
                    }
                    catch
                    {
                        viewTypeRow = ds.ViewType.FindByID( 0 );
                    }

                    // -1 is only the value handed to the typed Add method, which takes a long. The
                    // flag records whether a level exists, and when it does not, the column is set
                    // to DBNull after the add. For example, a 3D view with no GenLevel gets a null
                    // column, while a floor plan gets its level's id value.
                    long generatedByLevelElementId = -1;
                    bool generatedByLevelElementIdIsNotNull = false;

                    // GenLevel is read outside any try, so an exception from this property is not
                    // caught by the fallbacks used for the other fields.
                    if (viewObj.GenLevel != null)
                    {
                        generatedByLevelElementId =
                            viewObj.GenLevel.Id.GetElementIdValueFromElementId();
                        generatedByLevelElementIdIsNotNull = true;
                    }

                    // The -1 placeholders exist only because the Add method takes doubles. When
                    // the origin could not be read, all three columns are set to null after the
                    // add, so -1 is never stored for a missing origin.
                    double originX = -1;
                    double originY = -1;
                    double originZ = -1;
                    XYZ viewOrigin = null;

                    // Both reads of Origin share one try. Any throw leaves viewOrigin null and
                    // sends the row down the null-marking path.
                    try
                    {
                        if (viewObj.Origin != null)
                        {
                            viewOrigin = viewObj.Origin;
                        }
                    }
                    catch
                    {
                    }

                    // The components are copied only when a vector was obtained. An origin of
                    // exactly (-1, -1, -1) would be stored as real values because viewOrigin is
                    // non-null, and null marking keys on the vector, not on the numbers.
                    if (viewOrigin != null)
                    {
                        originX = viewOrigin.X;
                        originY = viewOrigin.Y;
                        originZ = viewOrigin.Z;
                    }

                    bool isPinned = false;

                    try
                    {
                        // Falls back to false when Pinned cannot be read.
                        isPinned = viewObj.Pinned;
                    }
                    catch
                    {
                    }

                    bool revealConstraintsMode = false;

                    try
                    {
                        revealConstraintsMode = viewObj.RevealConstraintsMode;
                    }
                    catch
                    {
                    }

                    // Same placeholder-then-null scheme as the origin, applied to the view's
                    // right-direction vector.
                    double rightDirectionX = -1;
                    double rightDirectionY = -1;
                    double rightDirectionZ = -1;
                    XYZ rightDirection = null;

                    try
                    {
                        if (viewObj.RightDirection != null)
                        {
                            rightDirection = viewObj.RightDirection;
                        }
                    }
                    catch
                    {
                    }

                    if (rightDirection != null)
                    {
                        rightDirectionX = rightDirection.X;
                        rightDirectionY = rightDirection.Y;
                        rightDirectionZ = rightDirection.Z;
                    }

                    // A scale of 0 stands for a failed read. It is stored as-is, with no null
                    // marking.
                    int scale = 0;

                    try
                    {
                        scale = viewObj.Scale;
                    }
                    catch
                    {
                    }

                    // An empty string is stored when Title cannot be read.
                    string title = string.Empty;

                    try
                    {
                        title = viewObj.Title;
                    }
                    catch
                    {
                    }

                    // An empty string is stored when UniqueId cannot be read.
                    string uniqueId = string.Empty;

                    try
                    {
                        uniqueId = viewObj.UniqueId;
                    }
                    catch
                    {
                    }

                    // Same placeholder-then-null scheme for the up-direction vector.
                    double upDirectionX = -1;
                    double upDirectionY = -1;
                    double upDirectionZ = -1;
                    XYZ upDirection = null;

                    try
                    {
                        if (viewObj.UpDirection != null)
                        {
                            upDirection = viewObj.UpDirection;
                        }
                    }
                    catch
                    {
                    }

                    if (upDirection != null)
                    {
                        upDirectionX = upDirection.X;
                        upDirectionY = upDirection.Y;
                        upDirectionZ = upDirection.Z;
                    }

                    // Same placeholder-then-null scheme for the view-direction vector.
                    double viewDirectionX = -1;
                    double viewDirectionY = -1;
                    double viewDirectionZ = -1;
                    XYZ viewDirection = null;

                    try
                    {
                        if (viewObj.ViewDirection != null)
                        {
                            viewDirection = viewObj.ViewDirection;
                        }
                    }
                    catch
                    {
                    }

                    if (viewDirection != null)
                    {
                        viewDirectionX = viewDirection.X;
                        viewDirectionY = viewDirection.Y;
                        viewDirectionZ = viewDirection.Z;
                    }

                    // Always written false here. The pass after the loop flips it to true for
                    // views found on sheets, because a sheet may be visited before or after the
                    // views placed on it.
                    bool isOnSheet = false;

                    // The row is keyed by the view's element id value together with this snapshot.
                    // The FindByElementIDProjectFileSnapshotID lookup used later shows that these
                    // two columns form the table's key.
                    DashboardDS.ProjectViewRow projectViewRow = ds.ProjectView.AddProjectViewRow(
                        viewObj.Id.GetElementIdValueFromElementId(), dsRow, viewName, isActiveView,
                        viewDetailLevelRow, viewDisciplineRow, displayStyleRow, generatedByLevelElementId,
                        isAssemblyView, isTemplate, originX, originY, originZ, isPinned,
                        revealConstraintsMode, rightDirectionX, rightDirectionY, rightDirectionZ, scale,
                        title, uniqueId, upDirectionX, upDirectionY, upDirectionZ, viewDirectionX,
                        viewDirectionY, viewDirectionZ, viewTypeRow, isOnSheet );

                    // Null marking must follow the add, because the Set...Null methods act on the
                    // row object that AddProjectViewRow returns.
                    if (!generatedByLevelElementIdIsNotNull)
                    {
                        projectViewRow.SetGeneratedByLevelElementIDNull();
                    }

                    // Each vector is nulled as a group of three columns, so either all components
                    // are present or none are.
                    if (viewOrigin == null)
                    {
                        projectViewRow.SetOriginXNull();
                        projectViewRow.SetOriginYNull();
                        projectViewRow.SetOriginZNull();
                    }

                    if (rightDirection == null)
                    {
                        projectViewRow.SetRightDirectionXNull();
                        projectViewRow.SetRightDirectionYNull();
                        projectViewRow.SetRightDirectionZNull();
                    }

                    if (upDirection == null)
                    {
                        projectViewRow.SetUpDirectionXNull();
                        projectViewRow.SetUpDirectionYNull();
                        projectViewRow.SetUpDirectionZNull();
                    }

                    if (viewDirection == null)
                    {
                        projectViewRow.SetViewDirectionXNull();
                        projectViewRow.SetViewDirectionYNull();
                        projectViewRow.SetViewDirectionZNull();
                    }
                }

                // Second pass: only now do all rows exist. Each placed id is looked up by its
                // numeric value and this snapshot's ID. Repeated ids set true again, and ids with
                // no row are ignored.
                foreach (ElementId placedViewId in placedViewIds)
                {
                    DashboardDS.ProjectViewRow viewRow =
                        ds.ProjectView.FindByElementIDProjectFileSnapshotID(
                            placedViewId.GetElementIdValueFromElementId(), dsRow.ID );

                    if (viewRow != null)
                    {
                        viewRow.IsOnSheet = true;
                    }
                }

                // For example, 12 filters in the document with 9 distinct ones applied to views
                // gives 3 not used.
                viewFiltersNotUsedCount = viewFiltersCount - usedViewFilters.Values.Count;
                // For example, 20 templates with 15 distinct ones referenced gives 5 not used. The
                // subtraction uses every referenced View in the dictionary, whichever list it came
                // from.
                viewTemplatesNotUsedCount = allViewTemplates.Count - usedViewTemplates.Count;
                // Overwrites the per-sheet tally, so the stored figure is the number of distinct
                // placed standard views, not the number of sheets.
                standardViewsOnSheetsCount = sheetPlacedViews.Count;

                // The six summary counts are written only on this path, after both passes have
                // finished.
                dsRow.StandardViewsCount = standardViewsCount;
                dsRow.StandardViewsOnSheetsCount = standardViewsOnSheetsCount;
                dsRow.ViewTemplatesCount = allViewTemplates.Count;
                dsRow.ViewTemplatesNotUsedCount = viewTemplatesNotUsedCount;
                dsRow.ViewFiltersCount = viewFiltersCount;
                dsRow.ViewFiltersNotUsedCount = viewFiltersNotUsedCount;

                // Each template whose id is missing from usedViewTemplates gets one unused-item
                // row, in the order the collector returned the views.
                foreach (View viewTemplate in allViewTemplates)
                {
                    if (!usedViewTemplates.ContainsKey(
                            viewTemplate.Id.GetElementIdValueFromElementId() ))
                    {
                        // The label starts as the template name. For sheets it is rebuilt just
                        // below.
                        string viewTemplateName = viewTemplate.Name;

                        if (viewTemplate.ViewType == ViewType.DrawingSheet)
                        {
                            ViewSheet viewSheet = viewTemplate as ViewSheet;

                            if (viewSheet != null)
                            {
                                // Sheet entries get a "number - name" label. For example, sheet
                                // number A101 with name Plan becomes "A101 - Plan".
                                viewTemplateName = viewSheet.SheetNumber + " - " + viewSheet.Name;
                            }
                        }

                        // The view type's display name is looked up by the enum's integer, the
                        // same key used for ProjectView rows.
                        DashboardDS.ViewTypeRow viewTypeRow = ds.ViewType.FindByID(
                            (int)viewTemplate.ViewType );

                        if (viewTypeRow != null)
                        {
                            // When the lookup finds a row, its display name is prefixed. For
                            // example, display name "Floor Plan" and template "Working" gives
                            // "Floor Plan - Working". Without a row the label stays as it was.
                            viewTemplateName = viewTypeRow.DisplayName + " - " + viewTemplateName;
                        }

                        // The element's unique-id string is turned into the row's first value by
                        // ParseEncodedGuid. The row carries a fixed category value of -2000279 and
                        // the type label "View Template".
                        ds.ProjectUnusedItem.AddProjectUnusedItemRow(
                            IdentifierUtils.ParseEncodedGuid(viewTemplate.UniqueId), dsRow,
                            viewTemplate.Id.GetElementIdValueFromElementId(), -2000279, "View Template",
                            viewTemplateName );
                    }
                }

                foreach (ParameterFilterElement viewFilter in allParameterFilters)
                {
                    // Filters that some view applies are skipped. The rest are reported with their
                    // own Name, with no type prefix.
                    if (!usedViewFilters.ContainsKey( viewFilter.Id.GetElementIdValueFromElementId() ))
                    {
                        // -1 fills the category argument that the Add signature requires. The
                        // CategoryID of the returned row is then set to null, so filter entries
                        // never store -1.
                        ds.ProjectUnusedItem.AddProjectUnusedItemRow(
                                IdentifierUtils.ParseEncodedGuid(viewFilter.UniqueId), dsRow,
                                viewFilter.Id.GetElementIdValueFromElementId(), -1, "View Filter",
                                viewFilter.Name )
                            .SetCategoryIDNull();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether a view is a standard (non-template) graphical view.
        /// </summary>
        /// <param name="viewObj">the view to check</param>
        /// <returns>true if the view is a standard view</returns>
        internal static bool IsStandardView(View viewObj)
        {
            // Null is rejected with ArgumentException. Both callers in this file pass views that
            // have already been checked or collected.
            if (viewObj == null)
            {
                throw new ArgumentException( "viewObj" );
            }

            // Templates are never standard, even when their ViewType appears in the list below.
            if (viewObj.IsTemplate)
            {
                return false;
            }

            // Works as a whitelist: any type not named here returns false, including DrawingSheet,
            // Schedule and Legend. For example, a non-template Section returns true and a
            // ViewSheet returns false.
            switch (viewObj.ViewType)
            {
                case ViewType.FloorPlan:
                case ViewType.CeilingPlan:
                case ViewType.Elevation:
                case ViewType.ThreeD:
                case ViewType.DraftingView:
                case ViewType.EngineeringPlan:
                case ViewType.AreaPlan:
                case ViewType.Section:
                case ViewType.Detail:
                case ViewType.Walkthrough:
                case ViewType.Rendering:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Adds virtual parameters describing a project view to a project family instance row.
        /// </summary>
        /// <param name="projectViewObj">the project view object</param>
        /// <param name="projectViewRow">the project family instance row to add the view parameters to</param>
        internal static void ImportProjectViewParameters(View projectViewObj,
            DashboardDS.ProjectFamilyInstanceRow projectViewRow)
        {
            // Both arguments are checked before any property is written, so a null argument adds
            // no partial parameter values.
            if (projectViewObj == null)
            {
                throw new ArgumentNullException( "projectViewObj" );
            }

            if (projectViewRow == null)
            {
                throw new ArgumentNullException( "projectViewRow" );
            }

            // Lookup rows for spec and group types come from the same DashboardDS as the row being
            // filled, reached through the row's table.
            DashboardDS ds = (DashboardDS)projectViewRow.Table.DataSet;

            // These locals are shared by every block below. Each block assigns the values it
            // passes before calling the fill method, so values left by an earlier block do not
            // reach a later call. The first block relies on the initial false for
            // isElementTypeParameter.
            bool unconstrainedParameterValue = true;
            bool isElementTypeParameter = false;
            ProjectVirtualParameter projectVirtualParameterType =
                ProjectVirtualParameter.Invalid;
            // Marks "no value of this kind": double.MinValue stands for the number, and
            // int.MinValue, widened to long, stands for the element id.
            double parameterValueDoubleValue = double.MinValue;
            string parameterValueAsString = string.Empty;
            long parameterValueAsElementID = int.MinValue;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            StorageType storageType = StorageType.None;
            ForgeTypeId displayUnitType = null;

            // Can Be Printed
            try
            {
                // Every block sets the parameter type first. If a later line in the block throws,
                // the error handler then receives the property that failed.
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Can_Be_Printed;
                displayUnitType = null;

                // Booleans are stored in two forms: 1 or 0 as the number and "True" or "False" as
                // the text, with Integer storage and the Yes/No spec.
                if (projectViewObj.CanBePrinted)
                {
                    parameterValueDoubleValue = 1;
                    parameterValueAsString = "True";
                }
                else
                {
                    parameterValueDoubleValue = 0;
                    parameterValueAsString = "False";
                }

                parameterValueAsElementID = int.MinValue;
                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                // Properties without a Revit parameter group use the dataset's virtual invalid
                // group row.
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                unconstrainedParameterValue = true;

                // The fill method in ProjectFamilyInstanceTableFunctions performs the actual write
                // of this property into the row.
                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewCanBePrintedEx)
            {
                // Any exception goes to the handler, and execution continues with the next
                // property block.
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewCanBePrintedEx );
            }

            // Crop Box
            if (projectViewObj.CropBox != null)
            {
                // Crop Box Active
                try
                {
                    // The crop-box group runs only when CropBox is non-null. That test sits
                    // outside any try, so an exception from it is not caught by these blocks.
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Active;
                    displayUnitType = null;

                    // CropBoxActive is a property of the view itself. The Enabled and IsReadOnly
                    // flags below come from the BoundingBoxXYZ that CropBox returns.
                    if (projectViewObj.CropBoxActive)
                    {
                        parameterValueDoubleValue = 1;
                        parameterValueAsString = "True";
                    }
                    else
                    {
                        parameterValueDoubleValue = 0;
                        parameterValueAsString = "False";
                    }

                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxActiveEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxActiveEx );
                }

                // Crop Box Enabled
                try
                {
                    // Reads CropBox again for each flag and corner rather than holding one
                    // reference.
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Enabled;
                    displayUnitType = null;

                    if (projectViewObj.CropBox.Enabled)
                    {
                        parameterValueDoubleValue = 1;
                        parameterValueAsString = "True";
                    }
                    else
                    {
                        parameterValueDoubleValue = 0;
                        parameterValueAsString = "False";
                    }

                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxEnabledEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxEnabledEx );
                }

                // Crop Box Read Only
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Is_ReadOnly;
                    displayUnitType = null;

                    if (projectViewObj.CropBox.IsReadOnly)
                    {
                        parameterValueDoubleValue = 1;
                        parameterValueAsString = "True";
                    }
                    else
                    {
                        parameterValueDoubleValue = 0;
                        parameterValueAsString = "False";
                    }

                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxIsReadOnlyEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxIsReadOnlyEx );
                }

                // Crop Box - Minimum X
                try
                {
                    // Lengths are in Revit's internal unit, feet, so the display unit is Feet.
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Min_X;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.CropBox.Min.X;
                    // The text is the raw double's default ToString followed by
                    // Common.DecimalFeetAndInches. For example, 12.5 yields "12.5" with that
                    // suffix appended, and the decimal separator follows the current culture.
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    // Lengths use the Length spec and the Geometry group, unlike the flags, which
                    // use the virtual invalid group.
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMinXEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMinXEx );
                }

                // Crop Box - Minimum Y
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Min_Y;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.CropBox.Min.Y;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMinYEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMinYEx );
                }

                // Crop Box - Minimum Z
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Min_Z;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.CropBox.Min.Z;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMinZEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMinZEx );
                }

                // Crop Box - Maximum X
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Max_X;
                    displayUnitType = UnitTypeId.Feet;
                    // Paired with Min, this gives the box's extent in its own coordinates. For
                    // example, Min.X of -10 and Max.X of 30 mean a span of 40 feet along X.
                    parameterValueDoubleValue = projectViewObj.CropBox.Max.X;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMaxXEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMaxXEx );
                }

                // Crop Box - Maximum Y
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Max_Y;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.CropBox.Max.Y;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMaxYEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMaxYEx );
                }

                // Crop Box - Maximum Z
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Max_Z;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.CropBox.Max.Z;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxMaxZEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxMaxZEx );
                }

                // Crop Box Visible
                try
                {
                    // Visibility comes from the view, not from the bounding box, and is stored as
                    // a Yes/No flag like the others.
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_CropBox_Visible;
                    displayUnitType = null;

                    if (projectViewObj.CropBoxVisible)
                    {
                        parameterValueDoubleValue = 1;
                        parameterValueAsString = "True";
                    }
                    else
                    {
                        parameterValueDoubleValue = 0;
                        parameterValueAsString = "False";
                    }

                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewCropBoxVisibleEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewCropBoxVisibleEx );
                }
            }

            // Display Style
            try
            {
                // Display style has no Revit spec here, so it uses the virtual invalid spec row.
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Display_Style;
                displayUnitType = null;
                // The number holds the enum's integer value and the text holds its ToString name.
                parameterValueDoubleValue = (int)projectViewObj.DisplayStyle;
                parameterValueAsString = projectViewObj.DisplayStyle.ToString();
                parameterValueAsElementID = int.MinValue;
                specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                isElementTypeParameter = false;
                unconstrainedParameterValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewDisplayStyleEx)
            {
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewDisplayStyleEx );
            }

            // Generated By Level
            try
            {
                // The whole block is skipped, and nothing is written, when the view has no
                // generating level.
                if (projectViewObj.GenLevel != null)
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Generated_From_Level;
                    displayUnitType = null;
                    // With ElementId storage the level's id value carries the data, the level name
                    // is the text, and the number holds the double.MinValue marker.
                    parameterValueDoubleValue = double.MinValue;
                    parameterValueAsString = projectViewObj.GenLevel.Name;
                    parameterValueAsElementID = projectViewObj.GenLevel.Id.GetElementIdValueFromElementId();
                    specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.ElementId;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
            }
            catch (Exception projectViewGenLevelEx)
            {
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewGenLevelEx );
            }

            // Is Template
            try
            {
                // Stored as a Yes/No flag, the same way as Can Be Printed.
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Is_Template;
                displayUnitType = null;

                if (projectViewObj.IsTemplate)
                {
                    parameterValueDoubleValue = 1;
                    parameterValueAsString = "True";
                }
                else
                {
                    parameterValueDoubleValue = 0;
                    parameterValueAsString = "False";
                }

                parameterValueAsElementID = int.MinValue;
                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                isElementTypeParameter = false;
                unconstrainedParameterValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewIsTemplateEx)
            {
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewIsTemplateEx );
            }

            // Outline is a BoundingBoxUV, so only U and V components are written. The null test
            // sits outside any try.
            if (projectViewObj.Outline != null)
            {
                // Outline - Minimum U
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Outline_Min_U;
                    displayUnitType = UnitTypeId.Feet;
                    // Outline values use the Feet display unit and the same text format as the
                    // crop-box corners.
                    parameterValueDoubleValue = projectViewObj.Outline.Min.U;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewOutlineMinUEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewOutlineMinUEx );
                }

                // Outline - Minimum V
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Outline_Min_V;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.Outline.Min.V;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewOutlineMinVEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewOutlineMinVEx );
                }

                // Outline - Maximum U
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Outline_Max_U;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.Outline.Max.U;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewOutlineMaxUEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewOutlineMaxUEx );
                }

                // Outline - Maximum V
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Outline_Max_V;
                    displayUnitType = UnitTypeId.Feet;
                    parameterValueDoubleValue = projectViewObj.Outline.Max.V;
                    parameterValueAsString = parameterValueDoubleValue.ToString() +
                        Common.DecimalFeetAndInches;
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Length );
                    groupTypeIdRow = ds.GroupTypeId.FindByGroupTypeId( GroupTypeId.Geometry );
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewOutlineMaxVEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewOutlineMaxVEx );
                }
            }

            // Pinned
            try
            {
                // Stored as a Yes/No flag.
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Pinned;
                displayUnitType = null;

                if (projectViewObj.Pinned)
                {
                    parameterValueDoubleValue = 1;
                    parameterValueAsString = "True";
                }
                else
                {
                    parameterValueDoubleValue = 0;
                    parameterValueAsString = "False";
                }

                parameterValueAsElementID = int.MinValue;
                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Boolean.YesNo );
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                isElementTypeParameter = false;
                unconstrainedParameterValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewPinnedEx)
            {
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewPinnedEx );
            }

            // Direction components are unitless, so the display unit is null and the spec is
            // Number.
            if (projectViewObj.RightDirection != null)
            {
                // Right Direction - X
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Right_Direction_X;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.RightDirection.X;
                    // The text comes from GetDoubleValueAsStringTextForBalloons with an empty
                    // suffix, unlike the lengths, which append a unit suffix.
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewRightDirectionXEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewRightDirectionXEx );
                }

                // Right Direction - Y
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Right_Direction_Y;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.RightDirection.Y;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewRightDirectionYEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewRightDirectionYEx );
                }

                // Right Direction - Z
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Right_Direction_Z;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.RightDirection.Z;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewRightDirectionZEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewRightDirectionZEx );
                }
            }

            // Same pattern as the right direction, applied to the up vector.
            if (projectViewObj.UpDirection != null)
            {
                // Up Direction - X
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Up_Direction_X;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.UpDirection.X;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewUpDirectionXEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewUpDirectionXEx );
                }

                // Up Direction - Y
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Up_Direction_Y;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.UpDirection.Y;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewUpDirectionYEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewUpDirectionYEx );
                }

                // Up Direction - Z
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_Up_Direction_Z;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.UpDirection.Z;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewUpDirectionZEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewUpDirectionZEx );
                }
            }

            // Same pattern, applied to the view-direction vector.
            if (projectViewObj.ViewDirection != null)
            {
                // View Direction - X
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_View_Direction_X;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.ViewDirection.X;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewViewDirectionXEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewViewDirectionXEx );
                }

                // View Direction - Y
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_View_Direction_Y;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.ViewDirection.Y;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewViewDirectionYEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewViewDirectionYEx );
                }

                // View Direction - Z
                try
                {
                    projectVirtualParameterType = ProjectVirtualParameter.ViewProp_View_Direction_Z;
                    displayUnitType = null;
                    parameterValueDoubleValue = projectViewObj.ViewDirection.Z;
                    parameterValueAsString = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons( parameterValueDoubleValue,
                        string.Empty );
                    parameterValueAsElementID = int.MinValue;
                    specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.Number );
                    groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Double;
                    isElementTypeParameter = false;
                    unconstrainedParameterValue = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                        projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                        unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                        parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                        storageType );
                }
                catch (Exception projectViewViewDirectionZEx)
                {
                    ProjectViewTableFunctions.HandleVirtualParameterError(
                        projectViewObj, projectVirtualParameterType, projectViewViewDirectionZEx );
                }
            }

            // View Type
            try
            {
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_View_Type;
                displayUnitType = null;
                // The enum's integer fills both the number and the element-id field, and the text
                // holds the enum name.
                parameterValueDoubleValue = (int)projectViewObj.ViewType;
                parameterValueAsString = projectViewObj.ViewType.ToString();
                parameterValueAsElementID = (int)projectViewObj.ViewType;
                specTypeIdRow = ds.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.Integer;
                isElementTypeParameter = false;
                unconstrainedParameterValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewViewTypeEx)
            {
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewViewTypeEx );
            }

            // Title
            try
            {
                projectVirtualParameterType = ProjectVirtualParameter.ViewProp_View_Title;
                displayUnitType = null;
                // Title is text-only: the number and the element id are set to 0 instead of the
                // MinValue markers used in the other blocks.
                parameterValueDoubleValue = 0;
                parameterValueAsString = projectViewObj.Title;
                parameterValueAsElementID = 0;
                // Uses String storage with the Text spec.
                specTypeIdRow = ds.SpecTypeId.FindBySpecTypeId( SpecTypeId.String.Text );
                groupTypeIdRow = ds.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.String;
                isElementTypeParameter = false;
                unconstrainedParameterValue = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(
                    projectVirtualParameterType, projectViewRow, isElementTypeParameter,
                    unconstrainedParameterValue, parameterValueDoubleValue, parameterValueAsString,
                    parameterValueAsElementID, displayUnitType, groupTypeIdRow, specTypeIdRow,
                    storageType );
            }
            catch (Exception projectViewTitleEx)
            {
                // HandleVirtualParameterError has an empty body, so these failures leave no trace.
                // The failed property is simply absent from the row.
                ProjectViewTableFunctions.HandleVirtualParameterError(
                    projectViewObj, projectVirtualParameterType, projectViewTitleEx );
            }
        }

        /// <summary>
        /// Handles an error raised while reading a virtual view parameter. Such errors are ignored.
        /// </summary>
        /// <param name="e">the element being read</param>
        /// <param name="o">the virtual family instance parameter type</param>
        /// <param name="ex">the exception</param>
        internal static void HandleVirtualParameterError(Element e, ProjectVirtualParameter o, Exception ex)
        {
        }
    }
}

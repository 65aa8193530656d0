/*
 * Reads the views of an open Revit project into a typed dashboard DataSet, and separately turns
 * one view's properties into virtual parameter entries. AddProjectViewBasedProjectRowsToDataSet
 * walks every View element once. For each view it adds a ProjectView row under the given snapshot
 * row while collecting used filters, used templates and views placed on sheets. A second pass then
 * marks placed views as on a sheet, writes totals onto the snapshot row, and records unreferenced
 * templates and filters as ProjectUnusedItem rows. IsValidViewType decides which non-template view
 * kinds count as standard views. FillInProjectParametersForView feeds each view property to
 * ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter in its own try block, so one
 * failing property does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;
using TELBEZO.Revit.FileObjectModel;
using TELBEZO.Util.SystemInformationTools;
using TELBEZO.Revit.FileReader;

using TELBEZO.Util.Assert;
using TELBEZO.Util.CommonFunctions.Diagnostics;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Static helpers with no fields of their own: all state lives in the DashboardDS reached
	/// through the rows passed in, so calls share nothing between them apart from that DataSet.
	/// </summary>
	internal static class ProjectViewTableFunctions
	{
		#region Project View

		/// <summary>
		/// Fills the ProjectView table for one snapshot and updates that snapshot's view, template
		/// and filter totals plus its unused-item rows. It needs a valid project document and
		/// non-null snapshot row and filters; a null row or null filters throws
		/// ArgumentNullException. When IncludeProjectViews is false nothing is read from the
		/// document and the snapshot totals are left as they were.
		/// </summary>
		internal static void AddProjectViewBasedProjectRowsToDataSet(
			Document projectDocument,
			ProjectFileSnapshotRow projectFileSnapshotRow,
			GetProjectDataFilters projectDataFilters,
			Boolean deleteAllRowsFirst)
		{
			// Document validation runs before the null checks on the other arguments, so a bad
			// document is reported first.
			Common.g_ProjectNativeProcessing.ValidateProjectDocument(projectDocument);
			if (projectFileSnapshotRow == null)
			{
				throw new ArgumentNullException("projectFileSnapshotRow");
			}

			if (projectDataFilters == null)
			{
				throw new ArgumentNullException("projectDataFilters");
			}

			// The cast assumes the snapshot row belongs to a table inside a DashboardDS; every
			// table written below (ProjectView, lookups, ProjectUnusedItem) is reached through
			// this one object.
			DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
			// Clearing happens before the IncludeProjectViews test, so a call with that flag off
			// and deleteAllRowsFirst true leaves the ProjectView table empty. Without clearing,
			// filling the same snapshot twice would add a second row for the same view and
			// snapshot.
			if (deleteAllRowsFirst == true)
			{
				Common.g_DatabaseFunctions.DeleteAllRowsAndChildTableRows(dashboardDS.ProjectView, true);
			}

			// Distinct views found on sheets that also pass IsValidViewType; its count becomes
			// StandardViewsOnSheetsCount.
			List<View> projectViewObjects = new List<View>();
			// Every id returned by any sheet's GetAllPlacedViews, repeats included; the second
			// pass uses it to set IsOnSheet, where a repeated id only sets the flag again.
			List<ElementId> placedViewElementIDs = new List<ElementId>();
			if (projectDataFilters.IncludeProjectViews == true)
			{
				// OfClass(typeof(View)) yields every view element, so templates and sheets
				// (ViewSheet derives from View) are in this list too, and each of them also gets a
				// ProjectView row.
				FilteredElementCollector filteredElementCollector = new FilteredElementCollector(projectDocument);
				List<View> views = filteredElementCollector.OfClass(typeof(View))
					.Cast<View>().ToList();

				// A second collector is created because a FilteredElementCollector keeps every
				// filter applied to it; reusing the first one would narrow the view query instead
				// of finding filter elements.
				FilteredElementCollector filteredElementCollectorForFilters = new FilteredElementCollector(projectDocument);
				List<ParameterFilterElement> parameterFilterElements = filteredElementCollectorForFilters.OfClass(typeof(ParameterFilterElement))
					.Cast<ParameterFilterElement>().ToList();

				Int32 standardViewsCount = 0;
				Int32 viewSheetsCount = 0;
				// The total counts every ParameterFilterElement in the document, whether or not
				// any view uses it.
				Int32 viewFiltersCount = parameterFilterElements.Count;
				Int32 viewFiltersNotUsedCount = 0;
				Int32 viewTemplatesNotUsedCount = 0;
				Int32 viewsOnSheetsCount = 0;
				ICollection<ElementId> filtersIDs = null;
				// Keyed by element id so a filter shared by several views is recorded once; a
				// filter applied to four views adds a single entry, which keeps the later unused
				// count correct.
				Dictionary<Int64, ParameterFilterElement> viewFiltersUsed = new Dictionary<Int64, ParameterFilterElement>();
				List<View> viewTemplates = new List<View>();
				// Same keying for templates: a template referenced by many views, or by both
				// template parameters below, is stored once.
				Dictionary<Int64, View> viewTemplatesUsed = new Dictionary<Int64, View>();
				foreach (View view in views)
				{
					// Templates are collected here but still go through the rest of the loop, so
					// they also get a ProjectView row.
					if (view.IsTemplate == true)
					{
						viewTemplates.Add(view);
					}

					// Any exception while reading this view's filters is swallowed, so the view
					// simply contributes no filter ids and the loop carries on to the template
					// parameters.
					try
					{
						filtersIDs = view.GetFilters();
						if (filtersIDs != null)
						{
							foreach (ElementId filterID in filtersIDs)
							{
								// The "as" cast yields null for an id whose element is missing or
								// is not a ParameterFilterElement, and such ids are skipped.
								ParameterFilterElement parameterFilterElement =
									projectDocument.GetElement(filterID) as ParameterFilterElement;
								if (parameterFilterElement != null &&
									viewFiltersUsed.ContainsKey(parameterFilterElement.Id.ToLong()) == false)
								{
									viewFiltersUsed.Add(parameterFilterElement.Id.ToLong(), parameterFilterElement);
								}
							}
						}
					}
					catch (Exception exception)
					{
						//Since this is a preview feature in Revit 2015 then ignore errors.
					}

					Parameter parameter = null;
					// Both FILTER_VIEW_TEMPLATE and VIEW_TEMPLATE are read, and a template found
					// through either one lands in the same dictionary.
					parameter = view.get_Parameter(BuiltInParameter.FILTER_VIEW_TEMPLATE);
					if (parameter != null &&
						parameter.HasValue == true)
					{
						ElementId elementId = parameter.AsElementId();
						// InvalidElementId means the parameter holds no template, so nothing is
						// looked up.
						if (elementId != ElementId.InvalidElementId)
						{
							Element element = projectDocument.GetElement(elementId);
							if (element != null)
							{
								View viewTemplateUsed = element as View;
								if (viewTemplateUsed != null &&
									viewTemplatesUsed.ContainsKey(viewTemplateUsed.Id.ToLong()) == false)
								{
									viewTemplatesUsed.Add(viewTemplateUsed.Id.ToLong(), viewTemplateUsed);
								}
							}
						}
					}

					parameter = view.get_Parameter(BuiltInParameter.VIEW_TEMPLATE);
					if (parameter != null &&
						parameter.HasValue == true)
					{
						ElementId elementId = parameter.AsElementId();
						if (elementId != ElementId.InvalidElementId)
						{
							Element element = projectDocument.GetElement(elementId);
							if (element != null)
							{
								View viewTemplateUsed = element as View;
								if (viewTemplateUsed != null &&
									viewTemplatesUsed.ContainsKey(viewTemplateUsed.Id.ToLong()) == false)
								{
									viewTemplatesUsed.Add(viewTemplateUsed.Id.ToLong(), viewTemplateUsed);
								}
							}
						}
					}

					// Sheets take this branch and never reach the standard-view branch below
					// because of the else-if, so a sheet is not counted as a standard view.
					ViewSheet viewSheet = view as ViewSheet;
					if (viewSheet != null)
					{
						viewSheetsCount++;
						foreach (ElementId viewPlaceView in viewSheet.GetAllPlacedViews())
						{
							placedViewElementIDs.Add(viewPlaceView);
							Element element = projectDocument.GetElement(viewPlaceView);
							if (element != null)
							{
								View viewOnSheet = element as View;
								if (viewOnSheet != null)
								{
									// Placed views of a type outside IsValidViewType's list, such
									// as legends, are left out of the on-sheet count, but they
									// still get IsOnSheet set in the second pass because their ids
									// were added above.
									if (IsValidViewType(viewOnSheet) == true &&
										projectViewObjects.Contains(viewOnSheet) == false)
									{
										projectViewObjects.Add(viewOnSheet);
									}
								}
							}
						}
					}
					else if (IsValidViewType(view) == true)
					{
						standardViewsCount++;
					}

					Boolean isActiveView = false;
					// ActiveView is tested for null first so that a document without an active
					// view leaves every row's flag false instead of failing.
					if (projectDocument.ActiveView != null &&
						projectDocument.ActiveView.Id.ToLong() == view.Id.ToLong())
					{
						isActiveView = true;
					}

					// The name starts at Common.INVALID_REVIT_APPLICATION_STRING and keeps it only
					// when reading view.Name fails.
					String viewName = Common.INVALID_REVIT_APPLICATION_STRING;
					try
					{
						viewName = view.Name;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					// Each property from here on is read in its own try, so one failing getter
					// leaves only its field at the default (false, 0, empty or -1) and the row is
					// still added.
					Boolean isAssemblyView = false;
					try
					{
						isAssemblyView = view.IsAssemblyView;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					Boolean isTemplateView = false;
					try
					{
						isTemplateView = view.IsTemplate;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					ViewDetailLevelRow viewDetailLevelRow = null;
					try
					{
						// The lookup row whose ID equals the enum's integer value is used;
						// FindByID returns null when no such row exists. The catch covers only a
						// failing DetailLevel getter and then falls back to the Undefined row.
						viewDetailLevelRow = dashboardDS.ViewDetailLevel.FindByID((Int32)view.DetailLevel);
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
						viewDetailLevelRow = dashboardDS.ViewDetailLevel.FindByID((Int32)ViewDetailLevel.Undefined);
					}

					ViewDisciplineRow viewDisciplineRow = null;
					try
					{
						// Unlike detail level, display style and view type, this catch has no
						// fallback, so a failed read leaves the discipline reference null.
						viewDisciplineRow = dashboardDS.ViewDiscipline.FindByID((Int32)view.Discipline);
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					DisplayStyleRow displayStyleRow = null;
					try
					{
						displayStyleRow = dashboardDS.DisplayStyle.FindByID((Int32)view.DisplayStyle);
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
						displayStyleRow = dashboardDS.DisplayStyle.FindByID((Int32)DisplayStyle.Undefined);
					}

					ViewTypeRow viewTypeRow = null;
					try
					{
						viewTypeRow = dashboardDS.ViewType.FindByID((Int32)view.ViewType);
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
						viewTypeRow = dashboardDS.ViewType.FindByID((Int32)ViewType.Undefined);
					}

					// The -1 only fills the typed Add argument; the flag tells the code after the
					// Add to replace it with a database null.
					Int64 generatedByLevelElementID = -1;
					Boolean generatedByLevelElementIDAssigned = false;
					if (view.GenLevel != null)
					{
						generatedByLevelElementID = view.GenLevel.Id.ToLong();
						generatedByLevelElementIDAssigned = true;
					}

					// The -1 defaults are placeholders, because a real coordinate can be -1; the
					// columns are nulled after the Add when no origin was read.
					Double originX = -1;
					Double originY = -1;
					Double originZ = -1;
					XYZ origin = null;
					try
					{
						if (view.Origin != null)
						{
							origin = view.Origin;
						}
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					if (origin != null)
					{
						originX = origin.X;
						originY = origin.Y;
						originZ = origin.Z;
					}

					Boolean isPinned = false;
					try
					{
						isPinned = view.Pinned;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					Boolean revealConstraintsMode = false;
					try
					{
						revealConstraintsMode = view.RevealConstraintsMode;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					Double rightDirectionX = -1;
					Double rightDirectionY = -1;
					Double rightDirectionZ = -1;
					XYZ rightDirection = null;
					try
					{
						if (view.RightDirection != null)
						{
							rightDirection = view.RightDirection;
						}
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					if (rightDirection != null)
					{
						rightDirectionX = rightDirection.X;
						rightDirectionY = rightDirection.Y;
						rightDirectionZ = rightDirection.Z;
					}

					// Scale stays 0 when the getter fails.
					Int32 scale = 0;
					try
					{
						scale = view.Scale;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					String title = String.Empty;
					try
					{
						title = view.Title;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					// UniqueId stays empty when the getter fails.
					String uniqueId = String.Empty;
					try
					{
						uniqueId = view.UniqueId;
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					Double upDirectionX = -1;
					Double upDirectionY = -1;
					Double upDirectionZ = -1;
					XYZ upDirection = null;
					try
					{
						if (view.UpDirection != null)
						{
							upDirection = view.UpDirection;
						}
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					if (upDirection != null)
					{
						upDirectionX = upDirection.X;
						upDirectionY = upDirection.Y;
						upDirectionZ = upDirection.Z;
					}

					Double viewDirectionX = -1;
					Double viewDirectionY = -1;
					Double viewDirectionZ = -1;
					XYZ viewDirection = null;
					try
					{
						if (view.ViewDirection != null)
						{
							viewDirection = view.ViewDirection;
						}
					}
					catch (Exception exception)
					{
						//Never had a case so far - code here defensively
					}

					if (viewDirection != null)
					{
						viewDirectionX = viewDirection.X;
						viewDirectionY = viewDirection.Y;
						viewDirectionZ = viewDirection.Z;
					}

					// Every row starts off the sheet. Marking is done after the loop, because a
					// sheet can be visited before the views placed on it have rows.
					Boolean isOnSheet = false;
					// Arguments are positional and must follow the order of the typed table's Add
					// method; the row is tied to this snapshot through projectFileSnapshotRow.
					ProjectViewRow projectViewRow = dashboardDS.ProjectView.AddProjectViewRow(
						view.Id.ToLong(),
						projectFileSnapshotRow,
						viewName,
						isActiveView,
						viewDetailLevelRow,
						viewDisciplineRow,
						displayStyleRow,
						generatedByLevelElementID,
						isAssemblyView,
						isTemplateView,
						originX,
						originY,
						originZ,
						isPinned,
						revealConstraintsMode,
						rightDirectionX,
						rightDirectionY,
						rightDirectionZ,
						scale,
						title,
						uniqueId,
						upDirectionX,
						upDirectionY,
						upDirectionZ,
						viewDirectionX,
						viewDirectionY,
						viewDirectionZ,
						viewTypeRow,
						isOnSheet);
					// Placeholder values are turned into database nulls so readers can tell "not
					// available" apart from a genuine -1.
					if (generatedByLevelElementIDAssigned == false)
					{
						projectViewRow.SetGeneratedByLevelElementIDNull();
					}

					// The three coordinates of a vector are nulled together, since all three come
					// from the same XYZ.
					if (origin == null)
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

				// This runs only after every view has its row. For example, if sheet 500 is
				// visited before the plan 300 placed on it, row 300 does not exist yet during the
				// loop but is found here.
				foreach (ElementId viewPlacedView in placedViewElementIDs)
				{
					ProjectViewRow projectViewRow = dashboardDS.ProjectView.FindByElementIDProjectFileSnapshotID(
						viewPlacedView.ToLong(),
						projectFileSnapshotRow.ID);
					// A placed id with no row for this snapshot is skipped.
					if (projectViewRow != null)
					{
						projectViewRow.IsOnSheet = true;
					}
				}

				// Unused filters are all filters minus distinct used ones; for example, 5 filters
				// with 3 referenced by any view gives 2.
				viewFiltersNotUsedCount = viewFiltersCount - viewFiltersUsed.Values.Count;
				// Unused templates are counted the same way; for example, 8 templates with 5
				// distinct ones referenced gives 3.
				viewTemplatesNotUsedCount = viewTemplates.Count - viewTemplatesUsed.Count;
				// This counts only distinct placed views of an accepted type, not the raw number
				// of placed ids.
				viewsOnSheetsCount = projectViewObjects.Count;

				{
					// The totals are written onto the snapshot row in place.
					projectFileSnapshotRow.StandardViewsCount = standardViewsCount;
					projectFileSnapshotRow.StandardViewsOnSheetsCount = viewsOnSheetsCount;
					projectFileSnapshotRow.ViewTemplatesCount = viewTemplates.Count;
					projectFileSnapshotRow.ViewTemplatesNotUsedCount = viewTemplatesNotUsedCount;
					projectFileSnapshotRow.ViewFiltersCount = viewFiltersCount;
					projectFileSnapshotRow.ViewFiltersNotUsedCount = viewFiltersNotUsedCount;
				}

				// Each template that no view referenced through either template parameter becomes
				// one ProjectUnusedItem row for this snapshot.
				foreach (View viewTemplate in viewTemplates)
				{
					if (viewTemplatesUsed.ContainsKey(viewTemplate.Id.ToLong()) == false)
					{
						String message = viewTemplate.Name;
						// A template of sheet type is labelled with its number and name; for
						// example, number A101 and name Plan give "A101 - Plan".
						if (viewTemplate.ViewType == global::Autodesk.Revit.DB.ViewType.DrawingSheet)
						{
							ViewSheet viewSheet = viewTemplate as ViewSheet;
							if (viewSheet != null)
							{
								message = viewSheet.SheetNumber + " - " + viewSheet.Name;
							}
						}

						// When the view type has a lookup row, its DisplayName is put in front,
						// giving "<DisplayName>: <name>"; without a row the plain name is kept.
						ViewTypeRow localViewTypeRow = dashboardDS.ViewType.FindByID((Int32)viewTemplate.ViewType);
						if (localViewTypeRow != null)
						{
							message = localViewTypeRow.DisplayName + ": " + message;
						}

						// The row stores the unique id as passed through ToIdentityString, the
						// element id, the views category as an integer, a fixed kind label and the
						// message built above.
						dashboardDS.ProjectUnusedItem.AddProjectUnusedItemRow(
							viewTemplate.UniqueId.ToIdentityString(),
							projectFileSnapshotRow,
							viewTemplate.Id.ToLong(),
							(Int32)BuiltInCategory.OST_Views,
							"View/Sheet/View Template",
							message);
					}
				}

				// Each filter element that no view's GetFilters returned becomes one unused-item
				// row.
				foreach (ParameterFilterElement parameterFilterElement in parameterFilterElements)
				{
					if (viewFiltersUsed.ContainsKey(parameterFilterElement.Id.ToLong()) == false)
					{
						// The -1 only fills the typed Add argument; SetCategoryIDNull then clears
						// it, so filter rows have no category.
						dashboardDS.ProjectUnusedItem.AddProjectUnusedItemRow(
							parameterFilterElement.UniqueId.ToIdentityString(),
							projectFileSnapshotRow,
							parameterFilterElement.Id.ToLong(),
							-1,
							"Parameter Filter",
							parameterFilterElement.Name).SetCategoryIDNull();
					}
				}
			}
		}

		/// <summary>
		/// Decides whether a view counts as a standard view, for both the standard count and the
		/// on-sheet count. A null view throws, and a template always returns false whatever its
		/// type. Otherwise only the listed types return true; sheets, schedules, legends and any
		/// other type return false.
		/// </summary>
		internal static Boolean IsValidViewType(View view)
		{
			if (view == null)
			{
				throw new ArgumentException("view");
			}

			if (view.IsTemplate == true)
			{
				return false;
			}
			else
			{
				switch (view.ViewType)
				{
					case ViewType.FloorPlan:
					case ViewType.CeilingPlan:
					case ViewType.Elevation:
					case ViewType.Section:
					case ViewType.ThreeD:
					case ViewType.Detail:
					case ViewType.Walkthrough:
					case ViewType.DraftingView:
					case ViewType.EngineeringPlan:
					case ViewType.AreaPlan:
					case ViewType.Rendering:
						{
							return true;
						}
					default:
						{
							return false;
						}
				}
			}
		}

		#endregion Project View

		#region ProjectFamilyInstance

		/// <summary>
		/// Adds one virtual parameter entry per view property to the given row, in a fixed order. A
		/// null view or null row throws ArgumentNullException. Crop box, outline and direction
		/// entries are added only when the view returns a non-null object for them, and the
		/// generating-level entry only when the view has one.
		/// </summary>
		internal static void FillInProjectParametersForView(View view,
			ProjectFamilyInstanceRow projectFamilyInstanceRow)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (projectFamilyInstanceRow == null)
			{
				throw new ArgumentNullException("projectFamilyInstanceRow");
			}

			// These locals are shared by all the blocks below. Each block reassigns every one of
			// them before the call, so no value carries over from the previous entry.
			// virtualParameter is set first so that a catch can report which entry failed.
			Boolean isInstance = true;
			Boolean isReadOnly = false;
			ProjectVirtualParameter virtualParameter = ProjectVirtualParameter.Invalid;
			// Double.MinValue and Int32.MinValue mark a numeric slot the entry does not use; for
			// example, a yes/no entry carries its state in value and valueString and passes
			// Int32.MinValue as valueInteger.
			Double value = Double.MinValue;
			String valueString = String.Empty;
			Int64 valueInteger = Int32.MinValue;
			BuiltInParameterGroup builtInParameterGroup = BuiltInParameterGroup.INVALID;
			ParameterType parameterType = ParameterType.Invalid;
			global::Autodesk.Revit.DB.StorageType storageType = global::Autodesk.Revit.DB.StorageType.None;
			DisplayUnitType? displayUnitType = null;

			try
			{
				virtualParameter = ProjectVirtualParameter.CanBePrinted;
				displayUnitType = null;

				// The yes/no pattern used throughout: value is REVIT_TRUE_VALUE or
				// REVIT_FALSE_VALUE, the string is TRUE or FALSE, storage is Integer, the type is
				// YesNo and no parameter group is given.
				if (view.CanBePrinted == true)
				{
					value = Common.REVIT_TRUE_VALUE;
					valueString = Common.TRUE;
				}
				else
				{
					value = Common.REVIT_FALSE_VALUE;
					valueString = Common.FALSE;
				}

				valueInteger = Int32.MinValue;
				parameterType = ParameterType.YesNo;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.Integer;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				// Each block catches its own failure and passes the view, the entry being filled
				// and the exception on, so execution continues with the next block.
				ReportHandleException(view, virtualParameter, exception);
			}

			// The crop box tests sit outside the individual try blocks; when CropBox is null, all
			// nine crop box entries are left out.
			if (view.CropBox != null)
			{
				try
				{
					virtualParameter = ProjectVirtualParameter.CropBox;
					displayUnitType = null;

					if (view.CropBoxActive == true)
					{
						value = Common.REVIT_TRUE_VALUE;
						valueString = Common.TRUE;
					}
					else
					{
						value = Common.REVIT_FALSE_VALUE;
						valueString = Common.FALSE;
					}

					valueInteger = Int32.MinValue;
					parameterType = ParameterType.YesNo;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Integer;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxActive;
					displayUnitType = null;

					if (view.CropBox.Enabled == true)
					{
						value = Common.REVIT_TRUE_VALUE;
						valueString = Common.TRUE;
					}
					else
					{
						value = Common.REVIT_FALSE_VALUE;
						valueString = Common.FALSE;
					}

					valueInteger = Int32.MinValue;
					parameterType = ParameterType.YesNo;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Integer;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxModel;
					displayUnitType = null;

					Boolean isModelCropBox = false;
					// Here "model" is taken to mean a read-only crop box: the entry is true
					// exactly when CropBox.IsReadOnly is true.
					if (view.CropBox.IsReadOnly == true)
					{
						isModelCropBox = true;
					}

					if (isModelCropBox == true)
					{
						value = Common.REVIT_TRUE_VALUE;
						valueString = Common.TRUE;
					}
					else
					{
						value = Common.REVIT_FALSE_VALUE;
						valueString = Common.FALSE;
					}

					valueInteger = Int32.MinValue;
					parameterType = ParameterType.YesNo;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Integer;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMinimumX;
					// Length entries carry the raw coordinate in Revit's internal feet, tagged
					// DUT_DECIMAL_FEET and PG_GEOMETRY. The string is value.ToString() in the
					// current culture followed by Common.REVIT_UNITLEESS_VALUE; for example, 12.5
					// becomes "12.5" plus that suffix, or "12,5" under a comma-decimal culture.
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.CropBox.Min.X;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMinimumY;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.CropBox.Min.Y;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMinimumZ;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.CropBox.Min.Z;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMaximumX;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					// The maximum corner is recorded the same way as the minimum, one axis per
					// entry.
					value = view.CropBox.Max.X;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMaximumY;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.CropBox.Max.Y;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxMaximumZ;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.CropBox.Max.Z;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.CropBoxVisible;
					displayUnitType = null;

					// Crop box visibility follows the same yes/no pattern as the other crop box
					// flags.
					if (view.CropBoxVisible == true)
					{
						value = Common.REVIT_TRUE_VALUE;
						valueString = Common.TRUE;
					}
					else
					{
						value = Common.REVIT_FALSE_VALUE;
						valueString = Common.FALSE;
					}

					valueInteger = Int32.MinValue;
					parameterType = ParameterType.YesNo;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Integer;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}
			}

			try
			{
				virtualParameter = ProjectVirtualParameter.DisplayStyle;
				displayUnitType = null;
				// The display style is stored as its enum integer in value and its enum name in
				// valueString; valueInteger keeps the unused marker even though storage is
				// Integer.
				value = (Int32)view.DisplayStyle;
				valueString = view.DisplayStyle.ToString();
				valueInteger = Int32.MinValue;
				parameterType = ParameterType.Invalid;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.Integer;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}

			try
			{
				// This entry exists only for views with a generating level. It carries the level's
				// name as the string and its id's IntegerValue in valueInteger, with ElementId
				// storage and Double.MinValue in value.
				if (view.GenLevel != null)
				{
					virtualParameter = ProjectVirtualParameter.GeneratedByLevel;
					displayUnitType = null;
					value = Double.MinValue;
					valueString = view.GenLevel.Name;
					valueInteger = view.GenLevel.Id.IntegerValue;
					parameterType = ParameterType.Invalid;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.ElementId;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}

			try
			{
				virtualParameter = ProjectVirtualParameter.IsSchedule;
				displayUnitType = null;

				// This entry is true when the view is a schedule.
				if (view is ViewSchedule)
				{
					value = Common.REVIT_TRUE_VALUE;
					valueString = Common.TRUE;
				}
				else
				{
					value = Common.REVIT_FALSE_VALUE;
					valueString = Common.FALSE;
				}

				valueInteger = Int32.MinValue;
				parameterType = ParameterType.YesNo;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.Integer;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}

			// Outline is a two-dimensional UV box, so only U and V corners are recorded, as
			// lengths in feet like the crop box corners.
			if (view.Outline != null)
			{
				try
				{
					virtualParameter = ProjectVirtualParameter.OutlineMinimumU;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.Outline.Min.U;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.OutlineMinimumV;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.Outline.Min.V;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.OutlineMaximumU;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.Outline.Max.U;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.OutlineMaximumV;
					displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
					value = view.Outline.Max.V;
					valueString = value.ToString() + Common.REVIT_UNITLEESS_VALUE;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Length;
					builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}
			}

			try
			{
				virtualParameter = ProjectVirtualParameter.Pinned;
				displayUnitType = null;

				// Pinned state follows the yes/no pattern.
				if (view.Pinned == true)
				{
					value = Common.REVIT_TRUE_VALUE;
					valueString = Common.TRUE;
				}
				else
				{
					value = Common.REVIT_FALSE_VALUE;
					valueString = Common.FALSE;
				}

				valueInteger = Int32.MinValue;
				parameterType = ParameterType.YesNo;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.Integer;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}

			if (view.RightDirection != null)
			{
				try
				{
					virtualParameter = ProjectVirtualParameter.RightDirectionX;
					// Direction components are unitless numbers: value holds the raw component
					// (for example 1.0 for a right direction along X), the unit is DUT_UNDEFINED,
					// and the string comes from ToFormattedAngle with an empty argument.
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.RightDirection.X;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.RightDirectionY;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.RightDirection.Y;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.RightDirectionZ;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.RightDirection.Z;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}
			}

			if (view.UpDirection != null)
			{
				try
				{
					// Up direction components follow the same pattern as the right direction.
					virtualParameter = ProjectVirtualParameter.UpDirectionX;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.UpDirection.X;
					valueString = value.ToFormattedAngle(String.Empty); ;
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.UpDirectionY;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.UpDirection.Y;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.UpDirectionZ;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.UpDirection.Z;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}
			}

			if (view.ViewDirection != null)
			{
				try
				{
					// View direction components follow the same pattern.
					virtualParameter = ProjectVirtualParameter.ViewDirectionX;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.ViewDirection.X;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.ViewDirectionY;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.ViewDirection.Y;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}

				try
				{
					virtualParameter = ProjectVirtualParameter.ViewDirectionZ;
					displayUnitType = DisplayUnitType.DUT_UNDEFINED;
					value = view.ViewDirection.Z;
					valueString = value.ToFormattedAngle(String.Empty);
					valueInteger = Int32.MinValue;
					parameterType = ParameterType.Number;
					builtInParameterGroup = BuiltInParameterGroup.INVALID;
					storageType = global::Autodesk.Revit.DB.StorageType.Double;

					isReadOnly = false;
					isInstance = true;

					ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
						virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
							valueInteger, displayUnitType, builtInParameterGroup,
								parameterType, storageType);
				}
				catch (Exception exception)
				{
					ReportHandleException(view, virtualParameter, exception);
				}
			}

			try
			{
				virtualParameter = ProjectVirtualParameter.ViewType;
				displayUnitType = null;
				// The view type goes in twice as its enum integer, in value and in valueInteger,
				// with the enum name as the string.
				value = (Int32)view.ViewType;
				valueString = view.ViewType.ToString();
				valueInteger = (Int32)view.ViewType;
				parameterType = ParameterType.Invalid;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.Integer;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}

			try
			{
				virtualParameter = ProjectVirtualParameter.ViewTitle;
				displayUnitType = null;
				// A text entry: the title travels in valueString with String storage, and both
				// numeric slots are 0.
				value = 0;
				valueString = view.Title;
				valueInteger = 0;
				parameterType = ParameterType.Text;
				builtInParameterGroup = BuiltInParameterGroup.INVALID;
				storageType = global::Autodesk.Revit.DB.StorageType.String;

				isReadOnly = false;
				isInstance = true;

				ProjectFamilyInstanceTableFunctions.AddVirtualProjectParameter(
					virtualParameter, projectFamilyInstanceRow, isReadOnly, isInstance, value, valueString,
						valueInteger, displayUnitType, builtInParameterGroup,
							parameterType, storageType);
			}
			catch (Exception exception)
			{
				ReportHandleException(view, virtualParameter, exception);
			}
		}

		/// <summary>
		/// Called from every catch in FillInProjectParametersForView with the view, the virtual
		/// parameter being filled and the exception; returning normally lets the caller move on to
		/// its next entry.
		/// </summary>
		internal static void ReportHandleException(Element element, ProjectVirtualParameter projectVirtualParameter,
			Exception exception)
		{
		}

		#endregion
	}
}

/*
 * Gets a DashboardDS for one category in one of two ways: from data already stored through Common,
 * keyed by an ID plus a virtual flag, or by building a narrow GetProjectDataFilters and calling
 * the add-in's GetProjectData against a Revit document. The overloads check their arguments and
 * pass down to one of these two workers. GetSelectedCategoryParameters stores data the caller has
 * already fetched through Common, but only when nothing is stored yet for that key.
 * ClearProjectCategoryCollection empties the shared Common.CategoryItems collection.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using Document = Autodesk.Revit.DB.Document;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class ProjectDataFunctions
	{

		/// <summary>
		/// Takes the snapshot ID, virtual flag and name from the item and hands them to the
		/// ID-based overload; the name is used only to word the error message.
		/// </summary>
		internal static DashboardDS GetProjectData(CategoryItem categoryItem)
		{
			if (categoryItem == null)
			{
				throw new ArgumentNullException("categoryItem");
			}
			return ProjectDataFunctions.GetProjectData(categoryItem.GetProjectFileSnapshotID(), categoryItem.IsVirtual(), categoryItem.Name);
		}

		internal static DashboardDS GetProjectData(int projectFileSnapshotID, bool isVirtual, string categoryName)
		{
			DashboardDS result = null;
			// The lookup is keyed on both the ID and the virtual flag, so the same ID with the
			// other flag counts as absent.
			if (Common.DashboardDSHasProjectCategoryID(projectFileSnapshotID, isVirtual))
			{
				// get its data from the DB
				result = Common.GetProjectCategoryData(projectFileSnapshotID, isVirtual);
			}
			else
			{
				string errorText = String.Empty;
				// Example: categoryName "Walls" gives the name-based message, while null, "" or
				// whitespace gives the ID-based one.
				if (string.IsNullOrWhiteSpace(categoryName))
				{
					errorText = String.Format("Failed to open the dashboard DB and find the Category Item Data with this Project Category ID {0} .", projectFileSnapshotID);
				}
				else
				{
					errorText = String.Format("Failed to open the dashboard DB and find the Category Item Data from Project Category Name '{0}'.", categoryName);
				}
				// A missing entry is thrown rather than returned, so a caller of this overload
				// never receives a null result.
				throw new Exception(errorText);
			}
			return result;
		}

		internal static DashboardDS GetProjectData(Autodesk.Revit.DB.Category revitCategory, bool isVirtual, int? viewElementId, Document revitDocument)
		{
			return ProjectDataFunctions.GetProjectData(revitCategory, isVirtual, viewElementId, revitDocument, null);
		}

		internal static DashboardDS GetProjectData(Autodesk.Revit.DB.Category revitCategory, bool isVirtual, int? viewElementId, Document revitDocument, IWin32Window parentForm)
		{
			DashboardDS result;
			if (revitCategory == null)
			{
				throw new ArgumentNullException("revitCategory");
			}
			if (revitDocument == null)
			{
				throw new ArgumentNullException("revitDocument");
			}
			GetProjectDataFilters getProjectDataFilters = new GetProjectDataFilters();
			// The category's integer ID is cast straight to BuiltInCategory, and families are
			// filtered to that single category.
			getProjectDataFilters.FilterProjectFamiliesByBuiltInCategories.Add((Autodesk.Revit.DB.BuiltInCategory)revitCategory.Id.IntegerValue);
			// Project-wide parts such as info, schedules, groups, worksets, warnings, links, line
			// styles, views and levels are switched off to keep the query to this category.
			getProjectDataFilters.IncludeProjectInfoParameters = false;
			getProjectDataFilters.IncludeProjectParameters = false;
			getProjectDataFilters.IncludeProjectScheduleDefinition = false;
			getProjectDataFilters.IncludeProjectScheduleField = false;
			getProjectDataFilters.IncludeProjectScheduleFilter = false;
			getProjectDataFilters.IncludeProjectScheduleGroup = false;
			getProjectDataFilters.IncludeProjectGroupInstanceParameterValues = false;
			getProjectDataFilters.IncludeProjectGroupTypes = false;
			getProjectDataFilters.IncludeProjectGroupInstances = false;
			getProjectDataFilters.IncludeProjectGroupParameterDefinitions = false;
			getProjectDataFilters.IncludeProjectGroupInstanceParameterValues = false;
			getProjectDataFilters.IncludeProjectKeyScheduleParameterValue = false;
			getProjectDataFilters.IncludeProjectWorksets = false;
			getProjectDataFilters.IncludeProjectWarnings = false;
			getProjectDataFilters.IncludeProjectImportsAndLinks = false;
			getProjectDataFilters.IncludeProjectLinePatterns = false;
			getProjectDataFilters.IncludeProjectLinePatternSegments = false;
			getProjectDataFilters.IncludeProjectLineStyles = false;
			getProjectDataFilters.FindElementsForVirtualCategories = false;
			getProjectDataFilters.IncludeProjectViews = false;
			getProjectDataFilters.IncludeProjectLevels = false;
			// For a virtual category, family instances and their parameter values are excluded as
			// well.
			if (isVirtual)
			{
				getProjectDataFilters.IncludeProjectFamilyInstances = false;
				getProjectDataFilters.IncludeProjectFamilyInstanceParameterValues = false;
			}
			// Virtual parameters for sheets and views are excluded whatever category is requested.
			getProjectDataFilters.ExcludeVirtualParametersByBuiltInCategories.Add(Autodesk.Revit.DB.BuiltInCategory.OST_Sheets);
			getProjectDataFilters.ExcludeVirtualParametersByBuiltInCategories.Add(Autodesk.Revit.DB.BuiltInCategory.OST_Views);
			// With no view ID the family filter keeps its default, and with one the ID is added as
			// a further family filter.
			if (viewElementId.HasValue)
			{
				getProjectDataFilters.FilterProjectFamiliesByViewElementID = viewElementId;
			}
			string progressText = string.Format("Examining {0} parameters...", revitCategory.Name);
			// Once the current command has been interrupted, the progress bar is not shown.
			bool showProgressBar = !Common.CurrentCommandInterrupted();
			// parentForm is null when the call comes through the four-argument overload.
			DashboardDS projectData = Common.AddInFunctions().GetProjectData(revitDocument, getProjectDataFilters, revitCategory.Name, showProgressBar, true, progressText, parentForm);
			result = projectData;
			return result;
		}

		internal static void ClearProjectCategoryCollection()
		{
			// Every caller that shares Common's category item collection sees it emptied.
			Common.CategoryItems().Clear();
		}

		internal static void GetSelectedCategoryParameters(Autodesk.Revit.DB.Category revitCategory, bool isVirtual, DashboardDS dbAlreadyFetched)
		{
			if (revitCategory == null)
			{
				throw new ArgumentNullException("revitCategory");
			}
			ProjectDataFunctions.GetSelectedCategoryParameters(revitCategory.Id.IntegerValue, isVirtual, dbAlreadyFetched);
		}

		internal static void GetSelectedCategoryParameters(int categoryId, bool isVirtual, DashboardDS dbAlreadyFetched)
		{
			if (dbAlreadyFetched == null)
			{
				throw new ArgumentNullException("dbAlreadyFetched");
			}
			// A new entry is written only when none exists for this ID and flag, so data already
			// stored is kept and a repeat call does nothing.
			if(!Common.DashboardDSHasProjectCategoryID(categoryId, isVirtual))
			{ 
				Common.UpdateProjectCategoryData(categoryId, isVirtual, dbAlreadyFetched);
			}
		}
	}
}

/*
 * Resolves Revit categories for the spreadsheet link from three kinds of source: a built-in
 * category id, a cell in a worksheet, or a list entry that wraps either a category or a schedule
 * definition. GetCategory tries the document's category settings first, then a schedule lookup,
 * then the first element of that category, and returns whichever yields a category first.
 * Worksheet reads take the workbook set lock before each cell access and release it afterwards.
 * GetProjectData sits on top and uses cached dashboard data first, then key schedule data, then a
 * fresh query for the item's resolved category.
 */
using Autodesk.Revit.DB;

using SpreadsheetGear;



using System;

using System.Collections.Generic;

using System.Linq;

using System.Runtime.CompilerServices;

using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class CategoryFunctions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Category GetCategoryFromElements(Document document, BuiltInCategory builtInCategory)
		{
			if (document == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(232));
			}
			Category category = null;
			// Collects every element of the category up front; if the document has none, the loop
			// below never runs and null is returned.
			List<Element> elements = new FilteredElementCollector(document).OfCategory(builtInCategory).ToElements().ToList<Element>();
			try
			{
				// Only the first element is read; its Category stands for the whole category and
				// the loop breaks at once.
				foreach (Element element in elements)
				{
					category = element.Category;
					break;
				}
			}
			catch
			{
			}
			return category;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Category GetCategoryFromWorksheet(IWorksheet worksheet, Document document)
		{
			if (worksheet == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(266));
			}
			if (document == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(232));
			}
			Category category = null;
			// A blank or non-numeric cell gives a null id, which leaves the result null without
			// touching the document.
			int? categoryId = GetCategoryIdFromWorksheet(worksheet);
			if (categoryId.HasValue)
			{
				category = GetCategoryById(document, categoryId.Value);
			}
			return category;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int? GetCategoryIdFromWorksheet(IWorksheet worksheet)
		{
			if (worksheet == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(266));
			}
			int? categoryId = null;
			// The workbook set is locked while the cell is read, and the finally block releases
			// the lock even if reading the cell throws.
			worksheet.WorkbookSet.GetLock();
			try
			{
				// Cells are zero-based, so [1, 0] is the second row, first column (A2); a cell
				// reading "42" yields 42, while "abc" or an empty cell yields null.
				IRange cell = worksheet.Cells[1, 0];
				int value;
				if (!string.IsNullOrWhiteSpace(cell.Text) && int.TryParse(cell.Text, out value))
				{
					categoryId = value;
				}
			}
			finally
			{
				worksheet.WorkbookSet.ReleaseLock();
			}
			return categoryId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CategoryCellContainsMarker(IWorksheet worksheet)
		{
			if (worksheet == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(266));
			}
			bool result = false;
			worksheet.WorkbookSet.GetLock();
			try
			{
				// Checks cell B2 ([1, 1]) for a fixed substring, so a match inside longer text
				// also returns true.
				result = worksheet.Cells[1, 1].Text.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(288));
			}
			finally
			{
				worksheet.WorkbookSet.ReleaseLock();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Category GetCategoryById(Document document, int categoryId)
		{
			if (document == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(232));
			}
			// -1 is the integer value of an invalid element id, which multi-category schedules
			// carry, so it maps to no category here instead of reaching GetCategory, which throws
			// on it.
			if (categoryId == -1)
			{
				return null;
			}
			// Any other integer is cast straight to BuiltInCategory without checking that it names
			// a defined member; the lookups below decide whether it resolves.
			BuiltInCategory builtInCategory = (BuiltInCategory)categoryId;
			return GetCategory(document, builtInCategory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Category GetCategory(Document document, BuiltInCategory builtInCategory)
		{
			if (document == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(232));
			}
			if ((int)builtInCategory == -1)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(306));
			}
			Category category = null;
			// A failed settings lookup is swallowed so that the next fallback is tried with
			// category still null.
			try
			{
				category = document.Settings.Categories[builtInCategory];
			}
			catch
			{
			}
			if (category == null)
			{
				int categoryId = (int)builtInCategory;
				try
				{
					// Second fallback: asks the schedule helpers for the category by its integer
					// id, again swallowing any failure.
					category = ScheduleFunctions.GetScheduleCategory(categoryId, document);
				}
				catch
				{
				}
			}
			if (category == null)
			{
				// Last fallback: reads the category off an existing element, so the result is null
				// when the document holds no element of that category.
				category = GetCategoryFromElements(document, builtInCategory);
			}
			return category;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TELBEZO.Revit.DashboardData.DashboardDS GetProjectData(CategoryItem item, int? filterId, out bool hasData)
		{
			if (item == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(340));
			}
			hasData = false;
			TELBEZO.Revit.DashboardData.DashboardDS DashboardDS = null;
			// The cache is keyed by item id and the types flag, so a category's type list and
			// instance list are cached apart; a hit skips both branches below and ignores
			// filterId.
			if (Common.HasCachedData(item.Id, item.IsTypes))
			{
				DashboardDS = Common.GetCachedData(item.Id, item.IsTypes);
			}
			else
			{
				if (item.IsKeySchedule)
				{
					DashboardDS = Common.GetKeyScheduleData();
				}
				else
				{
					Category category = GetItemCategory(item);
					if (category != null)
					{
						DashboardDS = ProjectDataFunctions.GetProjectData(category, item.IsTypes, filterId, Common.GetActiveDocument());
					}
				}
			}
			// hasData looks only at the table matching the item kind (key schedule field values,
			// family types or family instances) and stays false when no data set was obtained.
			if (DashboardDS != null)
			{
				if (item.IsKeySchedule)
				{
					hasData = (DashboardDS.ProjectKeyScheduleFieldValue.Count > 0);
				}
				else
				{
					if (item.IsTypes)
					{
						hasData = (DashboardDS.ProjectFamilyType.Count > 0);
					}
					else
					{
						hasData = (DashboardDS.ProjectFamilyInstance.Count > 0);
					}
				}
			}
			return DashboardDS;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Category GetItemCategory(CategoryItem item)
		{
			if (item == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(340));
			}
			Category category = null;
			// Schedule items have no Category (that getter would throw), so their category comes
			// from the schedule definition's category id; a multi-category schedule has id -1 and
			// yields null.
			if (item.IsSchedule)
			{
				var scheduleDefinition = item.ScheduleDefinition;
				category = GetCategoryById(Common.GetActiveDocument(), scheduleDefinition.CategoryElementID);
			}
			else
			{
				category = item.Category;
			}
			return category;
		}
	}
}

/*
 * Wraps one entry of the spreadsheet link's list: either a Revit category, shown as instances or
 * as types, or a schedule definition row, which may be a key schedule. Both constructors pass
 * through Initialize, which sets the flags and takes the id and display name from whichever source
 * was given. Only the matching backing field is filled, so Category and ScheduleDefinition each
 * throw when read on an item of the other kind, and callers branch on IsSchedule first.
 */
using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;

using System;



using System.Runtime.CompilerServices;


namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class CategoryItem
	{
		/// <summary>
		/// Set only for category items; null for schedule items.
		/// </summary>
		private Autodesk.Revit.DB.Category category;

		/// <summary>
		/// Set only for schedule items; null for category items.
		/// </summary>
		private DashboardDS.ProjectScheduleDefinitionRow scheduleDefinition;

		private string name;

		/// <summary>
		/// Holds the schedule's element id or the category's id, depending on the item kind;
		/// GetProjectData uses it with isTypes as the cache key.
		/// </summary>
		private int id;

		private bool isSchedule;

		private bool isKeySchedule;

		/// <summary>
		/// True only for schedule items whose category id is invalid; category items keep the
		/// default false.
		/// </summary>
		private bool isMultiCategory;

		private bool isTypes;

		private bool hideUnitSymbol;

		internal string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				name = value;
			}
		}

		internal int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				id = value;
			}
		}

		internal bool IsSchedule
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isSchedule;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isSchedule = value;
			}
		}

		internal bool IsKeySchedule
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isKeySchedule;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isKeySchedule = value;
			}
		}

		internal bool IsMultiCategory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isMultiCategory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isMultiCategory = value;
			}
		}

		internal bool IsTypes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isTypes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isTypes = value;
			}
		}

		internal bool HideUnitSymbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hideUnitSymbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				hideUnitSymbol = value;
			}
		}

		/// <summary>
		/// Throws rather than returning null, so reading it on a schedule item fails at once.
		/// </summary>
		internal Category Category
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (category == null)
				{
					throw new NullReferenceException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(368));
				}
				return category;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				category = value;
			}
		}

		internal DashboardDS.ProjectScheduleDefinitionRow ScheduleDefinition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (scheduleDefinition == null)
				{
					throw new NullReferenceException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(406));
				}
				return scheduleDefinition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				scheduleDefinition = value;
			}
		}

		/// <summary>
		/// Category items are never schedules or key schedules; isTypes chooses between the type
		/// view and the instance view.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CategoryItem(Autodesk.Revit.DB.Category category, bool isTypes)
		{
			Initialize(false, false, isTypes, category, null);
		}

		/// <summary>
		/// Schedule items always get isTypes false, so GetProjectData judges their data by family
		/// instance rows unless they are key schedules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CategoryItem(DashboardDS.ProjectScheduleDefinitionRow scheduleRow)
		{
			Initialize(true, scheduleRow.IsKeySchedule, false, null, scheduleRow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Initialize(bool schedule, bool keySchedule, bool types, Autodesk.Revit.DB.Category revitCategory, DashboardDS.ProjectScheduleDefinitionRow scheduleRow)
		{
			IsSchedule = schedule;
			IsKeySchedule = keySchedule;
			IsTypes = types;
			// Every item starts with HideUnitSymbol false, and only its setter changes it later.
			HideUnitSymbol = false;
			if (schedule)
			{
				if (scheduleRow == null)
				{
					throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(466));
				}
				Id = scheduleRow.ElementID;
				Name = scheduleRow.Name;
				scheduleDefinition = scheduleRow;
				// A schedule whose category is the invalid element id (integer value -1) is marked
				// as spanning several categories.
				IsMultiCategory = (scheduleRow.CategoryElementID == ElementId.InvalidElementId.IntegerValue);
			}
			else
			{
				if (revitCategory == null)
				{
					throw new ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(512));
				}
				Id = revitCategory.Id.IntegerValue;
				// Type items pass the category name through a format string, while the instance
				// item of the same category keeps the plain name.
				Name = (types ? string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(532), revitCategory.Name) : revitCategory.Name);
				category = revitCategory;
			}
		}
	}
}

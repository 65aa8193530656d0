/*
 * Holds one revision cloud's data: its owning revision, mark and comment text, an exclusion flag,
 * and a list of per-view/sheet visibility entries. Populate clears the exclusion, reads mark and
 * comments from the cloud's parameters, and updates each entry's hidden state from its view. It
 * therefore relies on the visibility list having been assigned beforehand. The other methods turn
 * the visibilities into display text, joining values with a resource separator or returning a
 * default when the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
	internal partial class RevisionCloudData : RevitObject
	{
		private RevisionData revision;

		private string mark;

		private string comments;

		private bool isExcluded;

		private List<RevisionCloudVisibilityInViewAndSheet> visibilities;

		internal void Populate(RevisionCloud cloud, List<SheetData> sheets)
		{
			SetIsExcluded(false);
			Mark = RevisionManager.GetParameterText(cloud, BuiltInParameter.ALL_MODEL_MARK);
			Comments = RevisionManager.GetParameterText(cloud, BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
			foreach (RevisionCloudVisibilityInViewAndSheet item in GetVisibilities())
			{
				// The view is looked up by id in the cloud's own document. If the element is not a
				// View, `as` passes null.
				item.UpdateHiddenState(cloud, cloud.Document.GetElement(item.GetViewId()) as View);
			}
		}

		internal RevisionData GetRevision()
		{
			return revision;
		}

		internal void SetRevision(RevisionData value)
		{
			revision = value;
		}

		internal string Mark
		{
			get
			{
				return mark;
			}
			set
			{
				mark = value;
			}
		}

		internal string Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments = value;
			}
		}

		internal bool GetIsExcluded()
		{
			return isExcluded;
		}

		internal void SetIsExcluded(bool value)
		{
			isExcluded = value;
		}

		internal bool HasStandardLabel()
		{
			// The result is simply the owning revision's host-locked flag.
			return GetRevision().GetIsHostLocked();
		}

		internal bool HasSingleVisibility()
		{
			// True only with exactly one visibility that has a matching sheet. Zero or several
			// visibilities give false.
			if (GetVisibilities().Count == 1)
			{
				return GetVisibilities().Single().HasMatchingSheet();
			}
			return false;
		}

		internal List<RevisionCloudVisibilityInViewAndSheet> GetVisibilities()
		{
			return visibilities;
		}

		private void SetVisibilities(List<RevisionCloudVisibilityInViewAndSheet> value)
		{
			visibilities = value;
		}

		internal string GetPrimaryLocation()
		{
			// First() throws on an empty list. The location is the sheet's display name when the
			// first entry matches a sheet, otherwise the view name.
			RevisionCloudVisibilityInViewAndSheet revisionCloudVisibilityInViewAndSheet = GetVisibilities().First();
			if (revisionCloudVisibilityInViewAndSheet.HasMatchingSheet())
			{
				return revisionCloudVisibilityInViewAndSheet.GetSheet().GetDisplayName();
			}
			return revisionCloudVisibilityInViewAndSheet.GetViewName();
		}

		internal bool AreAllVisible()
		{
			bool flag = true;
			foreach (RevisionCloudVisibilityInViewAndSheet item in GetVisibilities())
			{
				flag = (flag && item.GetIsProcessed());
			}
			return flag;
		}

		internal string GetAdditionalViewNames()
		{
			List<string> list = new List<string>();
			// The loop starts at index 1 because the first entry is the primary location. Only
			// entries active on a sheet are listed.
			for (int index = 1; index < GetVisibilities().Count; index++)
			{
				RevisionCloudVisibilityInViewAndSheet revisionCloudVisibilityInViewAndSheet = GetVisibilities()[index];
				if (revisionCloudVisibilityInViewAndSheet.IsActiveOnSheet())
				{
					list.Add(revisionCloudVisibilityInViewAndSheet.GetViewName());
				}
			}
			// With more than one visibility but none active, the fallback is the 2260 text. With
			// one or fewer visibilities it is the 2244 text.
			return JoinOrDefault(list, (GetVisibilities().Count > 1) ? ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2260) : ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2244));
		}

		internal string GetDistinctViewNames()
		{
			List<string> list = new List<string>();
			foreach (RevisionCloudVisibilityInViewAndSheet item in GetVisibilities())
			{
				// Entries without a view number are skipped. Duplicates are then removed and the
				// rest sorted, so "A2", "A1", "A2" become "A1", "A2".
				if (item.IsActiveOnSheet() && !string.IsNullOrEmpty(item.GetViewNumber()))
				{
					list.Add(item.GetViewNumber());
				}
			}
			return JoinOrDefault(list.Distinct().OrderBy((string dn) => dn).ToList(), ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2244));
		}

		internal List<string> GetSortedSheetNumbers()
		{
			List<string> list = new List<string>();
			foreach (RevisionCloudVisibilityInViewAndSheet item in GetVisibilities())
			{
				if (item.IsActiveOnSheet())
				{
					SheetData sheetData = item.GetSheet();
					if (sheetData != null)
					{
						list.Add(sheetData.Number);
					}
				}
			}
			// Numbers are sorted as strings, so "10" comes before "9".
			return list.Distinct().OrderBy((string sn) => sn).ToList();
		}

		internal string GetSheetNumbersText()
		{
			return JoinOrDefault(GetSortedSheetNumbers(), ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2244));
		}

		internal bool IsFirstVisibilityValid()
		{
			// Reads the first entry's hidden-in-view flag. The setter below writes the same flag.
			// Both throw on an empty list.
			return GetVisibilities().First().GetIsHiddenInView();
		}

		internal void SetFirstVisibilityValid(bool value)
		{
			GetVisibilities().First().SetIsHiddenInView(value);
		}

		/// <summary>
		/// Callers in this class always pass a resource string, so "&lt;None&gt;" applies only if
		/// the argument is omitted.
		/// </summary>
		private static string JoinOrDefault(List<string> values, string defaultText = "<None>")
		{
			if (values.Count == 0)
			{
				return defaultText;
			}
			return string.Join(ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2306), values);
		}

		public override string ToString()
		{
			string text = base.ToString();
			// The suffix is appended when any visibility is unprocessed. An empty list counts as
			// all visible.
			if (!AreAllVisible())
			{
				return text + ResourceStrings.StringTable.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2314);
			}
			return text;
		}
	}
}

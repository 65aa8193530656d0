/*
 * Maps the ListView selection to the CategoryItem stored in the row's Tag. It throws instead of
 * returning null when the selection is not exactly one item or the row holds no CategoryItem.
 */
using System;


using System.Runtime.CompilerServices;

using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class CategoryItemFunctions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CategoryItem GetCategoryItem(ListView listView)
		{
			if (listView == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(554));
			}
			CategoryItem result = null;
			// Exactly one selected item is required; no selection or several selections throw.
			if (listView.SelectedItems.Count == 1 && listView.SelectedItems[0] != null)
			{
				result = GetCategoryItem(listView.SelectedItems[0]);
			}
			else
			{
				throw new Exception(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(574));
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CategoryItem GetCategoryItem(ListViewItem listViewItem)
		{
			if (listViewItem == null)
			{
				throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(626));
			}
			CategoryItem categoryItem = null;
			// A Tag of any other type, or a null Tag, leaves categoryItem null and leads to the
			// exception below, whose message includes the row's text.
			if (listViewItem.Tag is CategoryItem)
			{
				categoryItem = (CategoryItem)listViewItem.Tag;
			}
			if (categoryItem == null)
				throw new Exception(string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(654), listViewItem.Text));
			return categoryItem;
		}
	}
}

/*
 * Reads ParameterItem objects back out of WinForms ListView controls, where each ListViewItem
 * carries its item in Tag. Both ListView methods go through the ListViewItem overload for the
 * cast.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterItemFunctions
    {
        /// <summary>
        /// Returns null when nothing is selected; when several items are selected, only the first
        /// one is used.
        /// </summary>
        internal static ParameterItem GetParameterItem(ListView listView)
        {
            if (listView == null)
            {
                throw new ArgumentNullException(nameof(listView));
            }

            ParameterItem def = null;

            if (listView.SelectedItems.Count > 0 && listView.SelectedItems[0] != null)
            {
                def = GetParameterItem(listView.SelectedItems[0]);
            }

            return def;
        }

        internal static ParameterItem GetParameterItem(ListViewItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            // A null Tag yields null, and a Tag of another type throws InvalidCastException.
            return (ParameterItem)item.Tag;
        }

        internal static List<ParameterItem> GetParameterItemList(ListView listView)
        {
            if (listView == null)
            {
                throw new ArgumentNullException(nameof(listView));
            }

            var definitionList = new List<ParameterItem>();

            // Keeps the ListView's item order, and may add nulls for items whose Tag is null.
            foreach (var listItem in listView.Items)
            {
                var def = GetParameterItem((ListViewItem)listItem);
                definitionList.Add(def);
            }

            return definitionList;
        }
    }
}

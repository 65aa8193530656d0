/*
 * Records, for each worksheet tab of the pressure network editor, the ordered names of the
 * property columns currently added to the workbook view. The property list is read once from
 * WbViewParts. The entry for the selected tab is then overwritten with that list, while entries
 * for the other tabs are only created or filled when they are missing or empty. Which properties
 * seed another tab depends on each item's NetworkType and on which tab is active. All names are
 * stored upper-cased in PropertyColumnsOrderInSheets, which is shared class state.
 */
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        #region Private Methods

        /// <summary>
        /// Rebuilds the column-order map from the properties now in the workbook view. If
        /// SelectedTabIndex matches none of the four sheets handled below, the list is still
        /// fetched but the map is left untouched.
        /// </summary>
        private void GetPropertiesAddedToCurrentTab()
        {
            // Without a workbook view there is nothing to read, so the map is left exactly as it
            // was.
            if (WbViewParts == null)
            {
                return;
            }
            // One snapshot of the view's properties, in the order returned, feeds every branch
            // below. The four tab checks compare against distinct sheet values, so at most one
            // branch runs per call.
            List<PropertyItem> propsList = WbViewParts.GetPropertyItemsAddedToWorkbookView(PropertiesAddedToWorkbook);
            // Combined tab: the list replaces the entry for All, and each type-specific sheet is
            // seeded with the items whose Type is Both or that sheet's own type. Example with an
            // empty map and items A (Both), B (PressurePipe), C (PressureFitting): All = [A, B,
            // C], PressureAppurtenance = [A], PressureFitting = [A, C], PressurePipe = [A, B].
            if (SelectedTabIndex == PressureNetworkWorkSheet.All)
            {
                // Add and indexer assignment are chosen by ContainsKey, and both paths end with
                // All holding the full upper-cased list, whatever it held before.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                }

                // A type-specific sheet that already has a non-empty list keeps it. Only an absent
                // or empty entry is filled, so showing the All tab does not discard an order
                // already stored for another sheet.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureAppurtenance, (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0) { PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance] = (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance).Select(p => p.DisplayName.ToUpper())).ToList(); }
                }
                // Same rule for fittings: a stored non-empty list is kept, otherwise Both and
                // PressureFitting items are taken.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureFitting, (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting].Count == 0) { PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting] = (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting).Select(p => p.DisplayName.ToUpper())).ToList(); }
                }
                // Same rule for pipes, filtering on Both and PressurePipe.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressurePipe, (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe].Count == 0) { PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe] = (propsList.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe).Select(p => p.DisplayName.ToUpper())).ToList(); }
                }

            }

            // A specific tab follows this pattern. Its own entry is replaced by the whole list,
            // and All is seeded with the whole list only if absent or empty. The two other
            // specific sheets get only items of Type Both, so items typed for this sheet are not
            // copied into them. Example with an empty map and items A (Both), D
            // (PressureAppurtenance): PressureAppurtenance = [A, D], All = [A, D], PressurePipe =
            // [A], PressureFitting = [A].
            if (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance)
            {
                if (PropertyColumnsOrderInSheets.ContainsKey(SelectedTabIndex))
                {
                    // The active sheet's entry is always refreshed from the view, discarding any
                    // earlier order stored for it.
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }

                // All is seeded from this tab's full list only when absent or empty, so a combined
                // order built earlier from the All tab is kept.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.All, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }

                // Pipe and fitting sheets receive only the Both items from this list, and only
                // when they have no stored names yet.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressurePipe, (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe] = (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList();
                    }
                }

                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureFitting, (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting] = (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList();
                    }
                }
            }
            // The fittings tab uses the same steps as the appurtenance tab with the roles
            // exchanged. The fittings entry is replaced, All is seeded if needed, and the pipe and
            // appurtenance sheets are seeded with Both items only.
            if (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting)
            {

                if (PropertyColumnsOrderInSheets.ContainsKey(SelectedTabIndex))
                {
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }


                // As above, an All list that is already non-empty is not overwritten from a single
                // sheet's view.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.All, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }

                // This list may hold fitting-only items, which the Both filter keeps out of the
                // pipe sheet.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressurePipe))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressurePipe, (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressurePipe] = (propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper())).ToList();
                    }
                }

                // The appurtenance sheet is seeded the same way when absent or empty.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureAppurtenance, propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance] = propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }
            }
            // The pipes tab uses the same steps again. The pipe entry is replaced, All is seeded
            // if absent or empty, and the fitting and appurtenance sheets receive only Both items.
            if (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe)
            {

                if (PropertyColumnsOrderInSheets.ContainsKey(SelectedTabIndex))
                {
                    PropertyColumnsOrderInSheets[SelectedTabIndex] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                }
                else
                {
                    PropertyColumnsOrderInSheets.Add(SelectedTabIndex, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }



                // The full list, including pipe-only items, goes to All only when All has nothing
                // stored.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.All))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.All, propsList.Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All].Count == 0)
                    {

                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.All] = propsList.Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }

                // Pipe-only items are excluded here by the Both filter.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureFitting))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureFitting, propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureFitting] = propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }


                // The appurtenance sheet follows the same Both-only seeding, so after this branch
                // all four sheets have an entry.
                if (!PropertyColumnsOrderInSheets.ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    PropertyColumnsOrderInSheets.Add(PressureNetworkWorkSheet.PressureAppurtenance, propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList());
                }
                else
                {
                    if (PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0)
                    {
                        PropertyColumnsOrderInSheets[PressureNetworkWorkSheet.PressureAppurtenance] = propsList.Where(p => p.Type == NetworkType.Both).Select(p => p.DisplayName.ToUpper()).ToList();
                    }
                }
            }
        }
        #endregion

    }
}

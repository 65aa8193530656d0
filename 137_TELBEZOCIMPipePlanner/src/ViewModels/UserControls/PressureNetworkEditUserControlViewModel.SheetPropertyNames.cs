/*
 * Keeps a per-sheet list of property names for a pressure network editor. It reads the property
 * items of the active worksheet from the workbook view and rebuilds the name list for the selected
 * tab. For each of the other three sheets (All, appurtenance, fitting, pipe), it adds a list only
 * when that sheet has no entry yet or its list is empty. The map returned by GetSheetPropertyNames
 * is the only state touched, and the selected tab decides which key is overwritten and which keys
 * are only seeded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Model.Shared;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Rebuilds the name list of the selected tab from the active worksheet's property items
        /// and seeds the other sheets' lists without overwriting any that already hold names. Each
        /// branch follows the same order: replace the selected key, then add or refill each missing
        /// or empty key. When the selected tab is one of the three component sheets, All is seeded
        /// with every name and the two other component sheets with names filtered by their
        /// AppliesTo flag. A tab value outside the four handled sheets leaves the map unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSheetPropertyNames()
        {
            // Without a workbook view there are no property items to read, so the method leaves
            // the map as it is.
            bool flag = this.GetWorkbookView() == null;
            if (!flag)
            {
                // Items come from the active worksheet only, so every list written below, filtered
                // or not, is a subset of this worksheet's items in their original order.
                List<PropertyItem> list = this.GetWorkbookView().GetPropertyItems(this.GetActiveWorksheet());
                // All tab: the All entry receives every name, and each component sheet receives
                // only the names whose item applies to that component type.
                bool flag2 = this.SelectedTabIndex == PressureNetworkWorkSheet.All;
                if (flag2)
                {
                    // The key is checked before writing because Add on a key that already exists
                    // would throw; the selected key is always replaced, never merged.
                    bool flag3 = this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.All);
                    if (flag3)
                    {
                        // Overwrites any earlier names for the All sheet, so a refresh on this tab
                        // discards the previous contents in favour of the current items.
                        this.GetSheetPropertyNames()[this.SelectedTabIndex] = (from x in list
                            select x.Name).ToList<string>();
                    }
                    else
                    {
                        this.GetSheetPropertyNames().Add(this.SelectedTabIndex, (from x in list
                            select x.Name).ToList<string>());
                    }
                    // Component sheets are only seeded here: a non-empty list kept from an earlier
                    // call stays untouched even if the current items differ.
                    bool flag4 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance);
                    if (flag4)
                    {
                        this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureAppurtenance, (from x in list
                            where x.AppliesToAppurtenance
                            select x.Name).ToList<string>());
                    }
                    else
                    {
                        // An entry that exists but holds zero names is treated like a missing one
                        // and is refilled from the current items.
                        bool flag5 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0;
                        if (flag5)
                        {
                            this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance] = (from x in list
                                where x.AppliesToAppurtenance
                                select x.Name).ToList<string>();
                        }
                    }
                    // Worked example: items A (pipe and fitting), B (pipe only) and C
                    // (appurtenance only) on an empty map give All = [A, B, C], appurtenance =
                    // [C], fitting = [A] and pipe = [A, B].
                    bool flag6 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureFitting);
                    if (flag6)
                    {
                        this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureFitting, (from x in list
                            where x.AppliesToFitting
                            select x.Name).ToList<string>());
                    }
                    else
                    {
                        bool flag7 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting].Count == 0;
                        if (flag7)
                        {
                            this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting] = (from x in list
                                where x.AppliesToFitting
                                select x.Name).ToList<string>();
                        }
                    }
                    // Pipe names are the items flagged AppliesToPipe; if none are flagged, an
                    // empty list is stored and is refilled on the next call.
                    bool flag8 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressurePipe);
                    if (flag8)
                    {
                        this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressurePipe, (from x in list
                            where x.AppliesToPipe
                            select x.Name).ToList<string>());
                    }
                    else
                    {
                        bool flag9 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe].Count == 0;
                        if (flag9)
                        {
                            this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe] = (from x in list
                                where x.AppliesToPipe
                                select x.Name).ToList<string>();
                        }
                    }
                }
                else
                {
                    // Appurtenance tab: this sheet's key is replaced with every item name from the
                    // active worksheet, with no AppliesTo filter applied to the selected sheet
                    // itself.
                    bool flag14 = this.SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance;
                    if (flag14)
                    {
                        // Same replace-or-add step as for the All tab, keyed by the selected tab.
                        bool flag15 = this.GetSheetPropertyNames().ContainsKey(this.SelectedTabIndex);
                        if (flag15)
                        {
                            this.GetSheetPropertyNames()[this.SelectedTabIndex] = (from x in list
                                select x.Name).ToList<string>();
                        }
                        else
                        {
                            this.GetSheetPropertyNames().Add(this.SelectedTabIndex, (from x in list
                                select x.Name).ToList<string>());
                        }
                        // All is seeded with the unfiltered names of this worksheet when it is
                        // missing or empty, so an All list already filled from another tab is
                        // kept.
                        bool flag16 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.All);
                        if (flag16)
                        {
                            this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.All, (from x in list
                                select x.Name).ToList<string>());
                        }
                        else
                        {
                            // A zero count here means an earlier call stored an empty All list,
                            // which is then refilled.
                            bool flag17 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All].Count == 0;
                            if (flag17)
                            {
                                this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All] = (from x in list
                                    select x.Name).ToList<string>();
                            }
                        }
                        // The pipe and fitting sheets are seeded from this worksheet's items
                        // filtered by their own flags, so only items flagged for both types reach
                        // them.
                        bool flag18 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressurePipe);
                        if (flag18)
                        {
                            this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressurePipe, (from x in list
                                where x.AppliesToPipe
                                select x.Name).ToList<string>());
                        }
                        else
                        {
                            bool flag19 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe].Count == 0;
                            if (flag19)
                            {
                                this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe] = (from x in list
                                    where x.AppliesToPipe
                                    select x.Name).ToList<string>();
                            }
                        }
                        // Fitting is seeded last in this branch; the resulting map entries do not
                        // depend on the order of these independent seeding steps.
                        bool flag20 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureFitting);
                        if (flag20)
                        {
                            this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureFitting, (from x in list
                                where x.AppliesToFitting
                                select x.Name).ToList<string>());
                        }
                        else
                        {
                            bool flag21 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting].Count == 0;
                            if (flag21)
                            {
                                this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting] = (from x in list
                                    where x.AppliesToFitting
                                    select x.Name).ToList<string>();
                            }
                        }
                    }
                    else
                    {
                        // Fitting tab: same pattern, with the fitting key replaced and All, pipe
                        // and appurtenance seeded.
                        bool flag24 = this.SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting;
                        if (flag24)
                        {
                            // Every name is written to the fitting key here, including items whose
                            // AppliesToFitting flag is false.
                            bool flag25 = this.GetSheetPropertyNames().ContainsKey(this.SelectedTabIndex);
                            if (flag25)
                            {
                                this.GetSheetPropertyNames()[this.SelectedTabIndex] = (from x in list
                                    select x.Name).ToList<string>();
                            }
                            else
                            {
                                this.GetSheetPropertyNames().Add(this.SelectedTabIndex, (from x in list
                                    select x.Name).ToList<string>());
                            }
                            // All gets the unfiltered names only when it has no entry or an empty
                            // one.
                            bool flag26 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.All);
                            if (flag26)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.All, (from x in list
                                    select x.Name).ToList<string>());
                            }
                            else
                            {
                                bool flag27 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All].Count == 0;
                                if (flag27)
                                {
                                    this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All] = (from x in list
                                        select x.Name).ToList<string>();
                                }
                            }
                            // Pipe is seeded from items flagged AppliesToPipe, and a non-empty
                            // pipe list from an earlier call is kept.
                            bool flag28 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressurePipe);
                            if (flag28)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressurePipe, (from x in list
                                    where x.AppliesToPipe
                                    select x.Name).ToList<string>());
                            }
                            else
                            {
                                bool flag29 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe].Count == 0;
                                if (flag29)
                                {
                                    this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressurePipe] = (from x in list
                                        where x.AppliesToPipe
                                        select x.Name).ToList<string>();
                                }
                            }
                            // Appurtenance is the last key handled on this tab, so returning right
                            // after adding it ends the method with the same state as falling
                            // through.
                            bool flag30 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance);
                            if (flag30)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureAppurtenance, (from x in list
                                    where x.AppliesToAppurtenance
                                    select x.Name).ToList<string>());
                                // Nothing follows in this branch, so this return only ends the
                                // method early.
                                return;
                            }
                            // An existing but empty appurtenance list is refilled; a non-empty one
                            // is kept and the method ends after this step.
                            bool flag31 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0;
                            if (flag31)
                            {
                                this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance] = (from x in list
                                    where x.AppliesToAppurtenance
                                    select x.Name).ToList<string>();
                                return;
                            }
                        }
                        else
                        {
                            // Pipe is the last handled tab; any other value ends the method
                            // without touching the map.
                            bool flag32 = this.SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe;
                            if (!flag32)
                            {
                                // Reached only for a tab value other than All, appurtenance,
                                // fitting or pipe.
                                return;
                            }
                            // Pipe tab: the pipe key receives every name from the active
                            // worksheet, replacing any earlier list.
                            bool flag33 = this.GetSheetPropertyNames().ContainsKey(this.SelectedTabIndex);
                            if (flag33)
                            {
                                this.GetSheetPropertyNames()[this.SelectedTabIndex] = (from x in list
                                    select x.Name).ToList<string>();
                            }
                            else
                            {
                                this.GetSheetPropertyNames().Add(this.SelectedTabIndex, (from x in list
                                    select x.Name).ToList<string>());
                            }
                            // All is seeded with the unfiltered names only when it is missing or
                            // empty, matching the other component tabs.
                            bool flag34 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.All);
                            if (flag34)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.All, (from x in list
                                    select x.Name).ToList<string>());
                            }
                            else
                            {
                                bool flag35 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All].Count == 0;
                                if (flag35)
                                {
                                    this.GetSheetPropertyNames()[PressureNetworkWorkSheet.All] = (from x in list
                                        select x.Name).ToList<string>();
                                }
                            }
                            // Fitting is seeded from items flagged AppliesToFitting, and existing
                            // non-empty names stay.
                            bool flag36 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureFitting);
                            if (flag36)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureFitting, (from x in list
                                    where x.AppliesToFitting
                                    select x.Name).ToList<string>());
                            }
                            else
                            {
                                bool flag37 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting].Count == 0;
                                if (flag37)
                                {
                                    this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureFitting] = (from x in list
                                        where x.AppliesToFitting
                                        select x.Name).ToList<string>();
                                }
                            }
                            // Appurtenance is seeded last; with items A (pipe, fitting) and C
                            // (appurtenance) on this tab and an empty map, the result is pipe =
                            // [A, C], All = [A, C], fitting = [A] and appurtenance = [C].
                            bool flag38 = !this.GetSheetPropertyNames().ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance);
                            if (flag38)
                            {
                                this.GetSheetPropertyNames().Add(PressureNetworkWorkSheet.PressureAppurtenance, (from x in list
                                    where x.AppliesToAppurtenance
                                    select x.Name).ToList<string>());
                                return;
                            }
                            // A stored but empty appurtenance list is refilled with the flagged
                            // names; otherwise the existing list is left in place.
                            bool flag39 = this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance].Count == 0;
                            if (flag39)
                            {
                                this.GetSheetPropertyNames()[PressureNetworkWorkSheet.PressureAppurtenance] = (from x in list
                                    where x.AppliesToAppurtenance
                                    select x.Name).ToList<string>();
                            }
                        }
                    }
                }
            }
        }
    }
}

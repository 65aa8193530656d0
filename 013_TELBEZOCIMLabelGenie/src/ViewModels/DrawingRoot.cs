/*
 * Presents one drawing's paper-space layouts as a checkable tree for the UI. The constructor reads
 * every layout from the drawing database in a transaction, sorts them by tab order, and drops the
 * first one. It then restores saved check states from the drawing settings, matched by file name
 * and layout name. The root's three-state IsChecked is computed from the leaves. It stays in sync
 * because the root listens to each leaf's PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.C3D.Shared.ViewModels;
using Exception = System.Exception;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class DrawingRoot : CivilViewModelBase
    {
        public DrawingRoot(
            DatabaseInfo dbInfo,
            DrawingSettings drawingSettings) : base(Commands.CivilAddIn, $"Drawing Root")
        {
            // Set before the settings lookup below, because that lookup keys on the backing field
            // filename.
            this.Filename = dbInfo.DisplayName;
            
            using (var tran = dbInfo.WriteDatabase.TransactionManager.StartTransaction())
            {
                using (var layoutDict = tran.Get<DBDictionary>(dbInfo.WriteDatabase.LayoutDictionaryId))
                {
                    // Pairs each layout with its TabOrder, because dictionary enumeration order is
                    // not tab order.
                    List<Tuple<int, LayoutLeaf>> layoutItems = new List<Tuple<int, LayoutLeaf>>();
                    foreach (DBDictionaryEntry layoutEntry in layoutDict)
                    {
                        var mapEntry = (System.Collections.DictionaryEntry)layoutEntry;
                        using (var layout = tran.Get<Layout>((ObjectId)mapEntry.Value))
                        {
                            layoutItems.Add(Tuple.Create(layout.TabOrder, new LayoutLeaf(layout.LayoutName)));
                        }
                    }
                    // After sorting, the entry with the lowest tab order is dropped, so a drawing
                    // with tabs 0, 1 and 2 yields only the layouts at 1 and 2.
                    this.Layouts = layoutItems
                        .OrderBy(tpl => tpl.Item1)
                        .Skip(1)//Skip the model view.  Ugly, but works. 
                        .Select(tpl => tpl.Item2)
                        .ToList()
                        .AsReadOnly();


                    List<CheckedItem> checkedLayouts;
                    // When no saved entry exists for this file, every leaf keeps its default of
                    // checked.
                    if (drawingSettings.CheckedLayouts.TryGetValue(filename, out checkedLayouts))
                    {
                        // Inner join by name: saved names with no matching layout are ignored, and
                        // layouts absent from the saved list keep their default state.
                        var set = from l in this.Layouts
                                  join cl in checkedLayouts on l.Name equals cl.Name
                                  select new { Layout = l, CheckedItem = cl };
                        foreach (var item in set)
                        {
                            item.Layout.IsChecked = item.CheckedItem.IsChecked;
                        }

                    }

                    // Any leaf property change makes the root re-announce IsChecked, so a bound
                    // tri-state checkbox refreshes.
                    foreach (var layout in this.Layouts)
                    {
                        layout.PropertyChanged += this.Layout_PropertyChanged;
                    }

                }
            }
        }

        private string filename;
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                this.filename = value;
                RaisePropertyChanged(nameof(Filename));
            }

        }

        /// <summary>
        /// Tri-state summary of the leaves: true or false when all agree, null when they differ,
        /// and true when there are no layouts.
        /// </summary>
        public bool? IsChecked
        {
            get
            {
                if (this.Layouts.Any())
                {
                    bool? firstChecked = this.Layouts.First().IsChecked;
                    // Seeds with the first leaf's value and turns null at the first mismatch; it
                    // stays null after that because null never equals a bool. Example: [true,
                    // true, false] gives true, true, then null.
                    var isChecked = this.Layouts.Aggregate(firstChecked, (a, c) => { if (a == c.IsChecked) { return a; } return null; });
                    return isChecked;
                }

                return true;
            }
            set
            {
                if (this.Layouts.Any())
                {
                    foreach (var layout in this.Layouts)
                    {
                        // The handler is detached while setting, so a bulk change raises the
                        // root's notification once, below, instead of once per leaf.
                        layout.PropertyChanged -= this.Layout_PropertyChanged;
                        // A null value from the tri-state checkbox unchecks every leaf.
                        layout.IsChecked = value.GetValueOrDefault();
                        layout.PropertyChanged += this.Layout_PropertyChanged;
                    }
                }
                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        public ReadOnlyCollection<LayoutLeaf> Layouts { get; }



        private void Layout_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsChecked));
        }
    }
    /// <summary>
    /// One selectable layout, identified by name and checked by default.
    /// </summary>
    internal class LayoutLeaf : CivilViewModelBase
    {
        public LayoutLeaf(string name) : base(Commands.CivilAddIn, $"Layout Leaf")
        {
            this.Name = name;
        }

        private bool isChecked = true;
        public string Name { get; }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            set
            {
                this.isChecked = value;
                // Raises the notification even when the value is unchanged; DrawingRoot relies on
                // this event to recompute its state.
                RaisePropertyChanged(nameof(IsChecked));
            }
        }
    }
}

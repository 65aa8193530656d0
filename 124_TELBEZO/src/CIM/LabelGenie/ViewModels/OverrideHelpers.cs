/*
 * Builds a two-level check tree of AutoCAD drawings and their paper layouts, and turns the user's
 * choices back into a dictionary for settings. LayoutsTreeVM opens the drawings through a database
 * manager and creates one DrawingRoot per drawing. Each DrawingRoot reads its layouts in tab order
 * inside a transaction and restores saved check states from DrawingSettings.CheckedLayouts. Leaf
 * changes bubble up as a change of the root's tri-state IsChecked, and setting a root pushes the
 * value down to its leaves. OverridePartDefinitionWrapper exposes an override part definition's
 * name as Property.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Windows.Input;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System.Collections.Generic;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Extensions;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// Tree of drawings filenames mapped to leaves of layouts withing said drawings.
    /// </summary>
    internal class LayoutsTreeVM : IDisposable
    {
        private readonly ReadOnlyCollection<DrawingRoot> _drawings;

        public LayoutsTreeVM(DrawingSettings drawingSettings)
        {
            using (var dbManager = drawingSettings.CreateDatabaseManager())
            {
                // Every layout name is read while dbManager is still open, because the roots keep
                // only names and check states once the using block disposes it; drawings left with
                // no layouts after the first tab is skipped are dropped.
                _drawings = dbManager.GetDatabaseInfos()
                    .Select(dbinfo => dbinfo.Name)
                    // make the tree
                    .Select(name => new DrawingRoot(dbManager.GetDatabaseInfo(name), drawingSettings))
                    // filter out all drawings w/ 0 layouts
                    .Where(d => d.Layouts.Any())
                    // convert to list
                    .ToList()
                    // make it immutable to any further changes
                    .AsReadOnly();
            }
            
            // The command is enabled while any drawing is unchecked or mixed (false or null), so
            // it turns off once every drawing reads true.
            CheckAllCommand = new RelayCommand(
                _ =>
                {
                    foreach (var drawing in Drawings)
                    {
                        drawing.IsChecked = true;
                    }
                },
                _ => Drawings.Any(d => d.IsChecked != true));
            CheckNoneCommand = new RelayCommand(
                _ =>
                {
                    foreach (var drawing in Drawings)
                    {
                        drawing.IsChecked = false;
                    }
                },
                _ => Drawings.Any(d => d.IsChecked != false));
        }

        /// <summary>
        /// Unchecked leaves are included too, each carrying its own state; a repeated filename
        /// would overwrite the earlier entry rather than throw.
        /// </summary>
        internal Dictionary<string, List<CheckedItem>> GetCheckedLayouts()
        {
            var dict = new Dictionary<string, List<CheckedItem>>();
            foreach (var drawing in Drawings)
            {
                dict[drawing.Filename] = drawing.Layouts.Select(l => new CheckedItem(l.Name) { IsChecked = l.IsChecked }).ToList();
            }
            return dict;
        }

        public ReadOnlyCollection<DrawingRoot> Drawings { get { return _drawings; } }

        public ICommand CheckAllCommand { get; }

        public ICommand CheckNoneCommand { get; }

        public void Dispose()
        {
        }
    }

    internal class DrawingRoot : ViewModelBase
    {
        public DrawingRoot(DatabaseInfo drawingInfo,
            DrawingSettings drawingSettings
        )
        {
            Filename = drawingInfo.Name;

            // The transaction and the opened layout dictionary are both disposed when the
            // constructor finishes reading.
            using (var t = drawingInfo.Database.TransactionManager.StartTransaction())
            using (var layoutDict = t.Open<DBDictionary>(
                drawingInfo.Database.LayoutDictionaryId,
                OpenMode.ForRead))
            {
                // 1st load all the unordered layouts
                var unorderedLayouts = new List<Tuple<int, LayoutLeaf>>();
                foreach (DBDictionaryEntry el in layoutDict)
                {
                    using (var layout = t.Open<Layout>(el.Value, OpenMode.ForRead))
                    {
                        // TabOrder is kept beside each leaf so the later sort can restore tab
                        // order; with tab orders 0, 1, 2 the entry with 0 is dropped and the other
                        // two remain.
                        unorderedLayouts.Add(Tuple.Create(layout.TabOrder, new LayoutLeaf(layout.LayoutName)));
                    }
                }
                // then order them by the layout object's TabOrder property
                // but drop the first one - it's Model space
                // and convert to list
                // then make it immutable to any further changes
                _layouts = unorderedLayouts.OrderBy(tpl => tpl.Item1).Skip(1).Select(tpl => tpl.Item2).ToList().AsReadOnly();
                // Any change on a leaf raises a change of this root's IsChecked, so the computed
                // tri-state is read again.
                foreach (var leaf in _layouts)
                {
                    leaf.PropertyChanged += This_PropertyChanged;
                }

                // hook up saved-from-last-time checked layouts
                List<CheckedItem> checkedLayouts;
                // Leaves with no saved entry keep the default true from LayoutLeaf, and saved
                // names with no matching leaf are ignored; if a name is saved twice, the later
                // entry wins.
                if (drawingSettings.CheckedLayouts.TryGetValue(this.Filename, out checkedLayouts))
                {
                    foreach (var join in Layouts.Join(checkedLayouts, l => l.Name, cl => cl.Name, (l, cl) => new { Layout = l, CheckedItem = cl }))
                    {
                        join.Layout.IsChecked = join.CheckedItem.IsChecked;
                    }
                }
            }
        }

        private string _filename;
        
        public string Filename
        {
            get { return _filename; }
            set
            {
                _filename = value;
                RaisePropertyChanged(nameof(Filename));
            }
        }

        public bool? IsChecked
        {
            get
            {
                // A drawing with no layouts counts as checked.
                if (!Layouts.Any()) return true;

                var result = (bool?)Layouts.First().IsChecked;
                // The first leaf's value is carried through the fold and becomes null at the first
                // disagreement, and it stays null after that: for leaves true, true, false the
                // result goes true, true, null.
                return Layouts.Aggregate(result, (a, c) => a != c.IsChecked ? (bool?)null : a);
            }
            set
            {
                // A null value becomes false through GetValueOrDefault.
                if (Layouts.Any())
                {
                    foreach (var layout in Layouts)
                    {
                        // The handler is detached during each leaf change so that only the single
                        // notification below is raised, instead of one per leaf.
                        layout.PropertyChanged -= This_PropertyChanged;
                        layout.IsChecked = value.GetValueOrDefault();
                        layout.PropertyChanged += This_PropertyChanged;
                    }
                }
                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        private readonly ReadOnlyCollection<LayoutLeaf> _layouts;
        public ReadOnlyCollection<LayoutLeaf> Layouts { get { return _layouts; } }

        private void This_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsChecked));
        }
    }

    internal class LayoutLeaf : ViewModelBase
    {
        private readonly string _name;

        public LayoutLeaf(string name)
        {
            // New leaves start checked, which is the state a layout keeps when nothing was saved
            // for it.
            _ischecked = true;
            _name = name;
        }

        public string Name { get { return _name; } }

        private bool _ischecked;
        public bool IsChecked
        {
            get
            {
                return _ischecked;
            }
            set
            {
                _ischecked = value;
                RaisePropertyChanged(nameof(IsChecked));
            }
        }
    }

    class OverridePartDefinitionWrapper : ViewModelBase
    {
        /// <summary>
        /// Held for the wrapper's lifetime, and Property reads its Name on each access.
        /// </summary>
        private readonly IOverridePartDefinition _overridePartDefinition;

        public OverridePartDefinitionWrapper(IOverridePartDefinition overridePartDefinition)
        {
            _overridePartDefinition = overridePartDefinition;
        }

        public IOverridePartDefinition OverridePartDefinition
        {
            get { return _overridePartDefinition; }
        }

        public string Property { get { return OverridePartDefinition.Name; } }
    }

    static class OverridePartDefinitionExtensions
    {
        /// <summary>
        /// Each call creates a new wrapper around the same definition.
        /// </summary>
        public static OverridePartDefinitionWrapper ToWrapper(this IOverridePartDefinition opd)
        {
            return new OverridePartDefinitionWrapper(opd);
        }
    }
}

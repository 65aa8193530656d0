/*
 * Presents drawings and their layouts as a two-level check tree. Each DrawingRoot derives a
 * three-state check from its LayoutLeaf children and pushes any value set on it down to them.
 * LayoutsTreeVM holds the drawings and offers check-all and check-none commands that set each
 * drawing's state. It also flattens the tree into a per-file dictionary of layout names with their
 * flags. TreeValuesChanged lets a leaf's change notification re-raise its parent's IsChecked so
 * bound views refresh the parent's state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.Util.LoggingTools;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class LayoutsTreeVM : CivilViewModelBase, IDisposable
    {
        #region Fields

        private readonly ReadOnlyCollection<DrawingRoot> _drawings;
        private readonly ICommand _checkAllCommand;
        private readonly ICommand _checkNoneCommand;

        #endregion

        /// <summary>
        /// Takes the items in the Model Trees and creates a dictionary to send back to the client for facilitating label generation.
        /// </summary>
        /// <returns>Returns a dictionary with the drawing file name as the key and the list of its layouts with their checked state as the item.</returns>
        internal Dictionary<string, List<CheckedItem>> GetCheckedItemDictionary()
        {
            var checkedItemDictionary = new Dictionary<string, List<CheckedItem>>();

            foreach (var drawing in Drawings)
            {
                // Assigning through the indexer means a repeated Filename overwrites the earlier
                // entry instead of throwing, so only the last drawing with that name survives.
                checkedItemDictionary[drawing.Filename] = drawing.Layouts.Select(l => new CheckedItem(l.Name){IsChecked = l.IsChecked}).ToList();
            }

            return checkedItemDictionary;
        }

        #region ICommands

        public ReadOnlyCollection<DrawingRoot> Drawings { get { return _drawings; } }

        public ICommand CheckAllCommand { get { return _checkAllCommand; } }
        private void CheckAllCommandExecute(object obj) { foreach (var d in Drawings) { d.IsChecked = true; } }
        /// <summary>
        /// Enabled while any drawing is unchecked or mixed (false or null); with no drawings it is
        /// disabled.
        /// </summary>
        private bool CheckAllCommandCanExecute(object obj) { return Drawings.Any(d => d.IsChecked != true); }

        public ICommand CheckNoneCommand { get { return _checkNoneCommand; } }
        private void CheckNoneCommandExecute(object obj) { foreach (var d in Drawings) { d.IsChecked = false; } }
        /// <summary>
        /// Enabled while any drawing is checked or mixed; a drawing with no layouts always reads
        /// true, so it keeps this enabled.
        /// </summary>
        private bool CheckNoneCommandCanExecute(object obj) { return Drawings.Any(d => d.IsChecked != false); }

        public void Dispose()
        {
        }

        #endregion
    }

    #region DrawingRoot & LayoutLeaf classes

    internal class DrawingRoot : CivilViewModelBase
    {
        private string _filename;
        public string Filename
        {
            get { return _filename; }
            set
            {
                _filename = value;
                RaisePropertyChanged("Filename");
            }
        }

        private readonly ReadOnlyCollection<LayoutLeaf> _layouts;
        public ReadOnlyCollection<LayoutLeaf> Layouts { get { return _layouts; } }

        public bool? IsChecked
        {
            get
            {
                // Seeds with the first leaf's value and keeps it while every leaf agrees; the
                // first mismatch yields null, which then never equals a bool, so null sticks. For
                // example [true, true] gives true and [true, false, true] gives null; no layouts
                // gives true.
                return Layouts.Any()
                    ? Layouts.Aggregate((bool?)Layouts.First().IsChecked, (a, c) => a == c.IsChecked ? a : null)
                    : true;
            }
            set
            {
                // A null value is applied as false, since only true maps to checked.
                if (Layouts.Any())
                    foreach (var t in Layouts)
                    {
                        // Detaching the handler while setting each leaf stops every leaf from
                        // raising a parent notification; one notification is raised after the loop
                        // instead. The handler is left attached afterwards, even if it wasn't
                        // before.
                        t.PropertyChanged -= TreeValuesChanged;
                        t.IsChecked = value == true;
                        t.PropertyChanged += TreeValuesChanged;
                    }
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Raises the parent's IsChecked for any leaf property change, whatever its name.
        /// </summary>
        private void TreeValuesChanged(object sender, PropertyChangedEventArgs e) { RaisePropertyChanged("IsChecked"); }

    }

    internal class LayoutLeaf : CivilViewModelBase
    {
        private readonly string _name;
        private bool _isChecked;

        public string Name { get { return _name; } }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value; 
                RaisePropertyChanged("IsChecked");
            }
        }
    }

    #endregion
}

// Part of the replacement for Infragistics.Win.UltraWinTree (members ViewCreator calls): a drag of the selection starting,
// whether a node has children, the images left of its text, moving it to the end of other nodes, a copy of the selected
// nodes, and a node's appearance and sort order.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public enum SortType { Default, None, Ascending, Descending }

    public partial class UltraTree
    {
        private EventHandler _selectionDragStart;

        /// <summary>The user starts dragging the selected nodes.</summary>
        public event EventHandler SelectionDragStart
        {
            add
            {
                if (_selectionDragStart == null) ItemDrag += (s, e) => _selectionDragStart?.Invoke(this, EventArgs.Empty);
                _selectionDragStart += value;
            }
            remove { _selectionDragStart -= value; }
        }
    }

    public partial class UltraTreeNode
    {
        public bool HasNodes => Nodes.Count > 0;

        /// <summary>The images shown left of the node's text.</summary>
        public List<object> LeftImages { get; } = new List<object>();

        /// <summary>Moves the node to the end of the given nodes.</summary>
        public void Reposition(TreeNodesCollection nodes) => Reposition(nodes, nodes.Count);
    }

    public partial class SelectedNodesCollection
    {
        /// <summary>A copy of the selection, which stays as it is while the tree's selection changes.</summary>
        public object Clone()
        {
            var copy = new SelectedNodesCollection(tree);
            copy.nodes.AddRange(nodes);
            return copy;
        }
    }

    public partial class Override
    {
        public Appearance NodeAppearance { get; set; } = new Appearance();

        public SortType Sort { get; set; }
    }
}

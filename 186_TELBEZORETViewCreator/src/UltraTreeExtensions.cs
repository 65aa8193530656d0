/*
 * Recursive helpers over a tree's node collections, used for searching. ExpandAll walks every
 * level and makes each node visible. SetHighlightedNodes paints matching nodes yellow and all
 * others white, and calls SetParentExpanded so every ancestor of a match is opened.
 */
using Infragistics.Win.UltraWinTree;
using System;

namespace TELBEZO.RET.ViewCreator
{
    internal static class UltraTreeExtensions
    {
        internal static void ExpandAll(this TreeNodesCollection tnc)
        {
            foreach (UltraTreeNode node in tnc)
            {
                node.Visible = true;

                if (node.HasNodes)
                {
                    ExpandAll(node.Nodes);
                }
            }
        }

        internal static void SetHighlightedNodes(this TreeNodesCollection tnc, string searchString)
        {
            foreach (UltraTreeNode node in tnc)
            {
                // Matching is a substring test that ignores case. A blank search string matches
                // nothing, so every node goes back to white.
                if (!String.IsNullOrWhiteSpace(searchString)
                    && node.Text.ToUpperInvariant().Contains(searchString.ToUpperInvariant()))
                {
                    node.Override.NodeAppearance.BackColor = System.Drawing.Color.Yellow;
                    node.SetParentExpanded();
                }
                else
                {
                    node.Override.NodeAppearance.BackColor = System.Drawing.Color.White;
                }

                if (node.HasNodes)
                {
                    SetHighlightedNodes(node.Nodes, searchString);
                }
            }
        }

        /// <summary>
        /// Walks up from the node's parent until Parent is null, expanding each ancestor. The node
        /// itself is not expanded.
        /// </summary>
        internal static void SetParentExpanded(this UltraTreeNode node)
        {
            if (node.Parent != null)
            {
                node.Parent.Expanded = true;
                SetParentExpanded(node.Parent);
            }
        }
    }
}

/*
 * Collects Infragistics tree nodes into lists by walking them breadth-first, and the helpers
 * filter that walk by selection or check state. Walks over a whole tree start at its root nodes
 * and can keep only leaves. Walks from a node return all its descendants but not the node itself.
 * Every helper returns a fully built list, not a deferred sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter {
    internal partial class UltraTreeUtils {

        internal static List<UltraTreeNode> LazyGetAllNodes(UltraTree treeArg, bool ignoreRootArg) {
            List<UltraTreeNode> myList = new List<UltraTreeNode>();
            foreach (UltraTreeNode myNode in UltraTreeUtils.CreateVisitorEnumerable(treeArg)) {
                if (ignoreRootArg) {
                    // With ignoreRootArg only leaves that have a parent are kept, and in the tree
                    // named "ultTreePrintSet" the direct children of the node keyed
                    // "EntireDrawingSetNode" are also dropped. Example: root A with leaf B and
                    // child C holding leaf D gives B, D.
                    if (myNode.Nodes.Count == 0 && myNode.Parent != null && (treeArg.Name != "ultTreePrintSet" || myNode.Parent.Key != "EntireDrawingSetNode")) {
                        myList.Add(myNode);
                    }
                } else {
                    myList.Add(myNode);
                }
            }
            return myList;
        }

        internal static List<UltraTreeNode> LazyGetSelectedNodes(UltraTree treeArg, bool ignoreRootArg) {
            List<UltraTreeNode> myList = new List<UltraTreeNode>();
            foreach (UltraTreeNode myNode in LazyGetAllNodes(treeArg, ignoreRootArg)) {
                if (myNode.Selected) {
                    myList.Add(myNode);
                }
            }
            return myList;
        }

        internal static List<UltraTreeNode> LazyGetCheckedNodes(UltraTree treeArg, bool ignoreRootArg) {
            List<UltraTreeNode> myList = new List<UltraTreeNode>();
            foreach (UltraTreeNode myNode in UltraTreeUtils.LazyGetAllNodes(treeArg, ignoreRootArg)) {
                // Any state other than Unchecked counts, so Indeterminate nodes are included here,
                // unlike LazyGetCheckedDescendentNodes, which takes only fully Checked nodes.
                if (myNode.CheckedState != CheckState.Unchecked) {
                    myList.Add(myNode);
                }
            }
            return myList;
        }
        internal static List<UltraTreeNode> LazyGetDescendentNodes(UltraTreeNode rootParentArg) {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();
            // The walk is seeded with the children of rootParentArg, so the starting node is never
            // in the result.
            nodes.AddRange(UltraTreeUtils.CreateVisitorEnumerable(rootParentArg));
            return nodes;
        }

        internal static List<UltraTreeNode> LazyGetSelectedDescendentNodes(UltraTreeNode rootParentArg) {
            List<UltraTreeNode> myList = new List<UltraTreeNode>();
            foreach (UltraTreeNode myNode in LazyGetDescendentNodes(rootParentArg)) {
                if (myNode.Selected) {
                    myList.Add(myNode);
                }
            }
            return myList;
        }

        internal static List<UltraTreeNode> LazyGetCheckedDescendentNodes(UltraTreeNode rootParentArg) {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();

            foreach (UltraTreeNode myNode in LazyGetDescendentNodes(rootParentArg)) {
                // Indeterminate nodes are excluded, so they appear in neither this list nor the
                // unchecked one below.
                if (myNode.CheckedState == CheckState.Checked) {
                    nodes.Add(myNode);
                }
            }

            return nodes;
        }

        internal static List<UltraTreeNode> LazyGetUncheckedDescendentNodes(UltraTreeNode rootParentArg) {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();

            foreach (UltraTreeNode myNode in LazyGetDescendentNodes(rootParentArg)) {
                if (myNode.CheckedState == CheckState.Unchecked) {
                    nodes.Add(myNode);
                }
            }

            return nodes;
        }

        private static IEnumerable<UltraTreeNode> CreateVisitorEnumerable(UltraTree tree) {
            // Seeding the queue with the top-level nodes gives breadth-first order: every root
            // node first, then all their children, then the next level.
            var myNodes = new Queue<UltraTreeNode>(tree.Nodes.OfType<UltraTreeNode>());

            while (myNodes.Count > 0) {
                var myNode = myNodes.Dequeue();
                // A node's children are queued before the node is yielded, so its Nodes collection
                // is read when the node is reached, not after the caller handles it.
                foreach (UltraTreeNode childNode in myNode.Nodes) {
                    myNodes.Enqueue(childNode);
                }
                yield return myNode;
            }
        }

        private static IEnumerable<UltraTreeNode> CreateVisitorEnumerable(UltraTreeNode parentNode) {
            // Same breadth-first walk, but seeded with parentNode's children, so parentNode itself
            // is never yielded and a leaf yields nothing.
            var myNodes = new Queue<UltraTreeNode>(parentNode.Nodes.OfType<UltraTreeNode>());

            while (myNodes.Count > 0) {
                var myNode = myNodes.Dequeue();
                foreach (UltraTreeNode childNode in myNode.Nodes) {
                    myNodes.Enqueue(childNode);
                }
                yield return myNode;
            }
        }
    }
}

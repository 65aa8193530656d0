// Replacement for Infragistics.Win.UltraWinTree.NodeEnumerator: the enumerator of a node collection.
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    public class NodeEnumerator : DisposableObjectEnumeratorBase, IEnumerator<UltraTreeNode>
    {
        public NodeEnumerator(IEnumerable<UltraTreeNode> nodes) : base(nodes) { }

        public new UltraTreeNode Current => (UltraTreeNode)base.Current;
    }
}

// Replacement for Infragistics.Win.UltraWinTree.TreeNodesCollection's key indexer (ModelCompare): the node of that key
// among these nodes; a key none has is an error.
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinTree
{
    public partial class TreeNodesCollection
    {
        public UltraTreeNode this[string key] => nodes.FirstOrDefault(n => n.Key == key) ?? throw new KeyNotFoundException("No node has the key " + key + ".");
    }
}

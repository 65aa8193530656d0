// Replacement for Infragistics.Win.UltraWinTree.Override: the selection kind, image size and row height a tree or node asks for.
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
    public partial class Override
    {
        public SelectType SelectionType { get; set; }

        public Size ImageSize { get; set; }

        /// <summary>The node's height in pixels; 0 or less keeps the tree's own.</summary>
        public int ItemHeight { get; set; }
    }
}

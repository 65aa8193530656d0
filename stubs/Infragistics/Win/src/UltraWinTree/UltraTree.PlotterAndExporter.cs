// Replacement for Infragistics.Win.UltraWinTree.UltraTree: the members PlotterAndExporter sets.
namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree
    {
        /// <summary>Hook handed the elements a node is drawn with; the TreeView draws its nodes itself, so it is kept only.</summary>
        public Infragistics.Win.IUIElementCreationFilter CreationFilter { get; set; }

        /// <summary>The node that has the focus.</summary>
        public UltraTreeNode ActiveNode { get; set; }
    }
}

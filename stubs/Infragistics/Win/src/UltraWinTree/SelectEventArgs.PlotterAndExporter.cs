// Replacement for Infragistics.Win.UltraWinTree.SelectEventArgs: the nodes selected after the change.
namespace Infragistics.Win.UltraWinTree
{
    public partial class SelectEventArgs
    {
        public SelectedNodesCollection NewSelections { get; set; }
    }
}

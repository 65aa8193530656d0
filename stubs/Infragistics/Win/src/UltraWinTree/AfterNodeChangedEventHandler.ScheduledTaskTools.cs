// Replacement for Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler: handles AfterCheck.
namespace Infragistics.Win.UltraWinTree
{
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
}

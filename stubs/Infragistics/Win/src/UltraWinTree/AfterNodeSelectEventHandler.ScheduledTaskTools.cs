// Replacement for Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler: handles AfterSelect.
namespace Infragistics.Win.UltraWinTree
{
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
}

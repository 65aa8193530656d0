// Replacement for Infragistics.Win.UltraWinTree.BeforeCheckEventHandler: handles BeforeCheck.
namespace Infragistics.Win.UltraWinTree
{
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
}

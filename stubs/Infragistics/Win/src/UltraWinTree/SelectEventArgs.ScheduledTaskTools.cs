// Replacement for Infragistics.Win.UltraWinTree.SelectEventArgs: raised after the tree's selection changed (the tree's
// SelectedNodes holds the new selection).
using System;

namespace Infragistics.Win.UltraWinTree
{
    public partial class SelectEventArgs : EventArgs
    {
    }
}

// Replacement for Infragistics.Win.UltraWinGrid.HeaderBase: a header's caption and place among the others.
namespace Infragistics.Win.UltraWinGrid
{
    public abstract class HeaderBase
    {
        public abstract string Caption { get; set; }
        public abstract int VisiblePosition { get; set; }
    }
}

// Replacement for Infragistics.Win.UltraWinGrid.HeaderUIElement: the drawn header of a column, which knows its header.
namespace Infragistics.Win.UltraWinGrid
{
    public class HeaderUIElement : UIElement
    {
        public HeaderUIElement(ColumnHeader header) : base((UIElement)null) { Header = header; }

        public ColumnHeader Header { get; }
    }
}

// Replacement for the Infragistics.Win.UltraWinGrid enumerations the products set.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy, Card }
    public enum ScrollStyle { Default, Deferred, Immediate }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag, SingleAutoDrag }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
}

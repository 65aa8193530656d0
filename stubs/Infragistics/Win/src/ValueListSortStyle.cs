// Replacement for Infragistics.Win.ValueListSortStyle: the order a value list shows its items in.
namespace Infragistics.Win
{
    public enum ValueListSortStyle { None, Ascending, Descending }
}

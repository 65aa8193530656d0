// Stand-in for Autodesk.Civil.TableSortingOrderType: the order a table style sorts its rows in.
namespace Autodesk.Civil
{
    public enum TableSortingOrderType
    {
        Ascending,
        Descending
    }
}

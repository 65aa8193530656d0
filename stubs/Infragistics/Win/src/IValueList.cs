// Replacement for Infragistics.Win.IValueList: the items a cell chooses from.
namespace Infragistics.Win
{
    public interface IValueList
    {
        int ItemCount { get; }
        object GetValue(int index);
    }
}

// Replacement for Infragistics.Win.UltraWinDataSource.UltraDataColumn.
namespace Infragistics.Win.UltraWinDataSource
{
    public partial class UltraDataColumn
    {
        public UltraDataColumn(string key) { Key = key; }

        public string Key { get; }
    }
}

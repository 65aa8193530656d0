// Replacement for Infragistics.Win.UltraWinDataSource.UltraDataBand: a band of columns and child bands.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDataSource
{
    public partial class UltraDataBand
    {
        public UltraDataBand(string key) { Key = key; }

        public string Key { get; set; }
        public ItemList<UltraDataColumn> Columns { get; } = new ItemList<UltraDataColumn>();
        public ItemList<UltraDataBand> ChildBands { get; } = new ItemList<UltraDataBand>();
    }

    /// <summary>The band's columns or child bands; the designer adds them as objects.</summary>
    public partial class ItemList<T> : List<T>
    {
        public void AddRange(object[] items) { foreach (var item in items) Add((T)item); }
    }
}

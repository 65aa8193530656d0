// Replacement for Infragistics.Win.UltraWinDataSource.UltraDataRow and UltraDataRowsCollection (members ModelCompare
// calls): rows of a band, each holding its values in the band's column order and its child rows per child band.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataRow
    {
        private readonly List<UltraDataRowsCollection> childRows = new List<UltraDataRowsCollection>();

        internal UltraDataRow(UltraDataBand band, object[] values)
        {
            Band = band;
            Values = values;
            foreach (UltraDataBand child in band.ChildBands) childRows.Add(new UltraDataRowsCollection(child));
        }

        public UltraDataBand Band { get; }
        public object[] Values { get; }
        public object this[int column] => column < Values.Length ? Values[column] : null;
        public UltraDataRowsCollection GetChildRows(int childBandIndex) => childRows[childBandIndex];
    }

    public class UltraDataRowsCollection : List<UltraDataRow>
    {
        internal UltraDataRowsCollection(UltraDataBand band) { Band = band; }

        public UltraDataBand Band { get; }

        public UltraDataRow Add(object[] values)
        {
            var row = new UltraDataRow(Band, values);
            Add(row);
            return row;
        }
    }

    public partial class UltraDataSource
    {
        private UltraDataRowsCollection rows;
        public UltraDataRowsCollection Rows => rows ?? (rows = new UltraDataRowsCollection(Band));
    }

    public partial class ItemList<T>
    {
        /// <summary>Adds a column or child band of that key (the item type's constructor takes the key).</summary>
        public T Add(string key)
        {
            var item = (T)System.Activator.CreateInstance(typeof(T), key);
            Add(item);
            return item;
        }
    }
}

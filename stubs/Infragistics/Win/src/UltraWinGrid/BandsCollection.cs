// Replacement for Infragistics.Win.UltraWinGrid.BandsCollection: a grid's bands (one over a data table; a band for each
// level of a bound list of objects).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class BandsCollection
    {
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();

        internal BandsCollection() { }

        internal BandsCollection(UltraGridBand band) { _bands.Add(band); }

        public int Count => _bands.Count;
        public UltraGridBand this[int index] => _bands[index];
    }
}

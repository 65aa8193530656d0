// Replacement for Infragistics.Win.UltraWinGrid.BandsCollection: a grid's bands (the replacement shows one).
namespace Infragistics.Win.UltraWinGrid
{
    public class BandsCollection
    {
        private readonly UltraGridBand _band;

        internal BandsCollection(UltraGridBand band) { _band = band; }

        public int Count => 1;
        public UltraGridBand this[int index] => index == 0 ? _band : throw new System.ArgumentOutOfRangeException(nameof(index));
    }
}

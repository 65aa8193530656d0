// Replacement for Infragistics.Win.UltraWinDataSource.UltraDataSource: a data source component with a root band.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
    public partial class UltraDataSource : Component, ISupportInitialize
    {
        public UltraDataSource() { }
        public UltraDataSource(IContainer container) { container?.Add(this); }

        public UltraDataBand Band { get; } = new UltraDataBand("Band 0");

        public void BeginInit() { }
        public void EndInit() { }
    }
}

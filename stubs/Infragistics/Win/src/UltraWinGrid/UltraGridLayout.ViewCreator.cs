// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridLayout and UltraGridOverride (members ViewCreator
// calls): bands a designer adds, fixed headers, column auto-sizing and the look of active rows and fixed cells.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridLayout
    {
        public BandsSerializer BandsSerializer { get; } = new BandsSerializer();

        public bool UseFixedHeaders { get; set; }

        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType) => PerformAutoResizeColumns(sizeHiddenColumns, autoSizeType, false);

        /// <summary>Fits the columns' widths to their contents (and headers).</summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader)
        {
            Grid?.View.AutoResizeColumns(autoSizeType == PerformAutoSizeType.None
                ? DataGridViewAutoSizeColumnsMode.ColumnHeader
                : includeHeader ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
        }
    }

    /// <summary>The bands a designer adds to a layout; the grid's own bands come from its data source.</summary>
    public class BandsSerializer
    {
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();

        public void Add(UltraGridBand band) => _bands.Add(band);
    }

    public partial class UltraGridOverride
    {
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();

        public Appearance FixedHeaderAppearance { get; set; } = new Appearance();

        public Appearance FixedCellAppearance { get; set; } = new Appearance();

        public Color FixedCellSeparatorColor { get; set; }

        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }

        public AllowColMoving AllowColMoving { get; set; }

        public AllowAddNew AllowAddNew { get; set; }

        public DefaultableBoolean AllowDelete { get; set; }

        public RowSizing RowSizing { get; set; }
    }
}

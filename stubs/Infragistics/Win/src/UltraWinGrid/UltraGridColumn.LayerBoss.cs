// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridColumn: how its cells show, take clicks and edits,
// their default value and the list they choose from; a column added to the band holds its own values.
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridColumn
    {
        private bool _hidden;
        private int _width;

        internal UltraGrid Grid { get; }
        internal bool IsUnbound { get; set; }

        public System.Type DataType { get; set; } = typeof(string);
        public ColumnStyle Style { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public Activation CellActivation { get; set; }
        public object DefaultCellValue { get; set; }
        public IValueList ValueList { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        public bool Hidden
        {
            get => _hidden;
            set { _hidden = value; Grid.Show(this); }
        }

        public int Width
        {
            get => _width;
            set { _width = value; Grid.Show(this); }
        }
    }
}

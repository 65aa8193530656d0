// Part of the replacement for Infragistics.Win.UltraWinGrid.UltraGridCell: whether it can be edited (its column's unless
// set), the list it chooses from, and the value of a cell in a column added to the band (the column's default until set).
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridCell
    {
        private Activation? _activation;
        private bool _hasValue;
        private object _value;

        public Activation Activation
        {
            get => _activation ?? Column.CellActivation;
            set => _activation = value;
        }

        public IValueList ValueListResolved => Column.ValueList;

        internal object UnboundValue
        {
            get => _hasValue ? _value : Column.DefaultCellValue;
            set { _value = value; _hasValue = true; Row.Grid.Show(this); }
        }
    }
}

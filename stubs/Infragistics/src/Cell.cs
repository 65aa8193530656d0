// Replacement for Infragistics.Windows.DataPresenter.Cell: a cell of a record.
namespace Infragistics.Windows.DataPresenter
{
    public class Cell
    {
        internal Cell(Record record) { Record = record; }

        public Record Record { get; }
    }
}

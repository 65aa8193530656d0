// Stands in for more of SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs (members StyleManager calls): the
// entry of the cell about to be edited.
namespace SpreadsheetGear.Windows.Controls
{
    public partial class CellBeginEditEventArgs
    {
        public string Entry { get; set; }
    }
}

// Replacement for Infragistics.Win.UltraWinGrid.ColumnStyle: how a column's cells show and are edited.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ColumnStyle { Default, Edit, CheckBox, DropDown, DropDownList, Button, EditButton }
}

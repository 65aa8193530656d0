// Part of the replacement for Infragistics.Win.UltraWinGrid (enums ViewCreator uses): grid actions, sort indicators,
// fixed headers, column moving, adding rows, row sizing and column auto-sizing.
namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraGridAction { EnterEditMode, ExitEditMode, PageDownCell, PageUpCell }

    public enum SortIndicator { None, Ascending, Descending, Disabled }

    public enum FixedHeaderIndicator { Default, Button, None }

    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }

    public enum AllowAddNew { Default, No, Yes, FixedAddRowOnTop, FixedAddRowOnBottom }

    public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree }

    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
}

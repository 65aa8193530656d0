// Replacement for the Infragistics.Win.UltraWinGrid enumerations ParameterJammer sets: whether a cell can be edited, how
// a cell is shown, how columns fill the grid and what a rows refresh does.
namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum ColumnStyle { Default, Edit, DropDownList }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum RefreshRow { None, FireInitializeRow, RefreshDisplay }
}

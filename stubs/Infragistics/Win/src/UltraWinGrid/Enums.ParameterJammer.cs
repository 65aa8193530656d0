// Replacement for the Infragistics.Win.UltraWinGrid enumerations ParameterJammer sets: how columns fill the grid and what a
// rows refresh does.
namespace Infragistics.Win.UltraWinGrid
{
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum RefreshRow { None, FireInitializeRow, RefreshDisplay }
}

// Written from its callers, the perpendicular grading window (003): the texts it shows with an error or a question.
namespace TELBEZO.CIM.AutoGrader
{
    internal static class Constants
    {
        internal const string STR_PerpendicularGradingWindow_Exception_btnCancel_Click = "Perpendicular grading window: Cancel";
        internal const string STR_PerpendicularGradingWindow_Exception_btnOK_Click = "Perpendicular grading window: OK";
        internal const string STR_PerpendicularGradingWindow_Exception_btnSaveAndClose_Click = "Perpendicular grading window: Save and close";
        internal const string STR_PerpendicularGradingWindow_Exception_perpendicularDataGrid_SizeChanged = "Perpendicular grading window: resizing the grid";
        internal const string STR_PerpendicularGradingWindow_Exception_rdGradeExiting_Checked = "Perpendicular grading window: choosing the lines to grade";
        internal const string STR_PerpendicularGradingWindow_LineCreateChanged_Caption = "Lines to grade";
        internal const string STR_PerpendicularGradingWindow_LineCreateMethodChanged = "This family has been run. Changing the lines to grade means it must be run again. Continue?";
        internal const string STR_SimplePerpendicularGradingWindow_Exception_btnCancel_Click = "Perpendicular grading window: Cancel";
        internal const string STR_SimplePerpendicularGradingWindow_Exception_btnOK_Click = "Perpendicular grading window: OK";
    }
}

// Stands in for the SpreadsheetGear enumerations SurveyTemplateManager sets (HAlign, SheetVisibility and the validation kinds).
namespace SpreadsheetGear
{
    public enum HAlign { General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }
    public enum SheetVisibility { Visible, Hidden, VeryHidden }
    public enum ValidationType { AnyValue, WholeNumber, Decimal, List, Date, Time, TextLength, Custom }
    public enum ValidationAlertStyle { Stop, Warning, Information }
    public enum ValidationOperator { Between, NotBetween, Equal, NotEqual, Greater, Less, GreaterOrEqual, LessOrEqual }
}

// CategoryItem's members that SpreadsheetFunctions calls and no piece holds.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryItem
    {
        /// <summary>A category that is not a model category is not offered in the category selector.</summary>
        internal bool HideInToolSelector() => !IsSchedule && Category.CategoryType != Autodesk.Revit.DB.CategoryType.Model;
        internal bool GetIsQuantitySchedule() => IsSchedule && !IsKeySchedule;
        /// <summary>A schedule of several categories: its rows are read from the model's instances, not from category data.</summary>
        internal bool GetIsCoordinationReviewSchedule() => IsMultiCategory;
    }
}

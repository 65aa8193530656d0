namespace TELBEZO.RET.SheetAssistant.Models
{
    /// <summary>
    /// Written from its caller: whether the sheet's views are duplicated with their detailing.
    /// </summary>
    internal partial class DuplicateSheetType
    {
        public bool WithDetailing { get; set; }
    }
}

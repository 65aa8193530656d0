namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The field formatting view model's construction (written from its callers): one column's formatting.
    /// </summary>
    internal partial class FieldFormattingViewModel
    {
        internal FieldFormattingViewModel(DataColumn dataColumn) : base(Commands.GetAddIn(), "Field Formatting")
        {
            SelectedDataColumn = dataColumn;
        }
    }
}

using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The filter detail view model's construction (written from its callers): a filter text edited over a window.
    /// </summary>
    internal partial class FilterDetailViewModel
    {
        internal FilterDetailViewModel(string filterText, Window owner) : base(Commands.GetAddIn(), "Filter")
        {
            _owner = owner;
            FilterText = filterText;
        }

        internal Window GetParentControl() => Owner;
    }
}

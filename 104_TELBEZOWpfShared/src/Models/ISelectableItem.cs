namespace TELBEZO.Wpf.Shared.Models
{
    /// <summary>
    /// Defines and ISelectable item.
    /// </summary>
    public interface ISelectableItem
    {
        /// <summary>
        /// Indicates whether an item is selected.
        /// </summary>
        bool IsSelected { get; set; }
    }
}

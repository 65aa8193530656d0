namespace TELBEZO.Wpf.Shared.Models
{
    /// <summary>
    /// Defines and ICheckable item.
    /// </summary>
    public interface ICheckableItem
    {
        /// <summary>
        /// Indicates whether an item is checked.
        /// </summary>
        bool? IsChecked { get; set; }
    }
}

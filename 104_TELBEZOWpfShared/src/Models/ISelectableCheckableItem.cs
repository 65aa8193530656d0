namespace TELBEZO.Wpf.Shared.Models
{
    /// <summary>
    /// An item of a list that can be both selected and checked.
    /// </summary>
    public interface ISelectableCheckableItem : ISelectableItem, ICheckableItem
    {
        string Name { get; set; }
    }
}

using System.ComponentModel;

namespace TELBEZO.Util.WPF
{
    /// <summary>
    /// An object a WPF view binds to: it tells the view when a property changes.
    /// </summary>
    public interface IViewModelObject : INotifyPropertyChanged
    {
    }
}

using System.ComponentModel;

namespace TELBEZO.Util.WPF
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a named property, or for all of them when
    /// the name is null or empty.
    /// </summary>
    public abstract class ViewModelObject : IViewModelObject
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

using System.ComponentModel;

namespace TELBEZO.Util.WPF
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a named property, or for all of them when
    /// the name is null or empty. A view model shown in a checked list also carries its check state
    /// (null: partly checked) and whether it is selected; setting the check state goes through
    /// Set_IsChecked, which a view model overrides to pass the state on (DataWizard's groups and filters).
    /// </summary>
    public abstract class ViewModelObject : IViewModelObject
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool? _IsChecked;

        public bool? IsChecked
        {
            get { return _IsChecked; }
            set
            {
                Set_IsChecked(value);
                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        public bool IsSelected { get; set; }

        protected virtual void Set_IsChecked(bool? value)
        {
            _IsChecked = value;
        }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Base for bindable classes: SetProperty stores a new value and raises PropertyChanged only when
 * it differs, naming the caller's property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Wrappers
{
    public class BindableBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The empty delegate lets SetProperty invoke the event with no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        protected virtual void SetProperty<T>(ref T member, T val,
            [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(member, val)) return;
            member = val;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected internal virtual void OnPropertyChanged([CallerMemberName]
            string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

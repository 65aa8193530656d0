/*
 * A named item with check and selection flags, serializable with Json.NET, that notifies bound
 * views whenever either flag is assigned.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    [JsonObject]
    internal class CheckedItem : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _IsChecked;
        private bool _IsSelected;

        public CheckedItem(string name)
        {
            Name = name;
        }

        public static CheckedItem Create(string name)
        {
            return new CheckedItem(name);
        }
        
        /// <summary>
        /// Both generic factories let the type argument be inferred from the value passed.
        /// </summary>
        public static CheckedItem<T> Create<T>(string name, T value)
        {
            return new CheckedItem<T>(name, value);
        }
        
        public static CheckedItem<T> Create<T>(T value)
        {
            return new CheckedItem<T>(value);
        }


        /// <summary>
        /// The setter is private, so after construction only this class or Json.NET, through this
        /// attribute, can change the name.
        /// </summary>
        [JsonProperty]
        public virtual string Name { get; private set; }

        [JsonProperty]
        public bool IsChecked
        {
            get { return _IsChecked; }
            // Like IsSelected, this raises the event on every assignment, even when the value is
            // unchanged.
            set
            {
                _IsChecked = value;
                RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                RaisePropertyChanged();
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills prop with the calling setter's name, such as "IsSelected"; with
        /// no subscribers nothing is raised.
        /// </summary>
        private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }
    }
}

/*
 * Defines a named, JSON-serializable list entry with check and selection flags, plus static
 * factories and a generic subclass that adds a Value. Each flag raises PropertyChanged with its
 * own name on every assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    [JsonObject]
    internal class CheckedItem : INotifyPropertyChanged
    {
        public CheckedItem([NotNull] string name)
        {
            Name = name;
        }

        public static CheckedItem Create([NotNull] string name)
        {
            return new CheckedItem(name);
        }

        public static CheckedItem<T> Create<T>([NotNull] string name, T value)
        {
            return new CheckedItem<T>(name, value);
        }

        public static CheckedItem<T> Create<T>(T value)
        {
            return new CheckedItem<T>(value);
        }
        
        /// <summary>
        /// The setter is private, so after construction only Json.NET, through JsonProperty, can
        /// assign Name during deserialization.
        /// </summary>
        [JsonProperty, NotNull]
        public virtual string Name { get; private set; }
        
        private bool _isChecked;

        [JsonProperty]
        public bool IsChecked
        {
            get => _isChecked;
            // There is no equality check, so assigning the same value still notifies every
            // listener.
            set
            {
                _isChecked = value;
                OnPropertyChanged();
            }
        }

        private bool _isSelected;

        [JsonProperty]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills prop with the calling property's name, so no setter passes it
        /// explicitly.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string prop = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
    }

    [JsonObject]
    internal partial class CheckedItem<T> : CheckedItem
    {
        public CheckedItem([NotNull] string name, T value)
            : base(name)
        {
            Value = value;
        }

        [JsonProperty]
        public T Value { get; private set; }
    }
}

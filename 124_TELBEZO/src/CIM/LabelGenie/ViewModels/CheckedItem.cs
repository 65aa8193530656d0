/*
 * Represents a named list entry with notifying IsChecked and IsSelected flags, serialized by
 * Json.NET. A generic subclass adds a typed Value. Static Create overloads build either form, and
 * for the generic form T is inferred from the argument.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    ///     Custom class to represent an item with a checkbox property.
    /// </summary>
    [JsonObject]
    internal class CheckedItem : INotifyPropertyChanged
    {
        #region Constructors

        public CheckedItem(string name)
        {
            this.Name = name;
        }

        public static CheckedItem Create(string itemValue)
        {
            return new CheckedItem(itemValue);
        }

        public static CheckedItem<T> Create<T>(string itemValue, T itemTag)
        {
            return new CheckedItem<T>(itemValue, itemTag);
        }

        public static CheckedItem<T> Create<T>(T itemTag)
        {
            return new CheckedItem<T>(itemTag);
        }

        #endregion

        #region Properties

        /// <summary>
        /// JsonProperty on a member with a private setter lets Json.NET read and set it even though
        /// other code cannot.
        /// </summary>
        [JsonProperty]
        public virtual string Name { get; private set; }

        [JsonProperty]
        public bool IsChecked
        {
            get => this.isChecked;
            // Notifies on every assignment, even when the value does not change, so listeners such
            // as the list view model also run for repeated values.
            set
            {
                this.isChecked = value;
                this.RaisePropertyChanged();
            }
        }

        [JsonProperty]
        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                this.RaisePropertyChanged();
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, for example "IsChecked",
        /// which is the name listeners compare against.
        /// </summary>
        void RaisePropertyChanged([CallerMemberName] string prop = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
        #endregion

        #endregion

        bool isChecked;

        bool isSelected;
    }

    /// <summary>
    ///     Generic version of CheckedItem to support any object is an item's Tag property.
    /// </summary>
    [JsonObject]
    internal class CheckedItem<T> : CheckedItem
    {
        public CheckedItem(string name, T itemTag) : base(name)
        {
            this.Value = itemTag;
        }

        /// <summary>
        /// Items built only from a tag get an empty Name.
        /// </summary>
        public CheckedItem(T itemTag) : base("")
        {
            this.Value = itemTag;
        }

        #region Properties

        [JsonProperty]
        public T Value { get; private set; }

        #endregion
    }
}

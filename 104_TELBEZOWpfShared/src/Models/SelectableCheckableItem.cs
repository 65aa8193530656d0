using System.ComponentModel;
using System.Xml.Serialization;

namespace TELBEZO.Wpf.Shared.Models
{
    /// <summary>
    /// Class SelectableCheckableItem.
    /// </summary>
    public class SelectableCheckableItem : INotifyPropertyChanged, ISelectableCheckableItem, ISelectableItem, ICheckableItem
    {
        #region Data Members

        /// <summary>
        /// The is checked.
        /// </summary>
        protected bool? _isChecked;

        /// <summary>
        /// The is selected.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// The name.
        /// </summary>
        private string _name;
        #endregion Data Members

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>The is checked.</value>
        public bool? IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                // Setting the same value raises no notification. A subclass override of
                // SetIsChecked runs before the event fires.
                if (_isChecked != value)
                {
                    SetIsChecked(value);
                    // The event names IsChecked even if an override of SetIsChecked stores a
                    // different value.
                    RaisePropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                // Unlike the other setters, this one raises PropertyChanged even when the value is
                // unchanged.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableCheckableItem" /> class.
        /// </summary>
        public SelectableCheckableItem()
        {
            // New items start checked rather than null or false.
            _isChecked = true;
        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events

        #region Methods

        #region Methods

        /// <summary>
        /// Sets is checked.
        /// </summary>
        /// <param name="value">The value.</param>
        protected virtual void SetIsChecked(bool? value)
        {
            // This is the extension point for subclasses. It is called only from the IsChecked
            // setter, and only when the value actually changes.
            _isChecked = value;
        }
        #endregion Methods

        #region Overrides

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if the specified object  is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is SelectableCheckableItem)
                {
                    var additionalFile = (SelectableCheckableItem)obj;

                    // Two items are equal only by Name, case-sensitive. An item with a null Name
                    // never equals anything, not even itself.
                    return Name != null && Name.Equals(additionalFile.Name);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object" />.</returns>
        public override int GetHashCode()
        {
            // The hash follows Name, as Equals does, so equal items share a hash.
            return Name == null ? base.GetHashCode() : Name.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // ToString never returns null, so a null Name shows as blank text.
            if (Name == null)
            {
                return string.Empty;
            }
            else
            {
                return Name;
            }
        }
        #endregion Overrides

        #region Events

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="property">The property.</param>
        public void RaisePropertyChanged(string property)
        {
            // Handlers are invoked synchronously on the thread that set the property.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        #endregion Events
        #endregion Methods
    }
}

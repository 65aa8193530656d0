/*
 * Wraps a value of any type with checked and enabled flags for a checkable list, raising
 * PropertyChanged with the property's name whenever Item, IsChecked or IsEnabled is set, even when
 * the new value equals the old one.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.UserControls
{
    public class CheckedListItem<T> : INotifyPropertyChanged
    {
        #region Data Members

        private bool _isChecked;

        private bool _isEnabled;

        private T _item;


        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors
        /// <summary>
        /// Starts with the type's default item, unchecked and enabled, which matches the other
        /// constructor's default flags.
        /// </summary>
        public CheckedListItem()
        {
            _item = default(T);
            _isChecked = false;
            _isEnabled = true;
        }

        /// <summary>
        /// Sets the fields directly, so no PropertyChanged fires during construction.
        /// </summary>
        public CheckedListItem(T item, bool isChecked = false, bool isEnabled = true)
        {
            _item = item;
            _isChecked = isChecked;
            _isEnabled = isEnabled;
        }
        #endregion

        #region Properties

        public T Item { get => _item;
            set {
                _item = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
            }
        }

        public bool IsChecked {
            get => _isChecked;
            set {
                _isChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }

        public bool IsEnabled {
            get => _isEnabled;
            set {
                _isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsEnabled"));
            }
        }

        #endregion

    }
}

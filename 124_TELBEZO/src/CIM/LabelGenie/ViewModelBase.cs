/*
 * Base view model that raises PropertyChanged for bindings and exposes the visibility of the
 * licensing controls, based on whether Common reports a license checker subscription.
 */
using System.ComponentModel;
using System.Windows;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie
{
    class ViewModelBase : INotifyPropertyChanged
    {
        #region Constructor
        internal ViewModelBase()
        {
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the caller's name, so a setter of Title can call
        /// RaisePropertyChanged() with no argument.
        /// </summary>
        internal virtual void RaisePropertyChanged([CallerMemberName] string property = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion // INotifyPropertyChanged Members

        #region Controls
        public Visibility LicensingVisibility
        {
            get
            {
                // Computed on each read; bindings see a change only when PropertyChanged is raised
                // for LicensingVisibility.
                if (Common.IsLicenseCheckerSubscribed())
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        #endregion
    }
}

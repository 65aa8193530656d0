/*
 * Backs the filter detail dialog by keeping the owning window, which is fixed for the object's
 * lifetime, and the filter pattern text being edited, which notifies bindings whenever it is
 * replaced.
 */
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// Class for filter detail view model.
    /// </summary>
    ///
    internal partial class FilterDetailViewModel : CivilViewModelBase
    {
        #region Member Variables

        private readonly Window _owner;

        private string _filterText;

        #endregion Member Variables


        #region Properties

        public Window Owner
        {
            get { return _owner; }
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                _filterText = value;
                RaisePropertyChanged(nameof(FilterText));
            }
        }

        #endregion Properties
    }
}

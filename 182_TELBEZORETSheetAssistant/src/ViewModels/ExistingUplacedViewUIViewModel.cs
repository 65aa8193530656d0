using TELBEZO.Revit.Shared.ViewModels;
using TELBEZO.RET.SheetAssistant.Models;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// Holds the list of unplaced views and the one chosen from it.
    /// </summary>
    public class ExistingUplacedViewUIViewModel : RevitMainViewModelBase
    {
        private ObservableCollection<UnPlacedViewType> _UnPlacedViews;
        /// <summary>
        /// The Data source for the Unplaced Views Data combo box
        /// </summary>
        public ObservableCollection<UnPlacedViewType> UnPlacedViewsDataSource
        {
            get
            {
                return _UnPlacedViews;
            }
            set
            {
                // Unlike the view template source, replacing this list does not reset the
                // selection, so a view from the old list can stay selected.
                _UnPlacedViews = value; 
                RaisePropertyChanged(nameof(UnPlacedViewsDataSource));
            }
        }

        private UnPlacedViewType _SelectedUnPlacedView;
        /// <summary>
        /// The unplaced view, as selected from the Data Source
        /// </summary>
        public UnPlacedViewType SelectedUnPlacedView
        {
            get
            {
                return _SelectedUnPlacedView;
            }
            set
            {

                // Null is accepted here, so callers must handle having no view selected.
                _SelectedUnPlacedView = value;
                RaisePropertyChanged(nameof(SelectedUnPlacedView));
            }
        }
        private bool _ComboEnabled = true;

        /// <summary>
        /// Gets or sets whether the combobox on the UI is enabled or not.
        /// </summary>
        public bool ComboEnabled
        {
            get
            {
                return _ComboEnabled;
            }
            set
            {
                // No change notification is raised, so set this before binding.
                _ComboEnabled = value;
            }
        }
    }
}

/*
 * Holds the list of unplaced views offered for selection, the selected view and a combo-enable
 * flag. Unlike the duplication model, assigning the list leaves the current selection as it is.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.Revit.Shared.ViewModels;
using System.Collections.ObjectModel;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    public partial class ExistingUplacedViewUIViewModel : RevitMainViewModelBase
    {
        private ObservableCollection<UnPlacedViewType> unPlacedViewsDataSource;
        private UnPlacedViewType selectedUnPlacedView;
        private bool comboEnabled;
        public ObservableCollection<UnPlacedViewType> UnPlacedViewsDataSource
        {
            get => unPlacedViewsDataSource;
            set
            {
                unPlacedViewsDataSource = value;
                this.RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5074));
            }
        }
        public UnPlacedViewType SelectedUnPlacedView
        {
            get => selectedUnPlacedView;
            set
            {
                // Has no equality or null check, so any value is accepted and every assignment
                // raises the notification below.
                selectedUnPlacedView = value;
                this.RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5124));
            }
        }
        public bool ComboEnabled
        {
            get => comboEnabled;
            set
            {
                // Stored without raising a change notification.
                comboEnabled = value;
            }
        }
    }
}

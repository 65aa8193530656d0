using System.Collections.ObjectModel;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// What the main view model's callers use and the file lacks (written from its callers: the window creates it in its
    /// XAML and its buttons and lists call these).
    /// </summary>
    internal partial class MainViewModel
    {
        /// <summary>
        /// Made by the window's XAML on the add-in the command made: the lists start empty, the alignment lists with
        /// their placeholder, and the commands run the apply and new-sheet actions.
        /// </summary>
        public MainViewModel() : base(App.AddIn)
        {
            _HAlignmentDataLoadConfig = new ObservableCollection<string>();
            _vAlignmentDataLoadConfig = new ObservableCollection<string>();
            _HAlignmentDataSourceSheets = new ObservableCollection<string>();
            _vAlignmentDataSourceSheets = new ObservableCollection<string>();
            _newSheetTypes = new ObservableCollection<NewSheetType>();
            _duplicateSheetTypes = new ObservableCollection<DuplicateSheetType>();
            ClearControlPri2(PageType.Page_LoadConfiguration);
            ClearControlPri2(PageType.Page_SourceSheets);

            ApplyCommand = new RelayCommand(OnApplyDropClick, null, this, "Apply");
            NewSheetCommand = new RelayCommand(OnNewSheet, null, this, "New Sheet");
        }

        /// <summary>
        /// The window's start, once its XAML has made this view model: the licence (a refusal throws
        /// LicenseNotFoundException, which the command catches) and analytics, then the document's view types and
        /// unplaced views that the new sheets' rows offer.
        /// </summary>
        public void Refresh()
        {
            InitializeGlobal();
            RefreshViewTypeLists();
        }

        /// <summary>
        /// A picked view whose type may be aligned (enable) offers every alignment, "As Selected" among them; any other
        /// offers the fixed ones only.
        /// </summary>
        public void EnableAlignmentComboBoxes(bool enable, PageType pageType)
        {
            InitializeHAlignmentPage2(pageType);
            InitializeVAlignmentPage(enable, pageType);
        }

        /// <summary>
        /// A view picked on one preview clears what was picked on the other one.
        /// </summary>
        public void DisableRecentTabsSelectionsOfUnrelatedTabPages(PageType pageType)
        {
            ClearControlPri2(pageType == PageType.Page_LoadConfiguration ? PageType.Page_SourceSheets : PageType.Page_LoadConfiguration);
        }
    }
}

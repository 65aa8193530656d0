/*
 * Backs a duplication dialog by holding a list of view template choices, the chosen template, a
 * detailing flag, a combo-enable flag and a name suffix. Assigning the list also selects its first
 * entry and raises one change notification. Changing the selection raises its own notification.
 * The flag and suffix setters only store values and raise no notification.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.Revit.Shared.ViewModels;
using System.Collections.ObjectModel;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    public partial class DuplicateSourceUIViewModel : RevitMainViewModelBase
    {
        private ObservableCollection<ViewTemplateType> viewTemplateDuplicateSourceDataSource;
        private ViewTemplateType selectedViewTemplateDuplicateSource;
        private bool withDetailing;
        private bool comboEnabled;
        private string txtNameSuffix;
        public ObservableCollection<ViewTemplateType> ViewTemplateDuplicateSourceDataSource
        {
            get => viewTemplateDuplicateSourceDataSource;
            set
            {
                viewTemplateDuplicateSourceDataSource = value;
                // Reads index zero directly, so a null or empty list throws here. The selection is
                // written through the field, so this path raises no separate selection
                // notification.
                selectedViewTemplateDuplicateSource = viewTemplateDuplicateSourceDataSource[0];
                this.RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4922));
            }
        }
        public ViewTemplateType SelectedViewTemplateDuplicateSource
        {
            get => selectedViewTemplateDuplicateSource;
            set
            {
                // A null value is ignored and the previous choice is kept. The notification below
                // still fires on every set, even for null or an unchanged value.
                if (selectedViewTemplateDuplicateSource != value && value != null)
                {
                    selectedViewTemplateDuplicateSource = value;
                }
                this.RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5000));
            }
        }
        public bool WithDetailing
        {
            get => withDetailing;
            set
            {
                withDetailing = value;
            }
        }
        public bool ComboEnabled
        {
            get => comboEnabled;
            set
            {
                comboEnabled = value;
            }
        }
        public string TxtNameSuffix
        {
            get => txtNameSuffix;
            set
            {
                // Skips identical values, and raises no notification in either case.
                if (txtNameSuffix != value)
                {
                    txtNameSuffix = value;
                }
            }
        }
    }
}

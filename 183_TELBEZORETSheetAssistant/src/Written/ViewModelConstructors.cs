using System.Collections.ObjectModel;
using TELBEZO.RET.SheetAssistant.Models;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    // The constructors the view models lack (written from their callers): each is made on the add-in the command made,
    // and its lists start empty for the main view model to fill.

    public partial class DuplicateSourceUIViewModel
    {
        public DuplicateSourceUIViewModel() : base(App.AddIn)
        {
            viewTemplateDuplicateSourceDataSource = new ObservableCollection<ViewTemplateType>();
        }
    }

    public partial class ExistingUplacedViewUIViewModel
    {
        public ExistingUplacedViewUIViewModel() : base(App.AddIn)
        {
            unPlacedViewsDataSource = new ObservableCollection<UnPlacedViewType>();
        }
    }

    public partial class SubViewTypeUIViewModel
    {
        public SubViewTypeUIViewModel() : base(App.AddIn)
        {
        }
    }

    internal partial class LayoutSelectorViewModel
    {
        public LayoutSelectorViewModel() : base(App.AddIn)
        {
        }
    }
}

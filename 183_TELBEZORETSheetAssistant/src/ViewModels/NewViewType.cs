/*
 * Builds the four option rows offered for one view type, each bound to one of the supplied lists
 * and sharing one radio group name. The view type and the page decide which rows are enabled, and
 * the last row starts checked.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Enums;


namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// SubView type UI View Model
    /// </summary>
    public class NewViewType
    {
        
        public string ViewTypeName { get; set; }
        public List<DuplicateSourceUIViewModel> DuplicateSources { get; set; }
        public List<ExistingUplacedViewUIViewModel> ExistingUplacedViews { get; set; }
        public List<KeepOriginal> KeepOriginals { get; set; }
        public List<SubViewTypeUIViewModel> SubViewTypes { get; set; }

        public NewViewType(string ViewTypeName, List<DuplicateSourceUIViewModel> DuplicateSources, List<ExistingUplacedViewUIViewModel> ExistingUplacedViews, List<KeepOriginal> KeepOriginals, string groupName, PageType pageType, ViewType viewType)
        {
            this.DuplicateSources = new List<DuplicateSourceUIViewModel>();
            this.ExistingUplacedViews = new List<ExistingUplacedViewUIViewModel>();
            this.KeepOriginals = new List<KeepOriginal>();

            this.ViewTypeName = ViewTypeName;
            this.DuplicateSources = DuplicateSources;
            this.ExistingUplacedViews = ExistingUplacedViews;
            this.KeepOriginals = KeepOriginals;
            // init value
            bool optionEnable = true;
            bool keepSameOption = false;
            // Only legend and schedule views get the third option enabled by default.
            if (viewType == ViewType.Legend || viewType == ViewType.Schedule)
            {
                keepSameOption = true;
            }
            // On the load-configuration page the first option is disabled and the third is forced
            // off, even for legends and schedules. The Clear acts on the caller's own list,
            // because that same list object is stored in DuplicateSources.
            if (pageType == PageType.Page_LoadConfiguration)
            {
                optionEnable = false;
                keepSameOption = false;
                // clear duplicate sources for round trip configuration
                this.DuplicateSources.Clear();
            }
           // The second and fourth rows are always enabled, and the fourth is the only one checked
           // at start. The third and fourth rows both bind to KeepOriginals, so they show the same
           // items.
           SubViewTypes = new List<SubViewTypeUIViewModel>()
           {
                new SubViewTypeUIViewModel() { Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(728), Items = this.DuplicateSources, IsRadioChecked = false, GroupName=groupName, OptionEnabled =optionEnable  },
                new SubViewTypeUIViewModel() { Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(792), Items = this.ExistingUplacedViews, IsRadioChecked = false, GroupName=groupName, OptionEnabled=true }, //use existing placed view
                new SubViewTypeUIViewModel() { Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(842), Items = this.KeepOriginals, IsRadioChecked = false, GroupName=groupName, OptionEnabled=keepSameOption},
                new SubViewTypeUIViewModel() { Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6654), Items = this.KeepOriginals, IsRadioChecked = true, GroupName=groupName, OptionEnabled = true }
           };
        }
    }
}

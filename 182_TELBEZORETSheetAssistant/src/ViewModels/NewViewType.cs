/*
 * Groups the candidate view lists under one view type name and turns them into four radio options
 * for display. The constructor stores the lists it is given. It then enables or disables each
 * option from the Revit view type and the page type. For a Key page, it also empties the
 * duplicate-source list. All four options share one radio group name, and "Do Not Place" starts
 * checked.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.ViewModels;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
	/// <summary>Represents the ViewType object.</summary>
	public class NewViewType
	{
		#region "Private Variables"
		private string _viewTypeName;
		#endregion

		public string ViewTypeName
		{
			get { return _viewTypeName; }
			set { _viewTypeName = value; }
		}

		private List<DuplicateSourceUIViewModel> _duplicateSources;
		public List<DuplicateSourceUIViewModel> DuplicateSources
		{
			get { return _duplicateSources; }
			set { _duplicateSources = value; }
		}

		private List<ExistingUplacedViewUIViewModel> _existingUplacedViews;
		public List<ExistingUplacedViewUIViewModel> ExistingUplacedViews
		{
			get { return _existingUplacedViews; }
			set { _existingUplacedViews = value; }
		}

		private List<KeepOriginal> _keepOriginals;
		public List<KeepOriginal> KeepOriginals
		{
			get { return _keepOriginals; }
			set { _keepOriginals = value; }
		}

		private List<SubViewTypeUIViewModel> _subViewTypes;
		public List<SubViewTypeUIViewModel> SubViewTypes
		{
			get { return _subViewTypes; }
			set { _subViewTypes = value; }
		}

		public NewViewType(
			string ViewTypeName, 
			List<DuplicateSourceUIViewModel> DuplicateSources, 
			List<ExistingUplacedViewUIViewModel> ExistingUplacedViews,
			List<KeepOriginal> KeepOriginals,
			string groupName, PageType pageType, Autodesk.Revit.DB.ViewType viewType)
		{
			// The arguments below replace these empty lists, so the properties end up holding the
			// caller's own list objects.
			this.DuplicateSources = new List<DuplicateSourceUIViewModel>();
			this.ExistingUplacedViews = new List<ExistingUplacedViewUIViewModel>();
			this.KeepOriginals = new List<KeepOriginal>();
			this.ViewTypeName = ViewTypeName;
			this.DuplicateSources = DuplicateSources;
			this.ExistingUplacedViews = ExistingUplacedViews;
			this.KeepOriginals = KeepOriginals;
			bool optionEnabled0 = true;
			bool optionEnabled2 = false;

			// Keep Original is offered only for legend and schedule views.
			if (viewType == Autodesk.Revit.DB.ViewType.Legend || viewType == Autodesk.Revit.DB.ViewType.Schedule)
			{
				optionEnabled2 = true;
			}
			// A Key page overrides the view type and disables Duplicate Source and Keep Original.
			// Clear also empties the caller's duplicate-source list, because it is the same
			// object.
			if (pageType == PageType.Key)
			{
				optionEnabled0 = false;
				optionEnabled2 = false;
				this.DuplicateSources.Clear();
			}

			// Do Not Place reuses the keep-original list as its items. For example, a Schedule on
			// a non-Key page enables all four options, while a floor plan on a Key page enables
			// only the last two.
			SubViewTypes = new List<SubViewTypeUIViewModel>()
			{
				new SubViewTypeUIViewModel() { Name = "Duplicate Source", Items = this.DuplicateSources, IsRadioChecked = false, GroupName = groupName, OptionEnabled = optionEnabled0},
				new SubViewTypeUIViewModel() { Name = "Existing Unplaced View", Items = this.ExistingUplacedViews, IsRadioChecked = false, GroupName = groupName, OptionEnabled = true},
				new SubViewTypeUIViewModel() { Name = "Keep Original", Items = this.KeepOriginals, IsRadioChecked = false, GroupName = groupName, OptionEnabled = optionEnabled2},
				new SubViewTypeUIViewModel() { Name = "Do Not Place", Items = this.KeepOriginals, IsRadioChecked = true, GroupName = groupName, OptionEnabled = true},
			};
		}
	}
}

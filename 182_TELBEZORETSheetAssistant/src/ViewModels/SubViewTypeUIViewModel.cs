using System;
using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
	/// <summary>Represents the view model for the SubViewTypeUI control.</summary>
	public class SubViewTypeUIViewModel : TELBEZO.Revit.Shared.ViewModels.RevitMainViewModelBase
	{
		private bool _optionA;  //Option A
		public bool OptionA
		{
			get
			{
				return _optionA;
			}
			set
			{
				_optionA = value;
			}
		}
		

		private bool _optionEnabled;
		public bool OptionEnabled
		{
			get
			{
				return _optionEnabled;
			}
			set
			{
				_optionEnabled = value;
			}
		}
		

		/// <summary>
		/// All four options built for one view type get the same group name, so they act as one
		/// radio group.
		/// </summary>
		private string _groupName;
		public string GroupName
		{
			get
			{
				return _groupName;
			}
			set
			{
				_groupName = value;
			}
		}

		//Name of the Sub View Type. e.g. "Existing Unplaced View", "Duplicate Source"
		private string _name;
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		//ExistingUplacedView, Duplicate Source or Keep Original
		private IReadOnlyList<object> _items;
		/// <summary>
		/// Holds the same list object that NewViewType passes in, not a copy, so changes to that
		/// list show here. "Do Not Place" is given the Keep Original list.
		/// </summary>
		public IReadOnlyList<object> Items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}

		/// <summary>
		/// Only "Do Not Place" starts checked.
		/// </summary>
		private bool _isRadioChecked;  //Is Radio Checked
		public bool IsRadioChecked
		{
			get
			{
				return _isRadioChecked;
			}
			set
			{
				_isRadioChecked = value;
			}
		}
	}
}

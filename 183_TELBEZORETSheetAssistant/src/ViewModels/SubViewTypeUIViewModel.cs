/*
 * Holds UI state: two option flags, a group name, a name, a read-only list of items and a radio
 * checked flag. Every property is a plain get/set pair whose setter assigns the field and does
 * nothing else.
 */
using System.Collections.Generic;
using System.Diagnostics;
using TELBEZO.Revit.Shared.ViewModels;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
	public partial class SubViewTypeUIViewModel : RevitMainViewModelBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _optionA;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _optionEnabled;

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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private IReadOnlyList<object> _items;

		/// <summary>
		/// Typed as IReadOnlyList&lt;object&gt;, so it accepts items of any type; the setter stores
		/// the given list reference, and null is allowed.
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isRadioChecked;
	}
}

/*
 * Groups one SheetType with a list of SheetViewType items, a sheet number, a sheet name and a
 * selection flag. Each is a plain get/set property over a private field, and setters only store
 * the value.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace TELBEZO.RET.SheetAssistant.Models
{
	internal partial class DuplicateSheetType
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SheetType _sheet;

		public SheetType Sheet
		{
			get
			{
				return _sheet;
			}
			set
			{
				_sheet = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<SheetViewType> _sheetViews;

		/// <summary>
		/// Null until assigned; the setter keeps the caller's list reference, so later changes to
		/// that list show here too.
		/// </summary>
		public List<SheetViewType> SheetViews
		{
			get
			{
				return _sheetViews;
			}
			set
			{
				_sheetViews = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _sheetNumber;

		public string SheetNumber
		{
			get
			{
				return _sheetNumber;
			}
			set
			{
				_sheetNumber = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _sheetName;

		public string SheetName
		{
			get
			{
				return _sheetName;
			}
			set
			{
				_sheetName = value;
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isSelected;
	}
}

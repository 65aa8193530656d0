/*
 * Describes one sheet: a Revit ElementId, a sheet ID string, a name, duplicate and selected flags
 * and a WPF Brush for its background. Each is a plain get/set property over a private field, so
 * setting one never changes another.
 */
using System.Diagnostics;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
	public class SheetType
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ElementId _elementId;

		/// <summary>
		/// Holds the Revit ElementId, kept apart from the string SheetID below.
		/// </summary>
		public ElementId eID
		{
			get
			{
				return _elementId;
			}
			set
			{
				_elementId = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _sheetId;

		public string SheetID
		{
			get
			{
				return _sheetId;
			}
			set
			{
				_sheetId = value;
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

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isDuplicate;

		public bool IsDuplicate
		{
			get
			{
				return _isDuplicate;
			}
			set
			{
				_isDuplicate = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isSelected;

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
		private Brush _bgColor;

		/// <summary>
		/// Null until assigned; any Brush subclass can be stored here.
		/// </summary>
		public Brush BgColor
		{
			get
			{
				return _bgColor;
			}
			set
			{
				_bgColor = value;
			}
		}
	}
}

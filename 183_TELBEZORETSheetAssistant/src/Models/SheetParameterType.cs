/*
 * Describes one sheet parameter: its name, a string value, its Revit Definition and three separate
 * flags for in-use, enabled and selected state. All six properties are plain get/set pairs over
 * private fields, so nothing ties the flags together or checks the value against the Definition.
 */
using System.Diagnostics;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
	public class SheetParameterType
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _parameter;

		public string Parameter
		{
			get
			{
				return _parameter;
			}
			set
			{
				_parameter = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _parameterValue;

		public string ParameterValue
		{
			get
			{
				return _parameterValue;
			}
			set
			{
				_parameterValue = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Definition _definition;

		public Definition Definition
		{
			get
			{
				return _definition;
			}
			set
			{
				_definition = value;
			}
		}

		/// <summary>
		/// Like the other bool fields here, starts false for a new instance.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _inUse;

		public bool InUse
		{
			get
			{
				return _inUse;
			}
			set
			{
				_inUse = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _isEnabled;

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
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
	}
}

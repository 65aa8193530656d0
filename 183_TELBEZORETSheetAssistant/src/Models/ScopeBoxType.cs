/*
 * Holds a name and a Revit ElementId as plain get/set properties, shaped like PhaseType.
 */
using System.Diagnostics;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
	public class ScopeBoxType
	{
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
		private ElementId _viewElementId;

		public ElementId ViewElementID
		{
			get
			{
				return _viewElementId;
			}
			set
			{
				_viewElementId = value;
			}
		}

		/// <summary>
		/// Gives Name as the text shown for this item wherever ToString is called; null when Name
		/// was never set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}

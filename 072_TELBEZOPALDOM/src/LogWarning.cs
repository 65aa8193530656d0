/*
 * Holds one warning row as strings, a Guid and an int element number, with plain get/set
 * properties and no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
	#region Log Warning
	public class LogWarning : BaseChildEntity
	{
		/// <summary>
		/// Strings here start as null and are stored as given, so readers must allow for a null
		/// Severity, Description, name or Workset.
		/// </summary>
		private string _severity;
		private Guid _warningId;
		private string _description;
		private int _elementId;
		private string _elementName;
		private string _levelName;
		private string _workset;

		public string Severity { get => _severity; set => _severity = value; }
		public Guid WarningId { get => _warningId; set => _warningId = value; }
		public string Description { get => _description; set => _description = value; }
		public int ElementId { get => _elementId; set => _elementId = value; }
		public string ElementName { get => _elementName; set => _elementName = value; }
		public string LevelName { get => _levelName; set => _levelName = value; }
		public string Workset { get => _workset; set => _workset = value; }
	}
	#endregion
}

using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	/// <summary>
	/// A template offers the values of a setting from a drawing database and resolves the one chosen.
	/// </summary>
	internal interface ISelectionTemplate
	{
		/// <summary>
		/// Whether the value may be typed in, not only chosen from the options.
		/// </summary>
		bool AllowTextEditing { get; }

		string GetDefault();

		IEnumerable<string> GetOptions();

		/// <summary>
		/// Returns null when the value is accepted, else the message shown to the user.
		/// </summary>
		string Validate(Database db, string value);

		/// <summary>
		/// Resolves the same database and value pair that Validate checks.
		/// </summary>
		ObjectId Parse(Database db, string value);
	}
}

using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	/// <summary>
	/// A template is looked up against a drawing database by a custom property name.
	/// </summary>
	internal interface ISelectionTemplate
	{
		bool GetIsEnabled();

		IEnumerable<string> GetNames();

		string GetDescription();

		/// <summary>
		/// Returns a message string; treat its meaning on success according to the implementations,
		/// since no success value is fixed here.
		/// </summary>
		string Validate(Database database, string customPropertyName);

		/// <summary>
		/// Resolves the same database and name pair that Validate checks.
		/// </summary>
		ObjectId GetObjectId(Database database, string customPropertyName);
	}
}

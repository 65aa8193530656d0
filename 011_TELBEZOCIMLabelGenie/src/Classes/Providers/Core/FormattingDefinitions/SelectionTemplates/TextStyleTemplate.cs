/*
 * Offers the drawing's text styles as a selection. GetCurrent returns the name of the database's
 * current text style, and GetAll lists the sorted, non-blank names from the text style table. Both
 * use the active document through a DocLockBundle transaction. Find and Validate look a name up in
 * the text style table of a given database, each in a transaction it starts itself.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	internal class TextStyleTemplate : ISelectionTemplate
	{
		public bool AllowsEmpty => false;

		public string GetCurrent()
		{
			using var labelScope = 
				new DocLockBundle(
					Application.DocumentManager.CurrentDocument);

			using var styleRecord = labelScope.GetTransaction()
				.CheckedGetObject<TextStyleTableRecord>(
					StyleFormattingMethods.GetCurrentDatabase().Textstyle,
					OpenMode.ForRead);
			return styleRecord.Name;
		}

		public IEnumerable<string> GetAll()
		{
			using var labelScope = 
				new DocLockBundle(
					Application.DocumentManager.CurrentDocument);

			using var textStyles = labelScope.GetTransaction()
				.CheckedGetObject<TextStyleTable>(
					StyleFormattingMethods.GetCurrentDatabase().TextStyleTableId,
					OpenMode.ForRead);

			var names = new List<string>();
			// Each record is opened as the query is enumerated and disposed right after its name
			// is checked, so only one record is held open at a time.
			foreach (var record in from ObjectId id in textStyles
			         select labelScope.GetTransaction()
			                          .CheckedGetObject<TextStyleTableRecord
			                          >(id, OpenMode.ForRead))
			{
				using (record)
				{
					if (!string.IsNullOrWhiteSpace(record.Name))
					{
						names.Add(record.Name);
					}
				}
			}

			names.Sort();
			return names;
		}

		public ObjectId Find(Database db, string name)
		{
			using var tr = db.TransactionManager.StartTransaction();
			using var textStyles = tr
				.CheckedGetObject<TextStyleTable>(
					db.TextStyleTableId,
					OpenMode.ForRead);

			return textStyles[name];
		}

		/// <summary>
		/// Validate asks the table with Has rather than going through Find. It returns null when
		/// the name exists, otherwise a message naming the input.
		/// </summary>
		public string? Validate(Database db, string input)
		{
			using var tr = db.TransactionManager.StartTransaction();
			using var textStyles = tr
				.CheckedGetObject<TextStyleTable>(
					db.TextStyleTableId,
					OpenMode.ForRead);

			return textStyles.Has(input) 
				? null
				: $"{input} does not exist.";
		}
	}
}

/*
 * Supplies text style names for a selection and turns a chosen name into that style's ObjectId.
 * The default is the active text style and the options are every non-blank style name, sorted;
 * both are read under a document lock through the bundle's transaction. Parse and Validate instead
 * open their own transaction on the database they are given.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using static Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	internal class TextStyleTemplate : ISelectionTemplate
	{
		public bool AllowTextEditing => false;

		public string GetDefault()
		{
			using (var bundle = new DocLockBundle(DocumentManager.CurrentDocument))
			using (var style = bundle.Transaction.Get<TextStyleTableRecord>(StyleFormattingMethods.CurrentDatabase.Textstyle, OpenMode.ForRead))
			{
				return style.Name;
			}
		}

		public IEnumerable<string> GetOptions()
		{
			using (var bundle = new DocLockBundle(DocumentManager.CurrentDocument))
			using (var styleTable = bundle.Transaction.Get<TextStyleTable>(StyleFormattingMethods.CurrentDatabase.TextStyleTableId, OpenMode.ForRead))
			{
				var options = new List<string>();
				// Each table id is opened read-only in the bundle's transaction, and the record is
				// disposed once its name is read.
				foreach (var style in styleTable.Cast<ObjectId>().Select(id => bundle.Transaction.Get<TextStyleTableRecord>(id, OpenMode.ForRead)))
				{
					using (style)
					{
						if (!string.IsNullOrWhiteSpace(style.Name))
						{
							options.Add(style.Name);
						}
					}
				}

				// Sorts with the default string comparer, so the order is culture-sensitive.
				options.Sort();
				return options;
			}
		}

		public ObjectId Parse(Database db, string value)
		{
			using (var tr = db.TransactionManager.StartTransaction())
			using (var styleTable = tr.Get<TextStyleTable>(db.TextStyleTableId, OpenMode.ForRead))
			{
				// Lookup is by style name; Validate checks that name with Has.
				return styleTable[value];
			}
		}

		public string Validate(Database db, string value)
		{
			using (var tr = db.TransactionManager.StartTransaction())
			using (var styleTable = tr.Get<TextStyleTable>(db.TextStyleTableId, OpenMode.ForRead))
			{
				// Null means the style exists; otherwise the message names it.
				return
					styleTable.Has(value)
						? null
						: $"Text style \"{value}\" is not defined";
			}
		}
	}
}

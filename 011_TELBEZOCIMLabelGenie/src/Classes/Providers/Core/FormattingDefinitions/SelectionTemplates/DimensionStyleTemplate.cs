/*
 * Exposes the AutoCAD dimension styles of a drawing as named choices. GetCurrentValue returns the
 * name of the record that the current database's Dimstyle points to, and GetAvailableValues reads
 * every record in the dimension style table and returns their non-blank names, sorted.
 * SelectValueFromName and Validate each open the dimension style table of the database they are
 * given, in a transaction of their own. They look a name up with the indexer and with Has
 * respectively.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	class DimensionStyleTemplate : ISelectionTemplate
	{
		/// <summary>
		/// Read again on every access, so it always follows whichever document is current at that
		/// moment.
		/// </summary>
		private static Database AcDatabase => Application.DocumentManager.CurrentDocument.Database;

		/// <summary>
		/// Always false, since nothing ever assigns it.
		/// </summary>
		public bool DisableSelectionDisplay { get; }

		public string GetCurrentValue()
		{
			using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
			{
				using (var dimStyleRecord = bundle.Transaction.GetObjectTyped<DimStyleTableRecord>(
					AcDatabase.Dimstyle,
					OpenMode.ForRead))
				{
					return dimStyleRecord.Name;
				}
			}
		}

		public IEnumerable<string> GetAvailableValues()
		{
			using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
			{
				using (var rootObject = bundle.Transaction.GetObjectTyped<DimStyleTable>(
					AcDatabase.DimStyleTableId,
					OpenMode.ForRead))
				{
					var result = new List<string>();
					var items = rootObject
						.Cast<ObjectId>()
						.Select(p => bundle.Transaction.GetObjectTyped<DimStyleTableRecord>(p, OpenMode.ForRead));
					foreach (var item in items)
					{
						using (item)
						{
							// Records with empty or whitespace names are left out of the list.
							if (!string.IsNullOrWhiteSpace(item.Name))
							{
								result.Add(item.Name);
							}
						}
					}

					result.Sort();
					return result;
				}
			}
		}

		public ObjectId SelectValueFromName(Database db, string name)
		{
			using (var tr = db.TransactionManager.StartTransaction())
			{
				using (var rootObject = tr.GetObjectTyped<DimStyleTable>(
					db.DimStyleTableId,
					OpenMode.ForRead))
				{
					// Validate does not go through this indexer. It checks with Has, so an unknown
					// name gives its message without this lookup.
					return rootObject[name];
				}
			}
		}

		public string Validate(Database db, string value)
		{
			using (var tr = db.TransactionManager.StartTransaction())
			{
				using (var rootObject = tr.GetObjectTyped<DimStyleTable>(
					db.DimStyleTableId,
					OpenMode.ForRead))
				{
					// Null signals a valid name; otherwise the message is returned.
					if (rootObject.Has(value))
					{
						return null;
					}

					return $@"There are no '{value}' styles available.";
				}
			}
		}
	}
}

/*
 * Reads, lists and resolves Civil 3D curve label styles by name. GetCurrentValue opens the style
 * whose id is held in the general settings' CurveLabelStyleId and returns its decorated value,
 * while GetAvailableValues gathers display names from every style in GeneralCurveLabelStyles.
 * SelectValueFromName maps a display name back to an ObjectId in that same collection, and
 * Validate turns a null id from that lookup into an error message. The first two methods run
 * inside a bundle built from the current document; the last two use the database they are given
 * and their own transaction.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	class CurveLabelStyleTemplate : ISelectionTemplate
	{
		/// <summary>
		/// No setter and no initializer, so this is always false.
		/// </summary>
		public bool DisableSelectionDisplay { get; }

		public string GetCurrentValue()
		{
			using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
			{
				using (CivilDocument cDoc = CivilDocument.GetCivilDocument(
					StyleFormattingMethods.GetAcDatabase()))
				{
					using (var generalSettings = cDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGeneral>())
					{
						// The id comes from the general settings rather than from the style
						// collection, so the current value is whatever style those settings point
						// to.
						using (var labelStyle = bundle.Transaction.GetObjectTyped<LabelStyle>(
							generalSettings.Styles.CurveLabelStyleId.Value,
							OpenMode.ForRead))
						{
							return StyleFormattingMethods.GetDecoratedValue(
								bundle.Transaction,
								labelStyle);
						}
					}
				}
			}
		}

		public IEnumerable<string> GetAvailableValues()
		{
			using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
			{
				using (CivilDocument cDoc = CivilDocument.GetCivilDocument(
					StyleFormattingMethods.GetAcDatabase()))
				{
					var result = new List<string>();
					var rootObject = cDoc.Styles.LabelStyles.GeneralCurveLabelStyles;
					// Select is lazy, so each style is opened only when the loop reaches it and
					// the using below disposes it before the next one opens.
					var objs = rootObject
						.Select(id => bundle.Transaction.GetObjectTyped<LabelStyle>(id, OpenMode.ForRead));
					foreach (var obj in objs)
					{
						using (obj)
						{
							// AddRange lets one style add any number of names, including none.
							result.AddRange(StyleFormattingMethods.GetDisplayNames(bundle.Transaction, obj));
						}

					}

					// Sorting with the default string comparer means the returned order does not
					// follow the collection's order.
					result.Sort();
					return result;
				}
			}
		}

		public ObjectId SelectValueFromName(Database db, string name)
		{
			using (Transaction tr = db.TransactionManager.StartTransaction())
			{
				using (var cDoc = CivilDocument.GetCivilDocument(db))
				{
					return StyleFormattingMethods.GetObjectIdByDisplayNameAsLabelStyle(
						tr,
						cDoc.Styles.LabelStyles.GeneralCurveLabelStyles,
						name);
				}
			}
		}

		public string Validate(Database db, string value)
		{
			// A null return means the name is valid; any other return is the message to show.
			if (this.SelectValueFromName(db, value).IsNull)
			{
				return $@"There are no '{value}' styles available.";
			}

			return null;
		}
	}
}

/*
 * Serves any Civil 3D label style kind through two delegates supplied at construction. getNamed
 * picks a style collection out of LabelStylesRoot, and both GetAvailableValues and
 * SelectValueFromName use it, so listed names resolve against the same collection they came from.
 * getDefaultType picks a style id property out of the settings root; GetCurrentValue opens that
 * style and returns its decorated value. customizationType is used only to prefix Validate's
 * message, so one instance can be told apart from another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	class LabelStyleTemplate : ISelectionTemplate
	{
		private readonly string _customizationType;
		/// <summary>
		/// Chooses which label style collection this instance lists and searches.
		/// </summary>
		private readonly Func<LabelStylesRoot, LabelStyleCollection> _getNamed;
		/// <summary>
		/// Chooses which settings property holds the id that counts as the current style.
		/// </summary>
		private readonly Func<SettingsRoot, PropertyObjectId>
			_getDefaultType;

		/// <summary>
		/// The arguments are stored without checks; a null delegate fails only when a method calls
		/// it.
		/// </summary>
		public LabelStyleTemplate(
			string customizationType,
			Func<LabelStylesRoot, LabelStyleCollection> getNamed,
			Func<SettingsRoot, PropertyObjectId>
				getDefaultType)
		{
		    _customizationType = customizationType;
		    _getNamed = getNamed;
		    _getDefaultType = getDefaultType;
		}

		/// <summary>
		/// Always false, since nothing ever assigns it.
		/// </summary>
		public bool DisableSelectionDisplay { get; }

		public string CustomizationType => _customizationType;
		public Func<LabelStylesRoot, LabelStyleCollection> GetNamed => _getNamed;
		public Func<SettingsRoot, PropertyObjectId> GetDefaultType => _getDefaultType;

		public string GetCurrentValue()
		{
			using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
			{
				using (CivilDocument cDoc = CivilDocument.GetCivilDocument(
					StyleFormattingMethods.GetAcDatabase()))
				{
					using (var labelStyle = bundle.Transaction.GetObjectTyped<LabelStyle>(
						GetDefaultType(cDoc.Settings).Value,
						OpenMode.ForRead))
					{
						return StyleFormattingMethods.GetDecoratedValue(
							bundle.Transaction,
							labelStyle);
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
					var rootObject = this.GetNamed(cDoc.Styles.LabelStyles);
					// Select is lazy, so each style opens only when its loop pass runs and is
					// disposed before the next.
					var objs = rootObject
						.Select(id => bundle.Transaction.GetObjectTyped<LabelStyle>(id, OpenMode.ForRead));
					foreach (var obj in objs)
					{
						using (obj)
						{
							result.AddRange(StyleFormattingMethods.GetDisplayNames(bundle.Transaction, obj));
						}
					}

					// Names from all styles are merged into one list and sorted with the default
					// string comparer.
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
						GetNamed(cDoc.Styles.LabelStyles),
						name);
				}
			}
		}

		public string Validate(Database db, string value)
		{
			if (this.SelectValueFromName(db, value).IsNull)
			{
				// For example, with CustomizationType "A" and value "B" the message reads "A:
				// there are no 'B' styles available."
				return $@"{this.CustomizationType}: there are no '{value}' styles available.";
			}

			return null;
		}
	}
}

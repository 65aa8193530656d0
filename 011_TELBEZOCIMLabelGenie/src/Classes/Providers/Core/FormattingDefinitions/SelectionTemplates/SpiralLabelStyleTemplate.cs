/*
 * Lets a user pick a Civil 3D spiral label style for alignments. GetCurrent reads the default
 * style id from the alignment settings of the current drawing, and GetAll lists every spiral label
 * style name. Both work on the active document through a DocLockBundle and its transaction. Find
 * and Validate look a name up in the database passed in, and Find opens its own transaction there.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
	internal class SpiralLabelStyleTemplate : ISelectionTemplate
	{
		public bool AllowsEmpty => false;

		public string GetCurrent()
		{
			using var labelScope =
				new DocLockBundle(
					Application.DocumentManager.CurrentDocument);
			using var civilDocument =
				CivilDocument.GetCivilDocument(
					StyleFormattingMethods.GetCurrentDatabase());
			using var settings = civilDocument.Settings
				.GetSettings<SettingsAlignment>();
			// The default id comes from the alignment style settings. The style opened here is
			// disposed once its name has been read.
			using var style = labelScope.GetTransaction()
				.CheckedGetObject<LabelStyle>(
					settings.StyleSettings.SpiralLabelStyleId.Value,
					OpenMode.ForRead);

			return StyleFormattingMethods.GetLabelStyleName(
				labelScope.GetTransaction(), style);
		}

		public IEnumerable<string> GetAll()
		{
			using var labelScope =
				new DocLockBundle(
					Application.DocumentManager.CurrentDocument);
			using var civilDocument =
				CivilDocument.GetCivilDocument(
					StyleFormattingMethods.GetCurrentDatabase());

			var names = new List<string>();
			var spiralStyles = (IEnumerable<ObjectId>)civilDocument.Styles
				.LabelStyles
				.AlignmentLabelStyles
				.SpiralLabelStyles;
			// Select is lazy, so each style is opened only as the loop reaches it and is disposed
			// before the next one. GetLabelStyleNames may add more than one name per style.
			foreach (var style in spiralStyles.Select(id =>
				         labelScope.GetTransaction()
				                   .CheckedGetObject<LabelStyle>(id, OpenMode.ForRead)))
			{
				using (style)
				{
					names.AddRange(
						StyleFormattingMethods.GetLabelStyleNames(
							labelScope.GetTransaction(), style));
				}
			}

			names.Sort();
			return names;
		}

		public ObjectId Find(Database db, string name)
		{
			using var tr = db.TransactionManager.StartTransaction();
			using var civilDocument = CivilDocument.GetCivilDocument(db);

			return StyleFormattingMethods.FindStyle(
				tr,
				civilDocument.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles,
				name);
		}

		/// <summary>
		/// A null ObjectId from Find means no style matched, so the message names the input. A null
		/// return means the input is valid.
		/// </summary>
		public string Validate(Database db, string input) => Find(db, input).IsNull 
			? $"{input} does not exist." 
			: null;
	}
}

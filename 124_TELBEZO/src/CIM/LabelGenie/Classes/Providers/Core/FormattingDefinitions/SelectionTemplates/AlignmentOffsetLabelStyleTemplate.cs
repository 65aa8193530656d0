/*
 * Supplies Civil 3D station offset label style names for a selection definition: the existing
 * style names, the drawing's configured default style, a name check and a style's object id.
 * Option and default reads lock the current document and work against
 * StyleFormattingMethods.CurrentDatabase. The id lookup and validation use whichever database the
 * caller passes.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class AlignmentOffsetLabelStyleTemplate : ISelectionTemplate
    {
        public bool IsEditable
        {
            get { return false; }
        }

        public string GetDefaultValue()
        {
            using (new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
            using (var stationOffsetSettings = civilDocument.Settings.GetSettings<SettingsAlignment>())
            {
                // The default comes from the drawing's alignment settings rather than from the
                // option list, so it is the style Civil 3D has set for station offset labels.
                return stationOffsetSettings.StyleSettings.StationOffsetLabelStyle.Value;
            }
        }

        public IEnumerable<string> GetOptions()
        {
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
            {
                // ToList runs the Select at once, while the lock and transaction are still open; a
                // deferred query would open each style only after the bundle had been disposed.
                return civilDocument.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles
                    .Select(id =>
                    {
                        // Each style is opened read-only just to read its Name and is disposed
                        // right after.
                        using (var style = bundle.Transaction.GetObject<StyleBase>(id, OpenMode.ForRead))
                            return style.Name;
                    })
                    .ToList();
            }
        }

        public ObjectId GetObjectId(Database database, string name)
        {
            using (database.TransactionManager.StartTransaction())
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
            {
                // Looks the style up by name in the collection, with a transaction started around
                // the lookup.
                return civilDocument.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles[name];
            }
        }

        public string Validate(Database database, string targetValue)
        {
            // Returns null when the style name exists and an error message otherwise;
            // SelectionFormattingDefinition.Validate passes this result through unchanged.
            using (database.TransactionManager.StartTransaction())
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
                return civilDocument.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles.Contains(targetValue) ? (string)null : "Does not contain value " + targetValue + "'";
        }
    }
}

/*
 * Supplies the station-offset label style choices for a formatting definition: a default name, the
 * list of defined names, a name-to-ObjectId lookup and an existence check. GetDefault and
 * GetOptions read StyleFormattingMethods.CurrentDatabase while a DocLockBundle built on the
 * current document is held. Parse and Validate use the database passed in. The user only picks
 * from the listed names, since AllowTextEditing is false.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class AlignmentOffsetLabelStyleTemplate : ISelectionTemplate
    {
        public bool AllowTextEditing => false;

        /// <summary>
        /// Returns the default style name stored in the Civil alignment settings, not an ObjectId;
        /// the settings object is disposed as soon as the value is read.
        /// </summary>
        public string GetDefault()
        {
            using (new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    using (var settings = civilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsAlignment>())
                        return settings.StyleSettings.StationOffsetLabelStyle.Value;
        }

        public IEnumerable<string> GetOptions()
        {
            List<string> result;
            // ToList forces the Select to run while the bundle and its transaction are still open;
            // a lazy query returned from here would open styles after both had been disposed.
            // Names come back in collection order, unsorted.
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    result = civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles
                        .Select(styleId =>
                        {
                            using (var style = bundle.Transaction.Get<StyleBase>(styleId, OpenMode.ForRead))
                                return style.Name;
                        }).ToList();

            return result;
        }

        /// <summary>
        /// The transaction is never committed, so disposing it ends it without changes; it only
        /// brackets the name lookup on db.
        /// </summary>
        public ObjectId Parse(Database db, string value)
        {
            ObjectId result;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    result = civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles[value];
            }

            return result;
        }

        /// <summary>
        /// Returns null when the name is among the station-offset label styles and an error message
        /// otherwise, so null means the value is valid.
        /// </summary>
        public string Validate(Database db, string value)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    return civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles.Contains(value)
                        ? null
                        : $"Station offset style \"{value}\" is not defined";
            }
        }
    }
}

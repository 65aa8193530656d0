/*
 * Supplies the general note label style choices for a formatting definition: the default name from
 * the general Civil settings, the defined names, a name-to-ObjectId lookup and an existence check.
 * GetDefault and GetOptions work on StyleFormattingMethods.CurrentDatabase while holding a
 * DocLockBundle on the current document. Parse and Validate work on the database passed in.
 * AllowTextEditing is false, so a value must be one of the listed names.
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
    internal class NoteLabelStyleTemplate : ISelectionTemplate
    {
        public bool AllowTextEditing => false;

        /// <summary>
        /// Reads the note label default from the general settings and returns it as a style name;
        /// the settings object is disposed after the read.
        /// </summary>
        public string GetDefault()
        {
            using (new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    using (var settings = civilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGeneral>())
                        return settings.Styles.NoteLabel.Value;
        }

        public IEnumerable<string> GetOptions()
        {
            List<string> result;
            // Each style id is opened read-only through the bundle's transaction to get its name;
            // ToList evaluates this before the usings close, and the order is the collection's.
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    result = civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles
                        .Select(styleId =>
                        {
                            using (var style = bundle.Transaction.Get<StyleBase>(styleId, OpenMode.ForRead))
                                return style.Name;
                        }).ToList();

            return result;
        }

        public ObjectId Parse(Database db, string value)
        {
            ObjectId result;
            // Only brackets the lookup; the transaction is disposed uncommitted, which ends it
            // without changes.
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    result = civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles[value];
            }

            return result;
        }

        /// <summary>
        /// Null signals a defined general note label style; any other name yields a message naming
        /// it.
        /// </summary>
        public string Validate(Database db, string value)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    return civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles.Contains(value)
                        ? null
                        : $"General note label style \"{value}\" is not defined";
            }
        }
    }
}

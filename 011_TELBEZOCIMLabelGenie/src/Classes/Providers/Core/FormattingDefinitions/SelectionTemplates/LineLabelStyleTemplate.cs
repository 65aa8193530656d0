/*
 * Supplies Civil 3D general line label style choices. The default and the allowed list are read
 * from the active document under a document lock, while SelectItem and Validate work on whatever
 * database the caller passes. Style objects are opened through the locked transaction, and the
 * text for each comes from StyleFormattingMethods. Validate is simply a lookup through SelectItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class LineLabelStyleTemplate : ISelectionTemplate
    {
        public bool AllowsNewValues => false;
        
        public string DefaultItem()
        {
            // The line label style id from the general settings is opened read-only and handed to
            // the helper, which builds the label text; the using chain disposes the style,
            // settings and document wrapper in reverse order.
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.GetCivilDocument()))
            using (var settings = civilDocument.Settings.GetSettings<SettingsGeneral>())
            using (var labelStyle = bundle.LockedTransaction.GetObject<LabelStyle>(settings.Styles.LineLabelStyleId.Value, OpenMode.ForRead))
            {
                return ACadHelpers.StyleFormattingMethods.SettingsDependentLabel(bundle.LockedTransaction, labelStyle);
            }
        }

        public IEnumerable<string> AllowedValues()
        {
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.GetCivilDocument()))
            {
                var list = new List<string>();
                // Each style is opened only as the Select is enumerated and is disposed right
                // after its values are copied, so one style object is held at a time.
                foreach (var labelStyle in civilDocument.Styles.LabelStyles.GeneralLineLabelStyles
                                                        .Select(id => bundle.LockedTransaction.GetObject<LabelStyle>(id, OpenMode.ForRead)))
                {
                    using (labelStyle)
                    {
                        list.AddRange(StyleFormattingMethods.AllowedValues(bundle.LockedTransaction, labelStyle));
                    }
                }
                // Sorting gives an alphabetical list; duplicate values from different styles are
                // kept.
                list.Sort();
                return list;
            }
        }

        public ObjectId SelectItem(Database database, string nameKey)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
            {
                // The transaction is disposed without Commit, so it only serves the read done by
                // the helper.
                return ACadHelpers.StyleFormattingMethods.GetLineLabelObjectId(transaction, civilDocument.Styles.LabelStyles.GeneralLineLabelStyles, nameKey);
            }

        }

        public string Validate(Database database, string namekey)
        {
            // A null id from SelectItem is taken to mean the name is missing; any other id passes.
            var id = SelectItem(database, namekey);
            return id.IsNull
                ? "The style \"" + namekey + "\" was not found on the database"
                : null;
        }
    }
}

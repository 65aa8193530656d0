/*
 * Offers Civil 3D marker style names. The setting that supplies the default is injected as a
 * selector over the settings root, so one class can serve several marker-style settings. The
 * default and the list come from the active document under a document lock, while SelectItem and
 * Validate query, by name, the MarkerStyles collection of the database the caller passes.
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
    internal class MarkerStyleTemplate : ISelectionTemplate
    {
        /// <summary>
        /// Picks the PropertyString in the settings tree whose Value is the default style name; it
        /// is called on every DefaultItem.
        /// </summary>
        private readonly Func<SettingsRoot, PropertyString> settingsSelector;

        public MarkerStyleTemplate(Func<SettingsRoot, PropertyString> settingsSelector)
        {
            this.settingsSelector = settingsSelector;
        }

        public bool AllowsNewValues => false;

        public string DefaultItem()
        {
            // The bundle is held only for its document lock, and the settings value is read
            // without opening any object.
            using (new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.GetCivilDocument()))
            {
                return settingsSelector(civilDocument.Settings).Value;
            }
        }

        public IEnumerable<string> AllowedValues()
        {
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var civilDocument = CivilDocument.GetCivilDocument(StyleFormattingMethods.GetCivilDocument()))
            {
                var list = new List<string>();
                // Each marker style is opened as the Select is enumerated and disposed once its
                // name is copied; the names are then sorted.
                foreach (var markerStyle in civilDocument.Styles.MarkerStyles
                                                         .Select(id => bundle.LockedTransaction.GetObject<MarkerStyle>(id, OpenMode.ForRead)))
                {
                    using (markerStyle)
                    {
                        list.Add(markerStyle.Name);
                    }
                }
                list.Sort();
                return list;
            }
        }

        public ObjectId SelectItem(Database database, string nameKey)
        {
            using (database.TransactionManager.StartTransaction())
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
                return civilDocument.Styles.MarkerStyles[nameKey];
        }

        public string Validate(Database database, string namekey)
        {
            using (database.TransactionManager.StartTransaction())
            using (var civilDocument = CivilDocument.GetCivilDocument(database))
                return civilDocument.Styles.MarkerStyles.Contains(namekey)
                    ? null
                    : $"The style \"{namekey}\" was not found on the database";
        }
    }
}

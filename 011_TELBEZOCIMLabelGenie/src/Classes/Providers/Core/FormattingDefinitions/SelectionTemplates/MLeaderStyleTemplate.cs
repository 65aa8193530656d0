/*
 * Offers multileader style names from the drawing's multileader style dictionary. AllowedValues
 * and DefaultItem read the active document under a document lock. Validate and SelectItem read the
 * database passed in and both look up by dictionary key, so a name that passes Validate is the
 * same key that SelectItem fetches.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class MLeaderStyleTemplate : ISelectionTemplate
    {
        public bool AllowsNewValues => false;

        public IEnumerable<string> AllowedValues()
        {
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var dbDictionary = bundle.LockedTransaction.GetObject<DBDictionary>(StyleFormattingMethods.GetCivilDocument().MLeaderStyleDictionaryId, OpenMode.ForRead))
            {
                var list = new List<string>();
                // Each dictionary entry's key is a style name, and the list is sorted
                // alphabetically before it is returned.
                foreach (var entry in dbDictionary)
                {
                    list.Add(entry.Key);
                }
                list.Sort();
                return list;
            }
        }

        public string DefaultItem()
        {
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (var style = bundle.LockedTransaction.GetObject<MLeaderStyle>(StyleFormattingMethods.GetCivilDocument().MLeaderstyle, OpenMode.ForRead))
            {
                return style.Name;
            }
        }

        public string Validate(Database database, string namekey)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            using (var dbDictionary = transaction.GetObject<DBDictionary>(database.MLeaderStyleDictionaryId, OpenMode.ForRead))
            {
                // The lookup is a plain key match on the dictionary, and no other check is made on
                // the name.
                return dbDictionary.Contains(namekey)
                    ? null
                    : "The style \"" + namekey + "\" was not found on the database";
            }
        }

        public ObjectId SelectItem(Database database, string nameKey)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            using (var dbDictionary = transaction.GetObject<DBDictionary>(database.MLeaderStyleDictionaryId, OpenMode.ForRead))
            {
                // This only reads, so the transaction is disposed without Commit.
                return dbDictionary.GetAt(nameKey);
            }
        }
    }
}

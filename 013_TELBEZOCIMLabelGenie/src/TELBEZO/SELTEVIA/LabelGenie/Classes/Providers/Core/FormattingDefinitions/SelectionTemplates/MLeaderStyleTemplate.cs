/*
 * Lists and resolves multileader style names, which are kept in a dictionary rather than a symbol
 * table. GetOptions returns the dictionary keys sorted, and GetDefault names the style the active
 * database currently uses. Validate and Parse look the same key up in the given database, using
 * Contains for the check and GetAt for the id.
 */
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class MLeaderStyleTemplate : ISelectionTemplate
{
    #region ISelectionTemplate Members

    public bool AllowTextEditing => false;

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using DBDictionary dic =
            bundle.Transaction.Get<DBDictionary>(StyleFormattingMethods.CurrentDatabase.MLeaderStyleDictionaryId);
        List<string> options = [];
        // Only the entry keys are read, so no style object is opened to build the list.
        foreach(DBDictionaryEntry item in dic)
        {
            options.Add(item.Key);
        }

        options.Sort();

        return options;
    }

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using MLeaderStyle style = bundle.Transaction.Get<MLeaderStyle>(StyleFormattingMethods.CurrentDatabase.MLeaderstyle);
        return style.Name;
    }

    public string Validate(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using DBDictionary dic = tx.Get<DBDictionary>(db.MLeaderStyleDictionaryId);
        // Returns null when the key exists, so a name that passes here is one GetAt can find in
        // the same dictionary.
        return dic.Contains(value) ? null : $"MLeader style {value} is not defined";
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using DBDictionary dic = tx.Get<DBDictionary>(db.MLeaderStyleDictionaryId);
        return dic.GetAt(value);
    }
    #endregion
}

/*
 * Lists, defaults, checks and resolves dimension style names for a selection field. GetDefault and
 * GetOptions read whichever document is active when they run, through a DocLockBundle transaction.
 * Validate and Parse work on the Database passed in, each inside its own transaction that is never
 * committed, so they only read. Validate checks a name with Has, and Parse looks up that same name
 * with the table indexer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class DimensionStyleTemplate : ISelectionTemplate
{
    /// <summary>
    /// Resolved again on every access, so it follows the document that is current at call time.
    /// </summary>
    private static Database CurrentDatabase => Application.DocumentManager.CurrentDocument.Database;

    public bool AllowTextEditing => false;

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using DimStyleTableRecord styleRecord = bundle.Transaction.Get<DimStyleTableRecord>(CurrentDatabase.Dimstyle);
        return styleRecord.Name;
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using DimStyleTable table = bundle.Transaction.Get<DimStyleTable>(CurrentDatabase.DimStyleTableId);

        List<string> output = [];
        // Each record is opened only as the Select is enumerated, and the using block disposes it
        // once its name is read.
        foreach(DimStyleTableRecord styleRecord
                in table.Cast<ObjectId>().Select(id => bundle.Transaction.Get<DimStyleTableRecord>(id)))
        {
            using(styleRecord)
            {
                if(!string.IsNullOrWhiteSpace(styleRecord.Name))
                {
                    output.Add(styleRecord.Name);
                }
            }
        }

        // Sorting uses the default string comparer, so the list does not keep the table's own
        // order.
        output.Sort();

        return output;
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using DimStyleTable table = tx.Get<DimStyleTable>(db.DimStyleTableId);
        return table[value];
    }

    public string Validate(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using DimStyleTable table = tx.Get<DimStyleTable>(db.DimStyleTableId);
        // Null means the name exists; any other return is the message for an unknown style.
        return table.Has(value) ? null : $"Dim style \"{value}\" is not defined";
    }
}

/*
 * Supplies Civil 3D marker style names for a field whose default comes from a string setting
 * picked by the constructor delegate. GetDefault returns that setting's text as it is, without
 * opening a style or checking the name against the marker style collection. GetOptions lists each
 * marker style's Name from the active document, sorted. Validate and Parse look names up directly
 * in the MarkerStyles collection of the given database, with Contains and the name indexer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class MarkerStyleTemplate(Func<SettingsRoot, PropertyString> defaultSelector) : ISelectionTemplate
{
    #region ISelectionTemplate Members

    public bool AllowTextEditing => false;

    private Func<SettingsRoot, PropertyString> DefaultSelector { get; } = defaultSelector;

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        return DefaultSelector(doc.Settings).Value;
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        List<string> options = [];
        // Each style is disposed right after its name is read.
        foreach(MarkerStyle style in doc.Styles.MarkerStyles.Select(id => bundle.Transaction.Get<MarkerStyle>(id)))
        {
            using(style)
            {
                options.Add(style.Name);
            }
        }

        options.Sort();

        return options;
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using CivilDocument doc = CivilDocument.GetCivilDocument(db);
        // The transaction is not used directly, but it stays open while the collection is read and
        // is never committed.
        return doc.Styles.MarkerStyles[value];
    }

    public string Validate(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using CivilDocument doc = CivilDocument.GetCivilDocument(db);
        return doc.Styles.MarkerStyles.Contains(value) ? null : $"Marker style \"{value}\" is not defined";
    }
    #endregion
}

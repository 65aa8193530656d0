/*
 * Serves the names of one family of Civil 3D label styles, chosen through the constructor
 * delegates, so a single class covers several style collections. StyleSelector picks the
 * collection from the document's LabelStyles root for GetOptions and Parse. DefaultSelector picks
 * the default style id from the document settings, and StyleName only names the family in
 * Validate's message. StyleFormattingMethods converts in both directions: GetFullName and
 * GetAllLabelStyleNames produce names, and ParseLabelStyleName turns a name back into an ObjectId.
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

internal class LabelStyleTemplate(string styleName, Func<LabelStylesRoot, LabelStyleCollection> styleSelector,
    Func<SettingsRoot, PropertyObjectId> defaultSelector) : ISelectionTemplate
{
    public bool AllowTextEditing => false;

    public string StyleName { get; } = styleName;

    public Func<LabelStylesRoot, LabelStyleCollection> StyleSelector { get; } = styleSelector;

    public Func<SettingsRoot, PropertyObjectId> DefaultSelector { get; } = defaultSelector;

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        using LabelStyle style = bundle.Transaction.Get<LabelStyle>(DefaultSelector(doc.Settings).Value);
        return StyleFormattingMethods.GetFullName(bundle.Transaction, style);
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        List<string> options = [];
        // One style can add more than one entry, because every name GetAllLabelStyleNames returns
        // for it is added. Each style is disposed once its names are read.
        foreach(LabelStyle style in StyleSelector(doc.Styles.LabelStyles)
                    .Select(id => bundle.Transaction.Get<LabelStyle>(id)))
        {
            using(style)
            {
                options.AddRange(StyleFormattingMethods.GetAllLabelStyleNames(bundle.Transaction, style));
            }
        }

        options.Sort();

        return options;
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using CivilDocument doc = CivilDocument.GetCivilDocument(db);
        return StyleFormattingMethods.ParseLabelStyleName(tx, StyleSelector(doc.Styles.LabelStyles), value);
    }

    public string Validate(Database db, string value)
    {
        // Depends on Parse returning ObjectId.Null for a name it cannot match. Any other id counts
        // as defined and yields null.
        return Parse(db, value).IsNull ? $"{StyleName} style \"{value}\" is not defined" : null;
    }
}

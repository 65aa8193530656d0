/*
 * Provides the names of Civil 3D alignment spiral label styles for a selection field. The default
 * comes from the spiral label style id in the active document's alignment settings, and
 * GetFullName turns it into a name. GetOptions collects every name GetAllLabelStyleNames gives for
 * each style in SpiralLabelStyles. Parse resolves a name with ParseLabelStyleName against that
 * same collection in the given database, and Validate reports the name as undefined when Parse
 * yields ObjectId.Null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class SpiralLabelStyleTemplate : ISelectionTemplate
{
    #region ISelectionTemplate Members

    public bool AllowTextEditing => false;

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        using SettingsAlignment settings = doc.Settings.GetSettings<SettingsAlignment>();
        using LabelStyle style = bundle.Transaction.Get<LabelStyle>(settings.StyleSettings.SpiralLabelStyleId.Value);
        return StyleFormattingMethods.GetFullName(bundle.Transaction, style);
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        List<string> options = [];
        foreach(LabelStyle style in doc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles
                    .Select(id => bundle.Transaction.Get<LabelStyle>(id)))
        {
            using(style)
            {
                options.AddRange(StyleFormattingMethods.GetAllLabelStyleNames(bundle.Transaction, style));
            }
        }

        // Sorting happens after all styles have added their names, so entries from one style need
        // not stay next to each other.
        options.Sort();

        return options;
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using CivilDocument doc = CivilDocument.GetCivilDocument(db);
        return StyleFormattingMethods.ParseLabelStyleName(tx, doc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles,
            value);
    }

    public string Validate(Database db, string value)
    {
        return Parse(db, value).IsNull ? $"Spiral style \"{value}\" is not defined" : null;
    }
    #endregion
}

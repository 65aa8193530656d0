/*
 * Provides the names of Civil 3D general line label styles for a selection field. GetDefault reads
 * the line label style id from the general settings of the active document and returns the name
 * GetFullName builds for it. GetOptions gathers every name GetAllLabelStyleNames returns for each
 * style in GeneralLineLabelStyles, then sorts them. Parse maps a name back through
 * ParseLabelStyleName against the same collection in the given database. Validate reports the name
 * as undefined when Parse yields ObjectId.Null.
 */
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class LineLabelStyleTemplate : ISelectionTemplate
{
    #region ISelectionTemplate Members

    public bool AllowTextEditing => false;

    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        using Autodesk.Civil.Settings.SettingsGeneral settings = doc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGeneral>();
        using LabelStyle style = bundle.Transaction.Get<LabelStyle>(settings.Styles.LineLabelStyleId.Value);
        return StyleFormattingMethods.GetFullName(bundle.Transaction, style);
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using CivilDocument doc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        List<string> options = [];
        // Styles are opened one at a time as the Select is enumerated, and each is disposed after
        // its names are added. A single style may add several entries.
        foreach(LabelStyle style in doc.Styles.LabelStyles.GeneralLineLabelStyles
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
        return StyleFormattingMethods.ParseLabelStyleName(tx, doc.Styles.LabelStyles.GeneralLineLabelStyles, value);
    }

    public string Validate(Database db, string value)
    {
        return Parse(db, value).IsNull ? $"Line style \"{value}\" is not defined" : null;
    }
    #endregion
}

/*
 * Supplies Civil 3D general curve label style names as selection choices. GetDefault and
 * GetOptions lock the current document and open styles in that lock's transaction, turning them
 * into full names through StyleFormattingMethods; Parse turns a name back into a style id in the
 * given database, and Validate treats a null id as an undefined style.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

internal class CurveLabelStyleTemplate : ISelectionTemplate
{
    public bool AllowTextEditing => false;


    public string GetDefault()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);
        using var settings = civilDoc.Settings.GetSettings<SettingsGeneral>();
        // The default is the curve label style set in the drawing's general settings.
        using var style = bundle.Transaction.Get<LabelStyle>(settings.Styles.CurveLabelStyleId.Value);
        return StyleFormattingMethods.GetFullName(bundle.Transaction, style);
    }

    public IEnumerable<string> GetOptions()
    {
        using var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument);
        using var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase);

        var names = new List<string>();

        var styleIds = civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles;
        // Each style is disposed after its names are collected; one style may contribute several
        // names.
        foreach (var style in styleIds.Select(id =>
                     bundle.Transaction.Get<LabelStyle>(id)))
            using (style)
            {
                names.AddRange(StyleFormattingMethods.GetAllLabelStyleNames(bundle.Transaction, style));
            }

        // Sorted so choices are listed alphabetically.
        names.Sort();
        return names;
    }

    public ObjectId Parse(Database db, string value)
    {
        // Starts its own transaction rather than relying on one the caller has open.
        using var trans = db.TransactionManager.StartTransaction();
        using var civilDoc = CivilDocument.GetCivilDocument(db);
        return StyleFormattingMethods.ParseLabelStyleName(trans, civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles, value);
    }

    public string Validate(Database db, string value)
    {
        return Parse(db, value).IsNull ? $"Curve style \"{value}\" is not defined" : null;
    }
}

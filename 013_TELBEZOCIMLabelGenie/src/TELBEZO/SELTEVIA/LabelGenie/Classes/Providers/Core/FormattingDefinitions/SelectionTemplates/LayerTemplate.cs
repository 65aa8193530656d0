/*
 * Turns a layer choice into a layer id. Besides real layer names, two markers stand for the
 * drawing settings and for the current layer. The DRAWING_SETTINGS marker is offered and accepted
 * only when UseSettings is true, which the parameterless constructor sets. Validate checks only
 * that a name is a legal symbol name, and Parse creates any layer that does not exist yet, which
 * is why free text editing is allowed.
 */
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;

// Assume we can always either make the provided text into a valid dwg layer
// or that we are using a marker style that has a valid layer
internal class LayerTemplate : ISelectionTemplate
{
    public LayerTemplate()
    {
        UseSettings = true;
    }

    public LayerTemplate(bool useDrawingSettings)
    {
        UseSettings = useDrawingSettings;
    }

    public const string CURRENT_LAYER = "<Current>";
    public const string DRAWING_SETTINGS = "<Drawing settings>";

    #region ISelectionTemplate Members

    public bool AllowTextEditing => true;

    private bool UseSettings { get; }

    public string GetDefault()
    {
        if(UseSettings)
        {
            return DRAWING_SETTINGS;
        }

        return CURRENT_LAYER;
    }

    public IEnumerable<string> GetOptions()
    {
        // With UseSettings false the list starts with CURRENT_LAYER, followed by the layers in the
        // order GetAllLayers gives, not sorted here.
        List<string> options = [];
        if(UseSettings)
        {
            options.Add(DRAWING_SETTINGS);
        }

        options.Add(CURRENT_LAYER);
        options.AddRange(StyleFormattingMethods.GetAllLayers());

        return options;
    }

    public ObjectId Parse(Database db, string value)
    {
        using Transaction tx = db.TransactionManager.StartTransaction();
        using LayerTable table = tx.Get<LayerTable>(db.LayerTableId);
        // DRAWING_SETTINGS maps to ObjectId.Null whatever UseSettings is, and CURRENT_LAYER maps
        // to the database's current layer at parse time. Both return before the table is written.
        if(value == DRAWING_SETTINGS)
        {
            return ObjectId.Null;
        }

        if(value == CURRENT_LAYER)
        {
            return db.Clayer;
        }

        if(table.Has(value))
        {
            return table[value];
        }

        // Reached only for a name the table lacks. The table is opened for write, then the record
        // is added and registered with the transaction. The commit is needed because disposing an
        // uncommitted transaction aborts it and the new layer would be lost.
        table.UpgradeOpen();
        using LayerTableRecord record = new() { Name = value };
        ObjectId newId = table.Add(record);
        tx.AddNewlyCreatedDBObject(record, true);
        tx.Commit();

        return newId;
    }

    public string Validate(Database db, string value)
    {
        if(value == CURRENT_LAYER)
        {
            return null;
        }

        if(value == DRAWING_SETTINGS)
        {
            return UseSettings ? null : "Using drawing settings is not available for this label";
        }

        try
        {
            // The false argument disallows vertical bars. An invalid name throws, and the catch
            // turns that into the message.
            SymbolUtilityServices.ValidateSymbolName(value, false);
            return null;
        }
        catch
        {
            return "Invalid layer name";
        }
    }
    #endregion
}

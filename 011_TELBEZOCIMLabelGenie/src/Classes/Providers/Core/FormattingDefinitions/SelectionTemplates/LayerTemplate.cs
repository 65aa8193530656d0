/*
 * Resolves layer choices for a formatting setting: it offers ByLayer, ByBlock and the product
 * layer names, checks a typed name, and turns a chosen name into a layer id. Because
 * AllowsNewValues is true, Validate only checks that a name is legal, and SelectItem creates the
 * layer when the drawing lacks it. The allowByLayer flag decides whether ByLayer is offered, used
 * as the default and accepted.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class LayerTemplate : ISelectionTemplate
    {
        private readonly bool allowByLayer;

        public LayerTemplate()
        {
            allowByLayer = true;
        }

        public LayerTemplate(bool allowByLayer)
        {
            this.allowByLayer = allowByLayer;
        }

        public bool AllowsNewValues => true;
        
        public string DefaultItem()
        {
            return allowByLayer
                ? Constants.ByLayer
                : Constants.ByBlock;
        }

        public IEnumerable<string> AllowedValues()
        {
            // Order is fixed: ByLayer if allowed, then ByBlock, then the product layer names as
            // the helper returns them; the list is neither sorted nor de-duplicated.
            var list = new List<string>();
            if (allowByLayer)
            {
                list.Add(Constants.ByLayer);
            }
            list.Add(Constants.ByBlock);
            list.AddRange(ACadHelpers.StyleFormattingMethods.GetProductLayerNames());
            return list;
        }


        public ObjectId SelectItem(Database database, string nameKey)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            using (var layerTable = transaction.GetObject<LayerTable>(database.LayerTableId, OpenMode.ForRead))
            {
                if (nameKey == Constants.ByLayer)
                {
                    // ByLayer maps to a null id rather than to a layer record.
                    return ObjectId.Null;
                }
                if (nameKey == Constants.ByBlock)
                {
                    return database.Clayer;
                }
                if (layerTable.Has(nameKey))
                {
                    return layerTable[nameKey];
                }
                // Reached only for a name the table lacks, and the table must be opened for write
                // before Add.
                layerTable.UpgradeOpen();
                using (var layerTableRecord = new LayerTableRecord())
                {
                    layerTableRecord.Name = nameKey;
                    var objectId = layerTable.Add(layerTableRecord);
                    // The new record is registered with the transaction and committed; the other
                    // branches return without Commit, so they only read.
                    transaction.AddNewlyCreatedDBObject(layerTableRecord, true);
                    transaction.Commit();
                    return objectId;
                }
            }
        }

        public string Validate(Database database, string namekey)
        {
            if (namekey == Constants.ByBlock)
            {
                return null;
            }
            if (namekey == Constants.ByLayer)
            {
                return allowByLayer ? null : "ByLayer is not valid for Layers";
            }
            try
            {
                // Any exception from the symbol check becomes the one generic message; existence
                // is not checked here because SelectItem creates missing layers.
                SymbolUtilityServices.ValidateSymbolName(namekey, false);
                return null;
            }
            catch
            {
                return "Layer name is not valid";
            }
        }
    }
}

/*
 * Supplies block definition names from the block table as selection choices. GetDefault and
 * GetOptions read the current document's database and list only blocks accepted by IsBlockValid,
 * while Parse and Validate look names up in the database passed in.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class BlockDefinitionTemplate : ISelectionTemplate
    {
        private static Database CurrentDatabase => Application.DocumentManager.CurrentDocument.Database;

        public bool AllowTextEditing => false;
        /// <summary>
        /// Excludes layout blocks such as model space, anonymous blocks, and names containing '|',
        /// which AutoCAD uses for xref-dependent blocks.
        /// </summary>
        private static bool IsBlockValid(BlockTableRecord blockDef) =>
            !blockDef.IsLayout && !blockDef.IsAnonymous && !blockDef.Name.Contains('|');

        public string GetDefault()
        {
            using var t = CurrentDatabase.TransactionManager.StartTransaction();
            using var blockTable = t.Get<BlockTable>(CurrentDatabase.BlockTableId);
            // Returns the first valid block in block table order, or null if none.
            foreach (var id in blockTable)
            {
                using var blockDef = t.Get<BlockTableRecord>(id);
                if (IsBlockValid(blockDef)) return blockDef.Name;
            }

            return null;
        }

        public IEnumerable<string> GetOptions()
        {
            using var t = CurrentDatabase.TransactionManager.StartTransaction();
            using var blockTable = t.Get<BlockTable>(CurrentDatabase.BlockTableId);
            var options = new List<string>();
            foreach (var id in blockTable)
            {
                using var blockDef = t.Get<BlockTableRecord>(id);
                if (IsBlockValid(blockDef))
                    options.Add(blockDef.Name);
            }

            // Sorted for display; the default is not taken from this order.
            options.Sort();

            return options;
        }

        public ObjectId Parse(Database db, string value)
        {
            // Relies on a transaction the caller already has open on db, unlike Validate, which
            // starts its own.
            using var biTable = db.TransactionManager.TopTransaction.Get<BlockTable>(db.BlockTableId);
            return biTable[value];
        }

        public string Validate(Database db, string value)
        {
            using var t = db.TransactionManager.StartTransaction();
            using var biTable = t.Get<BlockTable>(db.BlockTableId);
            return biTable.Has(value) ? null : $"Block \"{value}\" is not defined";
        }
    }
}

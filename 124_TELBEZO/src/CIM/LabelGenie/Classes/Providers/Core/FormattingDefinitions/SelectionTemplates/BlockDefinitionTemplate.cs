/*
 * Offers the drawing's block definitions as selectable values. Options and the default are read
 * from the block table of the active document, while validation and id lookup use the database the
 * caller passes. Options and the default share one filter, so layouts, anonymous blocks and names
 * containing a pipe never appear; AutoCAD marks symbols that come from external references with a
 * pipe in their names.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Extensions;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class BlockDefinitionTemplate : ISelectionTemplate
    {
        private static Database CurrentDatabase
        {
            get { return Application.DocumentManager.CurrentDocument.Database; }
        }

        public bool IsEditable
        {
            get { return false; }
        }

        private static bool IsSelectableBlock(BlockTableRecord btr)
        {
            // For example '*Model_Space' (a layout), '*U12' (anonymous) and 'Site|Tree' from an
            // attached xref are all rejected, while 'Tree' passes.
            return !btr.IsLayout && !btr.IsAnonymous && !btr.Name.Contains('|');
        }

        public string GetDefaultValue()
        {
            using (var transaction = CurrentDatabase.TransactionManager.StartTransaction())
            using (var tbl = transaction.GetObject<BlockTable>(CurrentDatabase.BlockTableId, OpenMode.ForRead))
            {
                // Takes the first passing block in block-table order, which need not be the first
                // entry of the sorted option list; null is returned when no block passes.
                foreach (var blockId in tbl)
                {
                    using (var block = transaction.GetObject<BlockTableRecord>(blockId, OpenMode.ForRead))
                        if (IsSelectableBlock(block))
                            return block.Name;
                }
            }
            return null;
        }

        public IEnumerable<string> GetOptions()
        {
            using (var transaction = CurrentDatabase.TransactionManager.StartTransaction())
            using (var tbl = transaction.GetObject<BlockTable>(CurrentDatabase.BlockTableId, OpenMode.ForRead))
            {
                var blockNames = new List<string>();
                foreach (var btrId in tbl)
                {
                    using (var btr = transaction.GetObject<BlockTableRecord>(btrId, OpenMode.ForRead))
                        if (IsSelectableBlock(btr))
                            blockNames.Add(btr.Name);
                }
                // Sorting with the default string comparer makes the option list read
                // alphabetically, independent of block-table order.
                blockNames.Sort();
                return blockNames;
            }
        }

        public ObjectId GetObjectId(Database database, string name)
        {
            // Uses TopTransaction rather than starting one, so the caller must already have a
            // transaction open on this database.
            using (var tbl = database.TransactionManager.TopTransaction.GetObject<BlockTable>(database.BlockTableId, OpenMode.ForRead))
            {
                // The name is expected to exist in the table; Validate can confirm this beforehand
                // through the same table's Has.
                return tbl[name];
            }
        }

        public string Validate(Database database, string targetValue)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            using (var tbl = transaction.GetObject<BlockTable>(database.BlockTableId, OpenMode.ForRead))
            {
                // Null means valid; any name in the block table passes Has, including ones the
                // option filter hides, such as layouts.
                return tbl.Has(targetValue) ? (string)null : "does not contain value '" + targetValue + "'";
            }
        }
    }
}

/*
 * Supplies the names of block definitions in a drawing as the choices for a selection option.
 * Options and DefaultSelection read the current document's block table, each in its own read-only
 * transaction, and apply the same filter; Validate checks a name against a given database, and
 * ResolveObjectId looks up the id of a chosen name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class BlockDefinitionTemplate : ISelectionTemplate
    {
        /// <summary>
        /// Reads the current document on every access, so results follow whichever drawing is
        /// active.
        /// </summary>
        private static Database Database => Application.DocumentManager.CurrentDocument.Database;
        public bool CanEdit => false;

        private static bool IsValidBlockDefinition(BlockTableRecord blockDefinition)
        {
            // Excludes layout blocks such as model and paper space, anonymous blocks, and names
            // containing '|', which AutoCAD uses for symbols from external references.
            return !blockDefinition.IsLayout
                   && !blockDefinition.IsAnonymous
                   && !blockDefinition.Name.Contains('|');
        }

        public string DefaultSelection
        {
            get
            {
                using (Transaction trans = Database.TransactionManager.StartTransaction())
                using (BlockTable blockTable = trans.GetObject<BlockTable>(Database.BlockTableId, OpenMode.ForRead))
                {
                    // Returns the first qualifying name in block table order, not alphabetical
                    // order, and null when none qualifies.
                    foreach (var blockDefId in blockTable)
                    {
                        using (BlockTableRecord blockDef = trans.GetObject<BlockTableRecord>(blockDefId, OpenMode.ForRead))
                        {
                            if (IsValidBlockDefinition(blockDef))
                                return blockDef.Name;
                        }
                    }
                }

                return null;
            }
        }

        public IEnumerable<string> Options
        {
            get
            {
                using (Transaction trans = Database.TransactionManager.StartTransaction())
                using (BlockTable blockTable = trans.GetObject<BlockTable>(Database.BlockTableId, OpenMode.ForRead))
                {
                    var res = new List<string>();
                    foreach (var blockDefId in blockTable)
                    {
                        using (BlockTableRecord blockDef = trans.GetObject<BlockTableRecord>(blockDefId, OpenMode.ForRead))
                        {
                            if (IsValidBlockDefinition(blockDef))
                                res.Add(blockDef.Name);
                        }
                    }
                    // Sorted with the default string comparer, so this list's order can differ
                    // from the table order that DefaultSelection uses.
                    res.Sort();
                    return res;
                }
            }
        }

        public ObjectId ResolveObjectId(Database db, string blockDefName)
        {
            // Relies on a transaction the caller has already started on db; no transaction is
            // opened here.
            Transaction trans = db.TransactionManager.TopTransaction;
            using (BlockTable blockTable = trans.GetObject<BlockTable>(db.BlockTableId, OpenMode.ForRead))
            {
                return blockTable[blockDefName];
            }
        }

        public string Validate(Database database, string blockDefName)
        {
            using (Transaction trans = database.TransactionManager.StartTransaction())
            using (BlockTable blockTable = trans.GetObject<BlockTable>(database.BlockTableId, OpenMode.ForRead))
            {
                // For an absent name such as Door this returns "Door not found in drawing"; null
                // means the name is valid.
                return blockTable.Has(blockDefName) ? null : $"{blockDefName} not found in drawing";
            }
        }
    }
}

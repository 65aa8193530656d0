/*
 * Opens a database's block table and its model space record through a caller-supplied transaction,
 * and disposes both together. The table is read first to resolve the model space id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles
{
    internal class ModelSpaceBundle : IDisposable
    {
        public readonly BlockTable BlockTable;
        public readonly BlockTableRecord ModelSpace;
        /// <summary>
        /// openMode applies to the model space record and openModeTable to the block table. Both
        /// default to ForRead, so appending entities needs ForWrite for openMode.
        /// </summary>
        public ModelSpaceBundle(Transaction trans, Database database, OpenMode openMode = OpenMode.ForRead, OpenMode openModeTable = OpenMode.ForRead)
        {
            BlockTable = (BlockTable)trans.GetObject(database.BlockTableId, openModeTable);
            ModelSpace = (BlockTableRecord)trans.GetObject(BlockTable[BlockTableRecord.ModelSpace], openMode);

        }
        public void Dispose()
        {
            var exceptions = new List<Exception>();
            try
            {
                // Model space is released before its owning table, each disposal runs even if the
                // other throws, and errors are combined into one AggregateException.
                ModelSpace.Dispose();
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }

            try
            {
                BlockTable.Dispose();
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }

            if (exceptions.Any())
                throw new AggregateException(exceptions);
        }
    }
}

/*
 * Opens a drawing's block table and its model space record through a transaction, with
 * caller-chosen open modes, and disposes both together. The constructor opens the table first
 * because the model space id is looked up in it. The extension method is only a shorthand for the
 * constructor.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Classes.Bundles
{
    class ModelSpaceBundle : IDisposable
    {
        public readonly BlockTable BlockTable;
        public readonly BlockTableRecord ModelSpace;

        public ModelSpaceBundle(Transaction transaction, Database database, OpenMode modelSpaceOpenMode = OpenMode.ForRead, OpenMode blockTableOpenMode = OpenMode.ForRead)
        {
            BlockTable = transaction.GetObject<BlockTable>(database.BlockTableId, blockTableOpenMode);
            ModelSpace = transaction.GetObject<BlockTableRecord>(BlockTable[BlockTableRecord.ModelSpace], modelSpaceOpenMode);
        }

        public void Dispose()
        {
            // Failures are collected so the block table is still disposed when disposing the model
            // space throws; any failures are rethrown together as one AggregateException.
            List<Exception> ehs = new List<Exception>();
            try
            {
                // The model space record is released before the table it was looked up from.
                ModelSpace.Dispose();
            }
            catch (Exception e)
            {
                ehs.Add(e);
            }
            try
            {
                BlockTable.Dispose();
            }
            catch (Exception e)
            {
                ehs.Add(e);
            }
            if (ehs.Any())
            {
                throw new AggregateException(ehs);
            }
        }
    }

    static class ModelSpaceBundleExtensions
    {
        public static ModelSpaceBundle GetModelSpaceBundle(this Transaction transaction, Database database, OpenMode modelSpaceOpenMode = OpenMode.ForRead, OpenMode blockTableOpenMode = OpenMode.ForRead)
        {
            return new ModelSpaceBundle(transaction, database, modelSpaceOpenMode, blockTableOpenMode);
        }
    }
}

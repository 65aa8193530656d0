/*
 * Opens a database's block table and its model-space record through a caller's transaction. The
 * GetModelSpace extension is shorthand for the constructor. Dispose releases the model-space
 * record before the block table and gathers any failures into one AggregateException, so both are
 * always attempted.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles
{
    /// <summary>
    /// A convenient package for accessing model space part of a programmatic transaction.
    /// </summary>
    internal class ModelSpaceBundle : IDisposable
    {
        public readonly BlockTable BlockTable;
        public readonly BlockTableRecord ModelSpace;

        /// <summary>
        /// outer sets the open mode of the block table and inner that of the model-space record.
        /// Both default to read-only, so adding entities needs inner passed as ForWrite.
        /// </summary>
        public ModelSpaceBundle(Autodesk.AutoCAD.DatabaseServices.Transaction trans, Database db, OpenMode inner = OpenMode.ForRead, OpenMode outer = OpenMode.ForRead)
        {
            BlockTable = trans.GetObject<BlockTable>(db.BlockTableId, outer);
            // Model space is found by name in the block table, which is why the table is opened
            // first.
            ModelSpace = trans.GetObject<BlockTableRecord>(BlockTable[BlockTableRecord.ModelSpace], inner);
        }

        public void Dispose()
        {
            var aggregateExceptions = new List<Exception>();

            try
            {
                ModelSpace.Dispose();
            }
            catch (Exception ex)
            {
                aggregateExceptions.Add(ex);
            }

            try
            {
                BlockTable.Dispose();
            }
            catch (Exception ex)
            {
                aggregateExceptions.Add(ex);
            }

            if (aggregateExceptions.Any())
            {
                throw new AggregateException(aggregateExceptions);
            }
        }
    }

    internal static class ModelSpaceBundleExtensions
    {
        public static ModelSpaceBundle GetModelSpace(this Transaction trans, Database db, OpenMode inner = OpenMode.ForRead, OpenMode outer = OpenMode.ForRead)
        {
            return new ModelSpaceBundle(trans, db, inner, outer);
        }
    }
}

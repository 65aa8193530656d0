/*
 * Fills an AutoCAD table with the checked object-type filters from DataWizardSettings, then
 * removes leftover block definitions and settles any layers and linetypes added along the way.
 * PopulateAutoCADTable sizes the table with GetNumberOfRowsAndColumns and empties it. It then
 * writes an optional legend title and, for each filter, a title row, a header row once, summary
 * rows and object rows; AddObjectInfoAcadRow writes each object row. GetGraphicsObjectId supplies
 * the block definitions placed in graphic cells. The row layout must match the counting in
 * GetNumberOfRowsAndColumns, since table size and progress percentages are both based on that
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// The DataWizard class containing all logic for the DataWizard application
    /// </summary>
    /// <seealso cref="TELBEZO.Wpf.Shared.ProgressReporter" />
    internal partial class DataWizard : ProgressReporter
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// Populates the autoCAD table with the database objects populated from the provided settings and writes them to the provided table
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="insertionPoint">The point to place the table.</param>
        /// <param name="table">The table to be populated.</param>
        /// <param name="resetFormat">if set to <c>true</c> [reset format].</param>
        private static void PopulateAutoCADTable(Transaction transaction, DataWizardSettings settings, Point3d insertionPoint, Table table, bool resetFormat)
        {
            // One progress argument object is reused for every progress event raised while rows
            // are written.
            ProgressEventArgs progress = new ProgressEventArgs(true, false);
            // numRows is the exact number of rows the loop below fills; it is also the divisor for
            // the progress percentages.
            GetNumberOfRowsAndColumns(settings, out int numRows, out int numCols);
            List<ObjectId> generatedBlocks = new List<ObjectId>();
            // External databases opened while graphics are fetched are cached here by key and
            // closed only after the whole table is built.
            Dictionary<string, Database> externalDatabases = new Dictionary<string, Database>();

            try
            {
                using (Transaction acdbTransaction = transaction.TransactionManager.StartTransaction())
                {
                    // A copy, so removing the object column below leaves
                    // settings.SortedDisplayedColumns unchanged; headers[i] names the property for
                    // column i.
                    List<string> headers = new List<string>(settings.SortedDisplayedColumns);
                    List<ObjectId> graphicsBlocks = new List<ObjectId>();
                    List<ObjectId> preTableLayers;

                    // Layer and linetype ids are captured before any graphic is inserted, so the
                    // cleanup calls at the end can tell records that were already there from ones
                    // added while the table was filled.
                    using (LayerTable layerTable = table.Database.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable)
                    {
                        preTableLayers = layerTable.OfType<ObjectId>().ToList();
                    }

                    List<ObjectId> preTableLinetypes;

                    using (LinetypeTable layerTable = table.Database.LinetypeTableId.GetObject(OpenMode.ForRead) as LinetypeTable)
                    {
                        preTableLinetypes = layerTable.OfType<ObjectId>().ToList();
                    }

                    Document.Editor.Regen();

                    // Merges are undone before resizing and every cell's contents are removed one
                    // by one, so each later block assignment lands in Contents[0] of an empty
                    // cell.
                    table.UnmergeCells(table.Cells);
                    table.SetSize(numRows, numCols);
                    table.Cells.DeleteContent();
                    table.Cells.ClearStyleOverrides();

                    foreach (CellReference cellRef in table.Cells)
                    {
                        Cell cell = table.Cells[cellRef.Row, cellRef.Column];

                        while (cell.Contents.Count > 0)
                        {
                            cell.Contents.RemoveAt(0);
                        }
                    }

                    Document.Editor.UpdateScreen();

                    // Collects block definitions whose recorded owner table handle is non-null and
                    // is this table, a handle that no longer resolves, or an erased object; they
                    // are erased in the finally block.
                    using (BlockTable bt = acdbTransaction.GetObject(Document.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        foreach (ObjectId blockId in bt)
                        {
                            long blockTableRecordOwnerTableHandle = ReadBlockTableRecordOwnerTableData(acdbTransaction, blockId);

                            // A result equal to the null handle value means the block records no
                            // owner table and is left alone.
                            if (blockTableRecordOwnerTableHandle != ObjectId.Null.Handle.Value)
                            {
                                if (table.Id.Handle.Value == blockTableRecordOwnerTableHandle || !Document.Database.TryGetObjectId(new Handle(blockTableRecordOwnerTableHandle), out ObjectId ownerId) ||
                                    (ownerId.IsValid && ownerId.IsEffectivelyErased))
                                {
                                    generatedBlocks.Add(blockId);
                                }
                            }
                        }
                    }



                    // rowIndex is the next row to fill and advances after every written row.
                    int rowIndex = 0;

                    // The legend title takes the whole first row; a null title becomes an empty
                    // string.
                    if (settings.IncludeLegendTitle)
                    {
                        Row row = table.Rows[rowIndex];
                        table.MergeCells(row);
                        Cell legendTitle = table.Cells[rowIndex, 0];
                        legendTitle.Value = settings.LegendTitle?.ToProperCase(settings.Capitalization) ?? "";
                        legendTitle.Style = "_TITLE";
                        rowIndex++;
                    }

                    // The object column is dropped from the headers exactly as
                    // GetNumberOfRowsAndColumns lowers numCols, keeping header indexes aligned
                    // with columns.
                    if (!settings.IncludeObjectsColumn)
                    {
                        headers.Remove(_Prop_Object);
                    }

                    // first keeps the header row to the first filter that actually writes rows,
                    // matching the single header row counted when columns are not collapsed.
                    var first = true;

                    // Only filters whose IsChecked is true are written; the same filter is used
                    // when rows are counted.
                    foreach (ObjectTypeFilter objectTypeFilter in settings.ObjectTypeFilters.Where(otf => otf.IsChecked == true))
                    {
                        List<DBObjectInfoGroup> infoGroups = objectTypeFilter.DisplayedObjectInfoGroups.ToList();

                        // A filter with no displayed groups writes nothing, not even a title row.
                        if (infoGroups.Count > 0)
                        {
                            if (settings.IncludeTitleRow)
                            {
                                // Add the title row
                                CellRange title = CellRange.Create(table, rowIndex, 0, rowIndex, numCols - 1);
                                // The title row spans all columns, from 0 to numCols - 1, and
                                // holds the filter name.
                                table.MergeCells(title);
                                table.Cells[rowIndex, 0].Value = objectTypeFilter.Name.ToProperCase(settings.Capitalization);
                                table.Rows[rowIndex].Style = "_TITLE";
                                rowIndex++;
                            }

                            // Add the header row
                            if (settings.IncludeHeaderRow && first)
                            {
                                // Each header cell gets its column's property name with the chosen
                                // capitalization.
                                for (int columnIndex = 0; columnIndex < numCols; columnIndex++)
                                {
                                    table.Cells[rowIndex, columnIndex].Value = headers[columnIndex].ToProperCase(settings.Capitalization);
                                }

                                table.Rows[rowIndex].Style = "_HEADER";
                                rowIndex++;
                            }

                            // In summary mode each group gets one row, optionally followed by its
                            // objects; otherwise the filter's objects are listed directly with
                            // custom descriptions turned on.
                            if (objectTypeFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                            {
                                // Add the data row(s)
                                foreach (DBObjectInfoGroup infoGroup in infoGroups)
                                {
                                    //Add a data row
                                    Row dataRow = table.Rows[rowIndex];
                                    dataRow.Style = "_DATA";

                                    // RightColumn is the table's last column, so the loop visits
                                    // each column once and reads the matching header.
                                    for (int columnIndex = 0; columnIndex <= dataRow.RightColumn; columnIndex++)
                                    {
                                        string header = headers[columnIndex];
                                        Cell cell = table.Cells[rowIndex, columnIndex];

                                        if (string.Equals(header, _Prop_Object))
                                        {
                                            cell.Value = infoGroup.Name.ToProperCase(settings.Capitalization);
                                        }
                                        else
                                        {
                                            if (string.Equals(header, _Prop_Graphic))
                                            {
                                                // The graphic comes from a representative object of
                                                // the group; a null id leaves the cell empty instead
                                                // of holding a block.
                                                ObjectId blockTableRecordID = GetGraphicsObjectId(acdbTransaction, infoGroup, table.Id.Handle.Value, externalDatabases, settings);

                                                if (!blockTableRecordID.IsNull)
                                                {
                                                    graphicsBlocks.Add(blockTableRecordID);
                                                    cell.BlockTableRecordId = blockTableRecordID;
                                                    // Setting BlockTableRecordId creates the block
                                                    // content at index 0; turning off auto scale lets
                                                    // symbol filters apply a fixed scale from the
                                                    // settings.
                                                    cell.Contents[0].IsAutoScale = false;

                                                    if (objectTypeFilter.IsSymbol)
                                                    {
                                                        cell.Contents[0].Scale = settings.GetSymbolScale();
                                                    }
                                                }
                                                else
                                                {
                                                    cell.Value = string.Empty;
                                                }

                                                // The graphics row height is only applied when the
                                                // caller asks for a format reset, so user-adjusted
                                                // heights survive otherwise.
                                                if (resetFormat)
                                                {
                                                    dataRow.Height = settings.GetGraphicsRowHeight();
                                                }
                                            }
                                            else
                                            {
                                                cell.Value = infoGroup.GetCleanedPropertyValue(header).ToProperCase(settings.Capitalization);
                                            }
                                        }
                                    }

                                    rowIndex++;
                                    // Percentage uses integer division: with numRows 16 and
                                    // rowIndex 4 it reports 4 * 100 / 16 = 25.
                                    RaiseProgressEvent(progress, "Updating AutoCAD Table...", "Please wait...",
                                        rowIndex * 100 / numRows);

                                    //Add the object rows
                                    if (objectTypeFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                                    {
                                        // Object rows under a group pass no custom-description
                                        // flag, so a custom description column falls back to the
                                        // object's cleaned property value.
                                        foreach (DBObjectInfo objectInfo in infoGroup.DisplayedObjects)
                                        {
                                            AddObjectInfoAcadRow(acdbTransaction, settings, table, resetFormat, externalDatabases, headers, graphicsBlocks,
                                                rowIndex, objectTypeFilter, objectInfo);
                                            rowIndex++;
                                            RaiseProgressEvent(progress, "Updating AutoCAD Table...", "Please wait...",
                                                rowIndex * 100 / numRows);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (DBObjectInfo objectInfo in objectTypeFilter.DisplayedObjects)
                                {
                                    AddObjectInfoAcadRow(acdbTransaction, settings, table, resetFormat, externalDatabases, headers, graphicsBlocks, rowIndex,
                                        objectTypeFilter, objectInfo, true);
                                    rowIndex++;
                                    RaiseProgressEvent(progress, "Updating AutoCAD Table...", "Please wait...",
                                        rowIndex * 100 / numRows);
                                }
                            }

                            // Cleared only after a filter wrote rows, so a skipped empty filter
                            // does not use up the header row.
                            first = false;
                        }

                        RaiseProgressEvent(progress, "Updating AutoCAD Table...", "Please wait...",
                            rowIndex * 100 / numRows);
                    }

                    // The table is moved to the insertion point after filling, then the new layers
                    // and linetypes are reconciled against the snapshots.
                    table.Position = insertionPoint;
                    CleanUpLayers(preTableLayers, table.Database, graphicsBlocks);
                    CleanUpLinetypes(preTableLinetypes, table.Database, graphicsBlocks);

                    // Committing the inner transaction keeps all cell, layer and linetype changes;
                    // if anything throws first, the inner transaction is disposed without a
                    // commit.
                    acdbTransaction.Commit();
                }
            }
            finally
            {
                // Runs even when filling fails, erasing the collected definitions through the
                // outer transaction together with nested generated blocks.
                if (generatedBlocks.Count > 0)
                {
                    foreach (ObjectId blockTableRecordId in generatedBlocks)
                    {
                        using (BlockTableRecord btr = transaction.GetObject(blockTableRecordId, OpenMode.ForWrite) as BlockTableRecord)
                        {
                            EraseGeneratedBlocksRecursive(transaction, btr);
                        }
                    }

                    Document.Editor.Regen();
                }
            }

            // Reached only when no exception escaped, closing and disposing each cached external
            // database once.
            foreach (Database externalDatabase in externalDatabases.Values)
            {
                externalDatabase.CloseInput(true);
                externalDatabase.Dispose();
            }

            // The settings are stored against the table id in the outer transaction, after the
            // inner one has committed.
            WriteDataWizardTableSettings(transaction, table.Id, settings);
        }

        /// <summary>
        /// Erases a block definition after first erasing, depth first, each nested block reference
        /// whose definition is used only by that reference and is anonymous or generated.
        /// </summary>
        private static void EraseGeneratedBlocksRecursive(Transaction trans, BlockTableRecord btr)
        {
            RXClass blockReferenceClass = RXObject.GetClass(typeof(BlockReference));

            // Only entities of the BlockReference runtime class are visited; other entities are
            // erased along with the definition at the end.
            foreach (var o in btr.Cast<ObjectId>().Where(id => id.ObjectClass == blockReferenceClass))
            {
                using (BlockReference br = o.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    BlockTableRecord btr2 = br.BlockTableRecord.GetObject(OpenMode.ForRead) as BlockTableRecord;

                    try
                    {
                        // A count of one or less means no other direct reference uses the nested
                        // definition, so erasing it cannot break another block.
                        if (btr2.GetBlockReferenceIds(true, true).Count <= 1)
                        {
                            // The name pattern matches names that start with a dollar sign, digits
                            // and another dollar sign, for example "$0$Symbol"; a plain name like
                            // "Symbol" does not match and is kept.
                            if (btr2.IsAnonymous || System.Text.RegularExpressions.Regex.IsMatch(btr2.Name, @"^\$\d+\$.*"))
                            {
                                br.UpgradeOpen();
                                btr2.UpgradeOpen();

                                br.Erase();
                                // The recursion erases btr2 itself at its end, after its own
                                // nested references have been handled.
                                EraseGeneratedBlocksRecursive(trans, btr2);
                            }
                        }
                    }
                    finally
                    {
                        btr2.Dispose();
                    }
                }
            }

            // The definition passed in is always erased, whether or not any nested references were
            // removed.
            btr.Erase();
        }

        /// <summary>
        /// Adds the object information autoCAD row.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="table">The table.</param>
        /// <param name="resetFormat">if set to <c>true</c> [reset format].</param>
        /// <param name="externalDatabases">The opened external databases used for symbols.</param>
        /// <param name="headers">The headers.</param>
        /// <param name="graphicsBlocks">The block table records generated for graphics.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="objectTypeFilter">The object type filter.</param>
        /// <param name="objectInfo">The object information.</param>
        /// <param name="useCustomDescription">if set to <c>true</c> [use custom description].</param>
        private static void AddObjectInfoAcadRow(Transaction transaction, DataWizardSettings settings, Table table,
            bool resetFormat, Dictionary<string, Database> externalDatabases, List<string> headers, List<ObjectId> graphicsBlocks, int rowIndex, ObjectTypeFilter objectTypeFilter, DBObjectInfo objectInfo, bool useCustomDescription = false)
        {
            //Add a data row
            Row dataRow = table.Rows[rowIndex];
            // Writes one object row and follows the same column rules as a summary row; graphic
            // ids are recorded in graphicsBlocks for the later layer and linetype cleanup.
            dataRow.Style = "_DATA";

            for (int columnIndex = 0; columnIndex <= dataRow.RightColumn; columnIndex++)
            {
                string header = headers[columnIndex];
                Cell cell = table.Cells[rowIndex, columnIndex];

                if (string.Equals(header, _Prop_Object))
                {
                    cell.Value = objectInfo.Name.ToProperCase(settings.Capitalization);
                }
                else
                {
                    if (string.Equals(header, _Prop_Graphic))
                    {
                        ObjectId blockTableRecordID = GetGraphicsObjectId(transaction, objectInfo, table.Id.Handle.Value, externalDatabases, settings);

                        if (!blockTableRecordID.IsNull)
                        {
                            graphicsBlocks.Add(blockTableRecordID);
                        }

                        // Same result as the IsNull test above: a found definition is placed in
                        // the cell, otherwise the cell is emptied.
                        if (!blockTableRecordID.Equals(ObjectId.Null))
                        {
                            cell.BlockTableRecordId = blockTableRecordID;
                            cell.Contents[0].IsAutoScale = false;

                            if (objectTypeFilter.IsSymbol)
                            {
                                cell.Contents[0].Scale = settings.GetSymbolScale();
                            }
                        }
                        else
                        {
                            cell.Value = string.Empty;
                        }

                        if (resetFormat)
                        {
                            dataRow.Height = settings.GetGraphicsRowHeight();
                        }
                    }
                    else if (string.Equals(header, _Prop_Custom_Description) & useCustomDescription)
                    {
                        // Used only for rows listed directly under a filter; the text comes from
                        // the object's group data without capitalization.
                        cell.Value = objectInfo.InfoGroup.AdditionalData.CustomDescription;
                    }
                    else
                    {
                        // Every other column shows the object's cleaned property value for that
                        // header, with the chosen capitalization.
                        cell.Value = objectInfo.GetCleanedPropertyValue(header).ToProperCase(settings.Capitalization);
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles linetype records against the snapshot through CleanUp, with callbacks to read
        /// a name, test or set an entity's linetype and rename a record.
        /// </summary>
        private static void CleanUpLinetypes(List<ObjectId> preTableLinetypes, Database database, List<ObjectId> graphicsBlocks)
        {
            LinetypeTable linetypeTable = database.LinetypeTableId.GetObject(OpenMode.ForRead) as LinetypeTable;
            LayerTable layerTable = database.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable;

            CleanUp(preTableLinetypes, linetypeTable, graphicsBlocks, l => l.Name, (e, l) => e.LinetypeId.Equals(l.Id), (e, l) => e.LinetypeId = l.Id, (l, str) => l.Name = str, (mergeFrom, mergeTo) =>
            {
                // Merge callback: each layer that points to the merged-from linetype is opened for
                // write if needed and repointed to the merged-to linetype.
                foreach (var ltr in layerTable.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<LayerTableRecord>().Where(l => l.LinetypeObjectId.Equals(mergeFrom.Id)))
                {
                    if (!ltr.IsWriteEnabled) ltr.UpgradeOpen();
                    ltr.LinetypeObjectId = mergeTo.Id;
                }
            });
        }

        /// <summary>
        /// Same reconciliation for layer records; no merge callback is given because no other table
        /// refers to layers here.
        /// </summary>
        private static void CleanUpLayers(List<ObjectId> preTableLayers, Database database, List<ObjectId> graphicsBlocks)
        {
            LayerTable layerTable = database.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable;

            CleanUp(preTableLayers, layerTable, graphicsBlocks, l => l.Name, (e, l) => e.LayerId.Equals(l.Id), (e, l) => e.LayerId = l.Id, (l, str) => l.Name = str, null);
        }

        /// <summary>
        /// Gets the number of Rows and Columns required for the table
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="numRows">The rows.</param>
        /// <param name="numCols">The columns.</param>
        /// <param name="collapseColumns">if set to <c>true</c> [collapse columns].</param>
        private static void GetNumberOfRowsAndColumns(DataWizardSettings settings, out int numRows, out int numCols, bool collapseColumns = false)
        {
            // Counts rows the same way PopulateAutoCADTable writes them; for example legend, title
            // and header on, filter A in summary mode with 2 groups of 3 shown objects, filter B
            // with 4 objects gives 1 + 1 + (1 + 2 + 6) + (1 + 4) = 16.
            numRows = 0;
            int headerRows = 0;

            if (settings.IncludeLegendTitle)
            {
                numRows += 1;
            }

            // headerRows is added once per filter that produces rows.
            if (settings.IncludeTitleRow)
            {
                headerRows++;
            }

            if (settings.IncludeHeaderRow)
            {
                // With collapsed columns the header repeats per filter; otherwise it is counted
                // once for the whole table.
                if (collapseColumns)
                {
                    headerRows++;
                }
                else
                {
                    numRows += 1;
                }
            }

            foreach (var otf in settings.ObjectTypeFilters.Where(otf => otf.IsChecked == true))
            {
                if (otf.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                {
                    int dogCount = otf.DisplayedObjectInfoGroups.Count;

                    if (dogCount > 0)
                    {
                        // Summary mode adds the per-filter header rows plus one row per group.
                        numRows += headerRows + dogCount;

                        if (otf.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                        {
                            // Object rows under groups are added only when the Objects flag is
                            // also set.
                            numRows += otf.DisplayedObjectInfoGroups.Sum(g => g.DisplayedObjects.Count());
                        }
                    }
                }
                else
                {
                    // Filters not in summary mode count their directly displayed objects, and only
                    // when there is at least one.
                    int doCount = otf.DisplayedObjects.Count();

                    if (doCount > 0)
                    {
                        numRows += headerRows + doCount;
                    }
                }
            }

            // One column per displayed property, minus the object column when it is turned off.
            numCols = settings.SortedDisplayedColumns.Count;

            if (!settings.IncludeObjectsColumn)
            {
                numCols--;
            }
        }

        /// <summary>
        /// Gets the graphics obejct identifier.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="infoGroup">The information group.</param>
        /// <param name="tableHandle">The handle of the AutoCAD table.</param>
        /// <param name="externalDatabases">An placeholder for the opened external databases.</param>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        private static ObjectId GetGraphicsObjectId(Transaction transaction, DBObjectInfoGroup infoGroup, long tableHandle, Dictionary<string, Database> externalDatabases, DataWizardSettings settings)
        {
            // A group has no graphic of its own, so a representative object chosen against the
            // drawing database is passed to the object overload.
            DBObjectInfo dbObjectInfo = infoGroup.GetObjectInfoForGraphicExtraction(Document.Database);

            return GetGraphicsObjectId(transaction, dbObjectInfo, tableHandle, externalDatabases, settings);
        }

        #endregion //Private Methods
        #endregion //Methods
    }
}

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TELBEZO.CIM.DataWizard;
using TELBEZO.CIM.DataWizard.Enums;
using System.IO;

namespace TELBEZO.CIM.DataWizard
{
    using TELBEZO.Analytics;

    /// <summary>
    /// Contains helper method that are used by the DataWizard
    /// </summary>
    partial class DataWizard : AddinHelper
    {
        #region Updating
        /// <summary>
        /// Updates the DataWizard table's blocks to represent the correct styles and blocks
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="settings">ApplicationSettings used to derive column styles anr listings</param>
        /// <param name="origin">Origin of the table</param>
        /// <param name="dwTable">The table to update</param>
        /// <param name="isDrawingObject">Indicates whether the row height of symbol rows is reset</param>
        private static void UpdateTable(Transaction transaction, DataWizardSettings settings,
                                        Point3d origin, Table dwTable, bool isDrawingObject)
        {
            // One progress argument object is reused for every progress report in this update.
            var progressEventArgs = new ProgressEventArgs(true, false);

            // First get the number of rows and columns
            int rows, columns;
            // The row count must match what the loop below writes. Each "++y" consumes exactly one
            // row that RowsAndColumns counted.
            RowsAndColumns(settings, out rows, out columns);

            // Blocks are only collected here. They are erased in the finally block after the cells
            // stop referencing them.
            var blocksToRemove = new List<ObjectId>();
            // External drawings opened while resolving symbols are cached by key, so each one is
            // opened once and closed at the end.
            var xRefDatabases = new Dictionary<string, Database>();

            // First removed all content in the table
            #region XREF
            try
            {
                using (Transaction tr = transaction.TransactionManager.StartTransaction())
                {
                    List<string> displayColumns = new List<string>(settings.SortedDisplayedColumns);
                    var xRefIds = new List<ObjectId>();

                    // These snapshots taken before the update let the clean-up consider only the
                    // layers and linetypes that already existed.
                    List<ObjectId> layerIdsBeforeUpdate, linetypeIdsBeforeUpdate;

                    using (LayerTable layerTable = dwTable.Database.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable)
                    {
                        layerIdsBeforeUpdate = layerTable.OfType<ObjectId>().ToList();
                    }
                    using (var linetypeTable = dwTable.Database.LinetypeTableId.GetObject(OpenMode.ForRead) as LinetypeTable)
                    {
                        linetypeIdsBeforeUpdate = linetypeTable.OfType<ObjectId>().ToList();
                    }

                    // First, ensure that everything is regenerated
                    CurrentDocument.Editor.Regen();


                    #region Reset table content and cell styles for update

                    // Always clear the merged cells first
                    dwTable.UnmergeCells(dwTable.Cells);
                    // Delete all Rows and Columns in the table

                    dwTable.SetSize(rows, columns);

                    // Content is cleared after SetSize so that rows kept from the previous size
                    // lose their old values and blocks.
                    dwTable.Cells.DeleteContent();
                    // Style overrides are cleared so the "Title", "Header" and "SubHeader" styles
                    // assigned below take effect.
                    dwTable.Cells.ClearStyleOverrides();


                    foreach (CellReference cellRef in dwTable.Cells)
                    {
                        // Just to make sure that the cell has absolutely no content
                        Cell cell = dwTable.Cells[cellRef.Row, cellRef.Column];
                        // The loop repeats until Contents is empty because DeleteContent can leave
                        // content entries behind, and a leftover entry would sit beside the block
                        // or value written later.
                        while (cell.Contents.Count > 0)
                            cell.Contents.RemoveAt(0);
                    }

                    // The updates needs to be stored before updating any blocks
                    CurrentDocument.Editor.UpdateScreen();

                    #endregion



                    #region Find old blocks

                    // The block table is read through the new transaction `tr`, so the blocks
                    // found here reflect the cleared table.
                    using (BlockTable blockTable = tr.GetObject(CurrentDocument.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        // Collect the blocks that refer to this table, or to an object that no longer exists or is erased
                        foreach (ObjectId blockId in blockTable)
                        {
                            long cellstyleHandle = GetLinkedHandle(tr, blockId);

                            // Zero is the value of a null handle, so it means the block carries no
                            // back-reference and is never collected for removal.
                            if (cellstyleHandle != ObjectId.Null.Handle.Value)
                            {
                                ObjectId cellstyleId;
                                // A block is dropped if it points at this table, because the table
                                // is being rebuilt with fresh blocks. It is also dropped if its
                                // handle no longer resolves in the database, or resolves to an
                                // erased object.
                                if (dwTable.Id.Handle.Value == cellstyleHandle ||
                                (!CurrentDocument.Database.TryGetObjectId(new Handle(cellstyleHandle), out cellstyleId) ||
                                (cellstyleId.IsValid && cellstyleId.IsEffectivelyErased)))
                                {
                                    blocksToRemove.Add(blockId);
                                }
                            }
                        }
                    }
                    #endregion

                    // y is the next free row. It must never reach rows, or the row indexer goes
                    // past the table size.
                    int y = 0;
                    // Add the legend title to the table
                    if (settings.IncludeLegendTitle)
                    {
                        // The title should span the entire width of the title
                        var legendRow = dwTable.Rows[y];
                        // The whole first row is merged so the title spans every column.
                        dwTable.MergeCells(legendRow);

                        var legendTitleCell = dwTable.Cells[y, 0];
                        legendTitleCell.Value = settings.LegendTitle?.ToCapitalizedCase(settings.Capitalization) ?? "";
                        legendTitleCell.Style = "Title";
                        ++y;
                    }

                    // If the "Objects" column is removed, it won't show up in the table
                    if (!settings.IncludeObjectsColumn)
                    {
                        // This removal keeps displayColumns in step with `columns`, which
                        // RowsAndColumns also reduces by one for the missing Objects column. If
                        // the two differed, displayColumns[x] would go out of range.
                        displayColumns.Remove("Objects");
                    }


                    // The header row is written only for the first filter that has rows. This
                    // matches RowsAndColumns, which adds one header row in total when headerExists
                    // is false.
                    bool IncludeHeader = true;
                    foreach (var objectInfoFilter in settings.ObjectTypeFilters.Where(ObjFilter => ObjFilter.WillShow))
                    {
                        var displayedObjectInfoGroup = objectInfoFilter.DisplayedObjectInfoGroups.ToList();

                        // A filter with nothing to list adds no rows, which matches
                        // RowsAndColumns. A summary filter is checked for displayed groups and a
                        // non-summary filter for displayed objects.
                        if (objectInfoFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary)
                            ? displayedObjectInfoGroup.Count > 0
                            : objectInfoFilter.DisplayedObjects.Count() > 0)
                        {

                            // Always start with the main title and insert a header row
                            if (settings.IncludeTitleRow)
                            {
                                // The title spans columns 0 to columns - 1, so it covers the full
                                // table width.
                                var mainTitleCellRange = CellRange.Create(dwTable, y, 0, y, columns - 1);
                                dwTable.MergeCells(mainTitleCellRange);
                                dwTable.Cells[y, 0].Value = objectInfoFilter.Name.ToCapitalizedCase(settings.Capitalization);
                                dwTable.Rows[y].Style = "Title";
                                ++y;
                            }
                            if ((settings.IncludeHeaderRow) && IncludeHeader)
                            {
                                for (int x = 0; x < columns; ++x)
                                {
                                    dwTable.Cells[y, x].Value = displayColumns[x].ToCapitalizedCase(settings.Capitalization);
                                }
                                dwTable.Rows[y].Style = "Header";
                                ++y;
                            }

                            // Summary mode writes one row per group, optionally followed by that
                            // group's objects. Otherwise only the objects are listed, with no
                            // group rows.
                            if (objectInfoFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                            {
                                foreach (var objectInfoGroup in displayedObjectInfoGroup)
                                {

                                    var groupsWorksheetRow = dwTable.Rows[y];
                                    groupsWorksheetRow.Style = "SubHeader";

                                    // Add the data
                                    for (int x = 0; x <= groupsWorksheetRow.RightColumn; ++x)
                                    {
                                        string displayColumn = displayColumns[x];
                                        var cell = dwTable.Cells[y, x];

                                        if (string.Equals(displayColumn, "Objects"))
                                        {
                                            cell.Value = objectInfoGroup.Name.ToCapitalizedCase(settings.Capitalization);
                                        }
                                        else if (string.Equals(displayColumn, "Symbols"))
                                        {
                                            // Every id returned here is kept in xRefIds, so the
                                            // layer and linetype clean-up treats the block as
                                            // still in use.
                                            var blockRecordId = GetBlockTableRecordIdBySymbolName(tr, objectInfoGroup, dwTable.Id.Handle.Value, xRefDatabases, settings);
                                            if (!blockRecordId.IsNull)
                                            {
                                                // If the block content is not empty, use it in the table
                                                xRefIds.Add(blockRecordId);
                                                cell.BlockTableRecordId = blockRecordId;
                                                // Auto-scale is turned off so that the fixed scale
                                                // below, or the block's own size, is kept instead of
                                                // fitting the block to the cell.
                                                cell.Contents[0].IsAutoScale = false;
                                                if (objectInfoFilter.HasSymbolScale())
                                                {
                                                    cell.Contents[0].Scale = settings.SymbolScale_Double;
                                                }
                                            }
                                            else
                                            {
                                                cell.Value = string.Empty;
                                            }
                                            // Symbol rows get a fixed height only for drawing
                                            // objects. Otherwise the height left by the block
                                            // content stays.
                                            if (isDrawingObject)
                                            {
                                                // Yey, reset height
                                                groupsWorksheetRow.Height = settings.SymbolHeight_Double;
                                            }
                                        }
                                        else
                                        {
                                            cell.Value = objectInfoGroup.GetDisplayedStringProperty(displayColumn, PropertyDataType.Any).ToCapitalizedCase(settings.Capitalization);
                                        }
                                    }
                                    ++y;
                                    // The percentage uses integer division and rows counts every
                                    // row. Example: 15 rows written out of 60 reports 25. If rows
                                    // is zero, the loops never run, so this division is not
                                    // reached.
                                    OnProgressEvent(progressEventArgs, "Updating DataWizard table", "", (y * 100) / rows);

                                    if (objectInfoFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                                    {
                                        foreach (var objectInfo in objectInfoGroup.DisplayedObjects)
                                        {
                                            UpdateObjectInfoRow(tr, settings, dwTable, isDrawingObject,
                                                            xRefDatabases, displayColumns, xRefIds, y, objectInfoFilter, objectInfo);
                                            ++y;
                                            OnProgressEvent(progressEventArgs, "Updating DataWizard table", "", (y * 100) / rows);
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // No summary is shown
                                foreach (var objectInfo in objectInfoFilter.DisplayedObjects)
                                {
                                    UpdateObjectInfoRow(tr, settings, dwTable, isDrawingObject, xRefDatabases, displayColumns, xRefIds, y, objectInfoFilter, objectInfo);
                                    ++y;
                                    OnProgressEvent(progressEventArgs, "Updating DataWizard table", "", (y * 100) / rows);
                                }
                            }
                            // The header flag is cleared only after a filter actually produced
                            // rows, so a filter with nothing to list does not use up the single header.
                            IncludeHeader = false;
                        }
                        // Update the progress bar

                        OnProgressEvent(progressEventArgs, "Updating DataWizard table", "", (y * 100) / rows);
                    }
                    // Ensures that the table is at the origin
                    dwTable.Position = origin;

                    // Layers and linetypes are cleaned up before the commit. Only entries present
                    // before the update are candidates, and those referenced by the blocks in
                    // xRefIds count as used.
                    DeleteUnusedLayers(layerIdsBeforeUpdate, dwTable.Database, xRefIds);
                    DeleteUnusedLinetypes(linetypeIdsBeforeUpdate, dwTable.Database, xRefIds);
                    tr.Commit();
                }
            }

            #endregion

            // After committing to the transaction, remove any unused blocks
            finally
            {

                // Removal runs in the finally block on the outer transaction, so collected blocks
                // are erased even when the inner transaction throws and is never committed. By
                // then the table cells no longer reference them.
                if (blocksToRemove.Count > 0)
                {
                    foreach (var blockId in blocksToRemove)
                    {
                        using (var blockTableRecord = transaction.GetObject(blockId, OpenMode.ForWrite) as BlockTableRecord)
                        {
                            EraseBlockTableRecord(transaction, blockTableRecord);
                        }
                    }
                    CurrentDocument.Editor.Regen();
                }
            }

            // Clean up soft-opened external references / Xrefs
            foreach (var externalDwg in xRefDatabases.Values)
            {
                // CloseInput(true) reads the remaining data in and releases the file before the
                // database is disposed.
                externalDwg.CloseInput(true);
                externalDwg.Dispose();
            }

            // This runs after the external databases are closed and the outer blocks are erased,
            // with the table id and the same settings.
            SaveSettings(transaction, dwTable.Id, settings);
        }


        /// <summary>
        /// Removes the defined parent and all its children
        /// </summary>
        /// <param name="transaction">The transaction</param>
        /// <param name="blr">The blockTableRecord to erase</param>
        private static void EraseBlockTableRecord(Transaction transaction, BlockTableRecord blr)
        {
            var blockReferenceClass = RXObject.GetClass(typeof(BlockReference));

            // Start by opening all the block references in this record
            foreach (var blockReferenceId in blr.Cast<ObjectId>().Where(ojid => ojid.ObjectClass == blockReferenceClass))
            {
                using (var blockReference = blockReferenceId.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    using (var visibilityBlockTableRecord = blockReference.BlockTableRecord.GetObject(OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Completely erase the anonymous view representation blocks
                        if (visibilityBlockTableRecord.GetBlockReferenceIds(true, true).Count <= 1 &&
                            (visibilityBlockTableRecord.IsAnonymous ||
                            Regex.IsMatch(visibilityBlockTableRecord.Name, "ANONSYM_[0-9]*")))
                        {
                            // Both objects are opened read-only while being inspected and are
                            // upgraded only when they are actually erased.
                            blockReference.UpgradeOpen();
                            visibilityBlockTableRecord.UpgradeOpen();

                            blockReference.Erase();
                            // The recursion descends into nested representation blocks before
                            // their container record is erased at the end.
                            EraseBlockTableRecord(transaction, visibilityBlockTableRecord);
                        }
                    }
                }
            }

            // The record is erased last, after its nested anonymous blocks.
            blr.Erase();
        }
        /// <summary>
        /// Private helper method to update the dataWizard table
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="settings"></param>
        /// <param name="dwTable">The table to update</param>
        /// <param name="isDrawingObject">Indicates whether the row height of symbol rows is reset</param>
        /// <param name="xRefDatabases"></param>
        /// <param name="displayColumns">The columns that will be displayed</param>
        /// <param name="xRefIds"></param>
        /// <param name="row">The row which will have the DBObjecInfo inserted</param>
        /// <param name="objectInfoFilter">The ObjectTypeFilter</param>
        /// <param name="objectInfo">The DBObjectInfo to insert with respect to the displayColumns</param>
        private static void UpdateObjectInfoRow(Transaction transaction, DataWizardSettings settings, Table dwTable, bool isDrawingObject,
            Dictionary<string, Database> xRefDatabases, List<string> displayColumns, List<ObjectId> xRefIds,
                                                                int row, ObjectTypeFilter objectInfoFilter, DBObjectInfo objectInfo)
        {
            var dataCellsWorkSheetRow = dwTable.Rows[row];
            dataCellsWorkSheetRow.Style = "SubHeader";

            // Add the data
            for (int x = 0; x <= dataCellsWorkSheetRow.RightColumn; ++x)
            {
                string displayColumn = displayColumns[x];
                var cell = dwTable.Cells[row, x];

                if (string.Equals(displayColumn, "Objects"))
                {
                    cell.Value = objectInfo.Name.ToCapitalizedCase(settings.Capitalization);
                }
                else if (string.Equals(displayColumn, "Symbols"))
                {
                    // Unlike the group path, a found id is recorded before the cell is assigned,
                    // but both paths record every non-null id.
                    var blockRecordId = CreateDynamicBlock(transaction, objectInfo, dwTable.Id.Handle.Value, xRefDatabases, settings);
                    if (!blockRecordId.IsNull)
                        xRefIds.Add(blockRecordId);

                    // IsNull was already checked above. This second check repeats that null test
                    // to choose between a block cell and an empty value.
                    if (!blockRecordId.Equals(ObjectId.Null))
                    {
                        // If the block content is not empty, use it in the table
                        cell.BlockTableRecordId = blockRecordId;
                        cell.Contents[0].IsAutoScale = false;
                        if (objectInfoFilter.HasSymbolScale())
                            cell.Contents[0].Scale = settings.SymbolScale_Double;
                    }
                    else
                        cell.Value = string.Empty;

                    if (isDrawingObject)
                        dataCellsWorkSheetRow.Height = settings.SymbolHeight_Double;
                }
                else
                {
                    cell.Value = objectInfo.GetAdditionalProperty(displayColumn, PropertyDataType.Any).ToCapitalizedCase(settings.Capitalization);
                }
            }
        }
        #endregion
        #region Task processes

        /// <summary>
        /// Helper method to delete linetypes that are no longer used by blocks
        /// </summary>
        /// <param name="linetypeIdsBeforeUpdate"></param>
        /// <param name="db"></param>
        /// <param name="xRefIds"></param>
        private static void DeleteUnusedLinetypes(List<ObjectId> linetypeIdsBeforeUpdate, Database db, List<ObjectId> xRefIds)
        {
            // Gets the lineTypeTable
            LinetypeTable linetypeTable = db.LinetypeTableId.GetObject(OpenMode.ForRead) as LinetypeTable;
            // The layer table is read once, outside the callback, so the loop below re-points
            // layers from the old linetype to the replacing one.
            LayerTable layerTable = db.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable;

            MergeCopiedRecords<LinetypeTableRecord>(linetypeIdsBeforeUpdate, linetypeTable, xRefIds,
                (linetype) => linetype.Name,
                (entity, linetype) => entity.Linetype.Equals(linetype.Name),
                (entity, linetype) => entity.Linetype = linetype.Name,
                (linetype, value) => linetype.Name = value,
                (newLinetype, oldLinetype) =>
                {
                    // Layers using the old linetype are moved to the new linetype
                    foreach (ObjectId layerId in layerTable)
                    {
                        var layer = layerId.GetObject(OpenMode.ForRead) as LayerTableRecord;
                        // Layers are upgraded to write only when they actually use the old
                        // linetype. All other layers stay read-only.
                        if (layer != null && layer.LinetypeObjectId == oldLinetype.ObjectId)
                        {
                            layer.UpgradeOpen();
                            layer.LinetypeObjectId = newLinetype.ObjectId;
                        }
                    }
                });
        }

        /// <summary>
        /// Helper method to delete layers that are no longer used by blocks
        /// </summary>
        /// <param name="layerIdsBeforeUpdate"></param>
        /// <param name="db"></param>
        /// <param name="xRefIds"></param>
        private static void DeleteUnusedLayers(List<ObjectId> layerIdsBeforeUpdate, Database db, List<ObjectId> xRefIds)
        {
            // Gets the LayerTable
            LayerTable layerTable = db.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable;

            // No extra callback is passed for layers, because nothing else refers to a layer the
            // way layers refer to a linetype.
            MergeCopiedRecords<LayerTableRecord>(layerIdsBeforeUpdate, layerTable, xRefIds, (ProductTable) => ProductTable.Name, (ProductEntity, ProductTable) => ProductEntity.Layer.Equals(ProductTable.Name), (ProductEntity, ProductTable) => ProductEntity.Layer = ProductTable.Name, (ProductTable, Value) => ProductTable.Name = Value, null);
        }

        /// <summary>
        /// The main helper for calculating the amount for rows and columns the table should have
        /// </summary>
        /// <param name="settings">The settings interface used by the DataWizard</param>
        /// <param name="rows">out-parameter; the number of rows</param>
        /// <param name="columns">out-parameter;  the number of columns</param>
        /// <param name="headerExists">The indication of the header needs two rows if it is not added together with data initially</param>
        private static void RowsAndColumns(DataWizardSettings settings, out int rows, out int columns, bool headerExists = false)
        {
            // A legend title adds one row in total. The title and header rows repeat per filter
            // through headerRowCount.
            rows = 0;
            int headerRowCount = 0;
            if (settings.IncludeLegendTitle)
                ++rows;
            if (settings.IncludeTitleRow)
                ++headerRowCount;
            if (settings.IncludeHeaderRow)
            {
                // If headerExists is false, the header is one shared row. Otherwise it is counted
                // once for each shown filter.
                if (headerExists)
                    ++headerRowCount;
                else
                    ++rows;
            }

            foreach (var objectTypeFilter in settings.ObjectTypeFilters.Where(ojFilt => ojFilt.WillShow))
            {
                if (objectTypeFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Summary))
                {
                    if (objectTypeFilter.DisplayedObjectInfoGroups.Count > 0)
                    {
                        // Example: a title row, 3 groups holding 2 objects each, and Objects mode
                        // on gives 1 + 3 + 6 = 10 rows for the filter.
                        rows += headerRowCount + objectTypeFilter.DisplayedObjectInfoGroups.Count;

                        if (objectTypeFilter.DisplayStatus.HasFlag(ObjectDisplayStatus.Objects))
                            rows += objectTypeFilter.DisplayedObjectInfoGroups.Sum(groups => groups.Count);
                    }
                }
                else
                {
                    if (objectTypeFilter.DisplayedObjects.Count() > 0)
                        rows += headerRowCount + objectTypeFilter.DisplayedObjects.Count();
                }
            }

            // Calculates the columns
            columns = settings.SortedDisplayedColumns.Count;

            // Removing the Objects column leaves one fewer column than the sorted list.
            // UpdateTable removes "Objects" from its copy of the list to match.
            if (!settings.IncludeObjectsColumn)
                --columns;
        }

        /// <summary>
        /// Method for deriving a blockId based on the SYMBOLNAME property, which points to a block record in a local or external databases
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="infoGroup"></param>
        /// <param name="localDatabaseHandle"></param>
        /// <param name="xRefDatabases"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        private static ObjectId GetBlockTableRecordIdBySymbolName(Transaction transaction, DBObjectInfoGroup infoGroup, long localDatabaseHandle,
                                                                    Dictionary<string, Database> xRefDatabases, DataWizardSettings settings)
        {
            // The group is turned into a single object info against the active database and then
            // resolved through the same symbol lookup as individual objects.
            var infoGroupObjectInfo = infoGroup.GetRepresentativeObject(CurrentDocument.Database);
            return CreateDynamicBlock(transaction, infoGroupObjectInfo, localDatabaseHandle, xRefDatabases, settings);
        }
        #endregion
    }
}

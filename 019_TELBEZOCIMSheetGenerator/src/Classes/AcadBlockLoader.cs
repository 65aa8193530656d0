/*
 * Makes a named block definition available in the active drawing and, depending on two flags,
 * places a reference to it. LoadBlock first checks the block table. A missing definition is copied
 * in from a container DWG by LoadBlockFromContainerDrawing, while an existing one can be refreshed
 * by RedefineBlocks, which copies every named block from that file over the current definitions. A
 * reference is then inserted at the origin of the current space with attribute references built
 * from the definition, and erased again when only the copied definition is wanted. Errors are
 * written to the command line rather than thrown.
 */
using System;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal static class AcadBlockLoader
    {
        /// <summary>
        /// Returns true once the definition exists and, when copyBlock is false, a reference has
        /// been committed. Returns false when loading fails or an exception is caught. reloadBlock
        /// only has an effect with a non-blank blockFilePath, and copyBlock true means the caller
        /// wants the definition alone, with no lasting reference.
        /// </summary>
        internal static bool LoadBlock(Document doc, string blockName, string blockFilePath, bool reloadBlock = false, bool copyBlock = true)
        {
            bool result = false;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            bool isAnnotative = false;

            try
            {
                BlockReference acBlkRef = null;
                BlockTableRecord btr = null;
                ObjectIdCollection blockIds = new();

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                    // Lookup is by name in the destination block table. A missing definition
                    // counts as loaded only if the container drawing yielded at least one matching
                    // record.
                    if (!bt!.Has(blockName))
                    {
                        ObjectIdCollection blockDef = LoadBlockFromContainerDrawing(doc, db, blockName, blockFilePath, out isAnnotative);

                        if (blockDef.Count > 0)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;

                        // For an existing definition with copyBlock set, the refresh happens here,
                        // before the early return, because the insertion path below is skipped.
                        // The reload with copyBlock false is done later, after the new reference
                        // is appended.
                        if (!string.IsNullOrWhiteSpace(blockFilePath) & reloadBlock & copyBlock)
                        {
                            // this block is already defined - check if block container has changed (i.e: return the current version of this user selection)
                            RedefineBlocks(blockFilePath, doc);
                        }

                        // just return if this block has already been defined
                        if (copyBlock)
                        {
                            tr.Commit();
                            return true;
                        }
                    }

                    // Reached only when the definition was absent and the container produced no
                    // match. Aborting discards the open transaction.
                    if (!result)
                    {
                        ed.WriteMessage($"\n\nUnable to load {blockName}.");
                        tr.Abort();
                        return false;
                    }

                    // bt[blockName] now resolves either the existing record or the one just cloned
                    // in. The reference sits at the origin with default scale and rotation.
                    acBlkRef = new BlockReference(Point3d.Origin, bt[blockName]);
                    btr = tr.GetObject(bt[blockName], OpenMode.ForRead) as BlockTableRecord;

                    // isAnnotative may already be true from the container drawing. Here it is also
                    // set when the definition in this drawing is annotative.
                    if (btr!.Annotative == AnnotativeStates.True)
                    {
                        isAnnotative = true;
                    }

                    using (doc.LockDocument())
                    {
                        if (isAnnotative)
                        {
                            // An annotative reference gets the drawing's current annotation scale
                            // as its context, so it displays at that scale.
                            ObjectContextCollection cox = db.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
                            ObjectContexts.AddContext(acBlkRef, cox.CurrentContext);
                        }

                        BlockTableRecord btrInserted = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                        _ = btrInserted!.AppendEntity(acBlkRef);
                        // Registers the new reference with the transaction so it is committed or
                        // discarded along with it.
                        tr.AddNewlyCreatedDBObject(acBlkRef, true);

                        if (!string.IsNullOrWhiteSpace(blockFilePath) & reloadBlock && !copyBlock)
                        {
                            // this block is already defined - check if block container has changed (i.e: return the current version of this user selection)
                            RedefineBlocks(blockFilePath, doc);
                        }

                        if (btr.HasAttributeDefinitions)
                        {
                            // Builds one AttributeReference for each AttributeDefinition in the
                            // definition and ignores the other entities. This runs after the
                            // reference is appended, so the attributes join an owner that is
                            // already in the database.
                            foreach (ObjectId objId in btr)
                            {
                                //This check in here for unknown objecIds (as result of multiple acad builds). If the object is unknown, move on
                                DBObject acObj = objId.GetObject(OpenMode.ForRead);

                                if (acObj is not null)
                                {
                                    if (acObj is AttributeDefinition acAtt)
                                    {
                                        using AttributeReference acAttRef = new();
                                        // The block transform places each attribute relative to
                                        // the reference. With the reference at the origin,
                                        // unscaled and unrotated, the transform is the identity,
                                        // so each attribute lands where its definition sits in the
                                        // block.
                                        acAttRef.SetAttributeFromBlock(acAtt, acBlkRef.BlockTransform);

                                        _ = acBlkRef.AttributeCollection.AppendAttribute(acAttRef);
                                        tr.AddNewlyCreatedDBObject(acAttRef, true);
                                    }
                                }
                            }
                        }

                        // copyBlock can only be true here when the definition was freshly loaded,
                        // since an existing definition with copyBlock returned earlier. Erasing
                        // the reference leaves the cloned definition in the block table.
                        if (copyBlock)
                        {
                            // just erase the block - we've already redefined it (copied) and made it local to the base drawing
                            acBlkRef.Erase();
                        }

                        tr.Commit();
                    }
                }

                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception acadException)
            {
                ed.WriteMessage($"\n\n{Common.GetApplicationDisplayName()} add block error: {acadException.Message}.");
                return false;
            }
            catch (System.Exception exception)
            {
                ed.WriteMessage($"\n\n{Common.GetApplicationDisplayName()} add block error: {exception.Message}.");
                return false;
            }
        }

        /// <summary>
        /// Does nothing if the file is absent. Otherwise it reads the DWG into a side database and
        /// collects every block record that is neither anonymous nor a layout. It clones them into
        /// the active drawing with Replace, so same-named definitions there are overwritten and new
        /// ones are added. Failures are only reported on the command line.
        /// </summary>
        private static void RedefineBlocks(string blockFilePath, Document doc)
        {
            if (!File.Exists(blockFilePath))
            {
                return;
            }

            Database modelDb = doc.Database;
            Editor ed = doc.Editor;

            try
            {
                ObjectIdCollection blockIds = new();

                if (!string.IsNullOrWhiteSpace(blockFilePath))
                {
                    using (doc.LockDocument())
                    {
                        using Database blkDb = new(false, true);

                        // OpenForReadAndAllShare reads the file while still letting others keep it
                        // open.
                        blkDb.ReadDwgFile(blockFilePath, FileOpenMode.OpenForReadAndAllShare, true, "");

                        using (Transaction tr = blkDb.TransactionManager.StartTransaction())
                        {
                            foreach (ObjectId objId in (BlockTable)tr.GetObject(blkDb.BlockTableId, OpenMode.ForRead, false))
                            {
                                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(objId, OpenMode.ForRead, false);

                                // Anonymous and layout records are skipped, so only named block
                                // definitions are replaced, not model or paper space or unnamed
                                // internal blocks.
                                if (!btr.IsAnonymous && !btr.IsLayout)
                                {
                                    _ = blockIds.Add(objId);
                                }

                                btr.Dispose();
                            }
                        }

                        IdMapping iMap = new();
                        // Cloning runs after the source transaction has ended. The ids stay usable
                        // because blkDb is still open.
                        blkDb.WblockCloneObjects(blockIds, modelDb.BlockTableId, iMap, DuplicateRecordCloning.Replace, false);

                        ed.WriteMessage($"\n\n{Common.GetApplicationDisplayName()} redefined blocks.\n");
                    }
                }
            }
            catch (System.Exception exception)
            {
                ed.WriteMessage($"\n\n {Common.GetApplicationDisplayName()} error in redefining block: {exception.Message}.\n");
            }
        }

        /// <summary>
        /// Clones into destDb the first block record whose name matches blockName ignoring case
        /// ("Valve" matches "VALVE"), replacing any same-named record, and returns the ids found.
        /// isAnnotative reports whether that record is annotative. Exceptions are swallowed, so a
        /// failed file read returns an empty collection, which LoadBlock treats as a failed load.
        /// </summary>
        private static ObjectIdCollection LoadBlockFromContainerDrawing(Document doc, Database destDb, string blockName, string blockFilePath, out bool isAnnotative)
        {
            isAnnotative = false;
            ObjectIdCollection blockIds = new();
            try
            {
                //Open the container drawing
                using (Database blkDb = new(false, true))
                {
                    blkDb.ReadDwgFile(blockFilePath, FileOpenMode.OpenForReadAndAllShare, true, "");

                    //Start a transaction within the block drawing databases
                    using Transaction tr = blkDb.TransactionManager.StartTransaction();
                    try
                    {
                        using (doc.LockDocument())
                        {
                            //For each in the block drawing databases's BlockTable
                            foreach (ObjectId objId in (BlockTable)tr.GetObject(blkDb.BlockTableId, OpenMode.ForRead, false))
                            {
                                using BlockTableRecord btr = (BlockTableRecord)tr.GetObject(objId, OpenMode.ForRead, false);

                                //If the name of the found block is the same as what is being searched
                                if (btr.Name.ToLower() == blockName.ToLower())
                                {
                                    //Add the ID to the blockIds collection
                                    _ = blockIds.Add(objId);

                                    //Determine if the block is annotative
                                    if (btr.Annotative == AnnotativeStates.True)
                                    {
                                        isAnnotative = true;
                                    }
                                }

                                // Stops scanning after the first match, so at most one record is
                                // cloned.
                                if (blockIds.Count > 0)
                                {
                                    break;
                                }
                            }
                            //Clone the found blocks into an IdMapping object
                            IdMapping iMap = new();

                            //Connect to the block collection of the destination database and clone the found blockIds to the destination database
                            blkDb.WblockCloneObjects(blockIds, destDb.BlockTableId, iMap, DuplicateRecordCloning.Replace, false);

                            tr.Commit();
                        }
                    }
                    catch
                    {
                        // Rolls back the side-database transaction when the search or the clone
                        // throws.
                        tr.Abort();
                    }
                }
            }
            catch { }

            return blockIds;
        }
    }
}

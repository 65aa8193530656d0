/*
 * Makes a named block definition available in the active AutoCAD drawing, pulling it from a DWG
 * file when it is missing, and can place a reference to it. InsertBlock is the entry point: it
 * checks the drawing's block table, then either calls ImportBlockFromDwg to clone just the one
 * missing definition, or calls LoadBlocksFromDwg to redefine every named block from the file when
 * overriding is requested. Each file is read into a separate side database, and cloning into the
 * drawing runs under a document lock. Failures inside the methods are reported to the command line
 * or swallowed rather than passed to the caller.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using System;
using System.IO;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal static class AcadBlockLoader
    {
        #region "Methods"
        /// <summary>
        /// Returns true when the definition already exists or was imported, and false when it can't
        /// be found or an exception is caught. With erase true (the default), no reference is left
        /// behind: an existing block returns early, and a newly imported one gets a temporary
        /// reference that is erased before commit. With erase false, a reference stays at the
        /// origin of the current space. overrideFileIfExisting only has an effect when blockPathIn
        /// is not blank.
        /// </summary>
        internal static bool InsertBlock(Document docIn, string blockNameIn, string blockPathIn, bool overrideFileIfExisting = false, bool erase = true)
        {

            bool blockFound = false;
            Database database = docIn.Database;
            Editor editor = docIn.Editor;
            // Set by the import, or below, when the definition is not annotative; when true, the
            // new reference is given the current context of the layout object context collection.
            bool ilcontext = false;
            try
            {
                BlockReference br = null;
                BlockTableRecord btr = null;
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    BlockTable blockTable = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForRead);
                    if (!blockTable.Has(blockNameIn))
                    {
                        // Clones only this one definition; an empty result means the file held no
                        // block of that name or could not be read.
                        ObjectIdCollection blockIds = ImportBlockFromDwg(docIn, database, blockNameIn, blockPathIn, out ilcontext);
                        if (blockIds.Count > 0)
                        {
                            blockFound = true;
                        }
                    }
                    else
                    {
                        blockFound = true;
                        // Existing block with both override and erase set: all named blocks from
                        // the file are redefined, then the early return below skips inserting a
                        // reference.
                        if (!string.IsNullOrWhiteSpace(blockPathIn) & overrideFileIfExisting & erase)
                        {
                            LoadBlocksFromDwg(blockPathIn, docIn);
                        }
                        if (erase)
                        {
                            tr.Commit();
                            return true;
                        }
                    }
                    // blockFound is false only when the import returned no ids.
                    if (!blockFound)
                    {
                        editor.WriteMessage(MessageTranslations.DialogMessages.Exclamation + blockNameIn + MessageTranslations.DialogMessages.Bang);
                        tr.Abort();
                        return false;
                    }
                    // The reference sits at the origin with default scale and rotation, and its
                    // BlockTransform places the attributes below.
                    br = new BlockReference(Point3d.Origin, blockTable[blockNameIn]);
                    btr = (BlockTableRecord)tr.GetObject(blockTable[blockNameIn], OpenMode.ForRead);
                    // Checked again here because an existing definition never went through the
                    // import, which is the other place this flag is set.
                    if (btr.Annotative == AnnotativeStates.False)
                    {
                        ilcontext = true;
                    }

                    using (DocumentLock documentLock = docIn.LockDocument())
                    {
                        if (ilcontext)
                        {
                            ObjectContextCollection contextCollection = database.ObjectContextManager.GetContextCollection(MessageTranslations.ObjectContextData.AcdbLayoutObjectContexts);
                            ObjectContexts.AddContext(br, contextCollection.CurrentContext);
                        }
                        ((BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(br);
                        tr.AddNewlyCreatedDBObject(br, true);
                        // Only reached when erase is false; the erase-true override case was
                        // already handled before insertion.
                        if (!string.IsNullOrWhiteSpace(blockPathIn) & overrideFileIfExisting && !erase)
                        {
                            LoadBlocksFromDwg(blockPathIn, docIn);
                        }
                        // A new block reference gets no attributes by itself, so each
                        // AttributeDefinition in the definition is copied into an
                        // AttributeReference with the definition's defaults, positioned through
                        // the reference's transform.
                        if (btr.HasAttributeDefinitions)
                        {
                            foreach (ObjectId attdId in btr)
                            {
                                // ObjectId.GetObject opens through the database's top transaction,
                                // which is tr here.
                                DBObject dbo = attdId.GetObject(OpenMode.ForRead);
                                if (dbo != null)
                                {
                                    if (dbo is AttributeDefinition attDef)
                                    {
                                        using (AttributeReference attRef = new AttributeReference())
                                        {
                                            attRef.SetAttributeFromBlock(attDef, br.BlockTransform);
                                            br.AttributeCollection.AppendAttribute(attRef);
                                            tr.AddNewlyCreatedDBObject(attRef, true);
                                        }
                                    }
                                }
                            }
                        }
                        // The reference only existed to go through the insertion steps; erasing it
                        // leaves the definition in the block table and nothing in the current
                        // space.
                        if (erase)
                        {
                            br.Erase();
                        }
                        tr.Commit();
                    }
                }

                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Both catch blocks write the same message and return false; leaving the using
                // block without Commit rolls back everything done in tr.
                editor.WriteMessage(MessageTranslations.DialogMessages.Error + Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() + MessageTranslations.DialogMessages.AutoCADErrors + ex.Message + MessageTranslations.DialogMessages.Bang);
                return false;
            }
            catch (System.Exception ex)
            {
                editor.WriteMessage(MessageTranslations.DialogMessages.Error + Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() + MessageTranslations.DialogMessages.AutoCADErrors + ex.Message + MessageTranslations.DialogMessages.Bang);
                return false;
            }
        }

        //Route to load the named blocks of a dwg into the document
        private static void LoadBlocksFromDwg(string path, Document docIn)
        {
            // A missing file is skipped without a message, and InsertBlock still returns true
            // afterwards.
            if (!File.Exists(path))
            {
                return;
            }
            Database database = docIn.Database;
            Editor editor = docIn.Editor;
            try
            {
                ObjectIdCollection sourceBlockIds = new ObjectIdCollection();
                if (!string.IsNullOrWhiteSpace(path))
                {
                    using (DocumentLock documentLock = docIn.LockDocument())
                    {
                        // The side database has no default objects and no document; it only serves
                        // as the clone source and is disposed when the clone is done.
                        using (Database tempDb = new Database(false, true))
                        {
                            tempDb.ReadDwgFile(path, FileOpenMode.OpenForReadAndAllShare, true, "");
                            using (Transaction tr = tempDb.TransactionManager.StartTransaction())
                            {
                                // Layout records (model and paper space) and anonymous records are
                                // skipped, so only named blocks are cloned.
                                foreach (ObjectId btrId in (BlockTable)tr.GetObject(tempDb.BlockTableId, OpenMode.ForRead, false))
                                {
                                    BlockTableRecord tableRecord = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead, false);
                                    if (!tableRecord.IsAnonymous && !tableRecord.IsLayout)
                                    {
                                        sourceBlockIds.Add(btrId);
                                    }
                                    tableRecord.Dispose();
                                }
                            }
                            // The read-only transaction on the side database is already disposed;
                            // WblockCloneObjects does not need it.
                            IdMapping mapping = new IdMapping();
                            // DuplicateRecordCloning.Replace overwrites existing definitions of the same
                            // name, so already present blocks are redefined by this call.
                            tempDb.WblockCloneObjects(sourceBlockIds, database.BlockTableId, mapping, DuplicateRecordCloning.Replace, false);
                            editor.WriteMessage(MessageTranslations.DialogMessages.Error + Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() + MessageTranslations.DialogMessages.BlockWasLoaded);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is only written to the command line and is not rethrown.
                editor.WriteMessage(MessageTranslations.DialogMessages.Error + Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE() + MessageTranslations.DialogMessages.Colon + ex.Message + MessageTranslations.DialogMessages.SpaceDot);
            }
        }

        //Route to read a block inside a dwg
        private static ObjectIdCollection ImportBlockFromDwg(Document docIn, Database destination, string blockName, string fileName, out bool ilcontext)
        {
            // Stays false when no name matches, when the match is annotative, or when the file
            // cannot be read.
            ilcontext = false;
            ObjectIdCollection sourceBlockIds = new ObjectIdCollection();
            try
            {
                using (Database tempDb = new Database(false, true))
                {
                    tempDb.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, true, "");
                    using (Transaction tr = tempDb.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            using (DocumentLock documentLock = docIn.LockDocument())
                            {
                                foreach (ObjectId btrId in (BlockTable)tr.GetObject(tempDb.BlockTableId, OpenMode.ForRead, false))
                                {
                                    using (BlockTableRecord tableRecord = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead, false))
                                    {
                                        // Names are compared case-insensitively through ToLower.
                                        if (tableRecord.Name.ToLower() == blockName.ToLower())
                                        {
                                            sourceBlockIds.Add(btrId);
                                            if (tableRecord.Annotative == AnnotativeStates.False)
                                            {
                                                ilcontext = true;
                                            }
                                        }
                                        // Stops at the first match, so at most one definition is
                                        // cloned.
                                        if (sourceBlockIds.Count > 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                IdMapping mapping = new IdMapping();
                                // Ignore keeps any definition of the same name that is already in
                                // the destination; objects the block depends on, such as nested
                                // blocks and layers, are cloned along with it.
                                tempDb.WblockCloneObjects(sourceBlockIds, destination.BlockTableId, mapping, DuplicateRecordCloning.Ignore, false);
                                tr.Commit();
                            }
                        }
                        catch
                        {
                            // Inner failures abort the side transaction. The outer catch swallows
                            // failures such as an unreadable file, and ids added before a failure
                            // stay in the returned collection.
                            tr.Abort();
                        }
                    }
                }
            }
            catch
            {
            }
            // InsertBlock treats a count above zero as the block having been found.
            return sourceBlockIds;
        }
        #endregion "Methods"
    }
}

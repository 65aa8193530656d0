/*
 * Reads style, layer, block and site information from whichever drawing is active in AutoCAD /
 * Civil 3D, and can add a layer to it. The class keeps no state. Each method starts its own
 * transaction on the active document's database, opens every ObjectId in one collection for read,
 * and returns either the names or the opened objects. CreateLayer is the only method that adds
 * anything to the database. GetFilteredBlockNames calls GetBlocks from inside its own outer
 * transaction, so the block records it gets back can still be read while their names are checked.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    /// <summary>
    /// No fields are held, so every call looks up the active document when it runs. Two calls made
    /// on either side of a switch to another drawing can describe different databases.
    /// </summary>
    class DrawingDetails
    {
        /// <summary>
        /// Walks the Civil point style collection of the active document and collects each style's
        /// Name in collection order. A drawing with no point styles yields an empty list, not null.
        /// </summary>
        internal static List<string> GetPointStyleNames()
        {
            List<string> pointStyleNames = new List<string>();

            // The transaction must be open before the loop, because GetObject can only open the
            // style ids while a transaction is active.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction MDIActive_Transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor MDIActive_Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                CivilDocument acCivDoc = CivilApplication.ActiveDocument;

                Autodesk.Civil.DatabaseServices.Styles.PointStyleCollection pointStyles = acCivDoc.Styles.PointStyles;

                // Enumerating the collection yields ObjectIds, not styles. Each id is opened
                // separately below.
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId styleId in pointStyles)
                {
                    // The as-cast gives null for any object that is not a PointStyle. That entry
                    // is then skipped instead of throwing, so the list can be shorter than the
                    // collection.
                    PointStyle style = MDIActive_Transaction.GetObject(styleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as PointStyle;
                    if (style != null)
                    {
                        pointStyleNames.Add(style.Name);
                    }
                }
                // Nothing was modified, so committing only closes the transaction. The names are
                // plain strings and stay valid after it ends.
                MDIActive_Transaction.Commit();
            }
            return pointStyleNames;
        }
        /// <summary>
        /// Same walk as GetPointStyleNames, but the opened PointStyle objects are collected. While
        /// the collection is unchanged between the two calls, index i in this list and in the name
        /// list refer to the same style.
        /// </summary>
        internal static List<PointStyle> GetPointStyles()
        {
            List<PointStyle> pointStyles = new List<PointStyle>();

            using (Autodesk.AutoCAD.DatabaseServices.Transaction MDIActive_Transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor MDIActive_Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                CivilDocument acCivDoc = CivilApplication.ActiveDocument;

                Autodesk.Civil.DatabaseServices.Styles.PointStyleCollection iPointStyleCollection = acCivDoc.Styles.PointStyles;

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId styleId in iPointStyleCollection)
                {
                    PointStyle style = MDIActive_Transaction.GetObject(styleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as PointStyle;
                    if (style != null)
                    {
                        pointStyles.Add(style);
                    }
                }
                MDIActive_Transaction.Commit();
            }
            return pointStyles;
        }
        /// <summary>
        /// Collects point label style names three levels deep: each top-level style, then its
        /// children, then their children. Traversal is depth-first with the parent first. A style A
        /// with child A1, which has child A1a, followed by a style B, gives A, A1, A1a, B. Styles
        /// nested below the third level are not visited.
        /// </summary>
        internal static List<string> GetPointLabelStyleNames()
        {
            List<string> labelStyleNames = new List<string>();
            using (Autodesk.AutoCAD.DatabaseServices.Transaction mDIActive_Transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document mDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor mDIActive_Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                CivilDocument acCivDoc = CivilApplication.ActiveDocument;

                // Only the top level of the point label style collection is enumerated here. The
                // nested levels are reached through each style's ChildrenCount and indexer.
                Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection iLabelStyleCollection = acCivDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles;

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId labelId in iLabelStyleCollection)
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyle iLabelStyle = mDIActive_Transaction.GetObject(labelId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;
                    if (iLabelStyle != null)
                    {
                        labelStyleNames.Add(iLabelStyle.Name);
                    }
                    // iLabelStyle[i] returns the ObjectId of child i, which then has to be opened
                    // in the same transaction like any other id.
                    if (iLabelStyle.ChildrenCount > 0)
                    {
                        for (int i = 0; i < iLabelStyle.ChildrenCount; i++)
                        {
                            Autodesk.Civil.DatabaseServices.Styles.LabelStyle iLabelStyle2 = mDIActive_Transaction.GetObject(iLabelStyle[i], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;
                            if (iLabelStyle2 != null)
                            {
                                labelStyleNames.Add(iLabelStyle2.Name);
                            }
                            // Third and last level. Children of iLabelStyle3 are never read, so
                            // deeper names are absent from the result.
                            if (iLabelStyle2.ChildrenCount > 0)
                            {
                                for (int j = 0; j < iLabelStyle2.ChildrenCount; j++)
                                {
                                    Autodesk.Civil.DatabaseServices.Styles.LabelStyle iLabelStyle3 = mDIActive_Transaction.GetObject(iLabelStyle2[j], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;
                                    if (iLabelStyle3 != null)
                                    {
                                        labelStyleNames.Add(iLabelStyle3.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                mDIActive_Transaction.Commit();
            }
            return labelStyleNames;
        }
        /// <summary>
        /// Same three-level depth-first walk as GetPointLabelStyleNames, returning the LabelStyle
        /// objects. For an unchanged drawing, position i in both lists matches the same style.
        /// </summary>
        internal static List<LabelStyle> GetPointLabelStyles()
        {
            List<LabelStyle> labelStyles = new List<LabelStyle>();

            using (Autodesk.AutoCAD.DatabaseServices.Transaction MDIActive_Transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor MDIActive_Editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                CivilDocument acCivDoc = CivilApplication.ActiveDocument;

                Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection iLabelStyleCollection = acCivDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles;

                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId labelId in iLabelStyleCollection)
                {
                    LabelStyle iLabelStyle = MDIActive_Transaction.GetObject(labelId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as LabelStyle;

                    if (iLabelStyle != null)
                    {
                        labelStyles.Add(iLabelStyle);
                    }
                    if (iLabelStyle.ChildrenCount > 0)
                    {
                        for (int i = 0; i < iLabelStyle.ChildrenCount; i++)
                        {
                            LabelStyle iLabelStyle2 = MDIActive_Transaction.GetObject(iLabelStyle[i], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as LabelStyle;

                            if (iLabelStyle2 != null)
                            {
                                labelStyles.Add(iLabelStyle2);
                            }
                            if (iLabelStyle2.ChildrenCount > 0)
                            {
                                for (int j = 0; j < iLabelStyle2.ChildrenCount; j++)
                                {
                                    LabelStyle iLabelStyle3 = MDIActive_Transaction.GetObject(iLabelStyle2[j], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as LabelStyle;

                                    if (iLabelStyle3 != null)
                                    {
                                        labelStyles.Add(iLabelStyle3);
                                    }
                                }
                            }
                        }
                    }
                }
                MDIActive_Transaction.Commit();
            }
            return labelStyles;
        }
        /// <summary>
        /// Returns the names of all layer records in layer table order. The transaction is disposed
        /// without Commit, which ends it as aborted. That is harmless here because nothing was
        /// changed.
        /// </summary>
        internal static List<string> GetLayerNames()
        {
            List<string> layerNames = new List<string>();
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // database.LayerTableId locates the single layer table. Enumerating it gives one
                // ObjectId per layer, each opened below to read its name.
                Autodesk.AutoCAD.DatabaseServices.LayerTable table = transaction.GetObject(database.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                if (table != null)
                {
                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId layerId in table)
                    {
                        Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layerRecord = transaction.GetObject(layerId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                        if (layerRecord != null)
                        {
                            layerNames.Add(layerRecord.Name);
                        }
                    }
                }
            }

            return layerNames;
        }
        /// <summary>
        /// Returns the LayerTableRecord objects themselves, in the same table order as
        /// GetLayerNames, so the two lists line up index for index.
        /// </summary>
        internal static List<LayerTableRecord> GetLayers()
        {
            List<LayerTableRecord> layers = new List<LayerTableRecord>();
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable table = transaction.GetObject(database.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                if (table != null)
                {
                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId layerId in table)
                    {
                        Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layerRecord = transaction.GetObject(layerId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                        if (layerRecord != null)
                        {
                            layers.Add(layerRecord);
                        }
                    }
                }
                // Aborting ends the read-only transaction without writing anything back to the
                // drawing.
                transaction.Abort();
            }
            return layers;
        }
        /// <summary>
        /// Opens the given id and returns it only if it is a PointStyle. Any other kind of object
        /// comes back as null, so callers must check the result.
        /// </summary>
        internal static PointStyle GetPointStyle(Autodesk.AutoCAD.DatabaseServices.ObjectId objectId)
        {
            PointStyle iPointStyle = null;
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                iPointStyle = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as PointStyle;
                transaction.Abort();
            }
            return iPointStyle;
        }
        /// <summary>
        /// Collects the names of the Civil survey figure styles, skipping any id that does not open
        /// as a SurveyFigureStyle. A drawing without figure styles returns an empty list.
        /// </summary>
        internal static List<string> GetSurveyFigureStyleNames()
        {
            List<string> sSFStyleNames = new List<string>();
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument acCivDoc = CivilApplication.ActiveDocument;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId itemId in acCivDoc.Styles.SurveyFigureStyles)
                {
                    SurveyFigureStyle figureStyle = transaction.GetObject(itemId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SurveyFigureStyle;
                    if (figureStyle != null)
                    {
                        sSFStyleNames.Add(figureStyle.Name);
                    }
                }
                transaction.Abort();
            }
            return sSFStyleNames;
        }
        /// <summary>
        /// Adds a layer named layerName and returns its new id. If the layer table has that name
        /// already, nothing is added and ObjectId.Null is returned. So CreateLayer("Survey") gives
        /// a fresh id on the first call and Null on the second, and callers that need the existing
        /// id must look it up separately.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId CreateLayer(string layerName)
        {
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument acCivDoc = CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.ObjectId layerId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable table = transaction.GetObject(database.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                if (table != null)
                {
                    // Checking Has first matters because table.Add rejects a name the table
                    // already holds. This check is what produces the Null result for an existing
                    // layer.
                    if (!table.Has(layerName))
                    {
                        using (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord())
                        {
                            acLyrTblRec.Name = layerName;
                            // The table was opened ForRead, so it has to be upgraded to write
                            // before a record can be added.
                            table.UpgradeOpen();
                            layerId = table.Add(acLyrTblRec);
                            // Registering the new record with the transaction ties it to the
                            // commit. Without this step, the record added to the table would not
                            // be handled with the rest of the transaction's objects.
                            transaction.AddNewlyCreatedDBObject(acLyrTblRec, true);
                        }
                    }
                }
                // Commit is what keeps the new layer. Aborting here would discard it even though
                // Add already returned an id.
                transaction.Commit();
            }
            return layerId;
        }
        /// <summary>
        /// Reads every site id from the Civil document and returns the names of those that open as
        /// Site objects, in the order GetSiteIds returns them.
        /// </summary>
        internal static List<string> GetSiteNames()
        {
            List<string> sites = new List<string>();
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument acCivDoc = CivilApplication.ActiveDocument;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection siteIds = acCivDoc.GetSiteIds();
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId itemId in siteIds)
                {
                    Autodesk.Civil.DatabaseServices.Site site = transaction.GetObject(itemId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site;
                    if (site != null)
                    {
                        sites.Add(site.Name);
                    }
                }
                transaction.Abort();
            }
            return sites;
        }
        /// <summary>
        /// Returns the name of the drawing's current layer. The result is null only when the
        /// current-layer id does not open as a LayerTableRecord.
        /// </summary>
        internal static string GetCurrentLayerName()
        {
            string currentLayer = null;
            Autodesk.AutoCAD.ApplicationServices.Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = MDIActive_Document.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Clayer holds the ObjectId of the current layer, so no search through the layer
                // table is needed.
                Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = database.Clayer;
                Autodesk.AutoCAD.DatabaseServices.LayerTableRecord ltr = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                if (ltr != null)
                {
                    currentLayer = ltr.Name;
                }
                transaction.Abort();
            }
            return currentLayer;
        }
        /// <summary>
        /// Resolves Clayer the same way as GetCurrentLayerName. It returns ObjectId.Null when the
        /// id does not open as a LayerTableRecord, otherwise the id of that record.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId GetCurrentLayerId()
        {
            Autodesk.AutoCAD.DatabaseServices.ObjectId currentLayerId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            Autodesk.AutoCAD.ApplicationServices.Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = MDIActive_Document.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = database.Clayer;
                Autodesk.AutoCAD.DatabaseServices.LayerTableRecord ltr = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                if (ltr != null)
                {
                    currentLayerId = ltr.ObjectId;
                }
                transaction.Abort();
            }
            return currentLayerId;
        }
        /// <summary>
        /// Returns every record in the block table, including the model and paper space layout
        /// blocks, which the caller filters out by name. The records are opened inside this
        /// transaction, so how long they stay usable depends on whether a caller's transaction
        /// encloses this one.
        /// </summary>
        internal static List<BlockTableRecord> GetBlocks()
        {
            List<BlockTableRecord> blocks = new List<BlockTableRecord>();
            Autodesk.AutoCAD.ApplicationServices.Document MDIActive_Document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = MDIActive_Document.Database;
            Autodesk.AutoCAD.EditorInput.Editor MDIActive_Editor = MDIActive_Document.Editor;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                if (blockTable != null)
                {
                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId blockId in blockTable)
                    {
                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord blockRecord = transaction.GetObject(blockId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                        if (blockRecord != null)
                        {
                            blocks.Add(blockRecord);
                        }
                    }
                }
                // Committing hands the opened records to an enclosing transaction, if any.
                transaction.Commit();
            }
            return blocks;
        }
        /// <summary>
        /// Returns block names without those that begin with "*". For example, "*Model_Space" is
        /// dropped and "Tree" is kept, in block table order.
        /// </summary>
        internal static List<string> GetFilteredBlockNames()
        {
            List<string> blockNames = new List<string>();
            using (Autodesk.AutoCAD.DatabaseServices.Transaction outerTransaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // GetBlocks runs its transaction nested inside outerTransaction. Its commit passes
                // the opened records to this outer transaction, so reading item.Name in the loop
                // below must happen before outerTransaction ends.
                List<BlockTableRecord> blocks = GetBlocks();
                foreach (BlockTableRecord item in blocks)
                {
                    // Only the first character is compared, so any name starting with an asterisk
                    // is excluded, whatever follows it.
                    if (!item.Name.Substring(0, 1).Equals("*"))
                    {
                        blockNames.Add(item.Name);
                    }
                }
                // Ending the outer transaction here closes the block records GetBlocks returned.
                // Only the copied names leave this method.
                outerTransaction.Commit();
            }
            return blockNames;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using App = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Analytics.Client;
using TELBEZO.Util.DebugTools;

// This class provides details on the current AutoCAD drawing
namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    /// <summary>
    /// Each query here opens its own transaction on the active drawing. Results come back in the
    /// order the drawing's collection or table lists them.
    /// </summary>
    class DrawingDetails
    {
        // This method returns a list of the names of all the point styles in the drawing
        internal static List<string> GetAllPointStyleNames()
        {
            List<string> pointStyleNames = new List<string>();

            using (Transaction trans = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document activeDoc = App.DocumentManager.MdiActiveDocument;
                Editor docEditor = App.DocumentManager.MdiActiveDocument.Editor;
                CivilDocument civilDocument = CivilApplication.ActiveDocument;

                PointStyleCollection pstyles = civilDocument.Styles.PointStyles;
                foreach (ObjectId psId in pstyles)
                {
                    // The "as" cast leaves out any entry that does not open as a PointStyle, so
                    // the list can be shorter than the collection.
                    PointStyle ps = trans.GetObject(psId, OpenMode.ForRead) as PointStyle;
                    if (ps != null)
                    {
                        pointStyleNames.Add(ps.Name);
                    }
                }
                // Only reads happen here, so the commit saves no changes.
                trans.Commit();
            }
            return pointStyleNames;
        }
        // This method returns a list of all the point styles in the drawing
        internal static List<PointStyle> GetAllPointStyles()
        {
            List<PointStyle> pointStyleNames = new List<PointStyle>();

            using (Transaction trans = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document activeDoc = App.DocumentManager.MdiActiveDocument;
                Editor docEditor = App.DocumentManager.MdiActiveDocument.Editor;
                CivilDocument civilDocument = CivilApplication.ActiveDocument;

                // This reads the same collection as GetAllPointStyleNames, so the two lists run in
                // the same order.
                PointStyleCollection pStyles = civilDocument.Styles.PointStyles;
                foreach (ObjectId psId in pStyles)
                {
                    PointStyle ps = trans.GetObject(psId, OpenMode.ForRead) as PointStyle;
                    if (ps != null)
                    {
                        pointStyleNames.Add(ps);
                    }
                }
                trans.Commit();
            }
            return pointStyleNames;
        }
        // This method returns a list of the names of all the point label styles in the drawing
        internal static List<string> GetAllPointLabelStyleNames()
        {
            List<string> pointLabelStyleNames = new List<string>();

            using (Transaction trans = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document activeDoc = App.DocumentManager.MdiActiveDocument;
                Editor docEditor = App.DocumentManager.MdiActiveDocument.Editor;
                CivilDocument civilDocument = CivilApplication.ActiveDocument;

                // Only the point label style collection is read here. Other label style types in
                // the drawing are not included.
                LabelStyleCollection pointLabelStyles = civilDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles;
                foreach (ObjectId plsId in pointLabelStyles)
                {
                    LabelStyle pls = trans.GetObject(plsId, OpenMode.ForRead) as LabelStyle;
                    if (pls != null)
                    {
                        pointLabelStyleNames.Add(pls.Name);
                    }
                    // The search goes only three levels deep: each top style, then its children,
                    // then their children. Styles nested further down are not listed. Each parent
                    // comes before its own children, so a top style with two children, one of
                    // which has a grandchild, adds four entries in depth-first order.
                    if (pls.ChildrenCount > 0)
                    {
                        for (int i = 0; i < pls.ChildrenCount; i++)
                        {
                            LabelStyle cls = trans.GetObject(pls[i], OpenMode.ForRead) as LabelStyle;
                            if (cls != null)
                            {
                                pointLabelStyleNames.Add(cls.Name);
                            }

                            if (cls.ChildrenCount > 0)
                            {
                                for (int j = 0; j < cls.ChildrenCount; j++)
                                {
                                    LabelStyle ccls = trans.GetObject(cls[j], OpenMode.ForRead) as LabelStyle;
                                    if (ccls != null)
                                    {
                                        pointLabelStyleNames.Add(ccls.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                trans.Commit();
            }
            return pointLabelStyleNames;
        }
        // This method returns a list of all the point label styles in the drawing
        internal static List<LabelStyle> GetAllPointLabelStyles()
        {
            List<LabelStyle> pointLabelStyles = new List<LabelStyle>();

            using (Transaction trans = App.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document activeDoc = App.DocumentManager.MdiActiveDocument;
                Editor docEditor = App.DocumentManager.MdiActiveDocument.Editor;
                CivilDocument civilDocument = CivilApplication.ActiveDocument;

                LabelStyleCollection pLabelStyles = civilDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles;
                foreach (ObjectId plsId in pLabelStyles)
                {
                    LabelStyle pls = trans.GetObject(plsId, OpenMode.ForRead) as LabelStyle;
                    if (pls != null)
                    {
                        pointLabelStyles.Add(pls);
                    }
                    // This walks the same three levels as GetAllPointLabelStyleNames, in the same
                    // order, so index positions in the two lists match.
                    if (pls.ChildrenCount > 0)
                    {
                        for (int i = 0; i < pls.ChildrenCount; i++)
                        {
                            LabelStyle cls = trans.GetObject(pls[i], OpenMode.ForRead) as LabelStyle;
                            if (cls != null)
                            {
                                pointLabelStyles.Add(cls);
                            }

                            if (cls.ChildrenCount > 0)
                            {
                                for (int j = 0; j < cls.ChildrenCount; j++)
                                {
                                    LabelStyle ccls = trans.GetObject(cls[j], OpenMode.ForRead) as LabelStyle;
                                    if (ccls != null)
                                    {
                                        pointLabelStyles.Add(ccls);
                                    }
                                }
                            }
                        }
                    }
                }
                trans.Commit();
            }
            return pointLabelStyles;
        }
        // This method returns a collection of the names of all the layers in the drawing
        internal static List<string> GetAllLayerNames()
        {
            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;

            List<string> layerNames = new List<string>();

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Every layer table entry is listed, including the layer named "0".
                LayerTable lt = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;

                if (lt != null)
                {
                    foreach (ObjectId itm in lt)
                    {
                        LayerTableRecord ltr = acTrans.GetObject(itm, OpenMode.ForRead) as LayerTableRecord;

                        if (ltr != null)
                        {
                            layerNames.Add(ltr.Name);
                        }
                    }
                }
            }
            return layerNames;
        }
        // This method returns a collection of all the layers in the drawing
        internal static List<LayerTableRecord> GetAllLayers()
        {
            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;

            List<LayerTableRecord> layers = new List<LayerTableRecord>();

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                LayerTable lt = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;

                if (lt != null)
                {
                    foreach (ObjectId itm in lt)
                    {
                        LayerTableRecord ltr = acTrans.GetObject(itm, OpenMode.ForRead) as LayerTableRecord;

                        if (ltr != null)
                        {
                            layers.Add(ltr);
                        }
                    }
                }
                // Nothing is changed here, so ending the transaction without saving leaves the
                // drawing as it was.
                acTrans.Abort();
            }
            return layers;
        }
        // This method returns a single point style from the drawing based on the supplied ObjectId for the style
        internal static PointStyle GetPointStyle(ObjectId styleId)
        {
            PointStyle pStyle = null;

            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // If the id does not open as a PointStyle, the method returns null.
                pStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as PointStyle;
                // This only reads one style, so ending the transaction keeps no changes.
                acTrans.Abort();
            }

            return pStyle;
        }
        // This method returns a list of the names of all the survey figure styles in the drawing
        internal static List<string> GetAllSurveyFigureStyles()
        {
            List<string> SurveyFigureStyles = new List<string>();

            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civilDocument = CivilApplication.ActiveDocument;

            using (Transaction trans = acCurDb.TransactionManager.StartTransaction())
            {
                // Survey figure style ids are read from the Civil document's style collection, not
                // from an AutoCAD symbol table.
                foreach (ObjectId sfsId in civilDocument.Styles.SurveyFigureStyles)
                {
                    SurveyFigureStyle sfs = trans.GetObject(sfsId, OpenMode.ForRead) as SurveyFigureStyle;
                    if (sfs != null)
                    {
                        SurveyFigureStyles.Add(sfs.Name);
                    }
                }
                // This is read only, so the transaction is ended without saving.
                trans.Abort();
            }
            return SurveyFigureStyles;
        }
        // This method creates an new Layer to the drawing using the supplied Layer name, returns the new Layer Id or Null
        internal static ObjectId CreateNewLayer(string layerName)
        {
            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civilDocument = CivilApplication.ActiveDocument;

            ObjectId layerId = ObjectId.Null;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                LayerTable lt = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;

                if (lt != null)
                {
                    // A layer is only added when the name is not already in the table. If the name
                    // exists, or the table cannot be opened, the method returns ObjectId.Null, so
                    // callers must check for Null rather than expect an id.
                    if (!lt.Has(layerName))
                    {
                        // Create a new layer
                        using (LayerTableRecord ltr = new LayerTableRecord())
                        {
                            ltr.Name = layerName;

                            // Add the new layer to the layer table
                            lt.UpgradeOpen();
                            layerId = lt.Add(ltr);
                            // Registering the new record with the transaction lets the commit
                            // below save it to the database. The record must already be added to
                            // the table for this to work.
                            acTrans.AddNewlyCreatedDBObject(ltr, true);
                        }
                    }
                }
                // Commit is what saves the new layer. Ending this transaction any other way would
                // throw away a layer created above. When nothing was added, the commit changes
                // nothing.
                acTrans.Commit();
            }
            return layerId;
        }
        // This method returns a collection of the names of all the sites in the drawing
        internal static List<string> GetAllSites()
        {
            // Get the current database and start the Transaction Manager
            Database acCurDb = App.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civilDocument = CivilApplication.ActiveDocument;

            List<string> siteNames = new List<string>();

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Site ids come from the Civil document. Each one is opened in this transaction to
                // read its name.
                ObjectIdCollection siteIds = civilDocument.GetSiteIds();
                foreach (ObjectId pid in siteIds)
                {
                    Site currentSite = acTrans.GetObject(pid, OpenMode.ForRead) as Site;
                    if (currentSite != null)
                    {
                        siteNames.Add(currentSite.Name);
                    }
                }
                // This is read only, so the transaction is ended without saving.
                acTrans.Abort();
            }
            return siteNames;
        }
        // This method gets the current active layer name
        internal static string GetCurrentLayer()
        {
            // Get the current database and start the Transaction Manager
            Document doc = App.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;

            // The result stays null if the current layer id does not open as a LayerTableRecord.
            string layerName = null;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Clayer holds the id of the drawing's current layer. The record is opened to read
                // its name.
                ObjectId layerId = acCurDb.Clayer;
                LayerTableRecord ltr = acTrans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                if (ltr != null)
                {
                    layerName = ltr.Name;
                }
                acTrans.Abort();
            }
            return layerName;
        }
        // This method gets the current active layer ObjectId
        internal static ObjectId GetCurrentLayerId()
        {
            // Get the current database and start the Transaction Manager
            Document doc = App.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;

            ObjectId layerId = ObjectId.Null;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                ObjectId layer = acCurDb.Clayer;
                LayerTableRecord ltr = acTrans.GetObject(layer, OpenMode.ForRead) as LayerTableRecord;
                if (ltr != null)
                {
                    // When the record opens, this is the same id that Clayer holds. It stays Null
                    // only if the record fails to open as a layer.
                    layerId = ltr.ObjectId;
                }
                acTrans.Abort();
            }
            return layerId;
        }
        // This method returns a list of the blocks in the drawing
        internal static List<BlockTableRecord> GetAllBlocks()
        {
            Document doc = App.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            List<BlockTableRecord> blockNames = new List<BlockTableRecord>();

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // Every record in the block table is listed here, including model and paper space.
                // GetAllBlockNames leaves those out by name.
                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;

                if (bt != null)
                {
                    foreach (ObjectId btrId in bt)
                    {
                        BlockTableRecord btr = trans.GetObject(btrId, OpenMode.ForRead) as BlockTableRecord;
                        if (btr != null)
                        {
                            blockNames.Add(btr);
                        }
                    }
                }
                // Committing hands the opened records to an enclosing transaction, if any.
                trans.Commit();
            }
            return blockNames;
        }
        // This method returns a list of the names of the blocks in the drawing
        internal static List<string> GetAllBlockNames()
        {
            List<string> blockNames = new List<string>();

            // Every record in the block table is read here, inside this method's own transaction,
            // so the filter below runs over every record in the block table, in table order.
            Database db = App.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                if (bt != null)
                {
                    foreach (ObjectId btrId in bt)
                    {
                        BlockTableRecord block = trans.GetObject(btrId, OpenMode.ForRead) as BlockTableRecord;
                        if (block == null)
                        {
                            continue;
                        }
                        // Block names that start with "*" are skipped, so the list leaves out internal and
                        // anonymous records such as "*Model_Space" and "*Paper_Space".
                        if (!block.Name.Substring(0, 1).Equals("*"))    // Filter out the anonymous blocks
                        {
                            blockNames.Add(block.Name);
                        }
                    }
                }
                trans.Abort();
            }
            return blockNames;
        }
    }
}

/*
 * Reads style, layer, site and block information from the active drawing and returns it to
 * callers, either as lists of names or as the database objects themselves; one method also adds a
 * layer. Each method gets the active document through the AutoCAD document manager, and the Civil
 * 3D lookups also go through CivilApplication.ActiveDocument. Each then opens a transaction on
 * that document's database, mostly walks a symbol table or style collection while opening each
 * entry with GetObject, and ends the transaction by Commit, Abort or disposal. No state is kept
 * between calls apart from the constant block-name prefix. GetBlockNameList is the one method that
 * calls another here: it wraps GetBlockList in its own transaction before filtering.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using ST = Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.DatabaseServices.Styles;


namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    /// <summary>
    /// Groups static lookups against the active drawing; each opens its own transaction, so a
    /// result reflects the drawing at the moment of the call.
    /// </summary>
    class DrawingDetails
    {
        /// <summary>
        /// Block names beginning with this text are left out of GetBlockNameList. StartsWith
        /// without a comparison argument is culture-sensitive and case-sensitive, so
        /// PLACEHOLDER_TAG is dropped while Placeholder_Tag is kept.
        /// </summary>
        private const string ExcludedBlockPrefix = "PLACEHOLDER";

        /// <summary>
        /// Collects the name of every point style in the Civil document's point style collection,
        /// in enumeration order; an empty collection gives an empty list.
        /// </summary>
        internal static List<String> GetPointStyleList()
        {
            List<String> retVal = new List<string>();

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
               CivilDocument civDoc = CivilApplication.ActiveDocument;
               ST.PointStyleCollection pointStyleCollection = civDoc.Styles.PointStyles;

                foreach (ObjectId pointStyleID in pointStyleCollection)
                {
                    // Each style id is opened read-only through the transaction so that its Name
                    // can be read.
                    ST.PointStyle pointStyle = (trans.GetObject(pointStyleID, OpenMode.ForRead) as PointStyle);

                    retVal.Add(pointStyle.Name);
                    
                }
                // Nothing was changed, so Commit only ends the read; inside an enclosing
                // transaction it hands the opened styles on to that transaction.
                trans.Commit();



            }


            return retVal;
        }



        /// <summary>
        /// Same walk as GetPointStyleList, but keeps the PointStyle objects instead of their names,
        /// so callers read properties from objects opened by this transaction.
        /// </summary>
        internal static List<PointStyle> GetPointStyles()
        {
            List<PointStyle> retVal = new List<PointStyle>();

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                CivilDocument civDoc = CivilApplication.ActiveDocument;
                ST.PointStyleCollection pointStyleCollection = civDoc.Styles.PointStyles;

                foreach (ObjectId pointStyleID in pointStyleCollection)
                {
                    ST.PointStyle pointStyle = (trans.GetObject(pointStyleID, OpenMode.ForRead) as PointStyle);

                    retVal.Add(pointStyle);

                }
                trans.Commit();



            }


            return retVal;
        }


        /// <summary>
        /// Lists the names of the point label styles held in PointLabelStyles.LabelStyles, reached
        /// through the Civil document's label style tree.
        /// </summary>
        internal static List<String> GetPointLabelStyleList()
        {
            List<String> retVal = new List<string>();


            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                CivilDocument civDoc = CivilApplication.ActiveDocument;

                // StyleCollectionBase is enough for enumerating ObjectIds; each id is cast to
                // LabelStyle only when it is opened below.
                StyleCollectionBase styleBase = civDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles;
               

                foreach (ObjectId pointLabelStyleID in styleBase)
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = (trans.GetObject(pointLabelStyleID, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle);

                    retVal.Add(pointLabelStyle.Name);

                }
                trans.Commit();


                
            }


            return retVal;
        }



        /// <summary>
        /// Returns the same point label styles as GetPointLabelStyleList, but as objects; only the
        /// point label style collection is walked.
        /// </summary>
        internal static List<LabelStyle> GetLabelStyles()
        {
            List<LabelStyle> retVal = new List<LabelStyle>();


            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                CivilDocument civDoc = CivilApplication.ActiveDocument;

                StyleCollectionBase styleBase = civDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles;


                foreach (ObjectId pointLabelStyleID in styleBase)
                {
                    Autodesk.Civil.DatabaseServices.Styles.LabelStyle pointLabelStyle = (trans.GetObject(pointLabelStyleID, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle);

                    retVal.Add(pointLabelStyle);
                
                }
                trans.Commit();



            }


            return retVal;
        }

        /// <summary>
        /// Gathers the names of the layers in the active database's layer table, opening each
        /// LayerTableRecord read-only and keeping only its Name.
        /// </summary>
        internal static List<String> GetLineTypeList()
        {
            List<String> retVal = new List<string>();

            Database acCurDb; acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            // Open the Layer table for read

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {


                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId,
                                                OpenMode.ForRead) as LayerTable;

                foreach (ObjectId acObjId in acLyrTbl)
                {

                    // Open the Layer table record




                    LayerTableRecord acLyrTblRec;
                    acLyrTblRec = acTrans.GetObject(acObjId,
                                                            OpenMode.ForRead) as LayerTableRecord;



                    retVal.Add(acLyrTblRec.Name);
                }
            }

            // The transaction was disposed without Commit, which rolls it back. Only reads took
            // place, so the drawing is unchanged.
            return retVal;
        }



        /// <summary>
        /// Returns the LayerTableRecord objects themselves, in layer table order.
        /// </summary>
        internal static List<LayerTableRecord> GetLayers()
        {
            List<LayerTableRecord> retVal = new List<LayerTableRecord>();

            Database acCurDb; acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            // Open the Layer table for read

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {


                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId,
                                                OpenMode.ForRead) as LayerTable;

                foreach (ObjectId acObjId in acLyrTbl)
                {

                    // Open the Layer table record




                    LayerTableRecord acLyrTblRec;
                    acLyrTblRec = acTrans.GetObject(acObjId,
                                                            OpenMode.ForRead) as LayerTableRecord;



                    retVal.Add(acLyrTblRec);
                }

                // Abort ends the transaction because nothing was modified.
                acTrans.Abort();
            }
            return retVal;

        }


        /// <summary>
        /// Opens the object behind id and returns it when it is a point style. For an object of any
        /// other type the as cast gives null, so callers receive null rather than an exception.
        /// </summary>
        internal static Autodesk.Civil.DatabaseServices.Styles.PointStyle GetPointStyleFromID(ObjectId id)
        {
            Autodesk.Civil.DatabaseServices.Styles.PointStyle retVal = null;

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tx = db.TransactionManager.StartTransaction())
            {
                retVal = tx.GetObject(id, OpenMode.ForRead) as  Autodesk.Civil.DatabaseServices.Styles.PointStyle;

                tx.Abort();
            }

            return retVal;
        }


        /// <summary>
        /// Lists the names of all survey figure styles, enumerating ids straight from
        /// civDoc.Styles.SurveyFigureStyles.
        /// </summary>
        internal static List<String> GetFigureStyles()
        {
            List<String> retVal = new List<string>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civDoc = CivilApplication.ActiveDocument;
            using (Transaction tx = db.TransactionManager.StartTransaction())
            {
                foreach(ObjectId figureStyleID in civDoc.Styles.SurveyFigureStyles)
                {
                    Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle figureStyle = tx.GetObject(figureStyleID, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle;

                    retVal.Add(figureStyle.Name);
                }

                tx.Abort();
            }


            return retVal;
        }

        /// <summary>
        /// Creates a layer named newLayerName when the layer table lacks one and returns the new
        /// ObjectId. When the name already exists, nothing is added and ObjectId.Null is returned
        /// instead of the existing layer's id. For example, two calls with the same name return a
        /// valid id first and ObjectId.Null second.
        /// </summary>
        internal static ObjectId AddLayer(string newLayerName)
        {
            Database acCurDb; acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            CivilDocument civDoc = CivilApplication.ActiveDocument;

            ObjectId newLayerId = ObjectId.Null;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())

            {

                // Open the Layer table for read
                LayerTable acLyrTbl;

                // The table is opened read-only for the Has check; UpgradeOpen below switches it
                // to write only when a record is actually added.
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId,
                                                    OpenMode.ForRead) as LayerTable;



                // Check to see whether the newLayerName layer already exists in the table

                if (!acLyrTbl.Has(newLayerName))

                {

                    using (LayerTableRecord acLyrTblRec = new LayerTableRecord())

                    {

                        // Assign the layer a name

                        acLyrTblRec.Name = newLayerName;



                        // Upgrade the Layer table for write

                        acLyrTbl.UpgradeOpen();

                        // Append the new layer to the Layer table and the transaction

                        newLayerId = acLyrTbl.Add(acLyrTblRec);

                        // Registering the new record ties it to the transaction's outcome, so it
                        // is committed or rolled back together with the table change.
                        acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                    }

                }

                // Commit makes the new layer permanent; it also runs when no layer was added, and
                // then changes nothing.
                acTrans.Commit();
            }

            return newLayerId;
        }


        /// <summary>
        /// Returns the names of the sites listed by GetSiteIds, opening each one as a Site; the
        /// transaction is aborted because only reads take place.
        /// </summary>
        internal static List<String> GetSiteList()
        {
           List<String> retVal = new List<string>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civDoc = CivilApplication.ActiveDocument;
            using(Transaction tx = db.TransactionManager.StartTransaction())
            {
                ObjectIdCollection siteIDS =  civDoc.GetSiteIds();

                foreach(ObjectId siteID in siteIDS)
                {
                    Autodesk.Civil.DatabaseServices.Site site = tx.GetObject(siteID, OpenMode.ForRead) as Site;

                    retVal.Add(site.Name);
                }

                tx.Abort();

            }

            return retVal;
        }

        /// <summary>
        /// Reads the current layer id from Database.Clayer and opens that record to return its
        /// name.
        /// </summary>
        internal static String GetCurrentLayerName()
        {
            String retVal = null;

            Document doc  = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;


            using (Transaction tx = db.TransactionManager.StartTransaction())
            {
               
                
                ObjectId id =  db.Clayer;

                LayerTableRecord record = tx.GetObject(id, OpenMode.ForRead) as LayerTableRecord;

                retVal = record.Name;


                tx.Abort();
            }


            return retVal;
        }

        /// <summary>
        /// Opens the current layer's record and returns its ObjectId, which is the same id read
        /// from Clayer.
        /// </summary>
        internal static ObjectId GetCurrentLayerID()
        {
            ObjectId retVal = ObjectId.Null;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;


            using (Transaction tx = db.TransactionManager.StartTransaction())
            {


                ObjectId id = db.Clayer;

                LayerTableRecord record = tx.GetObject(id, OpenMode.ForRead) as LayerTableRecord;

                retVal = record.ObjectId;


                tx.Abort();
            }


            return retVal;
        }

        /// <summary>
        /// Returns every BlockTableRecord in the block table, including the model and paper space
        /// records, as opened objects.
        /// </summary>
        internal static List<BlockTableRecord> GetBlockList()
        {
            List<BlockTableRecord> retVal = new List<BlockTableRecord>();

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            using (Transaction tx = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = tx.GetObject(doc.Database.BlockTableId, OpenMode.ForWrite) as BlockTable;

                foreach (ObjectId objId in bt)
                {
                    BlockTableRecord btr = tx.GetObject(objId, OpenMode.ForRead) as BlockTableRecord;

                    retVal.Add(btr);

                }


                // Committing hands the opened records to an enclosing transaction, if any.
                tx.Commit();

            }

            return retVal;
        }

        /// <summary>
        /// The filter looks at whether each block name starts with the excluded prefix.
        /// </summary>
        internal static List<String> GetBlockNameList()
        {
            List<String> retVal = new List<string>();

            // The outer transaction is started before GetBlockList so that GetBlockList's
            // transaction is nested inside it. The records that GetBlockList commits then stay
            // open under this transaction while the loop reads their names.
            using (Transaction outerTx = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                List<BlockTableRecord> blocks = GetBlockList();

                foreach (BlockTableRecord block in blocks)
                {
                    // Names are compared as they are stored, so a record such as *Model_Space is
                    // kept unless it begins with the excluded prefix.
                    if (!block.Name.StartsWith(ExcludedBlockPrefix))
                        retVal.Add(block.Name);
                }
                // Committing after the loop closes the block records handed over by GetBlockList.
                // The names were already copied into retVal, so the list stays usable after the
                // transaction ends.
                outerTx.Commit();
            }

            return retVal;
        }

    }
}

/*
 * Wraps one block definition by its object id, together with the text style, multileader,
 * dimension style, table style and layer name lists that the caller collected for it. It offers
 * two edits on the definition. One points every text style reference from one style to another,
 * both inside the definition and in the attribute references of the block's inserts. The other
 * moves entities from one layer to another. Each edit locks the document, opens a single
 * transaction, changes the objects in place and commits once at the end.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// The name lists are stored exactly as passed in, and nothing here refreshes them, so after a
    /// swap they can still name the old style or layer.
    /// </summary>
    public class Civil3DBlock : LayerResidentObject
    {

        /*
         <summary>
         Gets the text styles that are referenced. Could come from a TEXT, MTEXT, DIMENSION, or TABLE object
         </summary>
         */
        public List<string> TextStyles { get; private set; }

        /*
         <summary>
         Gets the mleaders that are referenced
        </summary>
         */
        public List<string> MLeaders { get; private set; }

        /*
        <summary>
         Gets the dimension styles that are referenced
        </summary>
        */
        public List<string> DimensionStyles { get; private set; }

        /*
        <summary>
         Gets the table styles that are referenced
        </summary>
        */
        public List<string> TableStyles { get; private set; }

        /*
        <summary>
         Gets the layers that are referenced
        </summary>
        */
        public List<string> LayerNames { get; private set; }

        /// <summary>
        /// Supplies the base class with the label used to describe this kind of layer-resident
        /// object.
        /// </summary>
        protected override string ReferenceName
        {
            get
            {
                return Strings.LayerResidentObject_REFERENCENAME_CIVIL3DBLOCK;
            }
        }

        /*
        <summary>
         Initializes a new instance of the <see cref="Civil3DBlock"/> class.
        </summary>

        <param name="record">The BlockTableRecord related to this Civil3D Block</param>
        */
        public Civil3DBlock(BlockTableRecord record, List<String> textStyles, List<String> mLeaders, List<string> dimensionStyles, List<string> tableStyles, List<string> layers, string typeName = null)
        {
            // Only the record's id is kept, and each edit reopens the record by this id inside its
            // own transaction.
            Id = record.Id;
            TextStyles = textStyles;
            MLeaders = mLeaders;
            DimensionStyles = dimensionStyles;
            TableStyles = tableStyles;
            LayerNames = layers;

            // A null typeName falls back to the generic block type name, while an empty string is
            // kept as given.
            TypeName = typeName ?? Strings.CIVIL3DBLOCK_TYPENAME;
            Name = record.Name;
        }

        /*
        <summary>
         Swaps older Text Styles associations with new Text Styles associations
        </summary>
        <param name="m_ACADDocument">
         The active AutoCAD document
        </param>
        <param name="currentTextStyle">
         The text style to be replaced
        </param>
        <param name="selectedReplacementTextStyle">
         The new text style to be used
        </param>
        */
        public void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementTextStyle)
        {
            // If either style name is null or blank, the method returns without locking the
            // document or starting a transaction.
            if (!String.IsNullOrWhiteSpace(currentTextStyle.Name) && !String.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name))
            {
                // The document is locked before the database is written, so the edit can run
                // outside a command.
                using (m_ACADDocument.LockDocument())
                {
                    using (Transaction m_ACADTransaction = m_ACADDocument.TransactionManager.StartTransaction())
                    {
                        // The definition is opened for write so that its entities can be changed
                        // in the same transaction.
                        var m_ACADBlock = m_ACADTransaction.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;
                        
                        foreach (ObjectId id in m_ACADBlock)
                        {
                            // Every entity is opened for write, even one that the branches below
                            // leave alone.
                            DBObject oProceedingEntity = m_ACADTransaction.GetObject(id, OpenMode.ForWrite);

                            // The type checks run in order and the first match wins, and an
                            // attribute definition is a DBText, so attribute definitions in the
                            // block are handled here.
                            if (oProceedingEntity is DBText drawingEntity)
                            {
                                if (drawingEntity.TextStyleId == currentTextStyle.Id)
                                {
                                    drawingEntity.TextStyleId = selectedReplacementTextStyle.Id;
                                }
                            }
                            else if (oProceedingEntity is MText mText)
                            {
                                if (mText.TextStyleId == currentTextStyle.Id)
                                {
                                    mText.TextStyleId = selectedReplacementTextStyle.Id;
                                }
                            }
                            else if (oProceedingEntity is MLeader mLeader)
                            {
                                // For a multileader only its own text style id is compared, not
                                // the style of any block content it holds.
                                if (mLeader.TextStyleId == currentTextStyle.Id)
                                {
                                    mLeader.TextStyleId = selectedReplacementTextStyle.Id;
                                }
                            }
                            else if (oProceedingEntity is Dimension dimension)
                            {
                                // Styles are matched by object id, not by name, so a style with
                                // the same name in another database does not match.
                                if (dimension.TextStyleId == currentTextStyle.Id)
                                {
                                    dimension.TextStyleId = selectedReplacementTextStyle.Id;
                                }
                            }
                            else if (oProceedingEntity is Table atable)
                            {
                                // Each cell is visited one at a time, so a table with 3 rows and 2
                                // columns gives 6 checks.
                                for (int row = 0; row < atable.Rows.Count; row++)
                                {
                                    for (int col = 0; col < atable.Columns.Count; col++)
                                    {
                                        // A cell's text style is nullable, so a cell with no style
                                        // of its own becomes ObjectId.Null and is skipped.
                                        ObjectId cellTextStyleId = atable.Cells[row, col].TextStyleId ?? ObjectId.Null;

                                        if (cellTextStyleId != ObjectId.Null)
                                        {
                                            string sCurrentTextStyle = ((TextStyleTableRecord)m_ACADTransaction.GetObject(cellTextStyleId, OpenMode.ForRead)).Name;

                                            // Only cells whose own style id equals the current
                                            // style are retargeted.
                                            if (atable.Cells[row, col].TextStyleId == currentTextStyle.Id)
                                            {
                                                atable.Cells[row, col].TextStyleId = selectedReplacementTextStyle.Id;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (m_ACADBlock != null)
                        {
                            // Attribute references are separate objects owned by each insert, so
                            // changing the definition does not change them, and each insert found
                            // here is walked on its own.
                            foreach (ObjectId id in m_ACADBlock.GetBlockReferenceIds(true, true))
                            {
                                var blockReference = m_ACADTransaction.GetObject(id, OpenMode.ForRead) as BlockReference;

                                ObjectId textStyleId = blockReference.Database.Textstyle;
                                var tableRecord = m_ACADTransaction.GetObject(textStyleId, OpenMode.ForRead);
                                var attCol = blockReference.AttributeCollection;

                                if (attCol != null)
                                {
                                    foreach (ObjectId attId in attCol)
                                    {
                                        // Each attribute reference is opened for write only as it
                                        // is reached, and changed only when its style id matches.
                                        var attRef = m_ACADTransaction.GetObject(attId, OpenMode.ForWrite) as AttributeReference;
                                        
                                        if (attRef.TextStyleId == currentTextStyle.Id)
                                        {
                                            attRef.TextStyleId = selectedReplacementTextStyle.Id;
                                        }
                                    }
                                }
                            }
                        }

                        // Committing applies every change made inside the block and in its inserts
                        // together, while disposing the transaction without a commit would undo
                        // them all.
                        m_ACADTransaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the entities of the block definition that are on currentLayer to the replacement
        /// layer; entities on other layers are left as they are.
        /// </summary>
        public override void SwapLayer(Document m_ACADDocument, string currentLayer, string replacementLayer)
        {
            // The same lock and single transaction pattern as the text style swap is used here,
            // with no check on the layer names.
            using (m_ACADDocument.LockDocument())
            {
                using (Transaction transaction = m_ACADDocument.Database.TransactionManager.StartTransaction())
                {
                    var blockTableRecord = transaction.GetObject(Id, OpenMode.ForWrite) as BlockTableRecord;

                    foreach (ObjectId id in blockTableRecord)
                    {
                        // Each entity in the definition is cast to Entity so that its layer can be
                        // read and set.
                        Entity drawingEntity = (Entity)transaction.GetObject(id, OpenMode.ForWrite);
                        // Layer names are compared ordinal and case-insensitively, so an entity on
                        // "road" matches currentLayer "ROAD".
                        if (String.Equals(drawingEntity.Layer, currentLayer, StringComparison.OrdinalIgnoreCase))
                        {
                            // The layer is assigned by name, so the replacement string becomes the
                            // entity's layer exactly as written.
                            drawingEntity.Layer = replacementLayer;
                        }
                    }
                    // All layer changes in the definition are committed together, and inserts show
                    // the change because they draw from the definition.
                    transaction.Commit();
                }
            }


        }
    }
}

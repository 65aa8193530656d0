/*
 * Finds text-bearing objects in model space and paper space and changes their text style one
 * object at a time. GetAllMtexts runs From over each space in one read transaction and wraps each
 * DBText, MText and block reference with a type label. SwapTextStyle takes a wrapped object's Id
 * and searches both spaces for it in a locked write transaction. It sets the replacement style on
 * the text itself or, for a block reference, on each of its attribute references.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles;
using Autodesk.AutoCAD.ApplicationServices;
using System.Diagnostics.CodeAnalysis;
using Runtime = System.Runtime;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal partial class DrawingText : EntityOnLayer
    {
        internal string textStyle;

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<DrawingText> GetAllMtexts(Document acadDocument, Autodesk.Civil.ApplicationServices.CivilDocument civilDoc)
        {
            var mTexts = new List<DrawingText>();
            using (var transaction = acadDocument.Database.TransactionManager.StartTransaction())
            {
                // Model space is read before paper space, so model-space items come first in the
                // returned list. AddRange enumerates the lazy From iterator at once, so every
                // GetObject call happens while this transaction is open.
                var space = (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(acadDocument.Database), OpenMode.ForRead);
                mTexts.AddRange(From(space, transaction));

                var pSpace = (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(acadDocument.Database), OpenMode.ForRead);
                mTexts.AddRange(From(pSpace, transaction));
            }
            return mTexts;
        }

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static IEnumerable<DrawingText> From(BlockTableRecord space, Transaction transaction)
        {
            // Each object is opened read-only and tested in this order: DBText, then MText, then
            // any other Entity whose DXF class name is INSERT, which is a block reference.
            // Everything else, including non-entity objects, is skipped.
            foreach (ObjectId id in space)
            {
                DBObject obj = transaction.GetObject(id, OpenMode.ForRead);
                if (obj is DBText) yield return new DrawingText((DBText)obj, "DBText");
                else if (obj is MText) yield return new DrawingText((MText)obj, "MText");
                else if (obj is Entity)
                {
                    if (id.ObjectClass.DxfName == "INSERT")
                    {
                        var entity = (Entity)obj;
                        // A block reference is wrapped as a plain Entity with the label "Entity".
                        // Its attributes are handled only later, in SwapTextStyle.
                        yield return new DrawingText(entity, "Entity");
                    }
                }
            }
        }

        [Runtime.CompilerServices.MethodImpl(Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementStyle)
        {
            // currentTextStyle is used only in this name check. Unlike the table and multileader
            // versions, the object's existing style is not compared with it, so the replacement is
            // applied whatever style the object has.
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementStyle.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var transaction = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    // Model space is scanned first and paper space next. The object is changed in
                    // whichever space holds an ObjectId equal to Id, and nothing happens if
                    // neither space does.
                    foreach (ObjectId id in (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(m_ACADDocument.Database), OpenMode.ForRead))
                    {
                        if (id.Equals(Id))
                        {
                            // The object is opened for read first and upgraded to write only after
                            // its type is known.
                            DBObject obj = transaction.GetObject(id, OpenMode.ForRead);
                            if (obj is DBText)
                            {
                                var dbText = obj as DBText;
                                dbText.UpgradeOpen();
                                dbText.TextStyleId = selectedReplacementStyle.ObjectId;
                            }
                            else if (obj is MText)
                            {
                                var mText = obj as MText;
                                mText.UpgradeOpen();
                                mText.TextStyleId = selectedReplacementStyle.ObjectId;
                            }
                            else if (obj != null && id.ObjectClass.DxfName == "INSERT")
                            {
                                DBObject objdbx = obj;
                                objdbx.UpgradeOpen();
                                // Block references have no TextStyleId, so the style is set on
                                // each of their attribute references.
                                foreach (ObjectId attId in ((BlockReference)objdbx).AttributeCollection)
                                {
                                    // Each attribute reference is opened for write in the same
                                    // transaction, so its change is committed together with the
                                    // block reference.
                                    var att = (AttributeReference)transaction.GetObject(attId, OpenMode.ForWrite);
                                    att.TextStyleId = selectedReplacementStyle.ObjectId;
                                }
                            }
                        }
                    }
                    // These are the same steps as the model-space loop above, applied to the paper
                    // space block record.
                    foreach (ObjectId id in (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockPaperSpaceId(m_ACADDocument.Database), OpenMode.ForRead))
                    {
                        if (id.Equals(Id))
                        {
                            DBObject obj = transaction.GetObject(id, OpenMode.ForRead);
                            if (obj is DBText)
                            {
                                var dbText = obj as DBText;
                                dbText.UpgradeOpen();
                                dbText.TextStyleId = selectedReplacementStyle.ObjectId;
                            }
                            else if (obj is MText)
                            {
                                var mText = obj as MText;
                                mText.UpgradeOpen();
                                mText.TextStyleId = selectedReplacementStyle.ObjectId;
                            }
                            else if (obj != null && id.ObjectClass.DxfName == "INSERT")
                            {
                                DBObject objdbx = obj;
                                objdbx.UpgradeOpen();
                                foreach (ObjectId attId in ((BlockReference)objdbx).AttributeCollection)
                                {
                                    var att = (AttributeReference)transaction.GetObject(attId, OpenMode.ForWrite);
                                    att.TextStyleId = selectedReplacementStyle.ObjectId;
                                }
                            }
                        }
                    }
                    // Without this Commit the style changes would be rolled back when the
                    // transaction is disposed.
                    transaction.Commit();
                }
            }
        }
    }
}

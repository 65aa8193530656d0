/*
 * Finds every multileader in a drawing's model space and paper space block, wraps each one, and
 * lets a wrapper change its multileader's style or text style. Collection runs in a single read
 * transaction. Each swap reopens the multileader by Id for write inside a document lock and
 * commits its own transaction.
 */
#region usings

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.LayerStyles;

#endregion usings

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal partial class DrawingMleader : EntityOnLayer
    {
        #region internal fields

        internal string TextStyles;
        internal string MlStyle;

        #endregion internal fields

        #region internal methods

        /// <summary>
        /// Walks model space and then paper space, opening every entity for read through the top
        /// transaction and keeping only MLeader objects, so model space entries come first in the
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DrawingMleader> GetAllDrawingMlstyles(
                Document acadDoc,
                CivilDocument civilDoc)
        {
            List<DrawingMleader> finalOutput = new List<DrawingMleader>();

            // This transaction is left uncommitted; nothing is opened for write, so ending it by
            // disposal changes nothing.
            using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTrans.GetObject(acadDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord ms = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                finalOutput.AddRange(
                    ms.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<MLeader>()
                        .Select(ml => new DrawingMleader(ml, null)));

                BlockTableRecord ps = acTrans.GetObject(acBlkTbl[BlockTableRecord.PaperSpace], OpenMode.ForRead) as BlockTableRecord;
                finalOutput.AddRange(
                    ps.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForRead)).OfType<MLeader>()
                        .Select(ml => new DrawingMleader(ml, null)));
            }

            return finalOutput;
        }

        /// <summary>
        /// Reassigns the MLeaderStyle of the multileader named by Id. currentMLStyle is checked
        /// only for a usable name and is not matched against the multileader's present style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapMultiLeaderStyle(
                Document m_ACADDocument,
                MLeaderStyle currentMLStyle,
                MLeaderStyle selectedReplacementMLStyle)
        {
            // Returns before locking when either style name is empty or whitespace.
            if (string.IsNullOrWhiteSpace(currentMLStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementMLStyle.Name))
                return;

            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    MLeader ml = myT.GetObject(Id, OpenMode.ForWrite) as MLeader;
                    ml.MLeaderStyle = selectedReplacementMLStyle.ObjectId;

                    // Commit makes the new style stick; leaving the using block without it rolls
                    // the change back.
                    myT.Commit();
                }
            }
        }

        /// <summary>
        /// Uses the same locked write as the style swap, but sets the multileader's TextStyleId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(
                Document m_ACADDocument,
                TextStyleTableRecord currentTextStyle,
                TextStyleTableRecord selectedReplacementTextStyle)
        {
            if (string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementTextStyle.Name))
                return;

            using (m_ACADDocument.LockDocument())
            {
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = m_ACADDocument.TransactionManager;

                using (Transaction myT = tm.StartTransaction())
                {
                    MLeader ml = myT.GetObject(Id, OpenMode.ForWrite) as MLeader;
                    ml.TextStyleId = selectedReplacementTextStyle.ObjectId;

                    myT.Commit();
                }
            }
        }

        #endregion internal methods
    }
}

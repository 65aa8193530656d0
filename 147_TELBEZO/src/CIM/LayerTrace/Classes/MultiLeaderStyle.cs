/*
 * Wraps a multileader style and swaps its text style. The constructor records the style's Id, its
 * name and a display type name. SwapTextStyle reopens that style by Id and replaces its text style
 * only when the current one matches by name.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;
using Autodesk.AutoCAD.ApplicationServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LayerTrace.Classes
{
    internal class MultiLeaderStyle : Civil3DStyle
    {
        internal string textStyle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiLeaderStyle(MLeaderStyle mlstyle, string textStyle, string typeName = null)
        {
            Id = mlstyle.Id;
            this.textStyle = textStyle;
            // When no typeName is given, the text after the last dot of mlstyle.ToString() is
            // used. For example, "A.B.MLeaderStyle" becomes "MLeaderStyle" before AddSpacesToName
            // is applied.
            TypeName = typeName ?? mlstyle.ToString().Split('.').Last().AddSpacesToName();
            Name = mlstyle.Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementStyle)
        {
            if (!string.IsNullOrWhiteSpace(currentTextStyle.Name) && !string.IsNullOrWhiteSpace(selectedReplacementStyle.Name))
            {
                using (m_ACADDocument.LockDocument())
                using (var transaction = m_ACADDocument.TransactionManager.StartTransaction())
                {
                    var dbObject = transaction.GetObject(Id, OpenMode.ForWrite);
                    var mLeader = dbObject as MLeaderStyle;
                    var textStyleTableRecord = transaction.GetObject(mLeader.TextStyleId, OpenMode.ForRead) as TextStyleTableRecord;

                    // The match is an exact, case-sensitive comparison of style names, not of
                    // ObjectIds. If it fails, the style is left unchanged, but the transaction is
                    // still committed.
                    if (textStyleTableRecord.Name.Equals(currentTextStyle.Name))
                    {
                        mLeader.TextStyleId = selectedReplacementStyle.Id;
                    }

                    transaction.Commit();
                }
            }
        }
    }
}

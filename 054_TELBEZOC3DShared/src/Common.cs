using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.C3D.Shared
{
    internal class Common
    {
        /// <summary>
        /// Uses CurrentDocument while Editor uses MdiActiveDocument, so the two can refer to
        /// different documents.
        /// </summary>
        internal static Document Doc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Application.DocumentManager.CurrentDocument;
        }

        internal static Editor Editor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Application.DocumentManager.MdiActiveDocument.Editor;
        }

        /// <summary>
        /// Follows Doc, so database work targets CurrentDocument rather than the active document.
        /// </summary>
        internal static Database Db
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Doc.Database;
        }
    }
}

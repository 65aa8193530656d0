/*
 * Static shortcuts to the AutoCAD document manager, so other classes can reach the current
 * document, its editor and its database without repeating the lookup. Each read queries the
 * manager again, so the results follow whichever drawing is current at that moment.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.C3D.Shared
{
    internal class Common
    {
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

        internal static Database Db
        {
            // Resolved through Doc on every read, so it follows a switch of the current drawing
            // instead of caching the first one.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Doc.Database;
        }

        // The same three under the other names the files call them by.
        internal static Document m_oDoc => Doc;
        internal static Document CurrentDocument => Doc;
        internal static Document GetDocument() => Doc;
        internal static Editor m_oEditor => Editor;
        internal static Database Database => Db;
        internal static Database GetDb() => Db;
        internal static Database GetDatabase() => Db;
        internal static Database GetCurrentDatabase() => Db;
        internal static Database GetDocumentReferenceFromActiveDocument() => Db;
        internal static Database GetActiveDatabase() => Db;
    }
}

/*
 * Static shortcuts to the active drawing: the document comes from CurrentDocument, the editor from
 * MdiActiveDocument, and the database follows GetCurrentDocument.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.C3D.Shared
{
	internal class Common
	{
		#region Methods

		internal static Autodesk.AutoCAD.ApplicationServices.Document GetCurrentDocument() => Application.DocumentManager.CurrentDocument;
		internal static Editor GetEditor() => Application.DocumentManager.MdiActiveDocument.Editor;
		internal static Database GetDatabase() => GetCurrentDocument().Database;

		#endregion
	}
}

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.AutoCAD.Shared
{
    /// <summary>
    /// The active drawing as AutoCAD and Civil 3D see it at the moment each property is read.
    /// </summary>
    public static class Active
    {
        public static Document CADDocument => Application.DocumentManager.MdiActiveDocument;

        public static Editor Editor => CADDocument.Editor;

        public static CivilDocument CivilDocument => CivilApplication.ActiveDocument;
    }
}

// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayoutManager: the layouts of the active drawing, which one is
// current (model space, "Model", until set), and the viewport a non-rectangular clip boundary belongs to.
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LayoutManager
    {
        private LayoutManager() { }

        public static LayoutManager Current { get; } = new LayoutManager();

        private static Database Db => Application.DocumentManager.MdiActiveDocument.Database;

        public string CurrentLayout
        {
            get => Db.CurrentLayout;
            set => Db.CurrentLayout = value;
        }

        public ObjectId GetNonRectangularViewportIdFromClipId(ObjectId clipId) =>
            Db.AllObjects.OfType<Viewport>().Where(v => v.NonRectClipOn && v.NonRectClipEntityId == clipId).Select(v => v.ObjectId).FirstOrDefault();
    }
}

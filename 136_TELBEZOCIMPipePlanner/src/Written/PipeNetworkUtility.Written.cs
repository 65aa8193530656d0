using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static partial class PipeNetworkUtility
    {
        /// <summary>Highlights an entity picked into the run, or takes the highlight off; no entity does nothing.</summary>
        internal static void RedrawObject(Editor editor, DBObject dbObject, bool highlight)
        {
            if (!(dbObject is Entity entity)) return;
            if (highlight) entity.Highlight();
            else entity.Unhighlight();
        }
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class ACADSelection
    {
        /// <summary>
        /// Shows a picked part (or its part in a profile view) as selected, or clears that again; nothing for none.
        /// </summary>
        private static void SetAndEraseGripsOfParts(Editor e, DBObject part, bool selected)
        {
            if (!(part is Entity entity))
            {
                return;
            }
            if (selected)
            {
                entity.Highlight();
            }
            else
            {
                entity.Unhighlight();
            }
        }
    }
}

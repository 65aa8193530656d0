using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace TELBEZO.CIM.StructureTagger
{
    internal partial class ACADSelection
    {
        /// <summary>Highlights (or un-highlights) a picked entity; other objects are left alone.</summary>
        private static void HighlightObject(Editor activeEditor, object obj, bool highlight)
        {
            if (obj is Entity entity)
            {
                if (highlight)
                    entity.Highlight();
                else
                    entity.Unhighlight();
            }
        }
    }
}

// Part of the Civil 3D stand-in (no Civil 3D class of this name): the commands Civil 3D defines in the host, so that
// the host knows them (Autodesk.AutoCAD.Internal.Utils.IsCommandNameInUse). The stand-in has no palettes to show.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.ApplicationServices
{
    internal class CivilCommands
    {
        /// <summary>Shows or hides Toolspace.</summary>
        [CommandMethod("AeccToolSpace")]
        public void ToolSpace()
        {
        }
    }
}

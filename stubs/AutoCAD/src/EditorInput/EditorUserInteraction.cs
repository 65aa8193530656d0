// Stand-in for Autodesk.AutoCAD.EditorInput.EditorUserInteraction: the span in which a modeless window lets the user
// work in the drawing.
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class EditorUserInteraction : IDisposable
    {
        public void End() { }

        public void Dispose() => End();
    }
}

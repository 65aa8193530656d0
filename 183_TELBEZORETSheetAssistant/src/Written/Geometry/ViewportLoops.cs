using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.Geometry
{
    /// <summary>
    /// The outlines of a sheet and of what is placed on it (written from its callers).
    /// </summary>
    internal class ViewportLoops : List<ViewportLoop>
    {
        public ViewportLoops(int capacity) : base(capacity)
        {
        }
    }
}

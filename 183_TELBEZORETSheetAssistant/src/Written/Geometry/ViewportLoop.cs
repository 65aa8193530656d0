using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.Geometry
{
    /// <summary>
    /// The corners of one outline of a sheet, as ViewportBoundingBox2dInt gives them (written from its callers).
    /// </summary>
    internal class ViewportLoop : List<Point2dInt>
    {
        public ViewportLoop(int capacity) : base(capacity)
        {
        }
    }
}

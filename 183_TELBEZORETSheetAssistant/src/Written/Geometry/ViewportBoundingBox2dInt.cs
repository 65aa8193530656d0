using System;
using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.Geometry
{
    /// <summary>
    /// The smallest box around the points added to it (written from its callers).
    /// </summary>
    internal class ViewportBoundingBox2dInt
    {
        private Point2dInt min;
        private Point2dInt max;

        public void Add(Point2dInt point)
        {
            if (min == null)
            {
                min = point;
                max = point;
                return;
            }
            min = new Point2dInt(Math.Min(min.X, point.X), Math.Min(min.Y, point.Y));
            max = new Point2dInt(Math.Max(max.X, point.X), Math.Max(max.Y, point.Y));
        }

        public void Clear()
        {
            min = null;
            max = null;
        }

        /// <summary>
        /// The four corners in the order the callers read them: the corner of least X and Y, then along X, then the
        /// corner of greatest X and Y, then back along X (top left, top right, bottom right, bottom left in the
        /// preview, whose Y grows downward).
        /// </summary>
        public List<Point2dInt> GetPoints()
        {
            return new List<Point2dInt>
            {
                min,
                new Point2dInt(max.X, min.Y),
                max,
                new Point2dInt(min.X, max.Y)
            };
        }
    }
}

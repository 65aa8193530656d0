using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Geometry
{
    /// <summary>
    /// A point of a sheet in whole millimetres (written from its callers: the sheet's outlines and viewport boxes are
    /// read in feet and compared, drawn and placed in this unit; the layout margins are fractions of an A1 width).
    /// </summary>
    internal class Point2dInt
    {
        public Point2dInt(int x, int y)
        {
            X = x;
            Y = y;
        }

        public Point2dInt(XYZ point) : this(Utility.Util.feetToMmRounded(point.X), Utility.Util.feetToMmRounded(point.Y))
        {
        }

        public Point2dInt(UV point) : this(Utility.Util.feetToMmRounded(point.U), Utility.Util.feetToMmRounded(point.V))
        {
        }

        public int X { get; }

        public int Y { get; }
    }
}

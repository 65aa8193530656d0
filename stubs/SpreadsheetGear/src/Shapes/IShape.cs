// Stands in for SpreadsheetGear.Shapes.IShape, IShapes and IPictureFormat: a worksheet's pictures (ClosedXML pictures):
// the cells they span, their position and size in points, and their image.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel.Drawings;

namespace SpreadsheetGear.Shapes
{
    public interface IShape
    {
        IRange TopLeftCell { get; }
        IRange BottomRightCell { get; }
        double Left { get; }
        double Top { get; }
        double Width { get; }
        double Height { get; }
        IPictureFormat PictureFormat { get; }
    }

    public interface IPictureFormat
    {
        System.IO.Stream ImageStream { get; }
    }

    public interface IShapes : IEnumerable
    {
        int Count { get; }
    }

    internal class ShapeList : IShapes
    {
        private readonly List<IShape> shapes;

        internal ShapeList(Worksheet sheet) { shapes = sheet.Sheet.Pictures.Select(p => (IShape)new Shape(sheet, p)).ToList(); }

        public int Count => shapes.Count;
        public IEnumerator GetEnumerator() => shapes.GetEnumerator();
    }

    /// <summary>ClosedXML gives positions and sizes in pixels (96 per inch): they are turned into points (72 per inch).</summary>
    internal class Shape : IShape, IPictureFormat
    {
        private readonly Worksheet sheet;
        private readonly IXLPicture picture;

        internal Shape(Worksheet sheet, IXLPicture picture) { this.sheet = sheet; this.picture = picture; }

        private IRange CellOf(ClosedXML.Excel.IXLCell cell) => sheet.Cells[cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1];

        public IRange TopLeftCell => CellOf(picture.TopLeftCell);
        public IRange BottomRightCell => CellOf(picture.BottomRightCell ?? picture.TopLeftCell);
        public double Left => picture.Left * 0.75;
        public double Top => picture.Top * 0.75;
        public double Width => picture.Width * 0.75;
        public double Height => picture.Height * 0.75;
        public IPictureFormat PictureFormat => this;
        public System.IO.Stream ImageStream => new System.IO.MemoryStream(picture.ImageStream.ToArray());
    }
}

// Stand-in for Autodesk.AutoCAD.DatabaseServices.DxfCode (DXF group codes used by callers and the stand-in).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DxfCode
    {
        Invalid = -9999,
        Operator = -4,
        Start = 0,
        Text = 1,
        XTextString = 3,
        ShapeName = 2,
        BlockName = 2,
        LinetypeName = 6,
        TextStyleName = 7,
        LayerName = 8,
        LayoutName = 410,
        XCoordinate = 10,
        Real = 40,
        Int16 = 70,
        Int32 = 90,
        Int64 = 160,
        ControlString = 102,
        Color = 62,
        SoftPointerId = 330,
        HardPointerId = 340,
        Handle = 5,
        ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001,
        ExtendedDataControlString = 1002,
        ExtendedDataLayerName = 1003,
        ExtendedDataBinaryChunk = 1004,
        ExtendedDataHandle = 1005,
        ExtendedDataXCoordinate = 1010,
        ExtendedDataReal = 1040,
        ExtendedDataDist = 1041,
        ExtendedDataScale = 1042,
        ExtendedDataInteger16 = 1070,
        ExtendedDataInteger32 = 1071
    }
}

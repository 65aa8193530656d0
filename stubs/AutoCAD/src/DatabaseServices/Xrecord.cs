// Stand-in for Autodesk.AutoCAD.DatabaseServices.Xrecord: a ResultBuffer of data kept in a dictionary.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
    }
}

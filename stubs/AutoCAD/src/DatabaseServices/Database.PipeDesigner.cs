// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database (members PipeDesigner calls): LUPREC, the decimal places of
// linear units (AutoCAD's default, 4).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public short Luprec { get; set; } = 4;
    }
}

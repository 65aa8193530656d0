using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using TELBEZO.CIM.PipePlanner.Enums;
using Entity = Autodesk.Civil.DatabaseServices.Entity;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
    }
}

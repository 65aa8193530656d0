// Stand-in for Revit's Autodesk.Revit.DB.Definition (members the shared libraries call): the data type of a definition.
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public virtual ForgeTypeId GetDataType() => new ForgeTypeId();
    }
}

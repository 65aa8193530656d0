// Stand-in for Revit's Autodesk.Revit.DB.Definition (members the family utilities call on a definition of any kind).
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        /// <summary>The group of an internal definition; other definitions are in the general group.</summary>
        public ForgeTypeId GetGroupTypeId() => this is InternalDefinition internalDefinition ? internalDefinition.GetGroupTypeId() : new ForgeTypeId();
    }
}

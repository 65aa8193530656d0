// Stand-in for Revit's Autodesk.Revit.DB.InternalDefinition (members the family utilities call).
namespace Autodesk.Revit.DB
{
    public partial class InternalDefinition
    {
        public bool Visible => true;

        /// <summary>The id of the built-in parameter; empty for parameters of the document's own.</summary>
        public ForgeTypeId GetParameterTypeId() => new ForgeTypeId();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.InternalDefinition: the definition of a parameter held by a document.
namespace Autodesk.Revit.DB
{
    public partial class InternalDefinition : Definition
    {
        private readonly ParameterElement element;
        private readonly ForgeTypeId dataType;

        internal InternalDefinition(ParameterElement element) : base(element.Name) { this.element = element; }

        /// <summary>The definition of a family parameter (no parameter element behind it).</summary>
        internal InternalDefinition(string name, ForgeTypeId dataType) : base(name)
        {
            this.dataType = dataType;
            element = new ParameterElement { Name = name, DataType = dataType.TypeId };
        }

        public ElementId Id => element.Id;

        public BuiltInParameter BuiltInParameter => BuiltInParameter.INVALID;

        public bool VariesAcrossGroups => element.VariesAcrossGroups;

        public ForgeTypeId GetGroupTypeId() => new ForgeTypeId(element.GroupTypeId);

        public override ForgeTypeId GetDataType() => dataType ?? new ForgeTypeId(element.DataType);

        public void SetAllowVaryBetweenGroups(Document document, bool allowVaryBetweenGroups)
        {
            document.CheckModifiable();
            element.VariesAcrossGroups = allowVaryBetweenGroups;
            document.MarkModified(element.Id);
        }

        public override bool Equals(object obj) => obj is InternalDefinition other && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.ExternalDefinition: a parameter definition of a shared parameter file.
using System;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinition : Definition
    {
        private readonly ForgeTypeId dataType;

        internal ExternalDefinition(string name, Guid guid, ForgeTypeId dataType, DefinitionGroup ownerGroup) : base(name)
        {
            GUID = guid;
            this.dataType = dataType;
            OwnerGroup = ownerGroup;
        }

        public Guid GUID { get; }

        public DefinitionGroup OwnerGroup { get; }

        public bool Visible { get; internal set; } = true;

        public string Description { get; internal set; } = string.Empty;

        public bool UserModifiable { get; internal set; } = true;

        public bool HideWhenNoValue { get; internal set; }

        public override ForgeTypeId GetDataType() => dataType;
    }
}

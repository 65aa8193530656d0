// Stand-in for Revit's Autodesk.Revit.DB.ExternalDefinitionCreationOptions: what a new shared parameter is made from.
using System;

namespace Autodesk.Revit.DB
{
    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType)
        {
            Name = name;
            Type = dataType;
        }

        public string Name { get; set; }

        public ForgeTypeId Type { get; set; }

        public Guid GUID { get; set; } = Guid.Empty;

        public bool Visible { get; set; } = true;

        public bool UserModifiable { get; set; } = true;

        public string Description { get; set; } = string.Empty;

        public bool HideWhenNoValue { get; set; }
    }
}

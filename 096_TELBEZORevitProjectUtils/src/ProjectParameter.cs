/*
 * Describes an existing project parameter by copying values from its internal definition and its
 * element binding.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ProjectUtils
{
    public class ProjectParameter : ProjectParameterBase
    {
        public InternalDefinition Definition { get; set; }

        public CategorySet CategorySet { get; private set; }

        public string Name;
        public bool IsSharedStatusKnown;
        public bool IsShared;
        public string GUID;

        /// <summary>
        /// Both arguments are dereferenced unchecked; IsInstance is true only for an
        /// InstanceBinding, so any other binding gives false, while IsShared, IsSharedStatusKnown
        /// and GUID keep their defaults.
        /// </summary>
        public ProjectParameter(InternalDefinition definition, ElementBinding elementBinding)
            : base()
        {
            Definition = definition;
            Name = definition.Name;
            CategorySet = elementBinding.Categories;
            AllowVaryBetweenGroups = definition.VariesAcrossGroups;
            ParameterGroup = definition.ParameterGroup;
            IsInstance = elementBinding is InstanceBinding;
        }
    }
}

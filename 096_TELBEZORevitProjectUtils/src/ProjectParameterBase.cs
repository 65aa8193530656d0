/*
 * Binding choices shared by new and existing parameters: instance or type, group variance, and
 * parameter group.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ProjectUtils
{
    public class ProjectParameterBase
    {
        public bool IsInstance { get; set; }

        public bool AllowVaryBetweenGroups { get; set; }

        public BuiltInParameterGroup ParameterGroup { get; set; }

        public ProjectParameterBase()
        {
        }
    }
}

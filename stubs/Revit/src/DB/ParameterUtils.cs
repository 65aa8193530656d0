// Stand-in for Revit's Autodesk.Revit.DB.ParameterUtils: the ids of all built-in parameter groups and parameters (those
// the stand-in's GroupTypeId and ParameterTypeId name).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public static class ParameterUtils
    {
        public static IList<ForgeTypeId> GetAllBuiltInGroups() => IdsOf(typeof(GroupTypeId));

        public static IList<ForgeTypeId> GetAllBuiltInParameters() => IdsOf(typeof(ParameterTypeId));

        private static IList<ForgeTypeId> IdsOf(System.Type type) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(ForgeTypeId)).Select(p => (ForgeTypeId)p.GetValue(null)).ToList();
    }
}

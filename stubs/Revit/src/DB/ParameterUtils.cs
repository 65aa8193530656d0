// Stand-in for Revit's Autodesk.Revit.DB.ParameterUtils: lists the parameter group ids the stand-in knows (those of
// GroupTypeId).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public static class ParameterUtils
    {
        public static IList<ForgeTypeId> GetAllBuiltInGroups()
        {
            return typeof(GroupTypeId).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(ForgeTypeId))
                .Select(p => (ForgeTypeId)p.GetValue(null))
                .ToList();
        }
    }
}

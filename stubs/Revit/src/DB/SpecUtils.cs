// Stand-in for Revit's Autodesk.Revit.DB.SpecUtils: lists the spec ids the stand-in knows (those of SpecTypeId).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public static class SpecUtils
    {
        public static IList<ForgeTypeId> GetAllSpecs()
        {
            return new[] { typeof(SpecTypeId) }.Concat(typeof(SpecTypeId).GetNestedTypes())
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static))
                .Where(p => p.PropertyType == typeof(ForgeTypeId))
                .Select(p => (ForgeTypeId)p.GetValue(null))
                .ToList();
        }
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameterGroup: the older enumeration of the group a parameter is
// listed in. Each member stands for the stand-in's GroupTypeId property of its name (PG_GRAPHICS for Graphics, the
// others named as the properties are); INVALID is the general group.
using System;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_GRAPHICS = -5000125,
        Constraints = 1,
        Construction = 2,
        Data = 3,
        Geometry = 4,
        IdentityData = 6,
        Materials = 7,
        Text = 8,
        Title = 9,
        // The older name of the Data group (OccupantFlowAnalyzer); listed after Data, so a group id reads back as Data.
        PG_DATA = 100
    }

    /// <summary>(Stand-in only) the group id of an older group and back.</summary>
    internal static class BuiltInParameterGroups
    {
        internal static ForgeTypeId ToGroupTypeId(BuiltInParameterGroup group)
        {
            string name = group.ToString().Replace("PG_", string.Empty).Replace("_", string.Empty);
            PropertyInfo property = typeof(GroupTypeId).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            return property == null ? GroupTypeId.General : (ForgeTypeId)property.GetValue(null);
        }

        internal static BuiltInParameterGroup FromGroupTypeId(ForgeTypeId groupTypeId)
        {
            foreach (BuiltInParameterGroup group in Enum.GetValues(typeof(BuiltInParameterGroup)))
            {
                if (ToGroupTypeId(group).TypeId == (groupTypeId?.TypeId ?? string.Empty)) return group;
            }
            return BuiltInParameterGroup.INVALID;
        }
    }
}

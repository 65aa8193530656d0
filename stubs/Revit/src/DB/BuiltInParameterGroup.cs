// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameterGroup: the older enumeration of parameter groups. Its members
// here are named after the stand-in's GroupTypeId properties, which give each its group id (INVALID is the general group).
using System;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        Constraints = 1,
        Construction = 2,
        Data = 3,
        Geometry = 4,
        Graphics = 5,
        IdentityData = 6,
        Materials = 7,
        Text = 8,
        Title = 9
    }

    /// <summary>(Stand-in only) the group id of an older group and back.</summary>
    internal static class BuiltInParameterGroups
    {
        internal static ForgeTypeId ToGroupTypeId(BuiltInParameterGroup group)
        {
            PropertyInfo property = typeof(GroupTypeId).GetProperty(group.ToString(), BindingFlags.Public | BindingFlags.Static);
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

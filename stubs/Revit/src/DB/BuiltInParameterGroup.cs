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
        // The groups under their Revit names (SpreadsheetLink); those the stand-in names above stand for the same group; those with no group of their own here are listed in the general group.
        PG_CONSTRAINTS = Constraints,
        PG_CONSTRUCTION = Construction,
        PG_DATA = Data,
        PG_GEOMETRY = Geometry,
        PG_IDENTITY_DATA = IdentityData,
        PG_MATERIALS = Materials,
        PG_TEXT = Text,
        PG_TITLE = Title,
        PG_ADSK_MODEL_PROPERTIES = 100,
        PG_AELECTRICAL = 201,
        PG_ANALYSIS_RESULTS = 102,
        PG_ANALYTICAL_ALIGNMENT = 202,
        PG_ANALYTICAL_MODEL = 104,
        PG_DIVISION_GEOMETRY = 203,
        PG_ELECTRICAL = 106,
        PG_ELECTRICAL_CIRCUITING = 204,
        PG_ELECTRICAL_LIGHTING = 108,
        PG_ELECTRICAL_LOADS = 109,
        PG_ENERGY_ANALYSIS = 110,
        PG_FIRE_PROTECTION = 111,
        PG_GENERAL = 205,
        PG_GREEN_BUILDING = 113,
        PG_IFC = 114,
        PG_LIGHT_PHOTOMETRICS = 115,
        PG_MECHANICAL = 116,
        PG_MECHANICAL_AIRFLOW = 117,
        PG_MECHANICAL_LOADS = 118,
        PG_OVERALL_LEGEND = 206,
        PG_PHASING = 120,
        PG_PLUMBING = 121,
        PG_REBAR_SYSTEM_LAYERS = 122,
        PG_RELEASES_MEMBER_FORCES = 207,
        PG_SEGMENTS_FITTINGS = 208,
        PG_SLAB_SHAPE_EDIT = 125,
        PG_STRUCTURAL = 126,
        PG_STRUCTURAL_ANALYSIS = 127,
        PG_VISIBILITY = 209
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
            // The general group is INVALID, also for the groups that have no group of their own here.
            if (ToGroupTypeId(BuiltInParameterGroup.INVALID).TypeId == (groupTypeId?.TypeId ?? string.Empty)) return BuiltInParameterGroup.INVALID;
            foreach (BuiltInParameterGroup group in Enum.GetValues(typeof(BuiltInParameterGroup)))
            {
                if (ToGroupTypeId(group).TypeId == (groupTypeId?.TypeId ?? string.Empty)) return group;
            }
            return BuiltInParameterGroup.INVALID;
        }
    }
}

/*
 * Revit family host types; negative values mark unhosted or not-applicable families.
 */
namespace TELBEZO.Hive.Cms.Shared.Revit.Enums
{
    public enum RevitFamilyHostType
    {
        UnHosted = -2,
        NA = -1,
        Wall = 1,
        Floor = 2,
        Ceiling = 3,
        Roof = 4,
        Face = 5
    }
}

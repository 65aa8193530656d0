/*
 * Extra category identifiers, all negative integers, for wall kinds and for style, template,
 * pattern and region items.
 */
namespace TELBEZO.Hive.Cms.Shared.Revit.Enums {
    public enum SupplementalRevitCategoryEnum {
       Walls_Basic = -2000011,
       Walls_Stacked = -2003500,
       Walls_Curtain = -20034100,
       Dimension_Styles = -6000,
       Text_Styles = -6001,
       Fill_Patterns0Drafting = -6002,
       View_Templates = -6003,
       Fill_Patterns0Model = -6005,
       Filled_Regions = -6006
    }
}

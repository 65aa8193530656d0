using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>LevelFunctions' member that its callers use and no file holds, written from its call.</summary>
    internal static partial class LevelFunctions
    {
        /// <summary>Level-based views are made only for building stories.</summary>
        internal static bool IsOkayToAutoCreateLevelBasedViews(Level level)
        {
            Parameter buildingStory = level.get_Parameter(BuiltInParameter.LEVEL_IS_BUILDING_STORY);
            return buildingStory == null || buildingStory.AsInteger() != 0;
        }
    }
}

/*
 * Command codes with explicit integer values; None is zero, so it is the value of any unset field
 * of this type.
 */
namespace TELBEZO.RET.FireRating
{
    internal enum AddInRevitCommand
    {
        None = 0,
        SetWallFireRatings = 1,
        SelectActiveViewIfPlanView = 2,
        GenerateGraphics = 3,
        RemoveGraphics = 4,
        UpdateGraphics = 5,
        RefreshFromRevit = 6,
        SetDoorFireRatings = 7,
        LoadDefaultWallTag = 8,
        ModifyOptions = 9,
        RefreshFromRevitAndLoadLastSessionSettings = 10
    }
}

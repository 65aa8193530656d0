// Texts the files read by name (no hidden string among them): each the plainest text made from its name.
namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static class OFAStrings
    {
        internal static readonly string LevelInElements = "Level In Elements";
        internal static readonly string LevelInElementsShort = "Level In Elements Short";
        internal static readonly string NoElementFoundTitle = "No Element Found Title";
        internal static readonly string NoStartingPointExists = "No Starting Point Exists";
        internal static readonly string NoStartingPointExistsShort = "No Starting Point Exists Short";
        internal static readonly string NoStartingPointExistsTitle = "No Starting Point Exists Title";
        internal static readonly string NoTargetPoint = "No Target Point";
        internal static readonly string NoTargetPointFoundOnTargetElements = "No Target Point Found On Target Elements";
        internal static readonly string NoTargetPointFoundOnTargetElementsQuestion = "No Target Point Found On Target Elements Question";
        internal static readonly string NoTargetPointFoundOnTargetElementsShort = "No Target Point Found On Target Elements Short";
        internal static readonly string NoTargetPointShort = "No Target Point Short";
        internal static readonly string NoTargetPointTitle = "No Target Point Title";
        internal static readonly string OccupancyParamNameMaxFlow = "Occupancy Param Name Max Flow";
        internal static readonly string OccupancyTableOccupancyCategories = "Occupancy Table Occupancy Categories";
        internal static readonly string OccupancyTableOccupancyCategoriesInterior = "Occupancy Table Occupancy Categories Interior";
        internal static readonly string OccupantImpassableElementIntersection = "Occupant Impassable Element Intersection";
        internal static readonly string OccupantImpassableElementIntersectionQuestion = "Occupant Impassable Element Intersection Question";
        internal static readonly string PointInElementTitle = "Point In Element Title";
        internal static readonly string ProceedWithoutTargetPointsOnTargetElements = "Proceed Without Target Points On Target Elements";
        internal static readonly string ProgressCalculatingDistances = "Progress Calculating Distances";
        internal static readonly string ProgressCollectingImpassableElements = "Progress Collecting Impassable Elements";
        internal static readonly string ProgressCreatingVisibilityMap = "Progress Creating Visibility Map";
        internal static readonly string ProgressLinkingPoints = "Progress Linking Points";
        internal static readonly string ProgressProcessingLevelPoints = "Progress Processing Level Points";
        internal static readonly string ProgressProcessingTargetPoints = "Progress Processing Target Points";
        internal static readonly string QuickSelect = "Quick Select";
        internal static readonly string SpaceNoTarget = "Space No Target";
        internal static readonly string SpaceNoTargetShort = "Space No Target Short";
        internal static readonly string SpaceNoTargetTitle = "Space No Target Title";
        internal static readonly string TargetElementsFlaggedAsImpassable = "Target Elements Flagged As Impassable";
        internal static readonly string TargetElementsFlaggedAsImpassable2 = "Target Elements Flagged As Impassable2";
        internal static readonly string TargetElementsFlaggedAsImpassableQuestion = "Target Elements Flagged As Impassable Question";
        internal static readonly string TargetElementsFlaggedAsImpassableShort = "Target Elements Flagged As Impassable Short";
        internal static readonly string TargetElementsNoAssignedLoads = "Target Elements No Assigned Loads";
        internal static readonly string TargetElementsNoAssignedLoadsShort = "Target Elements No Assigned Loads Short";
        internal static readonly string TargetPointOutsideFloorTitle = "Target Point Outside Floor Title";
        internal static readonly string TargetPointsOutsideFloor = "Target Points Outside Floor";
        internal static readonly string TargetPointsOutsideFloorShort = "Target Points Outside Floor Short";
    }

    internal static class Strings
    {
        internal static readonly string Button_SelectElements = "Button Select Elements";
        internal static readonly string OFA_DataName = "PathData";
        internal static readonly string OFA_SchemaDescription = "OFA Schema Description";
        internal static readonly string OFA_SchemaError = "OFA Schema Error";
        internal static readonly string OFA_SchemaName = "OccupantFlowAnalyzerPaths";
        internal static readonly string Text_AndXOthers = "And XOthers";
        internal static readonly string Text_CancelChoice = "Cancel Choice";
        internal static readonly string Text_Details = "Details";
        internal static readonly string Text_DoNotShowMessageDuringProcess = "Do Not Show Message During Process";
        internal static readonly string Text_For = "For";
        internal static readonly string Text_SelectElementsListedHere = "Select Elements Listed Here";
    }

    internal static class OFAWords
    {
        internal static readonly string DefaultLevel = "Default Level";
        internal static readonly string word01 = "word01";
        internal static readonly string word17 = "word17";
        internal static readonly string word18 = "word18";
        internal static readonly string word19 = "word19";
        internal static readonly string word20 = "word20";
        internal static readonly string word21 = "word21";
        internal static readonly string word22 = "word22";
        internal static readonly string word23 = "word23";
    }

    internal static class TextData
    {
        internal static readonly string Cancel = "Cancel";
        internal static readonly string Ok = "Ok";
        internal static readonly string SelectViewOfOpenings = "Select View Of Openings";
        internal static readonly string WallOpeningsNotLevel = "Wall Openings Not Level";
        internal static readonly string WallOpeningsNotLevelDetails = "{0}: continue without these openings. {1}: stop. {2}.";
        internal static readonly string WallOpeningsNotLevelMessage = "Wall Openings Not Level Message";
    }

    internal static class Messages
    {
        internal static readonly string CPS21LevelPoint_ret28 = "{0}|{1}|{2}";
        internal static readonly string CPS21LevelPoint_ret29 = "{0} {1} ({2}, {3})";
    }
}

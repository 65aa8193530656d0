/*
 * Declares the int-backed enumerations the sheet generator uses to tag entities, choose plan,
 * transition and layout options, and place labels and anchors. Every member has an explicit value,
 * so a number stored for a member stays the same if members are reordered.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Values of this type go into the Type field of the entity-data records that SheetGenerator
    /// attaches; None at 0 is also what an unset field holds.
    /// </summary>
    public enum SheetGeneratorEntityType : int
    {
        None = 0,
        AlignmentName = 1,
        ProfileViewName = 2,
        TinLabel = 3,
        BoutLabel = 4,
        SlopeLabel = 5
    }

    public enum DrainagePlanOrSection : int
    {
        None = 0,
        Plan = 1,
        Section = 2
    }

    public enum TransitionPositionOnSheet : int
    {
        None = 0,
        First = 1,
        Middle = 2,
        Last = 3
    }

    /// <summary>
    /// No member is 0, so default(SheetGeneratorLocationAnchor) names no anchor. Values run row by
    /// row from the bottom and left to right, as 3 × row + column + 1 with both counted from 0:
    /// MiddleCenter is 3 × 1 + 1 + 1 = 5.
    /// </summary>
    public enum SheetGeneratorLocationAnchor : int
    {
        BottomLeft = 1,
        BottomCenter = 2,
        BottomRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        TopLeft = 7,
        TopCenter = 8,
        TopRight = 9
    }

    public enum SiteUtilityPlanType : int
    {
        NoPlanType = 0,
        IndividualSheet = 1,
        Transitioned = 2,
        Bidirectional = 3,
        UniqueLayout = 4
    }

    public enum SiteUtilityLabelType : int
    {
        NoLabelType = 0,
        Detailed = 1,
        Simple = 2
    }

    /// <summary>
    /// Has the same names and values as SiteUtilityThreeSideLabelPosition, so an int cast between
    /// the two keeps each member's name.
    /// </summary>
    public enum SiteUtility2SideLabelPosition : int
    {
        NoPosition = 0,
        Left = 1,
        Middle = 2,
        Right = 3
    }

    public enum SiteUtilityThreeSideLabelPosition : int
    {
        NoPosition = 0,
        Left = 1,
        Middle = 2,
        Right = 3
    }

    public enum InvertType : int
    {
        Rim = 0,
        Inlet = 1,
        Outlet = 2
    }

    public enum PlanGroupPlanLabel : int
    {
        None = 0,
        FirstInGroup = 1,
        LastInGroup = 2
    }

    public enum PlanVRT : int
    {
        None = 0,
        Top = 1,
        Middle = 2,
        Compact = 3
    }

    public enum PlanHRL : int
    {
        None = 0,
        Left = 1,
        Right = 2,
        Compact = 3
    }

    public enum TransitionDisplayType : int
    {
        None = 0,
        ThreeSheet = 1,
        FiveSheet = 2
    }

    public enum TransitionMultisheetDisplayCode : int
    {
        First = 1,
        FirstMiddle = 2,
        Middle = 3,
        MiddleLast = 4,
        Last = 5
    }

    /// <summary>
    /// In this enum and the three alignment enums after it, the first real option is 0, so an unset
    /// field reads as Horizontal, Top or Left rather than as a none value.
    /// </summary>
    public enum UniqueLayoutGroupType : int
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum UniqueLayoutGroupVerticalAlignment : int
    {
        Top = 0,
        Bottom = 1
    }

    public enum UniqueLayoutGroupHorizontalAlignment : int
    {
        Left = 0,
        Right = 1
    }

    public enum UniqueLayoutItemAlignment : int
    {
        Left = 0,
        Right = 1
    }

    public enum UniqueLayoutAreaType : int
    {
        UniqueLayoutArea = 0,
        Plan = 1,
        Details = 2
    }

    public enum UniqueLayoutTransitionJustification : int
    {
        Plan = 0,
        Details = 1,
        Straddle = 2
    }

    public enum PlanCalloutReason : int
    {
        Transition = 0,
        Plan = 1
    }

    public enum DetailCalloutReason : int
    {
        Details = 0,
        Legend = 1
    }

    public enum BasicLayoutGroupType : int
    {
        StackHorizontal = 0,
        StackVertical = 1,
        Grid = 2,
        PlanAndDetail = 3
    }
}

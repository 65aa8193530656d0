// Texts the add-in reads through Properties.Resources that the designer file does not list; their
// values are in Resources.resx beside it.
namespace TELBEZO.RET.InvisibilityAdvisor.Properties
{
    internal partial class Resources
    {
        internal static string DesignOptionNonPrimaryOption => ResourceManager.GetString("DesignOptionNonPrimaryOption", resourceCulture);

        internal static string DetermineIfTheElementIsFromANonPrimaryDesignOptionAndSubACaseOfReasonNotVisibleInView => ResourceManager.GetString("DetermineIfTheElementIsFromANonPrimaryDesignOptionAndSubACaseOfReasonNotVisibleInView", resourceCulture);

        internal static string DetermineIftheWorksetIsOffandSubACaseOfReasonNotVisibleInView => ResourceManager.GetString("DetermineIftheWorksetIsOffandSubACaseOfReasonNotVisibleInView", resourceCulture);

        internal static string DetermineWhetherElementIsBeingObscuredByModelObjectsOnlyValidInThisViewAndSubACaseOfReasonNotVisibleInView => ResourceManager.GetString("DetermineWhetherElementIsBeingObscuredByModelObjectsOnlyValidInThisViewAndSubACaseOfReasonNotVisibleInView", resourceCulture);

        internal static string ElementObscuredByAnnotation => ResourceManager.GetString("ElementObscuredByAnnotation", resourceCulture);

        internal static string Exception => ResourceManager.GetString("Exception", resourceCulture);

        internal static string ExceptionMessageHeaderWhenFailingInSolutionAttempt => ResourceManager.GetString("ExceptionMessageHeaderWhenFailingInSolutionAttempt", resourceCulture);

        internal static string ExceptionMessageHeaderWhenFailingInTransactionSolutionAttempt => ResourceManager.GetString("ExceptionMessageHeaderWhenFailingInTransactionSolutionAttempt", resourceCulture);

        internal static string ExceptionWhenFixingInvisibility => ResourceManager.GetString("ExceptionWhenFixingInvisibility", resourceCulture);

        internal static string ExceptionWhileExecutingTransactionWith => ResourceManager.GetString("ExceptionWhileExecutingTransactionWith", resourceCulture);

        internal static string FixLinkedWorkSetInvisibility => ResourceManager.GetString("FixLinkedWorkSetInvisibility", resourceCulture);

        internal static string FixViewDisciplineInvisibility => ResourceManager.GetString("FixViewDisciplineInvisibility", resourceCulture);

        internal static string FixViewScaleInvisibility => ResourceManager.GetString("FixViewScaleInvisibility", resourceCulture);

        internal static string FixWorkSetClosedInvisibility => ResourceManager.GetString("FixWorkSetClosedInvisibility", resourceCulture);

        internal static string HiddenObjectInvisibility => ResourceManager.GetString("HiddenObjectInvisibility", resourceCulture);

        internal static string IA_InvisibilityReason_LinkedWorksetVisibility => ResourceManager.GetString("IA_InvisibilityReason_LinkedWorksetVisibility", resourceCulture);

        internal static string IA_InvisibilityReason_ViewDiscipline => ResourceManager.GetString("IA_InvisibilityReason_ViewDiscipline", resourceCulture);

        internal static string IA_InvisibilityReason_ViewScale => ResourceManager.GetString("IA_InvisibilityReason_ViewScale", resourceCulture);

        internal static string IA_InvisibilityReason_WorkSetOpenedStatus => ResourceManager.GetString("IA_InvisibilityReason_WorkSetOpenedStatus", resourceCulture);

        internal static string InformationObject => ResourceManager.GetString("InformationObject", resourceCulture);

        internal static string MakeThisTheMainDesignOption => ResourceManager.GetString("MakeThisTheMainDesignOption", resourceCulture);

        internal static string MassSettings => ResourceManager.GetString("MassSettings", resourceCulture);

        internal static string MassVisibilityTip => ResourceManager.GetString("MassVisibilityTip", resourceCulture);

        internal static string ObjectExtentsInvisibility => ResourceManager.GetString("ObjectExtentsInvisibility", resourceCulture);

        internal static string ObjectOrientationTip => ResourceManager.GetString("ObjectOrientationTip", resourceCulture);

        internal static string Ok => ResourceManager.GetString("Ok", resourceCulture);

        internal static string OverlappingOnlyForEachOther => ResourceManager.GetString("OverlappingOnlyForEachOther", resourceCulture);

        internal static string RejectedByPanelVisibilityGraphicsOverrides => ResourceManager.GetString("RejectedByPanelVisibilityGraphicsOverrides", resourceCulture);

        internal static string TempHiddenElementInvisibilityHelperTitle => ResourceManager.GetString("TempHiddenElementInvisibilityHelperTitle", resourceCulture);

        internal static string TitleVGOverrideInvisibilityHelper => ResourceManager.GetString("TitleVGOverrideInvisibilityHelper", resourceCulture);

        internal static string UnplacedSpatialElementWhenTip => ResourceManager.GetString("UnplacedSpatialElementWhenTip", resourceCulture);

        internal static string Visibility => ResourceManager.GetString("Visibility", resourceCulture);

        internal static string WorksetVisibleInView => ResourceManager.GetString("WorksetVisibleInView", resourceCulture);

        internal static string OmitCategoriesToHide() => ResourceManager.GetString("OmitCategoriesToHide", resourceCulture);
    }
}

// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyNetworkDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SurveyNetworkDisplayStyleType
    {
        Default = 0
    }
}

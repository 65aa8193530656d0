// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyNetworkStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SurveyNetworkStyleCollection : StyleCollectionOf<SurveyNetworkStyle> { }
}

// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurveyFigureStyleCollection : StyleCollectionOf<SurveyFigureStyle> { }
}

// Stand-in for Autodesk.Civil.DatabaseServices.SurveyFigure.

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_SVFIGURE")]
    public class SurveyFigure : FeatureLine
    {

    }
}

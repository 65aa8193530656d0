// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: a drawing's Civil styles.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot
    {
        internal StylesRoot(Autodesk.AutoCAD.DatabaseServices.Database db)
        {
            PointStyles = new PointStyleCollection { Db = db };
            SurveyFigureStyles = new SurveyFigureStyleCollection { Db = db };
            LabelStyles = new LabelStylesRoot(db);
        }

        public PointStyleCollection PointStyles { get; }
        public SurveyFigureStyleCollection SurveyFigureStyles { get; }
        public LabelStylesRoot LabelStyles { get; }
    }
}

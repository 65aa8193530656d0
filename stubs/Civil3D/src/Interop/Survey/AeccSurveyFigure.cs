// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyFigure: a figure of the survey database,
// tied to the drawing object that shows it.
namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyFigure
    {
        internal AeccSurveyFigure(long objectId) { DrawingObjectId = objectId; }

        internal long DrawingObjectId { get; }

        /// <summary>The numeric drawing id of the figure (the number ObjectId.ToString() shows).</summary>
        public long GetObjectId(object document) => DrawingObjectId;
    }
}

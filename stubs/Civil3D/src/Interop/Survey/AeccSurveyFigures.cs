// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyFigures: the figures of a survey project.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyFigures : IEnumerable<AeccSurveyFigure>
    {
        private readonly SurveyProject _project;

        internal AeccSurveyFigures(SurveyProject project) { _project = project; }

        public int Count => _project.FigureIds.Count;

        public void Remove(AeccSurveyFigure figure) => _project.FigureIds.Remove(figure.DrawingObjectId);

        public IEnumerator<AeccSurveyFigure> GetEnumerator() =>
            _project.FigureIds.Select(id => new AeccSurveyFigure(id)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

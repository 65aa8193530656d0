// Stand-in for Autodesk.AECC.Interop.Survey.AeccSurveyProject: works on the survey project's data
// directly (outside any drawing transaction, as the survey database is).
using System.Runtime.InteropServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.AECC.Interop.Survey
{
    public class AeccSurveyProject
    {
        private readonly SurveyProject _project;

        internal AeccSurveyProject(SurveyProject project)
        {
            _project = project;
            Figures = new AeccSurveyFigures(project);
        }

        public string Name => _project.ProjectName;
        public AeccSurveyFigures Figures { get; }

        public AeccSurveyProjectSettings GetProjectSettings() => new AeccSurveyProjectSettings(_project.ProjectName);

        /// <summary>Refused when the project is read-only.</summary>
        public void UpdateProjectSettings(AeccSurveyProjectSettings settings)
        {
            if (_project.ReadOnly) throw new COMException("The survey project is read-only.");
        }

        public AeccSurveyPoint GetPointByNumber(int number) =>
            _project.PointNumbers.Contains(number) ? new AeccSurveyPoint(number) : throw new COMException("No survey point " + number);

        public void DeletePointByNumber(int number)
        {
            if (!_project.PointNumbers.Remove(number)) throw new COMException("No survey point " + number);
        }
    }
}

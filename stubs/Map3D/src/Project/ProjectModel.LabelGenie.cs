// Stand-in for Autodesk.Gis.Map.Project.ProjectModel: a project is disposed after use (LabelGenie).
using System;

namespace Autodesk.Gis.Map.Project
{
    public partial class ProjectModel : IDisposable
    {
        public void Dispose() { }
    }
}

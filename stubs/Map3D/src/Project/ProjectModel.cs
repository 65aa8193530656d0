// Stand-in for Autodesk.Gis.Map.Project.ProjectModel: a drawing's Map project and its object data tables.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.ObjectData;

namespace Autodesk.Gis.Map.Project
{
    public class ProjectModel
    {
        internal ProjectModel(Database database) { ODTables = new Tables(database); }

        public Tables ODTables { get; }
    }
}

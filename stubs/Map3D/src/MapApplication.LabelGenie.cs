// Stand-in for Autodesk.Gis.Map.MapApplication: the project of a drawing (LabelGenie).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Project;

namespace Autodesk.Gis.Map
{
    public partial class MapApplication
    {
        public ProjectModel GetProjectForDB(Database database) => new ProjectModel(database);
    }
}

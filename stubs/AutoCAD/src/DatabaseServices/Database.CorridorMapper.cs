// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: its layer filters.
using Autodesk.AutoCAD.LayerManager;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public LayerFilterTree LayerFilters { get; set; } = new LayerFilterTree();
    }
}

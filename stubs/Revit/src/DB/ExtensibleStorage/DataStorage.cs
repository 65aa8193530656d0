// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.DataStorage: an element that only carries extensible storage data.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class DataStorage : Element
    {
    }
}

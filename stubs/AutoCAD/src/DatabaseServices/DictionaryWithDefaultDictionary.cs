// Stand-in for Autodesk.AutoCAD.DatabaseServices.DictionaryWithDefaultDictionary: a dictionary with a default entry
// (the plot style names dictionary).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DictionaryWithDefaultDictionary : DBDictionary
    {
    }
}

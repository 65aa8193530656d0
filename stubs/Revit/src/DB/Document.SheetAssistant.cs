// Stand-in for Revit's Autodesk.Revit.DB.Document (stand-in only, used by the duplicating and copying members SheetAssistant
// calls): adding a copy of an element.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>Adds a copy of the element (read back from its file form) with the next free id.</summary>
        internal T AddCopy<T>(T element) where T : Element
        {
            T copy = (T)JsonConvert.DeserializeObject<Element>(JsonConvert.SerializeObject(element, typeof(Element), FileSettings), FileSettings);
            return Add(copy);
        }
    }
}

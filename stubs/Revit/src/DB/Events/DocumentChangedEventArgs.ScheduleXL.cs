// Stand-in for Revit's Autodesk.Revit.DB.Events.DocumentChangedEventArgs (members ScheduleXL calls): the added and
// modified element ids that pass a filter.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs
    {
        public ICollection<ElementId> GetAddedElementIds(ElementFilter filter) => Filter(added, filter);

        public ICollection<ElementId> GetModifiedElementIds(ElementFilter filter) => Filter(modified, filter);

        private ICollection<ElementId> Filter(ICollection<ElementId> ids, ElementFilter filter) =>
            ids.Where(id => document.GetElement(id) is Element e && filter.PassesElement(e)).ToList();
    }
}

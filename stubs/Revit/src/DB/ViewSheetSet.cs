// Stand-in for Revit's Autodesk.Revit.DB.ViewSheetSet: a named set of views and sheets saved in the document (its views by id in the file).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ViewSheetSet : Element, IViewSheetSet
    {
        public List<ElementId> ViewIds { get; set; } = new List<ElementId>();

        [JsonIgnore]
        public ViewSet Views
        {
            get
            {
                ViewSet views = new ViewSet();
                foreach (ElementId id in ViewIds) if (Document?.GetElement(id) is View view) views.Insert(view);
                return views;
            }
            set
            {
                ViewIds = new List<ElementId>();
                foreach (View view in value) ViewIds.Add(view.Id);
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.PAL.Models;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.ProjectActivityLogger
{
    // Written from CycleViewsShowSelectedItem's calls: the views it may step through.
    public partial class MyModelService
    {
        /// <summary>The plan views (no templates) that contain the element, as ContainsElement finds it.</summary>
        private List<MyView> GetContainingViewPlans(UIDocument uiDoc, int elementId)
        {
            Document doc = uiDoc.Document;
            ElementId elemId = new ElementId(elementId);
            return new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .Where(v => !v.IsTemplate && ContainsElement(doc, elemId, v.Id))
                .Select(ToMyView).ToList();
        }

        /// <summary>Every view of the document that is not a template.</summary>
        private List<MyView> GetMyViews(UIDocument uiDoc)
        {
            return new FilteredElementCollector(uiDoc.Document).OfClass(typeof(View)).Cast<View>()
                .Where(v => !v.IsTemplate)
                .Select(ToMyView).ToList();
        }

        private static MyView ToMyView(View view)
        {
            return new MyView
            {
                ElementId = view.Id.IntegerValue,
                Name = view.Name,
                ViewType = view.ViewType.ToString(),
                LevelName = view.GenLevel?.Name ?? string.Empty,
            };
        }
    }
}

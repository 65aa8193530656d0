// Stand-in for Revit's Autodesk.Revit.DB.BrowserOrganization: how the project browser sorts and filters views and sheets.
// The stand-in document keeps none, so the browser shows every view and sheet under the "All" organization.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class BrowserOrganization : Element
    {
        private static BrowserOrganization All(Document document) =>
            document.Elements.OfType<BrowserOrganization>().FirstOrDefault() ?? new BrowserOrganization { Name = "All" };

        public static BrowserOrganization GetCurrentBrowserOrganizationForViews(Document document) => All(document);

        public static BrowserOrganization GetCurrentBrowserOrganizationForSheets(Document document) => All(document);

        public bool AreFiltersSatisfied(ElementId elementId) => true;
    }
}

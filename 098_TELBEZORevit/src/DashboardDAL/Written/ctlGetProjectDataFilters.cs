using System.Windows.Forms;

namespace TELBEZO.Revit.DashboardDAL
{
    public class ctlGetProjectDataFilters : UserControl
    {
        public TabControl tabMain = new TabControl();
        public void Initialize(string authorizationKey, GetProjectDataFilters filters, Autodesk.Revit.DB.Document document, bool compare) { }
    }
}

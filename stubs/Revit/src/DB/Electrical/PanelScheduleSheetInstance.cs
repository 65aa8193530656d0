// Stand-in for Revit's Autodesk.Revit.DB.Electrical.PanelScheduleSheetInstance: a panel schedule placed on a sheet and where it stands.
namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleSheetInstance : Element
    {
        public XYZ Origin { get; set; }
    }
}

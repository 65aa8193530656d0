// Stand-in for Revit's Autodesk.Revit.DB.Electrical.PanelScheduleSheetInstance: a panel schedule placed on a sheet.
namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleSheetInstance : Element
    {
    }
}

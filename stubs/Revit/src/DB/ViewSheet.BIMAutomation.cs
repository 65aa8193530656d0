// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (members the BIM Automation API calls): a new sheet, named
// "Unnamed" and numbered with the next number no sheet has.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            int number = 1;
            while (document.Elements.OfType<ViewSheet>().Any(s => s.SheetNumber == number.ToString())) number++;
            ViewSheet sheet = document.Add(new ViewSheet { Name = "Unnamed", BuiltInCategory = BuiltInCategory.OST_Sheets });
            sheet.SheetNumber = number.ToString();
            return sheet;
        }
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet: a sheet.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet : View
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; }

        [JsonIgnore]
        public string SheetNumber
        {
            get => GetText(BuiltInParameter.SHEET_NUMBER) ?? string.Empty;
            set => SetText(BuiltInParameter.SHEET_NUMBER, "Sheet Number", value);
        }

        public ICollection<ElementId> GetAllViewports() => Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.Id).ToList();
    }
}

using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.Sheets
{
    public class SheetDto : ElementInstanceDto
    {
        public string Number { get; set; }
    }

    public class CreateSheetRequest
    {
        public string Number { get; set; }

        public string Name { get; set; }
    }

    public class UpdateSheetRequest
    {
        public string Number { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A view to place on a sheet, centred at a point of the sheet.
    /// </summary>
    public class PlaceViewOnSheetRequest
    {
        public long SheetId { get; set; }

        public long ViewId { get; set; }

        public XYZDto Location { get; set; }
    }
}

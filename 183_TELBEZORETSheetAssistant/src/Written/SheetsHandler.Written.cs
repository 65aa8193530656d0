using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Models;

namespace TELBEZO.RET.SheetAssistant.Helpers
{
    /// <summary>
    /// Written from its callers: a search hands each page the sheets it found, which become the page's loaded sheets.
    /// </summary>
    internal partial class SheetsHandler
    {
        public void PopulateTargetSheetsFilter(List<SheetType> sheets) => TargetSheets = sheets;

        public void PopulateNewSheetsFilter(List<SheetType> sheets) => SheetsAsSource = sheets;

        public void PopulateSourceSheetsFilter(List<SheetType> sheets) => SourceSheets = sheets;
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.TableData: a schedule's table: its header and body sections.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class TableData
    {
        public TableSectionData Header { get; set; } = new TableSectionData();
        public TableSectionData Body { get; set; } = new TableSectionData();

        public TableSectionData GetSectionData(SectionType sectionType) =>
            sectionType == SectionType.Header ? Header : sectionType == SectionType.Body ? Body : null;
    }
}

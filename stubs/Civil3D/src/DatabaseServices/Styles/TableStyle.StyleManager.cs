// Stand-in for Autodesk.Civil.DatabaseServices.Styles.TableStyle (members StyleManager calls): the table's layout
// (word wrapping, orientation, splitting), its text heights and text styles, and how it sorts its rows.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class TableStyle
    {
        public bool EnableWordWrapping { get; set; } = true;
        public bool MaintainViewOrientation { get; set; } = true;
        public bool RepeatTitleInSplitTables { get; set; } = true;
        public bool RepeatHeaderInSplitTables { get; set; } = true;
        public double TitleTextHeight { get; set; } = 0.25;
        public double HeaderTextHeight { get; set; } = 0.18;
        public double DataTextHeight { get; set; } = 0.12;
        public string TitleTextStyle { get; set; } = "Standard";
        public string HeaderTextStyle { get; set; } = "Standard";
        public string DataTextStyle { get; set; } = "Standard";
        public bool SortData { get; set; }
        public int SortingColumn { get; set; } = 1;
        public TableSortingOrderType SortingOrder { get; set; } = TableSortingOrderType.Ascending;
    }
}

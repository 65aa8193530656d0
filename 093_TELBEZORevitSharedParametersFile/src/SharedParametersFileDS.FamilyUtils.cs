// Written from the callers (TELBEZO.Revit.FamilyUtils' SharedParametersFunctions): the typed Add...Row overloads of the
// Group and Parameter tables, taking the column values in column order.
namespace TELBEZO.Revit.SharedParametersFileTools
{
    public partial class SharedParametersFileDS
    {
        public partial class GroupDataTable
        {
            public GroupRow AddGroupRow(string Prefix, int ID, string Name)
            {
                GroupRow row = NewGroupRow();
                row.Prefix = Prefix;
                row.ID = ID;
                row.Name = Name;
                Rows.Add(row);
                return row;
            }
        }

        public partial class ParameterDataTable
        {
            public ParameterRow AddParameterRow(string Prefix, string GUID, string Name, string DataType, string DataCategory, GroupRow parentGroupRowByGroupParameter,
                int Visible, string TooltipText, int UserModifiable)
            {
                ParameterRow row = (ParameterRow)NewRow();
                row.ItemArray = new object[] { Prefix, GUID, Name, DataType, DataCategory, parentGroupRowByGroupParameter?.ID, Visible, TooltipText, UserModifiable };
                Rows.Add(row);
                return row;
            }
        }
    }
}

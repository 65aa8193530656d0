// ImportResultDS: the change log and error log of an import, in its plainest form.
using System.Data;

namespace TELBEZO.RET.SpreadsheetLink
{
    public class ImportResultDS : DataSet
    {
        public ImportResultDS()
        {
            DataSetName = "ImportResultDS";
            Tables.Add(Change = new ChangeDataTable());
            Tables.Add(Error = new ErrorDataTable());
        }

        public ChangeDataTable Change { get; }
        public ErrorDataTable Error { get; }

        public class ChangeDataTable : TypedTable<ChangeRow>
        {
            public ChangeDataTable() : base("Change", b => new ChangeRow(b),
                "Kind", typeof(string), "ElementId", typeof(int), "ParameterName", typeof(string), "OldValue", typeof(string),
                "NewValue", typeof(string), "CellAddress", typeof(string), "Parameter", typeof(string)) { }

            public ChangeRow AddChangeRow(string Kind, int ElementId, string ParameterName, string OldValue, string NewValue, string CellAddress, string Parameter)
                => AddWith(Kind, ElementId, ParameterName, OldValue, NewValue, CellAddress, Parameter);
        }

        public class ChangeRow : TypedRow
        {
            internal ChangeRow(DataRowBuilder b) : base(b) { }
            public int ElementId { get => Get<int>("ElementId"); set => Set("ElementId", value); }
            public void SetElementIdNull() => Set("ElementId", null);
            public void SetParameterNameNull() => Set("ParameterName", null);
            public void SetOldValueNull() => Set("OldValue", null);
            public void SetNewValueNull() => Set("NewValue", null);
            public void SetCellAddressNull() => Set("CellAddress", null);
        }

        public class ErrorDataTable : TypedTable<ErrorRow>
        {
            public ErrorDataTable() : base("Error", b => new ErrorRow(b),
                "Description", typeof(string), "ElementId", typeof(int), "ParameterName", typeof(string), "CellAddress", typeof(string),
                "Parameter", typeof(string)) { }

            public ErrorRow AddErrorRow(string Description, int ElementId, string ParameterName, string CellAddress, string Parameter)
                => AddWith(Description, ElementId, ParameterName, CellAddress, Parameter);
        }

        public class ErrorRow : TypedRow
        {
            internal ErrorRow(DataRowBuilder b) : base(b) { }
            public int ElementId { get => Get<int>("ElementId"); set => Set("ElementId", value); }
            public void SetElementIdNull() => Set("ElementId", null);
            public void SetParameterNameNull() => Set("ParameterName", null);
            public void SetCellAddressNull() => Set("CellAddress", null);
        }
    }
}

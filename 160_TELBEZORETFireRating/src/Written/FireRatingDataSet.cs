using System;
using System.Data;

namespace TELBEZO.RET.FireRating.Data
{
    /// <summary>
    /// The fire ratings of a document's walls and what each is drawn with (line style, wall tag, detail
    /// component), the wall types and phases. Each mapping refers to its table by name; every data set starts
    /// with the empty name in those tables, the "none" that a rating starts at.
    /// </summary>
    internal class FireRatingDataSet : DataSet
    {
        public FireRatingDataSet()
        {
            DataSetName = "FireRatingDataSet";
            Tables.AddRange(new DataTable[] { LineStyle, WallTag, DetailComponentFamily, FireRating, Phase, WallType });
            Relations.Add("LineStyle_FireRating", LineStyle.NameColumn, FireRating.LineStyleNameColumn);
            Relations.Add("WallTag_FireRating", WallTag.NameColumn, FireRating.WallTagNameColumn);
            Relations.Add("DetailComponentFamily_FireRating", DetailComponentFamily.NameColumn, FireRating.DetailComponentFamilyNameColumn);
            Relations.Add("FireRating_WallType", FireRating.FireRatingColumn, WallType.FireRatingColumn);
            LineStyle.AddLineStyleRow(-1, string.Empty);
            WallTag.AddWallTagRow(-1, string.Empty);
            DetailComponentFamily.AddDetailComponentFamilyRow(-1, string.Empty);
        }

        public LineStyleDataTable LineStyle { get; } = new LineStyleDataTable();

        public WallTagDataTable WallTag { get; } = new WallTagDataTable();

        public DetailComponentFamilyDataTable DetailComponentFamily { get; } = new DetailComponentFamilyDataTable();

        public FireRatingDataTable FireRating { get; } = new FireRatingDataTable();

        public PhaseDataTable Phase { get; } = new PhaseDataTable();

        public WallTypeDataTable WallType { get; } = new WallTypeDataTable();

        /// <summary>A table of typed rows whose columns are given by name and type.</summary>
        public abstract class Table<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> newRow;

            protected Table(string tableName, Func<DataRowBuilder, TRow> newRow, params string[] columns)
            {
                TableName = tableName;
                this.newRow = newRow;
                foreach (string column in columns)
                {
                    string[] nameAndType = column.Split(':');
                    Columns.Add(nameAndType[0], nameAndType.Length > 1 ? typeof(int) : typeof(string));
                }
            }

            public TRow this[int index] => (TRow)Rows[index];

            protected override Type GetRowType() => typeof(TRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => newRow(builder);

            protected TRow AddRow(params object[] values)
            {
                TRow row = (TRow)NewRow();
                row.ItemArray = values;
                Rows.Add(row);
                return row;
            }
        }

        /// <summary>A Revit element listed by id and name (a line style, wall tag type or detail component type).</summary>
        public class ElementRow : DataRow
        {
            internal ElementRow(DataRowBuilder builder) : base(builder) { }

            public int ID => (int)this["ID"];

            public string Name => (string)this["Name"];
        }

        public abstract class ElementTable<TRow> : Table<TRow> where TRow : ElementRow
        {
            protected ElementTable(string tableName, Func<DataRowBuilder, TRow> newRow) : base(tableName, newRow, "ID:int", "Name")
            {
                PrimaryKey = new[] { NameColumn };
            }

            public DataColumn NameColumn => Columns["Name"];

            public TRow FindByName(string name) => (TRow)Rows.Find(name ?? string.Empty);
        }

        public class LineStyleRow : ElementRow { internal LineStyleRow(DataRowBuilder builder) : base(builder) { } }

        public class WallTagRow : ElementRow { internal WallTagRow(DataRowBuilder builder) : base(builder) { } }

        public class DetailComponentFamilyRow : ElementRow { internal DetailComponentFamilyRow(DataRowBuilder builder) : base(builder) { } }

        public class LineStyleDataTable : ElementTable<LineStyleRow>
        {
            public LineStyleDataTable() : base("LineStyle", b => new LineStyleRow(b)) { }

            public LineStyleRow AddLineStyleRow(int id, string name) => AddRow(id, name);
        }

        public class WallTagDataTable : ElementTable<WallTagRow>
        {
            public WallTagDataTable() : base("WallTag", b => new WallTagRow(b)) { }

            public WallTagRow AddWallTagRow(int id, string name) => AddRow(id, name);
        }

        public class DetailComponentFamilyDataTable : ElementTable<DetailComponentFamilyRow>
        {
            public DetailComponentFamilyDataTable() : base("DetailComponentFamily", b => new DetailComponentFamilyRow(b)) { }

            public DetailComponentFamilyRow AddDetailComponentFamilyRow(int id, string name) => AddRow(id, name);
        }

        /// <summary>A fire rating (the key; empty for walls without one), its text and what it is drawn with.</summary>
        public class FireRatingRow : DataRow
        {
            internal FireRatingRow(DataRowBuilder builder) : base(builder) { }

            public string FireRating => (string)this["FireRating"];

            public string FireRatingString => (string)this["FireRatingString"];

            public string LineStyleName { get => Text("LineStyleName"); set => this["LineStyleName"] = value; }

            public string WallTagName { get => Text("WallTagName"); set => this["WallTagName"] = value; }

            public string DetailComponentFamilyName { get => Text("DetailComponentFamilyName"); set => this["DetailComponentFamilyName"] = value; }

            public WallTagRow WallTagRow => (WallTagRow)GetParentRow("WallTag_FireRating");

            public bool HasLineStyle() => LineStyleName.Length > 0;

            public bool HasDetailComponentFamily() => DetailComponentFamilyName.Length > 0;

            /// <summary>Whether the rating is drawn: it has a line style or a detail component.</summary>
            public bool HasMatch() => HasLineStyle() || HasDetailComponentFamily();

            private string Text(string column) => IsNull(column) ? string.Empty : (string)this[column];
        }

        public class FireRatingDataTable : Table<FireRatingRow>
        {
            public FireRatingDataTable() : base("FireRating", b => new FireRatingRow(b), "FireRating", "FireRatingString", "LineStyleName", "WallTagName", "DetailComponentFamilyName")
            {
                PrimaryKey = new[] { FireRatingColumn };
            }

            public DataColumn FireRatingColumn => Columns["FireRating"];

            public DataColumn LineStyleNameColumn => Columns["LineStyleName"];

            public DataColumn WallTagNameColumn => Columns["WallTagName"];

            public DataColumn DetailComponentFamilyNameColumn => Columns["DetailComponentFamilyName"];

            public FireRatingRow FindByFireRating(string fireRating) => (FireRatingRow)Rows.Find(fireRating ?? string.Empty);

            public FireRatingRow AddFireRatingRow(string fireRating, string fireRatingString, LineStyleRow lineStyle, WallTagRow wallTag, DetailComponentFamilyRow detailComponentFamily) =>
                AddRow(fireRating, fireRatingString, lineStyle?.Name, wallTag?.Name, detailComponentFamily?.Name);
        }

        public class PhaseRow : DataRow
        {
            internal PhaseRow(DataRowBuilder builder) : base(builder) { }

            public string Name => (string)this["Name"];

            public int ID => (int)this["ID"];
        }

        public class PhaseDataTable : Table<PhaseRow>
        {
            public PhaseDataTable() : base("Phase", b => new PhaseRow(b), "Name", "ID:int") { }

            public PhaseRow AddPhaseRow(string name, int id) => AddRow(name, id);
        }

        /// <summary>A wall type: its family, id, name, how many walls use it and its fire rating's row.</summary>
        public class WallTypeRow : DataRow
        {
            internal WallTypeRow(DataRowBuilder builder) : base(builder) { }

            public string Type => (string)this["Type"];

            public int ID => (int)this["ID"];

            public string Name => (string)this["Name"];

            public int Count => (int)this["Count"];

            public FireRatingRow FireRatingRow => (FireRatingRow)GetParentRow("FireRating_WallType");
        }

        public class WallTypeDataTable : Table<WallTypeRow>
        {
            public WallTypeDataTable() : base("WallType", b => new WallTypeRow(b), "Type", "ID:int", "Name", "Count:int", "FireRating")
            {
                PrimaryKey = new[] { Columns["ID"] };
            }

            public DataColumn FireRatingColumn => Columns["FireRating"];

            public WallTypeRow AddWallTypeRow(string type, int id, string name, int count, FireRatingRow fireRating) => AddRow(type, id, name, count, fireRating?.FireRating);
        }
    }
}

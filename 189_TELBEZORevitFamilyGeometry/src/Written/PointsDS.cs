// PointsDS: the typed data set of profile points (one table, Point: X, Y, Z), in its plainest form.
using System;
using System.Data;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.FamilyGeometry
{
  public class PointsDS : DataSet
  {
    public PointsDS()
    {
      DataSetName = "PointsDS";
      Point = new PointDataTable();
      Tables.Add(Point);
    }

    public PointDataTable Point { get; }

    public class PointDataTable : DataTable
    {
      public PointDataTable()
      {
        TableName = "Point";
        Columns.Add("X", typeof(double));
        Columns.Add("Y", typeof(double));
        Columns.Add("Z", typeof(double));
      }

      public DataColumn XColumn => Columns["X"];
      public DataColumn YColumn => Columns["Y"];
      public DataColumn ZColumn => Columns["Z"];

      public PointRow AddPointRow(double x, double y, double z)
      {
        PointRow row = (PointRow)NewRow();
        row.X = x; row.Y = y; row.Z = z;
        Rows.Add(row);
        return row;
      }

      /// <summary>The points in row order.</summary>
      public XYZ[] ConvertToXYZArray()
      {
        XYZ[] points = new XYZ[Rows.Count];
        for (int i = 0; i < Rows.Count; i++)
        {
          PointRow row = (PointRow)Rows[i];
          points[i] = new XYZ(row.X, row.Y, row.Z);
        }
        return points;
      }

      protected override Type GetRowType() => typeof(PointRow);

      protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PointRow(builder);
    }

    public class PointRow : DataRow
    {
      internal PointRow(DataRowBuilder builder) : base(builder) { }

      public double X { get => (double)this["X"]; set => this["X"] = value; }
      public double Y { get => (double)this["Y"]; set => this["Y"] = value; }
      public double Z { get => (double)this["Z"]; set => this["Z"] = value; }
    }
  }
}

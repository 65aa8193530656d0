using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELBEZO.Util.DataSetTools;
using Xunit;

namespace TELBEZO.Tests.DataSetTools
{
    public class DataSetFunctionsTests
    {
        /// <summary>A snapshot: categories (constants), families and their parameters.</summary>
        private static DataSet NewSnapshot()
        {
            DataSet ds = new DataSet("Snapshot");
            DataTable category = ds.Tables.Add("Category");
            category.Columns.Add("ID", typeof(int));
            category.Columns.Add("DisplayName", typeof(string));
            category.PrimaryKey = new[] { category.Columns["ID"] };
            DataTable family = ds.Tables.Add("ProjectFamily");
            family.Columns.Add("ElementID", typeof(int));
            family.Columns.Add("Name", typeof(string));
            family.Columns.Add("CategoryID", typeof(int));
            family.PrimaryKey = new[] { family.Columns["ElementID"] };
            DataTable parameter = ds.Tables.Add("ProjectFamilyParameter");
            parameter.Columns.Add("ElementID", typeof(int));
            parameter.Columns.Add("Name", typeof(string));
            parameter.Columns.Add("Value", typeof(string));
            parameter.PrimaryKey = new[] { parameter.Columns["ElementID"], parameter.Columns["Name"] };
            ds.Relations.Add("Category_Family", category.Columns["ID"], family.Columns["CategoryID"]);
            ds.Relations.Add("Family_Parameter", family.Columns["ElementID"], parameter.Columns["ElementID"]);
            category.Rows.Add(1, "Doors");
            category.Rows.Add(2, "Windows");
            return ds;
        }

        [Fact]
        public void DifferencesCarryAddedDeletedAndModifiedRowsWithOldValuesAsOriginal()
        {
            DataSet oldSnapshot = NewSnapshot();
            oldSnapshot.Tables["ProjectFamily"].Rows.Add(10, "Single Door", 1);
            oldSnapshot.Tables["ProjectFamily"].Rows.Add(11, "Old Window", 2);
            oldSnapshot.Tables["ProjectFamilyParameter"].Rows.Add(10, "Width", "900");
            oldSnapshot.Tables["ProjectFamilyParameter"].Rows.Add(11, "Width", "600");
            oldSnapshot.AcceptChanges();
            DataSet newSnapshot = NewSnapshot();
            newSnapshot.Tables["Category"].Rows.Find(2)["DisplayName"] = "Glazing";
            newSnapshot.Tables["ProjectFamily"].Rows.Add(10, "Single Door", 1);
            newSnapshot.Tables["ProjectFamily"].Rows.Add(12, "New Window", 2);
            newSnapshot.Tables["ProjectFamilyParameter"].Rows.Add(10, "Width", "1000");
            newSnapshot.Tables["ProjectFamilyParameter"].Rows.Add(12, "Width", "700");

            DataSet differences = new DataSetFunctions("key").GetDifferences(oldSnapshot, newSnapshot, false, new List<string> { "Category" });

            DataTable family = differences.Tables["ProjectFamily"];
            DataTable parameter = differences.Tables["ProjectFamilyParameter"];
            Assert.Equal(DataRowState.Unchanged, family.Rows.Find(10).RowState);
            Assert.Equal(DataRowState.Added, family.Rows.Find(12).RowState);
            DataRow deleted = family.Rows.Cast<DataRow>().Single(r => r.RowState == DataRowState.Deleted);
            Assert.Equal("Old Window", deleted["Name", DataRowVersion.Original]);
            DataRow width = parameter.Rows.Find(new object[] { 10, "Width" });
            Assert.Equal(DataRowState.Modified, width.RowState);
            Assert.Equal("900", width["Value", DataRowVersion.Original]);
            Assert.Equal("1000", width["Value"]);
            Assert.Equal(1, parameter.Rows.Cast<DataRow>().Count(r => r.RowState == DataRowState.Deleted));
            Assert.Equal("Glazing", differences.Tables["Category"].Rows.Find(2)["DisplayName"]);
            Assert.Null(differences.Tables["Category"].GetChanges());

            DataSet changedOnly = new DataSetFunctions("key").GetDifferences(oldSnapshot, newSnapshot, true, null);
            Assert.Null(changedOnly.Tables["ProjectFamily"].Rows.Find(10));
            Assert.Equal(DataRowState.Modified, changedOnly.Tables["Category"].Rows.Find(2).RowState);
        }

        [Fact]
        public void DeletingATableRemovesItsChildRowsToo()
        {
            DataSet ds = NewSnapshot();
            ds.Tables["ProjectFamily"].Rows.Add(10, "Single Door", 1);
            ds.Tables["ProjectFamilyParameter"].Rows.Add(10, "Width", "900");
            ds.AcceptChanges();
            ds.Relations["Family_Parameter"].ChildKeyConstraint.DeleteRule = Rule.None;

            new DataSetFunctions("key").DeleteAllRowsAndChildTableRows(ds.Tables["ProjectFamily"], true);

            Assert.Empty(ds.Tables["ProjectFamily"].Rows);
            Assert.Empty(ds.Tables["ProjectFamilyParameter"].Rows);
            Assert.Equal(2, ds.Tables["Category"].Rows.Count);
        }

        [Fact]
        public void ConstraintErrorsNameTheTableOfEachBrokenRow()
        {
            DataSet ds = NewSnapshot();
            ds.EnforceConstraints = false;
            ds.Tables["ProjectFamily"].Rows.Add(10, "Orphan", 99);
            ds.Tables["ProjectFamily"].Rows.Add(11, "Fine", 1);
            Assert.Throws<ConstraintException>(() => ds.EnforceConstraints = true);

            List<string> errors = new DataSetFunctions("Constraint errors").GetConstraintErrorsList(ds);

            Assert.Single(errors);
            Assert.StartsWith("ProjectFamily: ", errors[0]);
            Assert.Empty(new DataSetFunctions("key").GetConstraintErrorsList(NewSnapshot()));
        }
    }
}

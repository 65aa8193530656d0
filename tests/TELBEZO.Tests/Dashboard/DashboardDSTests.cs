using System.Data;
using TELBEZO.Revit.DashboardData;
using Xunit;

namespace TELBEZO.Tests.Dashboard
{
    public class DashboardDSTests
    {
        [Fact]
        public void SynchronizingConstantsImportsNewRowsAndCopiesOnlyChangedFields()
        {
            DashboardDS latest = new DashboardDS();
            latest.ParameterGroup.AddParameterGroupRow(1, "PG_DATA", "Data");
            latest.ParameterGroup.AddParameterGroupRow(2, "PG_TEXT", "Text");

            DashboardDS target = new DashboardDS();
            target.ParameterGroup.AddParameterGroupRow(1, "PG_DATA", "Old data");
            target.ParameterGroup.AddParameterGroupRow(9, "PG_LOCAL", "Local");
            target.AcceptChanges();

            new ConstantsTablesFunctions().SynchronizeConstantsTables(latest, target, true);

            DashboardDS.ParameterGroupRow changed = target.ParameterGroup.FindByID(1);
            Assert.Equal("Data", changed.DisplayName);
            Assert.Equal(DataRowState.Modified, changed.RowState);
            DashboardDS.ParameterGroupRow imported = target.ParameterGroup.FindByID(2);
            Assert.Equal("PG_TEXT", imported.EnumName);
            Assert.Equal(DataRowState.Added, imported.RowState);
            Assert.Equal(DataRowState.Unchanged, target.ParameterGroup.FindByID(9).RowState);
        }

        [Fact]
        public void DeletingAFamilyTypeCascadesToItsInstancesOfTheSameSnapshotOnly()
        {
            DashboardDS ds = new DashboardDS();
            System.Guid s1 = System.Guid.NewGuid(), s2 = System.Guid.NewGuid();
            DashboardDS.ProjectFamilyTypeRow type1 = ds.ProjectFamilyType.NewProjectFamilyTypeRow();
            type1.ElementID = 10; type1.ProjectFileSnapshotID = s1; type1.ProjectFamilyElementID = 5;
            ds.ProjectFamilyType.AddProjectFamilyTypeRow(type1);
            DashboardDS.ProjectFamilyTypeRow type2 = ds.ProjectFamilyType.NewProjectFamilyTypeRow();
            type2.ElementID = 10; type2.ProjectFileSnapshotID = s2; type2.ProjectFamilyElementID = 5;
            ds.ProjectFamilyType.AddProjectFamilyTypeRow(type2);
            foreach (System.Guid s in new[] { s1, s2 })
            {
                DashboardDS.ProjectFamilyInstanceRow instance = ds.ProjectFamilyInstance.NewProjectFamilyInstanceRow();
                instance.ElementID = 100; instance.ProjectFileSnapshotID = s; instance.ProjectFamilyTypeElementID = 10;
                ds.ProjectFamilyInstance.AddProjectFamilyInstanceRow(instance);
            }

            Assert.Single(type1.GetProjectFamilyInstanceRows());
            type1.Delete();

            Assert.Null(ds.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(100, s1));
            Assert.NotNull(ds.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(100, s2));
        }

        [Fact]
        public void ForgeTypeIdLosesOnlyItsLastVersionPart()
        {
            Assert.Equal("autodesk.spec.aec:length", ForgeUtils.GetForgeTypeIDWithoutVersionNumber("autodesk.spec.aec:length-2.0.0"));
            Assert.Equal("nohyphen", ForgeUtils.GetForgeTypeIDWithoutVersionNumber("nohyphen"));
            Assert.True(ForgeUtils.IsForgeTypeIdInvalid(" "));
        }
    }
}

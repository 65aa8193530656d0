using System;
using System.IO;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDataFactory
{
    /// <summary>
    /// Makes DashboardDS data sets filled with the constants tables (categories, parameter, spec and unit
    /// types...). The constants are read from "DashboardConstants.xml" (a DashboardDS written with
    /// WriteXml) beside this assembly; with no such file the data set holds only its schema.
    /// </summary>
    public class DashboardDSFactory
    {
        public const string ConstantsFileName = "DashboardConstants.xml";

        private readonly string dataSource;

        /// <summary>The callers pass where their dashboard data comes from (a key, a service or connection string).</summary>
        public DashboardDSFactory(string dataSource)
        {
            this.dataSource = dataSource;
        }

        public string DataSource { get { return dataSource; } }

        public DashboardDS CreateAndPrePopulateDashboardDS()
        {
            DashboardDS dashboardDS = new DashboardDS();
            string constantsFile = Path.Combine(Path.GetDirectoryName(typeof(DashboardDSFactory).Assembly.Location), ConstantsFileName);
            if (File.Exists(constantsFile))
            {
                DashboardDS constants = new DashboardDS();
                constants.ReadXml(constantsFile);
                new ConstantsTablesFunctions().SynchronizeConstantsTables(constants, dashboardDS, true);
                dashboardDS.AcceptChanges();
            }
            // A new data set is of the current schema (ModelCompare compares only snapshots of one schema version).
            dashboardDS.SchemaData.AddSchemaDataRow(Constants.CURRENT_SCHEMA_VERSION, 0);
            dashboardDS.AcceptChanges();
            return dashboardDS;
        }

        /// <summary>The constants as the given Revit version knows them (the constants file holds one set for all versions).</summary>
        public DashboardDS CreateAndPrePopulateDashboardDS(int revitVersion)
        {
            return CreateAndPrePopulateDashboardDS();
        }

        public DashboardDS CreateAndPrePopulateDashboardDS(string connectionString)
        {
            return CreateAndPrePopulateDashboardDS();
        }
    }
}

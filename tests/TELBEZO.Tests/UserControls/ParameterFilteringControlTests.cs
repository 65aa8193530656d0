using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.UserControls
{
    /// <summary>
    /// The parameter filtering control filled from a DashboardDS that GetProjectData reads from the hand-made stand-in
    /// project of the dashboard tests (Data/Dashboard/Project.json).
    /// </summary>
    public class ParameterFilteringControlTests
    {
        private const string Key = "AUTHORIZATION-KEY-PLACEHOLDER";

        private readonly Document document;
        private readonly ctlProjectParameterFilteringBase control = new ctlProjectParameterFilteringBase();
        private readonly CheckBox use = new CheckBox();
        private readonly ComboBox names = new ComboBox();
        private readonly ComboBox operators = new ComboBox();
        private readonly ComboBox values = new ComboBox();

        public ParameterFilteringControlTests()
        {
            document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Project.json"), null);
            Authorization.Authorize(Key, document);
            // The parameters written in the project, without the virtual ones the DAL computes.
            DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters { IncludeAllVirtualParameterValues = false }, "Filter", false, false, string.Empty, null);
            // The stand-in's parameters carry no spec, so the DAL records no parameter type for them: Width is given a number's, the rest text's.
            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow definition in ds.ProjectFamilyParameterDefinition)
            {
                definition.ParameterTypeID = (int)(definition.Name == "Width" ? ParameterType.Number : ParameterType.Text);
                definition.IsFamily = false;
            }

            control.Initialize("Doors", document, ds, new List<BuiltInCategory> { BuiltInCategory.OST_Doors },
                               true, false, false, false, string.Empty, false, null, null, null);
            control.pParameterDefinitionsDS = new ParameterChoicesDS();
            control.BuildParameterListTypesNewDS();
            control.PopulateParameterNamesOffNewDS(names);
        }

        private void Choose(string parameterName)
        {
            names.SelectedIndex = names.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(parameterName);
            control.UpdateCriteriaAndValueChoices(names, operators, values);
        }

        private static string[] Texts(ComboBox box) => box.Items.Cast<object>().Select(i => i.ToString()).ToArray();

        [Fact]
        public void Control_OffersTheFilteredCategorysParametersWithOperatorsAndValuesByStorageType()
        {
            // A blank "no parameter" item, then only the door family's parameters (the walls' are in another category), each
            // with its parameter type's name (the constants shipped with the dashboard data factory).
            Assert.Equal(new[] { "", "Level <Text>", "Manufacturer <Text>", "Mark <Text>", "Type Mark <Text>", "Width <Number>" }, Texts(names).OrderBy(x => x).ToArray());

            Choose("Mark <Text>");
            Assert.Equal(new[] { "equals", "does not equal", "contains", "does not contain", "begins with", "does not begin with", "ends with", "does not end with" }, Texts(operators));
            // The door instances' marks; the wall's "W1" is not offered.
            Assert.Equal(new[] { "1", "2" }, Texts(values));

            Choose("Width <Number>");
            Assert.Equal(new[] { "equals", "does not equal", "is greater than", "is greater than or equal to", "is less than", "is less than or equal to" }, Texts(operators));
            Assert.Equal(new[] { "2.67", "3" }, Texts(values));
        }

        [Fact]
        public void Control_StoresTheChosenFilterInTheSettings()
        {
            Choose("Width <Number>");
            use.Checked = true;
            operators.SelectedIndex = Texts(operators).ToList().IndexOf("is greater than");
            values.Text = "2.8";
            ParameterFilteringSettingsForProjectsDS settings = new ParameterFilteringSettingsForProjectsDS();
            settings.Initialize();

            control.FillParameterFilterSettings(settings, use, names, operators, values);

            ParameterFilteringSettingsForProjectsDS.ParameterFilterRow filter = settings.ParameterFilter.Single();
            Assert.True(filter.Include);
            Assert.Equal("Width", filter.ParameterName);
            Assert.Equal((int)ParameterType.Number, filter.ParameterTypeID);
            Assert.Equal(ParameterFilterOperator.GreaterThan, (ParameterFilterOperator)filter.OperatorID);
            Assert.Equal("2.8", filter.ComparisonValueAsString);
        }

        [Fact]
        public void Validation_ReportsAnActiveFilterWithoutParameterOrOperator_AndAcceptsAnInactiveOne()
        {
            Assert.Equal(0, control.ValidateParameterFilterSettings("Filters", "first", use, names, operators, values).GetEventCount(SeverityLevel.Error));

            use.Checked = true;
            EventLoggingDS log = control.ValidateParameterFilterSettings("Filters", "first", use, names, operators, values);
            Assert.True(log.GetEventCount(SeverityLevel.Error) >= 2);
        }
    }
}

using System;
using System.Linq;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.UserControls
{
    /// <summary>The naming control: the parameters a name is made of, chosen from source lists.</summary>
    public class ParameterizedNamingControlTests
    {
        // The key the controls' own Common hands its callers.
        private const string Key = "<DASHBOARD_ENTITLEMENT_KEY>";

        private static ParameterizedNamingData NewData()
        {
            ParameterizedNamingData data = new ParameterizedNamingData { NameComponentSeparator = "_" };
            data.FirstSourceParametersList.NamingParameter.AddNamingParameterRow("Sheet Number", "A101", false, false, true, 0, null);
            data.FirstSourceParametersList.NamingParameter.AddNamingParameterRow("Sheet Name", "Plan", false, false, true, 1, null);
            data.FirstSourceParametersList.NamingParameter.AddNamingParameterRow("Revision", "", false, false, true, 2, null);
            // Chosen earlier, in this order: the revision, then the sheet number; a parameter no list holds any more.
            data.SelectedParameters.NamingParameter.AddNamingParameterRow("Sheet Number", "A101", false, false, true, 5, null);
            data.SelectedParameters.NamingParameter.AddNamingParameterRow("Revision", "", false, false, true, 1, null);
            data.SelectedParameters.NamingParameter.AddNamingParameterRow("Drawn By", "JS", false, false, true, 3, null);
            return data;
        }

        [Fact]
        public void Control_ShowsChosenParametersInSortOrder_AndTheRestOfTheSourceList()
        {
            ctlParameterizedNaming control = new ctlParameterizedNaming();
            EventLoggingDS log;

            control.Initialize(Key, NewData(), out log);

            // The parameter no source list holds is discarded (the data's default) and logged.
            Assert.Equal(new[] { "Revision", "Sheet Number" }, control.lbxSelectedParameters.Items.Cast<NamingParameterDS.NamingParameterRow>().Select(r => r.Name).ToArray());
            Assert.Equal(new[] { "Sheet Name" }, control.lbxFirstParameters.Items.Cast<NamingParameterDS.NamingParameterRow>().Select(r => r.Name).ToArray());
            Assert.Equal(1, log.GetEventCount(SeverityLevel.Warning));

            ParameterizedNamingData updated = control.GetUpdatedParameterizedNamingData();
            Assert.Equal(new[] { "Revision:0", "Sheet Number:1" }, updated.SelectedParameters.NamingParameter.Select(r => r.Name + ":" + r.SortOrder).ToArray());
            Assert.Equal(3, updated.FirstSourceParametersList.NamingParameter.Rows.Count);
            // An empty value is named by the parameter in brackets.
            Assert.Equal("<Revision>_A101", ctlParameterizedNaming.GenerateNameFromParameters(Key, updated));
        }

        [Fact]
        public void Control_ShowsTheStoredSeparator_AndReturnsAKeptMissingParameterWithoutItsMarker()
        {
            ParameterizedNamingData data = NewData();
            data.DiscardParametersNotFoundInSourceList = false;
            ctlParameterizedNaming control = new ctlParameterizedNaming();
            EventLoggingDS log;

            control.Initialize(Key, data, out log);
            ParameterizedNamingData updated = control.GetUpdatedParameterizedNamingData();

            Assert.Equal("_ underscore", control.cboSeparator.SelectedItem.ToString());
            Assert.Contains("Drawn By", updated.SelectedParameters.NamingParameter.Select(r => r.Name));
            // The list box still marks it as not found.
            Assert.Contains("Drawn By *", control.lbxSelectedParameters.Items.Cast<NamingParameterDS.NamingParameterRow>().Select(r => r.Name));
        }

        [Fact]
        public void Control_RefusesAnyOtherKey()
        {
            EventLoggingDS log;
            Assert.ThrowsAny<Exception>(() => new ctlParameterizedNaming().Initialize("AUTHORIZATION-KEY-PLACEHOLDER", NewData(), out log));
        }
    }
}

namespace TELBEZO.RET.ModelCompare
{
    // Names MainForm's pieces give members these classes hold under others (written from their callers).
    internal partial class AddInRevitCommandInfo
    {
        public void SetRevitCommand(AddInRevitCommand command) => SetCommand(command);
    }

    public partial class ComparisonNode
    {
        /// <summary>The node's category: the built-in category's id.</summary>
        public int BuiltInCategoryId => CategoryId;
    }
}

namespace TELBEZO.RET.ModelCompare
{
    // The pair the new-comparison window hands the engine, under the names the engine reads (written from its caller).
    internal partial class NewPairForm
    {
        internal TELBEZO.Revit.DashboardData.DashboardDS FirstModel => upperRDBdata;
        internal TELBEZO.Revit.DashboardData.DashboardDS SecondModel => lowerRDBdata;
        internal System.Collections.Generic.List<Autodesk.Revit.DB.BuiltInCategory> IncludedCategories => selectedUpperDBCategories;
        internal System.Collections.Generic.List<Autodesk.Revit.DB.BuiltInCategory> ExcludedCategories => selectedLowerDBCategories;
        internal System.Collections.Generic.List<Autodesk.Revit.DB.BuiltInParameterGroup> ParameterGroups => selectedDBParameterGroups;
        internal bool CompareOption => allDBLoaded;
    }

    public partial class DeployableModelCompareSettings
    {
        internal bool IsAdministrator() => IsAdminDatabase();
        internal bool IsWritable() => IsAdminDatabase();
    }

    internal partial class ModelCompare
    {
        private ComparisonNode CreateComparisonNode(string name, string identifier, System.Data.DataRow row, string propertyName) => CreateComparisonNode(name, identifier, row, propertyName, false);
        private ComparisonNode AddComparisonNodeIfNonExistant(ComparisonNode parent, string title) => GetOrAddChildNode(parent, title);
    }
}

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>The word the settings' ini file name drops from the add-in's name (written from its caller).</summary>
    internal static class Constants
    {
        internal const string Revit = "Revit";
    }
}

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

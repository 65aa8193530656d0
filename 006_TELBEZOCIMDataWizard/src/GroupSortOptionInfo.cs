namespace TELBEZO.CIM.DataWizard
{
    public class GroupSortOptionInfo
    {
        /// <summary>
        /// Group name that SortOption applies to.
        /// </summary>
        public string Name { get; set; } //The name of the objject
        public string SortOption { get; set; } //The Sort option for the group
    }
}

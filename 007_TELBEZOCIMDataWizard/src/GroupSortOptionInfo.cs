/*
 * Name and sort option pair for a group sort choice.
 */
namespace TELBEZO.CIM.DataWizard
{
    public class GroupSortOptionInfo
    {
        public string Name { get; set; }
        public string SortOption { get; set; }
    }
}

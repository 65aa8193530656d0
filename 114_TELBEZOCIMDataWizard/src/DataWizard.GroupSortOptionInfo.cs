/*
 * Holds a display name paired with its sort option string.
 */
namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : AddinHelper
    {
    }

    public class GroupSortOptionInfo
    {
        public string Name { get; set; }

        public string SortOption { get; set; }
    }
}

/*
 * Enumerations and constants shared by content toolbar models: view layouts, the field and
 * direction to sort by, and two reserved search-term strings.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public enum ViewLayout
    {
        Tile,
        List,
        Table
    }

    public enum SortContentBy
    {
        Relevance,
        Name,
        Rating,
        AddedDate,
        UpdatedDate
    }

    public enum SortDirection
    {
        Ascending,
        Descending
    }

    public static class SpecialSearchTerm
    {
        public const string Everything = "*";
        public const string Favorites = "[favorites]";
    }
}

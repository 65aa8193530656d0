
namespace TELBEZO.Forge.Model.Authentication
{
    /// <summary>
    /// Access a token is asked for; AsString gives the service's name of each.
    /// </summary>
    public enum Scope
    {
        [ForgeScope("data:read")]
        DataRead,
        [ForgeScope("data:write")]
        DataWrite,
        [ForgeScope("data:create")]
        DataCreate,
        [ForgeScope("data:search")]
        DataSearch,
        [ForgeScope("viewables:read")]
        ViewablesRead
    }
}

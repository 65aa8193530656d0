namespace TELBEZO.Accounts.Api.Client
{
    /// <summary>
    /// Names the clients use for query values and relative paths of the accounts service.
    /// </summary>
    internal static class Constants
    {
        internal const string ORGANIZATION_ID_HEADER = "organizationId";
        internal const string GROUP_NAME_HEADER = "groupName";
        internal const string QUERY_PARAM = "query";
        internal const string SORT_BY_HEADER = "sortBy";
        internal const string SORT_DESCENDING_HEADER = "sortDescending";
        internal const string PAGE_NO_HEADER = "page";
        internal const string PAGE_SIZE_HEADER = "pageSize";
        internal const string SEARCH_GROUPS_URL = "search";
        internal const string GET_DEFAULT_GROUP_URL = "default";
    }

    internal static class QueryPath
    {
        internal const string OrganizationTypes = "types";
        internal const string GetOrganizationById = "{0}";
        internal const string GetOrganization = "name";
        internal const string GetOrganizationDomains = "{0}/domains";
        internal const string OrganizationLicenseType = "licenseType";
        internal const string OrganizationLicenseTypePurchased = "licenseTypePurchased";
    }

    internal static class QueryParam
    {
        internal const string Name = "name";
        internal const string Page = "page";
        internal const string PageSize = "pageSize";
    }
}

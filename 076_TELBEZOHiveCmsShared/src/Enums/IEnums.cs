/*
 * Defines two integer code lists. CategoryTypeEnum has 0 for All, 1 for Revit and 2 for Acad.
 * CmsLogEventType groups its codes by hundreds per subject: 100s for libraries, 200s for content,
 * 300s for tags, 400s for user roles and settings, and 500s for group roles.
 */
namespace TELBEZO.Hive.Cms.Shared.Enums
{
    public enum CategoryTypeEnum
    {
        All = 0,
        Revit = 1,
        Acad = 2
    }

    /// <summary>
    /// These enum values are EXACTLY the same as (and affected by) LogEventTypes
    /// database table, where records are based on enum constant names
    /// </summary>
    public enum CmsLogEventType
    {
        /// <summary>
        /// Every value is explicit, so a new event type takes the next free number in its block,
        /// such as 214 for content or 304 for tags.
        /// </summary>
        LibraryAdded = 100,
        LibraryUpdated = 101,
        LibraryDeleted = 102,
        LibraryMassInvite = 103,
        ContentAttachmentAdded = 200,
        ContentLibrariesAdded = 201,
        ContentTagsAdded = 202,
        ContentPreviewImageAdded = 203,
        ContentDeleted = 204,
        ContentAttachmentDeleted = 205,
        ContentReviewsDeleted = 206,
        ContentLibrariesDeleted = 207,
        ContentTagsDeleted = 208,
        ContentPreviewImageDeleted = 209,
        ContentAddedOrUpdated = 210,
        ContentAddedOrUpdatedAsStream = 211,
        ContentReviewAddedOrUpdated = 212,
        ContentReviewDeleted = 213,
        TagAdded = 300,
        TagAddedOrUpdated = 301,
        TagDeleted = 302,
        TagsImported = 303,
        UserRolesAdded = 400,
        UserRolesDeleted = 401,
        UserRolesUpdated = 402,
        DefaultUserSettingsAddedOrUpdated = 403,
        UserSettingsUpdated = 404,
        GroupRolesAdded = 500,
        GroupRolesDeleted = 501,
        GroupRolesUpdated = 502,
    }
}

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// These enum values are EXACTLY the same as (and affected by) RolesAndPermissions
    /// database table, where records are based on enum constant names
    /// </summary>
    public enum CmsRole
    {
        /// <summary>
        /// The stored records are keyed on these member names, so renaming a member breaks the
        /// match even if its value stays the same.
        /// </summary>
        TagsAdmin = 100,
        LibrariesAdmin = 200,
        CmsAdmin = 500
    }

    public enum ContentAttachmentType
    {
        FileAttachment = 100,
        FileLink = 200,
        WebLink = 300,
    }

    public enum ContentLocation
    {
        LocalNetwork = 100,
        Cloud = 200
    }

    public enum ContentSource
    {
        /// <summary>
        /// Other is -1, so default(ContentSource), which is 0, is not a defined member.
        /// </summary>
        Other = -1,
        Revit = 100,
        AutoCAD = 500
    }

    /// <summary>
    /// These enum values are EXACTLY the same as (and affected by) ContentTypes
    /// database table, where records are based on enum constant names
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// The database rows use these names and numbers; Other (-1) is the fallback for files
        /// whose extension is not recognized.
        /// </summary>
        Other = -1,
        RevitFamily = 100,
        RevitFamilyElement = 150,
        RevitProjectFile = 200,
        RevitProjectElement = 300,
        RevitFamilyTemplate = 400,
        RevitProjectTemplate = 500,
        AcadDrawing = 1000,
        AcadBlock = 1001,
        AcadDrawingTemplate = 1002,
        AcadAssembly = 1003,
        AcadSubassembly = 1004,
        AcadCommandMacro = 1005,
        AcadStyle = 1006,
	    /// <summary>
	    /// This and the following values from 5010 to 5096 reuse the numbers from AcadCategoryEnum,
	    /// while the block from 1000 to 1006 does not.
	    /// </summary>
	    AcadScript = 5010,
        AcadLisp = 5011,
        AcadVLisp = 5012,
        AcadCUI = 5030,
        AcadCUIX = 5031, // non-recognized by file extension (no CUIX support on CMS)
        AcadMNU = 5040,
        AcadSheetSet = 5080,
	    AcadProfile = 5096,
	    AcadToolPalette = 1520, // non-recognized by file extension (all palettes come as '.atc' which is way too generic)
		AcadToolPaletteArchive = 1521,
        CIMAutoGraderTemplate = 1526,
        CIMDataWizardTemplate = 1528,
        CIMEarthworkProcessorTemplate = 1529,
        CIMLabelGenieTemplate = 1530,
        CIMPipePlannerTemplate = 1531,
        DynamoScript = 1532,
    }

    public enum DisplayUnit
    {
        /// <summary>
        /// These match InsertMeasurement's Imperial (0) and Metric (1); Unspecified (2) sits where
        /// that enum has Undetermined.
        /// </summary>
        Imperial = 0,
        Metric = 1,
        Unspecified = 2
    }

    public enum DocumentType
    {
        RevitEmpty = 0,
        RevitFamily = 1,
        RevitProject = 2,
        AcadEmpty = 50,
        AcadDrawing = 51,
        AcadAutoLisp = 52
    }

    public enum FeedbackType
    {
        Bug = 1,
        NewFeature = 2,
        NiceToHave = 3
    }

    public enum HomeTileType
    {
        Libraries = 0,
        SavedSearches = 1,
        Tags = 2,
        RevitCategories = 3,
        NewlyAddedContent = 4,
        HighlyRatedContent = 5,
        AcadCategories = 6
    }

    public enum LibraryPermissionResourceSource
    {
        ViaAssignment = 0,
        ViaSubscription = 1,
    }

    public enum LibraryRole
    {
        /// <summary>
        /// Unassigned is -1, not 0, so an uninitialized value (0) is not a defined role.
        /// </summary>
        Unassigned = -1,
        /// <summary>
        /// Higher numbers mean more rights, so comparisons of the role values depend on this order.
        /// </summary>
        Consumer = 100,
        Contributor = 200,
        Manager = 500
    }

    public enum LibraryStatus
    {
        All = 0,
        Available = 1,
        Subscribed = 2,
        MyPublic = 3,
        Premium = 4
    }

    public enum LibraryType
    {
        Private = 100,
        Public = 200
    }

    /// <summary>
    /// These enum values are EXACTLY the same as (and affected by) PathfinderLogFrequency
    /// Database table. Hence, the reason for Me being verbose on the enum member values...
    /// </summary>
    public enum LogFrequency
    {
        /// <summary>
        /// Higher values include the lower levels, so a check against a level can use &gt;= on
        /// these numbers.
        /// </summary>
        ErrorsOnly = 100,
        ErrorsAndWarningsOnly = 200,
        Verbose = 500
    }

    public enum LogType
    {
        Info = 100,
        Warnings = 200,
        Error = 300
    }

    public enum PermissionResourceType
    {
        User = 0,
        Group = 1
    }

    public enum PublicLibrarySortBy
    {
        Relevance = 0,
        Subscription = 1
    }

    public enum RequestPriority
    {
        Low = 100,
        Normal = 200,
        High = 300
    }

    public enum RequestStatus
    {
        Pending = 100,
        InProgress = 200,
        Completed = 300,
        Rejected = 400
    }
}

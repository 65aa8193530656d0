/*
 * Collects string keys as constants, one per property, so code that looks a property up by key
 * spells it the same way everywhere. The string value, not the constant name, is what gets
 * matched, so changing a value changes the key itself. Several values contain spaces, such as
 * "Folder Name" and "Revit Family Type".
 */
namespace TELBEZO.Hive.Cms.Shared
{
    public static class ContentPropertyKeys
    {
        public const string FolderName = "Folder Name";
        public const string Title = "Title";
        public const string Subject = "Subject";
        public const string Category = "Category";
        public const string Comment = "Comment";
        public const string Organization = "Organization";
        public const string Application = "Application";
        public const string Owner = "Owner";
        public const string Computer = "Computer";
        public const string Description = "Discription";
        public const string Keywords = "Keywords";
        public const string Shared = "Shared";
        public const string Contributor = "Contributor";
        public const string Author = "Author";
        public const string Manager = "Manager";
        public const string Director = "Director";
        public const string Distributor = "Distributor";
        public const string Publisher = "Publisher";
        public const string Writer = "Writer";
        public const string Subtitle = "Subtitle";
        public const string Artist = "Artist";
        public const string AlbumArtist = "Album Artist";
        public const string AlbumTitle = "Album Title";
        public const string Composer = "Composer";
        public const string Genre = "Genre";
        /// <summary>
        /// This constant is only the key text. The DisplayUnit enum (Imperial, Metric, Unspecified)
        /// is a separate type with the same name.
        /// </summary>
        public const string DisplayUnit = "Display Unit";
        public const string RevitFamilyType = "Revit Family Type";
    }
}

namespace TELBEZO.Forge.FileManager
{
    /// <summary>
    /// A cloud model file picked in the file selector.
    /// </summary>
    public class BIM360FileType
    {
        public string FileName { get; set; }
        /// <summary>
        /// Vault prefix, then the names of the hub, project and folders, then the file name.
        /// </summary>
        public string FilePath { get; set; }
        public string ItemID { get; set; }
        public string ProjectID { get; set; }
        public string ProjectGuid { get; set; }
        public string ModelGuid { get; set; }
    }

    /// <summary>
    /// How the file selector writes a cloud file's path.
    /// </summary>
    public static class Markdown
    {
        public const string Vault = "BIM 360://";
        public const string Separator = "\\";
    }
}

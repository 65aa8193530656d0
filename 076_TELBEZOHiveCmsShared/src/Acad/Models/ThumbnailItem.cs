namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    /// <summary>
    /// Model class defining JSON structure of Thumbnail Library and Catalog
    /// </summary>
    public class ThumbnailItem
    {
        /// <summary>
        /// Name of item
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Image (Base64 encoded)
        /// </summary>
        public byte[] Image { get; set; }
    }
}

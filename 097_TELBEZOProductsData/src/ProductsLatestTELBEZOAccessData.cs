/*
 * Holds data about a product's newest release: its version, update notes, download links and
 * release date, with non-null defaults for most members.
 */
using System;

namespace TELBEZO.Products.Data
{
    public class ProductsLatestTELBEZOAccessData
    {
        public Guid ID { get; set; } = Guid.Empty;

        public Guid ProductId { get; set; } = Guid.Empty;
        public String UpdateDescription { get; set; } = string.Empty;
        /// <summary>
        /// This has no initializer, so it stays null until assigned.
        /// </summary>
        public Version LatestVersionAvailable { get; set; }

        public string SingleUserDownloadURL { get; set; } = string.Empty;
        public string MultiUserDownloadURL { get; set; } = string.Empty;
        public string GenericDownloadURL { get; set; } = string.Empty;

        public DateTime latestVersionReleaseDateUTC { get; set; } = new DateTime(1900, 1, 1);
    }
}

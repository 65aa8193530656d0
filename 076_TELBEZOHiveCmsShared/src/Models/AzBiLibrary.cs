using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// Model AzBiLibrary
    /// Bi library model to interact with Api 
    /// </summary>
    public class AzBiLibrary
    {
        /// <summary>
        /// Name property of AzBiLibrary
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// OrganizationId property of AzBiLibrary
        /// </summary>
        public Guid OrganizationId { get; set; }
        /// <summary>
        /// Organization property of AzBiLibrary
        /// </summary>
        public string Organization { get; set; }
        /// <summary>
        /// Type property of AzBiLibrary
        /// </summary>
        public LibraryType Type { get; set; }
        /// <summary>
        /// DefaultRole property of AzBiLibrary
        /// </summary>
        public LibraryRole DefaultRole { get; set; }
        /// <summary>
        /// Description property of AzBiLibrary
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// UploadContent property of AzBiLibrary
        /// </summary>
        public bool UploadContent { get; set; }
        /// <summary>
        /// ImageUri property of AzBiLibrary
        /// </summary>
        public string ImageUri { get; set; }
        /// <summary>
        /// Permissions property of AzBiLibrary
        /// </summary>
        public string Permissions { get; set; }
        /// <summary>
        /// Contents property of AzBiLibrary
        /// </summary>
        public string Contents { get; set; }
        /// <summary>
        /// Subscribers property of AzBiLibrary
        /// </summary>
        public string Subscribers { get; set; }
        /// <summary>
        /// AddedAt property of AzBiLibrary
        /// </summary>
        public DateTime AddedAt { get; set; }
        /// <summary>
        /// AddedById property of AzBiLibrary
        /// </summary>
        public Guid AddedById { get; set; }
        /// <summary>
        /// AddedBy property of AzBiLibrary
        /// </summary>
        public string AddedBy { get; set; }
        /// <summary>
        /// UpdatedAt property of AzBiLibrary
        /// </summary>
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// UpdatedById property of AzBiLibrary
        /// </summary>
        public Guid UpdatedById { get; set; }
        /// <summary>
        /// UpdatedBy property of AzBiLibrary
        /// </summary>
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Id property of AzBiLibrary
        /// </summary>
        public Guid Id { get; set; }
    }
}

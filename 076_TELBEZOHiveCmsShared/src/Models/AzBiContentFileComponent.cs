using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// Model AzBiContentFileComponent
    /// Bi content file component model to interact with Api 
    /// </summary>
    public class AzBiContentFileComponent
    {
        /// <summary>
        /// Id property of AzBiContentFileComponent
        /// </summary>
        public System.Guid Id { get; set; }

        /// <summary>
        /// ContentFileId property of AzBiContentFileComponent
        /// </summary>
        public System.Guid ContentFileId { get; set; }

        /// <summary>
        /// FileName property of AzBiContentFileComponent
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// TypeName property of AzBiContentFileComponent
        /// </summary>
        public string TypeName { get; set; }
    }
}

using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    /// <summary>
    /// Model AzBiContentFileCompProperty
    /// Bi content file component property model to interact with Api 
    /// </summary>
    public class AzBiContentFileCompProperty
    {
        /// <summary>
        /// Id property of AzBiContentFileCompProperty
        /// </summary>
        public System.Guid Id { get; set; }
        /// <summary>
        /// ContentFileComponentId property of AzBiContentFileCompProperty
        /// </summary>
        public System.Guid ContentFileComponentId { get; set; }
        /// <summary>
        /// FileName property of AzBiContentFileCompProperty
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// RevitCategoryId property of AzBiContentFileCompProperty
        /// </summary>
        public string RevitCategoryId { get; set; }
        /// <summary>
        /// RevitCategory property of AzBiContentFileCompProperty
        /// </summary>
        public string RevitCategory { get; set; }
        /// <summary>
        /// TypeName property of AzBiContentFileCompProperty
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// IsInstance property of AzBiContentFileCompProperty
        /// </summary>
        public bool? IsInstance { get; set; }
        /// <summary>
        /// IsReadOnly property of AzBiContentFileCompProperty
        /// </summary>
        public bool? IsReadOnly { get; set; }
        /// <summary>
        /// Parameter property of AzBiContentFileCompProperty
        /// </summary>
        public string Parameter { get; set; }
        /// <summary>
        /// RevitParameterGroupId property of AzBiContentFileCompProperty
        /// </summary>
        public int? RevitParameterGroupId { get; set; }
        /// <summary>
        /// RevitParameterTypeId property of AzBiContentFileCompProperty
        /// </summary>
        public int? RevitParameterTypeId { get; set; }
        /// <summary>
        /// RevitSharedParameterGuid property of AzBiContentFileCompProperty
        /// </summary>
        public Guid? RevitSharedParameterGuid { get; set; }
        /// <summary>
        /// RevitStorageTypeId property of AzBiContentFileCompProperty
        /// </summary>
        public int? RevitStorageTypeId { get; set; }
        /// <summary>
        /// RevitDisplayUnitTypeId property of AzBiContentFileCompProperty
        /// </summary>
        public int? RevitDisplayUnitTypeId { get; set; }
        /// <summary>
        /// DoubleValue property of AzBiContentFileCompProperty
        /// </summary>
        public double? DoubleValue { get; set; }
        /// <summary>
        /// Value property of AzBiContentFileCompProperty
        /// </summary>
        public string Value { get; set; }
    }
}

using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for FamilyCheckerSubCategoryBatchRequest.</summary>
    public class FamilyCheckerSubCategoryBatchRequest<T>
    {
        /// <summary>Gets or sets the request items.</summary>
        /// <value>The request items.</value>
        public List<T> RequestItems { get; set; }

        /// <summary>Gets or sets a value indicating whether [delete existing records not in batch].</summary>
        /// <value>
        /// <c>true</c> if [delete existing records not in batch]; otherwise, <c>false</c>.</value>
        public bool DeleteExistingRecordsNotInBatch { get; set; }
        /// <summary>Gets or sets a value indicating whether [update is selected].</summary>
        /// <value>
        ///   <c>true</c> if [update is selected]; otherwise, <c>false</c>.</value>
        public bool UpdateIsSelected { get; set; }

        /// <summary>Initializes a new instance of the <see cref="FamilyCheckerSubCategoryBatchRequest{T}"/> class.</summary>
        public FamilyCheckerSubCategoryBatchRequest()
        {
            // Starts empty like the generic family-checker batch; the two flags default to false,
            // so neither deletion nor the selection update happens unless set.
            RequestItems = new List<T>();
        }
    }
}

using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    /// <summary>Request class for FamilyCheckerGenericRequest.</summary>
    public class FamilyCheckerGenericRequest<T>
    {
        /// <summary>Gets or sets the request items.</summary>
        /// <value>The request items.</value>
        public List<T> RequestItems { get; set; }

        /// <summary>Gets or sets a value indicating whether [delete existing records not in batch].</summary>
        /// <value>
        /// <c>true</c> if [delete existing records not in batch]; otherwise, <c>false</c>.</value>
        public bool DeleteExistingRecordsNotInBatch { get; set; }

        /// <summary>Initializes a new instance of the <see cref="FamilyCheckerGenericRequest{T}" /> class.</summary>
        public FamilyCheckerGenericRequest()
        {
            // The batch starts empty so items can be added at once; whether records missing from
            // the batch are removed is governed separately by DeleteExistingRecordsNotInBatch.
            RequestItems = new List<T>();
        }
    }
}

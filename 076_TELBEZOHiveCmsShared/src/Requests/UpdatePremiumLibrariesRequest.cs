/*
 * Batches per-library premium settings, and its private constructor blocks construction with new
 * outside the class.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests {

    public class UpdatePremiumLibrariesRequest {
        public List<UpdatePremiumLibraryRequest> Libraries { get; set; }

        private UpdatePremiumLibrariesRequest() { }
    }
}

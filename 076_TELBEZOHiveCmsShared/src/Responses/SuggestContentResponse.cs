/*
 * Wraps a read-only collection of suggested names. The parameterless constructor gives an empty
 * list.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Responses
{
    public class SuggestContentResponse
    {
        private readonly IReadOnlyCollection<string> _Names;

        public IReadOnlyCollection<string> Names => _Names;

        public SuggestContentResponse() { _Names = new List<string>(); }
        /// <summary>
        /// The empty list is replaced at once by names as given, so a null argument leaves Names
        /// null.
        /// </summary>
        public SuggestContentResponse(IReadOnlyCollection<string> names) { _Names = new List<string>(); _Names = names; }
    }
}

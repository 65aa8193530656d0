/*
 * Result type that adds a typed List to the ApiMethodResult fields.
 */
using System.Collections.Generic;

namespace TELBEZO.PAL.Shared
{
    public class ListMethodResult<T> : ApiMethodResult
    {
        public List<T> List { get; set; }
    }
}

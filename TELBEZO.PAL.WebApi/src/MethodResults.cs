using System.Collections.Generic;

namespace TELBEZO.PAL.WebApi
{
    /// <summary>
    /// Result flag of a call, with its exception text and the time the call took.
    /// </summary>
    public class ApiMethodResult : TELBEZO.PAL.Shared.ApiMethodResult
    {
    }

    public class BooleanMethodResult : TELBEZO.PAL.Shared.BooleanMethodResult
    {
    }

    /// <summary>
    /// A call that answers with a number, such as a new record id or the schema version.
    /// </summary>
    public class ApiIntMethodResult : ApiMethodResult
    {
        public int Value { get; set; }
    }

    /// <summary>
    /// A call that answers with one item.
    /// </summary>
    public class ItemMethodResult<T> : ApiMethodResult
    {
        public T Item { get; set; }
    }

    /// <summary>
    /// A call that answers with a list.
    /// </summary>
    public class ListMethodResult<T> : ApiMethodResult
    {
        public List<T> List { get; set; }
    }
}

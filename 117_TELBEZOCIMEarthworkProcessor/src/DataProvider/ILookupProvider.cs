/*
 * Contract for anything that produces a sequence of LookupItem entries, generic over T.
 */
using System.Collections.Generic;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal interface ILookupProvider<T>
    {
        IEnumerable<LookupItem> GetLookup();
    }
}

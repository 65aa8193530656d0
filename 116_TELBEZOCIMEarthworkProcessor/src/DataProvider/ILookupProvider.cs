/*
 * Generic contract that returns a sequence of lookup items for the type argument T.
 */
using System.Collections.Generic;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal interface ILookupProvider<T>
    {
        IEnumerable<LookupItem> GetLookup();
    }
}

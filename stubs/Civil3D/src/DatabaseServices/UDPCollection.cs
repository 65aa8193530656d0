// Stand-in for Autodesk.Civil.DatabaseServices.UDPCollection: the user-defined properties of a drawing's points.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class UDPCollection : IEnumerable<UDP>
    {
        private readonly List<UDP> _udps;

        internal UDPCollection(IEnumerable<UDP> udps) { _udps = new List<UDP>(udps); }

        public int Count => _udps.Count;
        public UDP this[int index] => _udps[index];

        public IEnumerator<UDP> GetEnumerator() => _udps.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
